/*
 * Keeps a balloon attached to an ActionBoard and a JumpBoard. Start parents a hidden follow node
 * to the action board at the balloon's position, and LateUpdate copies that node's position, so
 * the balloon rides the board's motion without being its child. Start also picks a trunk for the
 * theme, looks up explosion visuals by trunk name, and registers with every board.
 * ReduceAttachedState unregisters the balloon, and the action board's handler then calls Explode.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class Balloon : MonoBehaviour
{  


	public enum bTag //标签
	{
		balloon = 0,
		coin,
		key,
	}

	public bTag mTag; //气球类型
	public ActionBoard mActionBoard;
	public JumpBoard mJumpBoard;

    public List<ActionBoard> mSuccessionBoards = new List<ActionBoard>();

    Transform mFollowNode;
    Transform mTrunk;
    
	//状态处理

    bool mIsActive;
    public void SetIsActive()
    {
        mIsActive = true;
    }
    public bool GetIsActive()
    {
        return mIsActive;
    }

    public Vector3 GetTurePosition()
    {
		return mFollowNode.position;        
    }
	public void ReduceAttachedState()
	{
        foreach (var borad in mSuccessionBoards)
        {
            borad.ReduceTriggerBalloon(this);
        }

        mActionBoard.ReduceAttachOneBalloon(this);
        mJumpBoard.ReduceAttachOneBalloon(this);
	}

    void Start()
	{
		// The node is hidden from the hierarchy and keeps the balloon's world offset from the
		// board as the board moves.
		mFollowNode = new GameObject().GetComponent<Transform>();
        mFollowNode.parent = mActionBoard.transform;
        mFollowNode.position = transform.position;
		mFollowNode.hideFlags = HideFlags.HideInHierarchy;

        mTrunk = YHUtils.FindGameObjectByName(gameObject, "Trunk").transform;

        string trunkName = "Trunk";
        if (!ThemeManager.Instance.IsThemeDefault())
        {
            mTrunk.gameObject.SetActive(false);
            trunkName = ThemeManager.Instance.GetBalloonTrunk();
            mTrunk = YHUtils.Instantiate(string.Format("Entities/Balloons/{0}",trunkName), transform).transform;
        }else
        {
            mTrunk.GetComponent<DOTweenAnimation>().DOPlay();
        }


        // The template is keyed by trunk name; if no template is found, the default effect and
        // sound field values stay.
        BalloonTemplate bt = BalloonTemplate.Tem(new object[] { trunkName });
        if (bt != null)
        {
            mExplodeEffect = bt.ExplodeEffect;
            mExplodeSound = bt.ExplodeSound;
        }

        foreach (var board in mSuccessionBoards)
        {
            board.AddTriggerBalloon(this);
        }

        mActionBoard.AddAttachOneBalloon(this);
        mJumpBoard.AddAttachOneBalloon(this);

    }

	void LateUpdate()
	{
        // After exploding, the balloon stops following the board.
        if (!mIsExplode) 
		{
            transform.position = mFollowNode.position;
        }
	}
	[HideInInspector] public bool mIsExplode = false;
    string mExplodeEffect = "Burst_rigid";
    string mExplodeSound = "game_004";
	public void Explode(bool effect)
	{
		mIsExplode = true;
		if (effect)
        {
			SampleSound2D.PlayEffect(mExplodeSound);
            GameManager.getInstance().PlayEffectEffect(mExplodeEffect, transform.parent, transform.position, 2f);
            GameManager.getInstance().TapticImpact(YHApplication.TapticImpactType.Light);
        }
        
        // A trunk with children is moved to the balloon's parent with its collider off, and its
        // children fly apart. A trunk with no children just deactivates the whole balloon.
        if (mTrunk.childCount > 0)
        {
			mTrunk.GetComponent<DOTweenAnimation>().DOKill();
            mTrunk.GetComponent<Collider>().enabled = false;
            mTrunk.parent = transform.parent;
            Vector3 centrePos = mTrunk.position;

            foreach (Transform fgm in mTrunk)
            {
                FlyFragment(fgm, centrePos);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }


    void FlyFragment(Transform fgm, Vector3 centrePos)
    {
        fgm.gameObject.layer = LayerMask.NameToLayer("Fragment");

        // Unlike the board's version the offset is not normalized and z is also scaled, so pieces
        // farther from the centre fly harder.
        Vector3 force = fgm.position - centrePos;
        force.x *= Random.Range(-8f, 8f);
        force.y *= Random.Range(0.0f, 5f);
        force.z *= Random.Range(-5f, 5f);
        Rigidbody rg = fgm.gameObject.AddComponent<Rigidbody>();
        rg.interpolation = RigidbodyInterpolation.Interpolate;

        rg.AddForce(force * 5f, ForceMode.Impulse);
        rg.AddTorque(force * 7f, ForceMode.Impulse);
        Destroy(fgm.gameObject, 3f);
    }
}
