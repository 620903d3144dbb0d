/*
 * The player's jumper: a physics body that bounces vertically on its current jump board. Each
 * subclass's Attack spends the knife count, and once the board's barrier is cleared the character
 * flies along a tween to the next board. Create instantiates the prefab, adds the subclass and
 * reads level and ability from CharacterManager; Start then resolves the rigidbody, fire point and
 * animator. Each landing in OnCollisionEnter picks one outcome: bounce again, fly on, finish the
 * level, or, after two knife-less bounces, slow time and report death. PasteValues copies run
 * state from a replaced character so a swap can happen mid-flight.
 */
using DG.Tweening;
using UnityEngine;

public class Character : MonoBehaviour
{
    public int mIndex = 1;
    public int mLevel = 1;
    [HideInInspector]
    public CharacterTemplate mTemplate;
    public int mTotalAbility = 0;
    private string mJumpEffectName = "";
    private string mGotItemEffectName = "";
    [HideInInspector]
    public Transform mParent;
    public Rigidbody mRigidbody;
    public Transform mFirePos;
    private Animator mAnimator;
    private bool mIsShowScene; 
    private FollowCamera mFollowCamera;
    /// <summary>
    /// mFlyPoint, mFlyTime and mFlyHeight hold the target, remaining time and arc height of the
    /// current flight, kept so PasteValues can restart it on a replacement.
    /// </summary>
    private Vector3 mFlyPoint = Vector3.zero;
    private float mFlyTime;
    private float mFlyHeight;
    /// <summary>
    /// True while a flight tween runs; during that time Update collects world items.
    /// </summary>
    private bool mCheckingWorldItems;
    /// <summary>
    /// Set by ClearOneBarrier and read at the next landing to decide whether to fly to NextBoard.
    /// </summary>
    private bool mIsClearBarrier;

    [HideInInspector]
    public int mJumpBoardIndex = 1;
    private JumpBoard mCurrentJumpBoard;
    private bool mBlankJump;
    /// <summary>
    /// Counts landings made with no knives; the second one starts the final bounce.
    /// </summary>
    private int mBlankJumpCount;

    private int LayerJumpBoard = -1;
    private int LayerMaskWorldItem = -1;
    private bool mIsSlowJump;
    public int mKnifeCount;
    public DelegateHelper.DelegateInt RefreshKnifeCallback;
    public bool mWinShow;

    public static T Create<T>(CharacterTemplate template, Transform trans, FollowCamera fc, bool isShowScene) where T : Character
    {
        var character = YHUtils.Instantiate(template.PrefabsName, trans).AddComponent<T>();
        character.mTemplate = template;
        character.mFollowCamera = fc;
        character.mIsShowScene = isShowScene;
        character.mParent = trans;
        // Init runs before Start, so level and ability are ready on return. The rigidbody,
        // animator and fire point exist only after InitManual.
        character.Init();
        return character;
    }

    private void Init()
    {
        mJumpBoardIndex = 1;
        var t = mTemplate;
        mJumpEffectName = t.JumpEffect;
        mGotItemEffectName = t.GotItemEffect;
        mIndex = t.Index;
        mLevel = CharacterManager.Instance.GetLevel(mIndex);
        mTotalAbility = CharacterManager.Instance.GetAbilityTotal(t, mLevel);
    }

    /// <summary>
    /// PasteValues also calls InitManual, because a replacement needs its components before its own
    /// Start has run.
    /// </summary>
    private void InitManual()
    {
        mRigidbody = GetComponent<Rigidbody>();
        mFirePos = YHUtils.FindGameObjectByName(gameObject, "FirePos").transform;
        mAnimator = YHUtils.FindGameObjectByName(gameObject, mTemplate.TrunkName).GetComponent<Animator>();
        LayerJumpBoard = LayerMask.NameToLayer("JumpBoard");
        LayerMaskWorldItem = LayerMask.GetMask("WorldItem");
        if (mIsShowScene)
        {
            mAnimator.SetLayerWeight(mAnimator.GetLayerIndex("ShowLayer"), 1);
        }
    }

    private void Start()
    {
        InitManual();
    }

    public void ClearOneBarrier()
    {
        mIsClearBarrier = true;
    }

    public virtual void Attack() 
    {
        SubAbility();
        mAnimator.SetTrigger("attack");
    }

    private void SubAbility()
    {
        // Character index 1 costs no ability; it is also the one swapped in when another runs
        // short.
        if (mIndex == 1) return;
        var isLack = CharacterManager.Instance.SubAbility(mIndex, mTotalAbility);
        // When CharacterManager reports a shortage, the game scene replaces this character with
        // index 1.
        if (isLack) GameManager.getInstance().GetGameScene().ReplaceCharacter(1);
    }

    public void PasteValues(Character oc)
    {
        InitManual();
        transform.position = oc.transform.position;
        mRigidbody.velocity = oc.mRigidbody.velocity;
        mKnifeCount = oc.mKnifeCount - 1;
        mAnimator.SetTrigger("attack");
        mIsClearBarrier = oc.mIsClearBarrier;

        mJumpBoardIndex = oc.mJumpBoardIndex;
        mCurrentJumpBoard = oc.mCurrentJumpBoard;
        mBlankJump = oc.mBlankJump;
        mBlankJumpCount = oc.mBlankJumpCount;
        mIsSlowJump = oc.mIsSlowJump;
        GameManager.getInstance().PlayEffectEffect(oc.mTemplate.Broken, transform, transform.position, 3, false);
        // If the old character was mid-flight, the tween restarts from the current position. It
        // uses the remaining mFlyTime, which Update has been counting down, so the arrival keeps
        // its timing.
        if (oc.mCheckingWorldItems)
        {
            mFlyTime = oc.mFlyTime;
            mFlyPoint = oc.mFlyPoint;
            mFlyHeight = oc.mFlyHeight;
            FlyJump();
        }
    }

    /// <summary>
    /// Hides the old character's children and removes its physics, then parents it under the new
    /// one so it follows without colliding.
    /// </summary>
    public void SetHide(Character newCharacter)
    {
        foreach (Transform trans in transform)
        {
            trans.gameObject.SetActive(false);
        }
        Destroy(GetComponent<Collider>());
        Destroy(mRigidbody);
        transform.parent = newCharacter.transform;
        transform.localPosition = Vector3.zero;
    }

    public void Reborn(int knife)
    {
        mBlankJump = false;
        AddKnifeByReborn(knife);
        StopSlowJump();
    }

    private void AddKnifeByReborn(int count)
    {
        mKnifeCount += count;
        // RefreshKnifeCallback is invoked without a null check, so it must be assigned before any
        // knife change.
        RefreshKnifeCallback(count);
    }

    public virtual void AddKnife()
    {
        var v = 1;
        mKnifeCount += v;
        RefreshKnifeCallback(v);
    }

    public virtual void ReduceKnife()
    {
        var v = -1;
        mKnifeCount += v;
        RefreshKnifeCallback(v);
        // When the last knife is used, the current height decides how many knife-less landings
        // remain.
        if (mKnifeCount <= 0)
        {
            CheckCharacterHigh();
        }
    }

    private void CheckCharacterHigh()
    {
        float high = transform.position.y - mCurrentJumpBoard.transform.position.y;
        // For example, with HighestPoint 10 the threshold is 7.5 above the board. At or above it
        // the count starts at 1, so the next landing raises it to 2 and ends the run; below it one
        // normal blank bounce is allowed first.
        if (high >= (3f * mCurrentJumpBoard.HighestPoint / 4f))
        {
            mBlankJumpCount = 1;
        }
        else
        {
            mBlankJumpCount = 0;
        }
    }

    private void SetCurrentJumpBoardBalloonActive()
    {
        mCurrentJumpBoard.SetBalloonsActive();
    }

    public void PlayJumpEffect(Vector3 pos)
    {
        if(mJumpEffectName != "")
            GameManager.getInstance().PlayEffectEffect(mJumpEffectName, transform.parent, pos, 2);
    }

    public void PlayGotItemEffect(Vector3 pos)
    {
        if (mGotItemEffectName != "")
            GameManager.getInstance().PlayEffectEffect(mGotItemEffectName, transform.parent, pos, 2);
    }

    private void DoSlowJump()
    {
        // The guard keeps SlowTime from stacking. StopSlowJump mirrors it, so ResumeTimeScale runs
        // only after a slow jump.
        if (mIsSlowJump)
        {
            return;
        }
        mIsSlowJump = true;
        GameManager.getInstance().SlowTime(0.3f, 0.15f);
    }

    private void StopSlowJump()
    {
        if (!mIsSlowJump)
        {
            return;
        }
        mIsSlowJump = false;
        GameManager.getInstance().ResumeTimeScale();
    }

    private void VerticalJump()
    {
        SampleSound2D.PlayEffect("game_001");
        PlayJumpEffect(transform.position);
        mAnimator.SetTrigger("jump");
        // A launch speed of sqrt(2gh) peaks exactly HighestPoint above the board. With gravity
        // -9.81 and HighestPoint 10 that gives about 14.0 upward, added to a velocity just zeroed
        // on landing.
        Vector3 dir = Vector3.up * Mathf.Sqrt(2 * mCurrentJumpBoard.HighestPoint * -Physics.gravity.y);
        mRigidbody.AddForce(dir, ForceMode.VelocityChange);
    }

    private void FlyJump()
    {
        mCheckingWorldItems = true;
        // The body is kinematic so gravity and collisions don't fight DOJump; the completion
        // callback restores physics.
        mRigidbody.isKinematic = true;
        GameManager.getInstance().PlayCameraEffect();
        transform.DOJump(mFlyPoint, mFlyHeight, 1, mFlyTime).SetEase(Ease.Linear).OnComplete(() => {
            mCheckingWorldItems = false;
            mRigidbody.isKinematic = false;
            GameManager.getInstance().StopCameraEffect();
        });
    }

    private void Update()
    {
        if (mCheckingWorldItems)
        {
            // The countdown of remaining flight time is what PasteValues resumes from.
            mFlyTime -= Time.deltaTime;
            RaycastHit[] hits = Physics.SphereCastAll(mFirePos.position, 1, Vector3.up, 0, LayerMaskWorldItem);
            foreach(RaycastHit hit in hits)
            {
                // Got ignores repeat calls, so an item overlapped for several frames is collected
                // once.
                hit.transform.GetComponentInParent<WorldItem>().Got(this);
            }
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.layer == LayerJumpBoard)
        {
            // The first board touched becomes current and its balloons are activated.
            if (!mCurrentJumpBoard)
            {
                mCurrentJumpBoard = collision.gameObject.GetComponent<JumpBoard>();
                SetCurrentJumpBoardBalloonActive();
            }

            // Zeroing velocity makes every bounce start from rest, so each VerticalJump reaches
            // the same height.
            mRigidbody.velocity = Vector3.zero;
            bool needCheck = true;

            if (mIsClearBarrier)
            {
                mBlankJumpCount = 0;
                mBlankJump = false;
                JumpBoard nextBoard = mCurrentJumpBoard.NextBoard;
                // mWinShow is set whenever the barrier is clear, even with no next board. A final
                // board without NextBoard then falls through to GameFinish below.
                mWinShow = mCurrentJumpBoard.mType == JumpBoard.JType.final;
                if (nextBoard)
                {
                    mJumpBoardIndex++;
                    needCheck = false;
                    mIsClearBarrier = false;
                    PlayJumpEffect(transform.position - new Vector3(0, 0.5f, 0));
                    SampleSound2D.PlayEffect("game_001");
                    SampleSound2D.PlayEffect("game_002");
                    mFlyPoint = nextBoard.transform.position;
                    mFollowCamera.ChangePosition(mFlyPoint - mCurrentJumpBoard.transform.position, mCurrentJumpBoard.JumpTime);
                    mAnimator.SetTrigger("fly");
                    if (mWinShow)
                    {
                        mAnimator.SetInteger("state", 1);
                        GameManager.getInstance().DoRoundCamera(mCurrentJumpBoard.JumpTime, 0);
                    }
                    mFlyTime = mCurrentJumpBoard.JumpTime;
                    mFlyHeight = mCurrentJumpBoard.JumpPoint;
                    FlyJump();
                    // The board is switched only after its JumpTime and JumpPoint have been used,
                    // because they describe the flight leaving it.
                    mCurrentJumpBoard = nextBoard;
                    SetCurrentJumpBoardBalloonActive();
                }
            }
            if (needCheck)
            {
                if (mKnifeCount <= 0)
                {
                    mBlankJumpCount++;
                }

                // The character bounces normally while knives remain or fewer than two blank
                // landings occurred, unless the level is won, the player is dead, or the final
                // blank bounce has begun.
                if ((mKnifeCount > 0 || mBlankJumpCount < 2) && (!mWinShow) && !GameManager.getInstance().IsDie && !mBlankJump)
                {
                    VerticalJump();
                }
                else if (mWinShow)
                {
                    GameManager.getInstance().GameFinish(1);
                }
                else if (mBlankJumpCount >= 2)
                {
                    mBlankJumpCount = 0;
                    mBlankJump = true;
                    DoSlowJump();
                }
                // This runs on the landing that sets mBlankJump and on any later landing: one last
                // bounce, then death is reported.
                if (mBlankJump)
                {
                    VerticalJump();
                    GameManager.getInstance().GameDie(1);
                }
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Any trigger under a JumpBoard plays that board's jump animation.
        var jb = other.GetComponentInParent<JumpBoard>();
        if (jb) jb.DoJumpAnimation();
    }
}
