/*
 * Turns pointer input into button behaviour. A press plays a 0.1-second feedback tween chosen by
 * touchAction, a sound, onTouchBegin and a light haptic. Releasing, or dragging off the button,
 * reverses the tween and fires onTouchEnd. mTouched makes Touch and Untouch run once per press and
 * decides whether a release counts as a click. A separate one-second countdown, started from
 * outside, reports an ad-show event for adTrack.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

[ExecuteInEditMode()]
public class CustomButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler {

	public enum TouchAction
	{
		none, Fade, Scale, UpMove
	}

	public TouchAction touchAction;

	public delegate void onClickEvent(PointerEventData eventData);
	public onClickEvent onClickedEvent;

	public System.Action onClick;
	public System.Action onTouchBegin;
	public System.Action onTouchEnd;

	public bool NeedClickUpSound = true;
	/// <summary>
	/// Start replaces this with a per-transform id, so killing tweens by this key stops only this
	/// button's scale and move tweens.
	/// </summary>
	private string mActionKey = "mActionKey";
	private bool mEnabled = true;
	public float ShowScale = 1.0f;

	private Vector3 mSavedScale = Vector3.one;
	private Vector3 mSavedLocalPosition = Vector3.one;
	private Vector3 mToLocalPosiotion = Vector3.one;

	private CanvasGroup mCanvasGroup;
	private Transform mTransform;
	private bool mTouched = false;
	//-----------生成按钮时一定要添加广告标签---------------
	public GameManager.eAdsTag adTrack;
	private bool	mOpenTrackTimer = false;
	private float 	mDelayTrackAd = 1.0f;

	// Use this for initialization
	protected virtual void Start () {
		// The Fade action tweens the CanvasGroup's alpha, so one is added if missing.
		mCanvasGroup = gameObject.GetComponent<CanvasGroup>();
		if (mCanvasGroup == null)
		{
			mCanvasGroup = gameObject.AddComponent<CanvasGroup>();
		}
		// The null check limits this setup to the first Start. The rest scale is ShowScale, not
		// the current localScale, and the UpMove target is the saved position plus (2, 9).
		if (mTransform == null)
		{
			mTransform = gameObject.GetComponent<Transform>();
			mActionKey = "mActionKey" + mTransform.GetHashCode();
			mSavedScale = Vector3.one * ShowScale;
			mSavedLocalPosition = mTransform.localPosition;
			mToLocalPosiotion = mSavedLocalPosition;
			mToLocalPosiotion.x += 2;
			mToLocalPosiotion.y += 9;
		}
	}

	public void setEnable(bool enable)
	{
		mEnabled = enable;
	}
	public bool getEnable()
	{
		return mEnabled;
	}

	/// <summary>
	/// This runs before the first Start, while mTouched is false, so Untouch does nothing then. On
	/// later re-enables it releases any press left over from before the object was disabled.
	/// </summary>
	private void OnEnable()
	{
		Untouch();
	}
	
	void Touch()
	{
		// While mEnabled is false nothing runs and mTouched stays false, so OnPointerUp fires no
		// click.
		if (!mTouched && mEnabled) {
			if (touchAction == TouchAction.Fade) {
				// Killing the running tween without completing it lets the new tween start from
				// the current value. SetUpdate(true) keeps it playing on unscaled time.
				DOTween.Kill (mCanvasGroup, false);
				DOTween.To (() => this.mCanvasGroup.alpha, ( a) => this.mCanvasGroup.alpha = a, 0.3f, 0.1f)
					.SetEase(Ease.Linear)
					.SetId(mCanvasGroup)
					.SetUpdate(true);
			} else if(touchAction == TouchAction.Scale) {
				DOTween.Kill (mActionKey, false);
				DOTween.To (() => this.mTransform.localScale, ( a) => this.mTransform.localScale = a, mSavedScale * 1.05f, 0.1f)
					.SetEase(Ease.Linear)
					.SetUpdate(true)
					.SetId(mActionKey);;
			}else if(touchAction == TouchAction.UpMove) {
				DOTween.Kill (mActionKey, false);
				DOTween.To (() => this.mTransform.localPosition, ( p) => this.mTransform.localPosition = p, mToLocalPosiotion, 0.1f)
					.SetEase(Ease.OutSine)
					.SetUpdate(true)
					.SetId(mActionKey);;
			}

			if(NeedClickUpSound)
				SampleSound2D.PlayEffect("button_001");
			if (onTouchBegin != null) {
				onTouchBegin();
			}
			GameApplication.Instance.TapticImpact(YHApplication.TapticImpactType.Light);

			mTouched = true;
		}
	}

	void Untouch()
	{
		if (mTouched) {
			if (touchAction == TouchAction.Fade) {
				DOTween.Kill (mCanvasGroup, false);
				DOTween.To (() => this.mCanvasGroup.alpha, ( a) => this.mCanvasGroup.alpha = a, 1.0f, 0.1f)
					.SetEase(Ease.Linear)
					.SetId(mCanvasGroup)
					.SetUpdate(true);
			} else if(touchAction == TouchAction.Scale) {
				DOTween.Kill (mActionKey, false);
				DOTween.To (() => this.mTransform.localScale, ( a) => this.mTransform.localScale = a, mSavedScale, 0.1f)
					.SetEase(Ease.Linear)
					.SetUpdate(true)
					.SetId(mActionKey);;
			}else if(touchAction == TouchAction.UpMove) {
				DOTween.Kill (mActionKey, false);
				DOTween.To (() => this.mTransform.localPosition, ( p) => this.mTransform.localPosition = p, mSavedLocalPosition, 0.1f)
					.SetEase(Ease.InSine)
					.SetUpdate(true)
					.SetId(mActionKey);;
			}

			if (onTouchEnd != null) {
				onTouchEnd();
			}
			mTouched = false;
		}
	}

	//---------------对外接口---------------
	public void DoUnTouch(){
		if (mTouched) {
			Untouch();
		}
	}
	public void KillDotween(){
		DOTween.Kill (mActionKey, false);

	}
	//------------------------------------
	private bool IsInButton(PointerEventData eventData)
	{
		// Walks up from the hovered object through its parents. Hovering a child of the pressed
		// object still counts as being in the button.
		GameObject curGameObject = eventData.pointerEnter;
		while (curGameObject)
		{
			if (curGameObject == eventData.pointerPress)
			{
				return true;
			}
			if (curGameObject.transform.parent)
			{
				curGameObject = curGameObject.transform.parent.gameObject;
			}
			else
			{
				return false;
			}
		}
		return false;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
	}
	
	public void OnDrag(PointerEventData eventData)
	{
		// Dragging off the button releases it without a click. Dragging back presses it again,
		// which replays the sound and haptic.
		if (IsInButton(eventData))
		{
			Touch();
		}
		else
		{
			Untouch();
		}
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
	}

	public void OnPointerDown(PointerEventData eventData) {
		Touch();
	}

	public void OnPointerUp(PointerEventData eventData) {
		// A click needs the press to still be active at release. onClick takes precedence when
		// both callbacks are set.
		if (mTouched)
		{
			if (onClick != null)
			{
				onClick ();
			}
			else if (onClickedEvent != null) {
				onClickedEvent(eventData);
			}
		}
		
		Untouch();
	}
	void Update()
	{
		if (mOpenTrackTimer)
		{
			// Counts down on unscaled time. Calling StartTrackState again restarts the one-second
			// wait. The event is sent once per start, and only when adTrack is not none.
			mDelayTrackAd -= Time.unscaledDeltaTime;
			if (mDelayTrackAd < 0)
			{
				mOpenTrackTimer = false;
				if (adTrack != GameManager.eAdsTag.none)
					GameManager.getInstance().TrackAd(GameManager.eTrackAdBehavior.ohayoo_game_button_show, adTrack);
			}
		}
	}
	public void StartTrackState()//-------外部调用
	{
		mDelayTrackAd = 1.0f;
		mOpenTrackTimer = true;
	}

	public void SetTrackTag(GameManager.eAdsTag tag)
	{
		adTrack = tag;
	}
}
