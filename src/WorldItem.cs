/*
 * A collectible that spins forever: one second of pause, then one full turn in one second. Got
 * acts only on the first contact. It stops the spin by its tween id; a knife item also plays an
 * effect and sound and adds one knife, then the object is hidden.
 */
using DG.Tweening;
using UnityEngine;

public class WorldItem : MonoBehaviour
{
    public enum iTag { knife, coin, key }
    public iTag mTag;
    private bool mIsGot;
    private string mRotateActionID = "mRotateActionID";

    private void Start()
    {
        // The id is unique per transform, so DOTween.Kill in Got stops only this item's sequence.
        mRotateActionID = "rotate" + transform.GetHashCode();
        DOTween.Sequence().SetId(mRotateActionID).SetLoops(-1).AppendInterval(1).Append(transform.DOLocalRotate(new Vector3(0, 360, 0), 1, RotateMode.FastBeyond360).SetEase(Ease.Linear));
        if(mTag == iTag.knife)
            GameManager.getInstance().AddKnifeItem2WorldMap(this);
    }

    public void Got(Character c)
    {
        if (mIsGot) return;
        mIsGot = true;
        DOTween.Kill(mRotateActionID);
        if (mTag == iTag.knife)
        {
            c.PlayGotItemEffect(c.transform.position);
            SampleSound2D.PlayEffect("game_008");
            c.AddKnife();
        }

        gameObject.SetActive(false);
    }

    public void RefreshTrunk(string trunkName)
    {
        foreach(Transform child in transform)
        {
            // Shows only the child whose name equals trunkName and hides all others.
            child.gameObject.SetActive(child.name == trunkName);
        }
    }
}
