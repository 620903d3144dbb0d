/*
 * Moves and rotates a board on DOTween tweens set up by a sibling ActionData component, and
 * decides what happens to bullets that hit it. Start builds tween ids for this board and finds the
 * Trunk and Fragments children. When the theme is not default, it swaps Fragments for a themed
 * prefab. It then calls CheckAction, which schedules the start methods with Invoke. Balloons
 * register through AddAttachOneBalloon and AddTriggerBalloon. While any trigger balloon is
 * registered the start methods do nothing, and removing the last one restarts motion. When the
 * attached-balloon count falls below one, the board explodes and flings its kept bullets and
 * fragments.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class ActionBoard : MonoBehaviour
{
    public enum AType{
		wood = 0,
		metal,
	}

	public AType mType;
	private ActionData mActionData;
	void Start()
	{
		// Adding the transform hash gives each board its own tween ids, so DOTween.Kill by id in
		// StopAction, DoMultiMove and DoMultiRotate affects only this board's tweens.
		mMoveActionID = "move" + transform.GetHashCode();
		mMultiMoveActionID = "multiMove" + transform.GetHashCode();
		mRoundRotateActionID = "roundRotate" + transform.GetHashCode();
		mMultiRotateActionID = "multiRotate" + transform.GetHashCode();

		mActionData = GetComponent<ActionData>();

		mTrunk = YHUtils.FindGameObjectByName(gameObject,"Trunk").transform;

        mFragments = YHUtils.FindGameObjectByName(gameObject, "Fragments").transform;

		// Explode later scatters whatever children mFragments holds, so in a themed scene the
		// loaded prefab's children are the pieces that fly.
		if (!ThemeManager.Instance.IsThemeDefault())
        {
            Destroy(mFragments.gameObject);

			string fragment = string.Format("Entities/ActionBoards/{0}/{1}", gameObject.name, ThemeManager.Instance.GetActionBoardFraments());
			Debug.Log(fragment);
			mFragments = YHUtils.Instantiate(fragment, transform).transform;

		}
		// The 0.1 second delay is added on top of each configured start delay from ActionData.
		CheckAction(0.1f);
	}

	// 自作追加
	void CheckAction(float delay)
	{
		// Stopping first means a repeated call, as ReduceTriggerBalloon makes, does not stack a
		// second set of Invokes or tweens. Move takes precedence over multi-move, and round rotate
		// over multi-rotate, so at most one move and one rotate run together.
		StopAction();
		// Move
		if (mActionData.mMove)
			Invoke("StartMove", mActionData.mMoveStartDelay + delay);
		else if (mActionData.mMultiMove)
			Invoke("StartMultiMove", mActionData.mMultiMoveStartDelay + delay);
		// Rotate
		if (mActionData.mRoundRotate)
		{
			Invoke("StartRoundRotate", mActionData.mRoundRotateStartDelay + delay);
		}
		else if (mActionData.mMultiRotate)
		{
			Invoke("StartMultiRotate", mActionData.mMultiRotateStartDelay + delay);
		}
	}

	private string mMoveActionID = "mMoveActionID";
	// 自作追加
	void StartMove()
	{
		// A board held by trigger balloons schedules nothing. Otherwise one cycle snaps to the
		// start position, moves to the end over mMoveTime1, waits mMoveDelay1, returns over
		// mMoveTime2 and waits mMoveDelay2. Looping uses -1, which repeats forever.
		if (mTriggerBalloons.Count > 0)
		{
			return;
		}
		// 先设置初始值
		transform.localPosition = mActionData.mMoveStartPosition;
		// 启动移动动画
		DOTween.Sequence()
			.SetId(mMoveActionID)
			.SetLoops(mActionData.mMoveIsLoop ? -1 : 1, LoopType.Restart)
			.Append(transform.DOLocalMove(mActionData.mMoveEndPosition, mActionData.mMoveTime1).SetEase(mActionData.mMoveEase1))
			.AppendInterval(mActionData.mMoveDelay1)
			.Append(transform.DOLocalMove(mActionData.mMoveStartPosition, mActionData.mMoveTime2).SetEase(mActionData.mMoveEase2))
			.AppendInterval(mActionData.mMoveDelay2);

	}

	private string mMultiMoveActionID = "mMultiMoveActionID";
	// 自作追加
	void StartMultiMove()
	{
		if (mTriggerBalloons.Count > 0)
		{
			return;
		}
		// The step starts at 0 and DoMultiMove increments it before use, so the first segment runs
		// from waypoint 0 to waypoint 1.
		transform.localPosition = mActionData.mMultiMoveEndPositions[0];

		mMultiMoveStep = 0;
		mMultiMoveStepAddtion = 1;
		DoMultiMove();
	}

	int mMultiMoveStep;
	int mMultiMoveStepAddtion;
	void DoMultiMove()
	{
		// Example with 4 waypoints: the steps go 1, 2, 3. With Restart, step 4 snaps to waypoint 0
		// and targets 1 again. With Yoyo, step 4 becomes 2 moving backwards, then 1 and 0; step -1
		// becomes 1 moving forwards. Without looping the chain stops after waypoint 3. Times,
		// eases and delays are indexed by the same step.
		mMultiMoveStep += mMultiMoveStepAddtion;

		if(mMultiMoveStep >= mActionData.mMultiMoveEndPositions.Count && !mActionData.mMultiMoveIsLoop)
			return;

		if(mMultiMoveStep >= mActionData.mMultiMoveEndPositions.Count && mActionData.mMultiMoveLoopType == ActionData.ActionType.Restart)
		{
			transform.localPosition = mActionData.mMultiMoveEndPositions[0];
			mMultiMoveStep = 1;

		}else if(mMultiMoveStep >= mActionData.mMultiMoveEndPositions.Count && mActionData.mMultiMoveLoopType == ActionData.ActionType.Yoyo)
		{
			mMultiMoveStepAddtion = -1;
			mMultiMoveStep = mActionData.mMultiMoveEndPositions.Count - 2;
		}
		else if (mMultiMoveStep < 0 && mActionData.mMultiMoveLoopType == ActionData.ActionType.Yoyo)
        {
			mMultiMoveStepAddtion = 1;
			mMultiMoveStep = 1;
		}

		// Killing by id keeps a single multi-move sequence per board. The trailing callback calls
		// DoMultiMove again after the step's delay, so the chain runs until StopAction kills it.
		DOTween.Kill(mMultiMoveActionID);
		DOTween.Sequence()
			.SetId(mMultiMoveActionID)
			.Append(transform.DOLocalMove(mActionData.mMultiMoveEndPositions[mMultiMoveStep], mActionData.mMultiMoveTimes[mMultiMoveStep])
				.SetEase(mActionData.mMultiMoveEases[mMultiMoveStep]))
			.AppendInterval(mActionData.mMultiMoveDelays[mMultiMoveStep])
			.AppendCallback(DoMultiMove);
	}


	private string mRoundRotateActionID = "mRoundRotateActionID";
	// 自作追加
	void StartRoundRotate()
	{
		if (mTriggerBalloons.Count > 0)
		{
			return;
		}
		// FastBeyond360 lets end angles over 360 produce full turns instead of the shortest path.
		// With looping on, each cycle restarts from the rotation the tween started at, then waits
		// mRoundRotateDelay.
		DOTween.Sequence()
			.SetId(mRoundRotateActionID)
			.SetLoops(mActionData.mRoundRotateIsLoop ? -1 : 1, LoopType.Restart)
			.Append(transform.DOLocalRotate(mActionData.mRoundRotateEndAngle, mActionData.mRoundRotateTime,RotateMode.FastBeyond360)
				.SetEase(mActionData.mRoundRotateEase))
			.AppendInterval(mActionData.mRoundRotateDelay);
	}

	private string mMultiRotateActionID = "mMultiRotateActionID";
	// 自作追加
	void StartMultiRotate()
	{
		if (mTriggerBalloons.Count > 0)
		{
			return;
		}
		// The cached angle is the value the rotation tween reads from, so it is set together with
		// the transform before the first step.
		mCurrentMultiRotateAngle = mActionData.mMultiRotateEndAngles[0];
		transform.localEulerAngles = mCurrentMultiRotateAngle;

		mMultiRotateStep = 0;
		mMultiRotateStepAddtion = 1;
		DoMultiRotate();
	}

	Vector3 mCurrentMultiRotateAngle = Vector3.zero;

	int mMultiRotateStep;
	int mMultiRotateStepAddtion;
	void DoMultiRotate()
	{
		mMultiRotateStep += mMultiRotateStepAddtion;
		if (mMultiRotateStep >= mActionData.mMultiRotateEndAngles.Count && !mActionData.mMultiRotateIsLoop)
            return;

		// Steps advance through the angle list under the same Restart and Yoyo rules as
		// DoMultiMove.
		if (mMultiRotateStep >= mActionData.mMultiRotateEndAngles.Count && mActionData.mMultiRotateLoopType == ActionData.ActionType.Restart)
        {
            transform.localEulerAngles = mActionData.mMultiRotateEndAngles[0];
            mMultiRotateStep = 1;

        }
        else if (mMultiRotateStep >= mActionData.mMultiRotateEndAngles.Count && mActionData.mMultiRotateLoopType == ActionData.ActionType.Yoyo)
        {
            mMultiRotateStepAddtion = -1;
            mMultiRotateStep = mActionData.mMultiRotateEndAngles.Count - 2;
        }
        else if (mMultiRotateStep < 0 && mActionData.mMultiRotateLoopType == ActionData.ActionType.Yoyo)
        {
            mMultiRotateStepAddtion = 1;
            mMultiRotateStep = 1;
        }

        Vector3 finalValue = mActionData.mMultiRotateEndAngles[mMultiRotateStep];

		DOTween.Kill(mMultiRotateActionID);
        // Tweening a plain Vector3 and writing it to localEulerAngles on every update interpolates
        // each axis linearly without wrapping. For example, 0 to 350 on one axis turns through 350
        // degrees, not back by 10.
        DOTween.To(() => mCurrentMultiRotateAngle, (a) => { mCurrentMultiRotateAngle = a;}, finalValue, mActionData.mMultiRotateTimes[mMultiRotateStep])
			.SetEase(mActionData.mMultiRotateEases[mMultiRotateStep])
			.SetId(mMultiRotateActionID)
            .OnUpdate(()=>
            {
				transform.localEulerAngles = mCurrentMultiRotateAngle;
            })
            .OnComplete(() =>
            {
                // The pause between rotate steps is an Invoke rather than a sequence interval,
                // which is why StopAction also cancels DoMultiRotate.
                Invoke("DoMultiRotate", mActionData.mMultiRotateDelays[mMultiRotateStep]);
            });
	}

	/// <summary>
	/// Uses the same precedence as CheckAction, so only the active move and rotate modes have their
	/// pending Invokes cancelled and their tweens killed.
	/// </summary>
	public void StopAction()
	{
		if (mActionData.mMove)
        {
			CancelInvoke("StartMove");
			DOTween.Kill(mMoveActionID);
        }
		else if (mActionData.mMultiMove)
		{
			CancelInvoke("StartMultiMove");
			DOTween.Kill(mMultiMoveActionID);
		}
		// Rotate
		if (mActionData.mRoundRotate)
        {
			CancelInvoke("StartRoundRotate");
			DOTween.Kill(mRoundRotateActionID);
		}
		else if (mActionData.mMultiRotate)
		{
			CancelInvoke("StartMultiRotate");
			CancelInvoke("DoMultiRotate");
            DOTween.Kill(mMultiRotateActionID);
		}
	}

	/// <summary>
	/// Hit points are spent only by spear hits on metal boards, in AttachBulletOfSpear.
	/// </summary>
	int mHP = 60;
	bool mIsBroken;
	Transform mTrunk;
	Transform mFragments;
	void Explode(bool forceExplode)
	{						  
		// Metal boards ignore explosions that are not forced, so losing balloons does not break
		// them; only spear damage does.
		if (mType == AType.metal && !forceExplode)
		{
			return;
		}

		StopAction();

		// Setting mIsBroken makes AttachBullet and AttachBulletOfSpear ignore any later hits.
		mIsBroken = true;

		SampleSound2D.PlayEffect("game_009");

		mTrunk.gameObject.SetActive(false);

		// Any other direct child whose name contains Trunk is hidden as well.
		foreach (Transform child in transform)
        {
            if (child.name.Contains("Trunk"))
            {
                child.gameObject.SetActive(false);
            }
        }

		// Each kept bullet and each fragment is pushed away from the trunk's world position.
		Vector3 centrePos = mTrunk.position;

		foreach (Bullet bullet in mAttachBullets)
		{

			FlyAttachBullets(bullet, centrePos);
		}

		foreach (Transform fgm in mFragments)
        {
			FlyFragment(fgm, centrePos);
        }
	}

	void FlyAttachBullets(Bullet b, Vector3 centrePos)
    {
		// Unity's overloaded null check also skips kept bullets whose objects were already
		// destroyed.
		if (b == null) 
		{ 
			return; 
		}

		GameObject go = b.gameObject;
        go.layer = LayerMask.NameToLayer("Fragment");

        bool recyclable = b.GetRecyclable();

        // X is scaled by -3 to 3, so it can flip sign; y is scaled by 0 to 2; z is replaced by a
        // random value. Recyclable bullets lose gravity and get a 3x impulse before DoRecycle
        // pulls them back to the owner. Other bullets get a 5x impulse with gravity and are
        // destroyed after 3 seconds.
        Vector3 force = go.transform.position - centrePos;
        force.x *= Random.Range(-3f, 3f);
        force.y *= Random.Range(0.0f, 2f);
        force.z = Random.Range(-2f, 2f);

        Rigidbody rg = go.GetComponent<Rigidbody>();
        rg.isKinematic = false;
        rg.useGravity = !recyclable;
		rg.AddForce(force * (recyclable ? 3 : 5), ForceMode.Impulse);
        rg.AddTorque(force * 7f, ForceMode.Impulse);

        if (recyclable)
        {
            b.DoRecycle();
        }
        else
        {
            Destroy(go, 3f);
        }
    }

    void FlyFragment(Transform fgm, Vector3 centrePos)
    {
        fgm.gameObject.layer = LayerMask.NameToLayer("Fragment");

        // The direction is normalized first, so distance from the centre does not change the
        // strength. Example: a fragment 1 unit to the right gets (1,0,0), then x is scaled by -5
        // to 5 and by 10, an impulse of up to 50.
        Vector3 force = fgm.position - centrePos;
        force = force.normalized;
        force.x *= Random.Range(-5f, 5f);
        force.y *= Random.Range(0.0f, 2f);

        Rigidbody rg = fgm.gameObject.AddComponent<Rigidbody>();

        rg.interpolation = RigidbodyInterpolation.Interpolate;
        rg.AddForce(force * 10f, ForceMode.Impulse);
        rg.AddTorque(force * 7f, ForceMode.Impulse);
        Destroy(fgm.gameObject, 3f);
    }

	/// <summary>
	/// Reparenting makes the bullet ride the board's tweens. Adding it to mAttachBullets lets
	/// Explode fling it later. DOKill stops any shake in progress so the new 0.1 second shake does
	/// not combine with it.
	/// </summary>
	void AttachBulletToBoard(Bullet b, Vector3 pos)
	{
        b.RemoveTrail();

        b.mRigidbody.velocity = Vector3.zero;
        b.mRigidbody.isKinematic = false;
        b.mCollider.enabled = false;
        b.transform.parent = transform;

		if (mType == AType.wood)
        {
			b.PlayHitEffect(pos);
			b.PlayHitSound();

        }else if (mType == AType.metal)
        {
			b.PlayReflectEffect(pos);
			b.PlayReflectSound();
        }

		mAttachBullets.Add(b);

		mFragments.DOKill();
		mFragments.DOShakePosition(0.1f, 0.1f, 30,30f);
	}

	/// <summary>
	/// A metal board keeps nothing; the bullet is sent back by RandomReflect with gravity on.
	/// </summary>
	void ReflectFormMetal(Bullet b, Vector3 pos)
	{
		b.RemoveTrail();
		b.PlayReflectEffect(pos);
        b.PlayReflectSound();
        
        b.RandomReflect();

        mFragments.DOKill();
        mFragments.DOShakePosition(0.1f, 0.1f, 30,30f);
	}

	public void AttachBullet(Bullet b, Vector3 pos)
	{
		if (mIsBroken) 
		{ 
			return;
		}

		if (mType == AType.wood)
		{
			AttachBulletToBoard(b, pos);
			return;
		}
		else if (mType == AType.metal)
		{
            ReflectFormMetal(b, pos);
        }
	}

    /// <summary>
    /// canFly reports back to the caller whether the spear keeps flying. On metal, an attack of 25
    /// takes 60 to 35 and 10, and the spear sticks each time. The next hit takes 10 to -15, so the
    /// spear flies on and the board explodes. A hit that lands exactly on 0 sticks first, so that
    /// spear is flung with the fragments.
    /// </summary>
    public void AttachBulletOfSpear(Bullet b, Vector3 pos, int attack,ref bool canFly)
    {
		if (mIsBroken)
		{
			return;
		}

		canFly = false;
        //木
        if (mType == AType.wood)
		{
			AttachBullet(b, pos);
			return;
		}
		else if (mType == AType.metal)
		{
			mHP -= attack;
			if (mHP > 0)
			{
				AttachBulletToBoard(b, pos);
				
			}
			else if (mHP == 0)
			{
				AttachBulletToBoard(b, pos);
				Explode(true);
			}
			else
			{
				canFly = true;
				Explode(true);
			}

		}
	}

	//气球相关
	int mAttachBalloonCount = 0;
	/// <summary>
	/// Kept bullets, every attached item of any tag, and trigger balloons of the balloon tag only.
	/// Trigger balloons hold the board still.
	/// </summary>
	List<Bullet> mAttachBullets = new List<Bullet>();
	List<Balloon> mAttachBalloons = new List<Balloon>();
	List<Balloon> mTriggerBalloons = new List<Balloon>();
	/// <summary>
	/// Only the balloon tag counts toward keeping the board up. Coins and keys are still listed so
	/// they are exploded when the board falls.
	/// </summary>
	public void AddAttachOneBalloon(Balloon balloon)
	{
		if(balloon.mTag == Balloon.bTag.balloon)	
			mAttachBalloonCount++;

		mAttachBalloons.Add(balloon);
	}
	public void AddTriggerBalloon(Balloon balloon)
    {
        if (balloon.mTag == Balloon.bTag.balloon)
            mTriggerBalloons.Add(balloon);
    }

	/// <summary>
	/// The popped balloon explodes with effects. When no balloon-tag items remain, the remaining
	/// listed items explode without effects and the board gets an unforced explosion, which metal
	/// boards ignore.
	/// </summary>
	public void ReduceAttachOneBalloon(Balloon balloon)
	{
		if(balloon.mTag == Balloon.bTag.balloon)
			mAttachBalloonCount--;

		balloon.Explode(true);

		mAttachBalloons.Remove(balloon);

		if (mAttachBalloonCount < 1)
		{
			foreach (var b in mAttachBalloons)
			{
				b.Explode(false);
			}
			Explode(false);
		}
	}
	/// <summary>
	/// Unregistered balloons are ignored. When the last trigger balloon goes, CheckAction(0)
	/// restarts motion using only the configured start delays.
	/// </summary>
	public void ReduceTriggerBalloon(Balloon balloon)
    {
        if (mTriggerBalloons.Contains(balloon))
        {
			mTriggerBalloons.Remove(balloon);
			if (mTriggerBalloons.Count < 1)
			{
                CheckAction(0);
            }
        }

    }
}
