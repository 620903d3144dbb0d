/*
 * A landing platform that tracks its attached balloons and links to NextBoard. Balloons register
 * through AddAttachOneBalloon, but only those tagged balloon count toward the barrier. When a
 * removal leaves that count below one, the game scene is told a barrier is cleared, which lets the
 * character fly on at its next landing. The character calls SetBalloonsActive when it arrives.
 */
using System.Collections.Generic;
using UnityEngine;

public class JumpBoard : MonoBehaviour
{
    public enum JType { normal, final, rostrum }
    public JType mType;
    public float HighestPoint = 10;
    public float JumpPoint = 10;
    public float JumpTime = 1;
    private Transform mTrunk;
    private Animator mAnimator;
    public JumpBoard NextBoard;
    public bool IsFinal;
    /// <summary>
    /// The count includes only balloon-tagged entries; other tags still go into the list.
    /// </summary>
    private int mAttachBalloonCount;
    private List<Balloon> mAttachBalloons = new List<Balloon>();

    private void Start()
    {
        mTrunk = YHUtils.FindGameObjectByName(gameObject, "Trunk").transform;
        // In game mode a rostrum's trunk object is hidden, but mAnimator is still fetched from it.
        if(mType == JType.rostrum && GameManager.getInstance().IsGameMode)
        {
            mTrunk.gameObject.SetActive(false);
        }
        mAnimator = mTrunk.GetComponent<Animator>();
    }

    public void DoJumpAnimation()
    {
        if (mAnimator)
        {
            mAnimator.SetTrigger("jump");
        }
    }

    public void AddAttachOneBalloon(Balloon balloon)
    {
        if(balloon.mTag == Balloon.bTag.balloon)
        {
            mAttachBalloonCount++;
        }
        mAttachBalloons.Add(balloon);
    }

    public void ReduceAttachOneBalloon(Balloon balloon)
    {
        if (balloon.mTag == Balloon.bTag.balloon)
        {
            mAttachBalloonCount--;
        }
        mAttachBalloons.Remove(balloon);
        // This fires on every removal while the count is below 1, including later removals of
        // uncounted entries.
        if(mAttachBalloonCount < 1)
        {
            GameManager.getInstance().GetGameScene().ClearOneBarrier();
        }
    }

    public void SetBalloonsActive()
    {
        foreach(Balloon b in mAttachBalloons)
        {
            b.SetIsActive();
        }
    }
}
