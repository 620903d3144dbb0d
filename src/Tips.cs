/*
 * Shows a short toast built from the "UI/Prefabs/tips" prefab under the root canvas and removes it
 * after about two seconds. The static sLastTips allows one toast at a time. Show creates the
 * toast, and a tween chain fades it in, drifts it up and fades it out. Destroying it runs
 * OnDestroy, which clears the slot for the next call. The cc properties find each child by name on
 * first access and cache it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Tips : MonoBehaviour
{
    /// <summary>
    /// Non-null only while a toast exists. Unity's overloaded bool test also treats a destroyed
    /// toast as absent.
    /// </summary>
    public static Tips sLastTips;

    #region ccNode

    GameObject mTips = null;
/// <summary>
/// Each cached getter relies on Unity's == null, so a destroyed cached object is looked up again.
/// </summary>
public GameObject ccTips { get {if(mTips == null){mTips = gameObject;}; return mTips;}}

Transform mTipsTransform = null;
public Transform ccTipsTransform {get{if (mTipsTransform == null){mTipsTransform = ccTips.transform;}return mTipsTransform;}}

RectTransform mTips_RectTransform = null;
public RectTransform ccTips_RectTransform { get {if(mTips_RectTransform == null) {mTips_RectTransform = ccTips.GetComponent<RectTransform>();}; return mTips_RectTransform;}}

CanvasRenderer mTips_CanvasRenderer = null;
public CanvasRenderer ccTips_CanvasRenderer { get {if(mTips_CanvasRenderer == null) {mTips_CanvasRenderer = ccTips.GetComponent<CanvasRenderer>();}; return mTips_CanvasRenderer;}}

CanvasGroup mTips_CanvasGroup = null;
public CanvasGroup ccTips_CanvasGroup { get {if(mTips_CanvasGroup == null) {mTips_CanvasGroup = ccTips.GetComponent<CanvasGroup>();}; return mTips_CanvasGroup;}}

Canvas mTips_Canvas = null;
public Canvas ccTips_Canvas { get {if(mTips_Canvas == null) {mTips_Canvas = ccTips.GetComponent<Canvas>();}; return mTips_Canvas;}}

GameObject mBG1 = null;
public GameObject ccBG1 { get {if(mBG1 == null){mBG1 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "BG1");}; return mBG1;}}

Transform mBG1Transform = null;
public Transform ccBG1Transform {get{if (mBG1Transform == null){mBG1Transform = ccBG1.transform;}return mBG1Transform;}}

RectTransform mBG1_RectTransform = null;
public RectTransform ccBG1_RectTransform { get {if(mBG1_RectTransform == null) {mBG1_RectTransform = ccBG1.GetComponent<RectTransform>();}; return mBG1_RectTransform;}}

CanvasRenderer mBG1_CanvasRenderer = null;
public CanvasRenderer ccBG1_CanvasRenderer { get {if(mBG1_CanvasRenderer == null) {mBG1_CanvasRenderer = ccBG1.GetComponent<CanvasRenderer>();}; return mBG1_CanvasRenderer;}}

Image mBG1_Image = null;
public Image ccBG1_Image { get {if(mBG1_Image == null) {mBG1_Image = ccBG1.GetComponent<Image>();}; return mBG1_Image;}}

GameObject mBG2 = null;
public GameObject ccBG2 { get {if(mBG2 == null){mBG2 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "BG2");}; return mBG2;}}

Transform mBG2Transform = null;
public Transform ccBG2Transform {get{if (mBG2Transform == null){mBG2Transform = ccBG2.transform;}return mBG2Transform;}}

RectTransform mBG2_RectTransform = null;
public RectTransform ccBG2_RectTransform { get {if(mBG2_RectTransform == null) {mBG2_RectTransform = ccBG2.GetComponent<RectTransform>();}; return mBG2_RectTransform;}}

CanvasRenderer mBG2_CanvasRenderer = null;
public CanvasRenderer ccBG2_CanvasRenderer { get {if(mBG2_CanvasRenderer == null) {mBG2_CanvasRenderer = ccBG2.GetComponent<CanvasRenderer>();}; return mBG2_CanvasRenderer;}}

Image mBG2_Image = null;
public Image ccBG2_Image { get {if(mBG2_Image == null) {mBG2_Image = ccBG2.GetComponent<Image>();}; return mBG2_Image;}}

GameObject mText = null;
public GameObject ccText { get {if(mText == null){mText = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Text");}; return mText;}}

Transform mTextTransform = null;
public Transform ccTextTransform {get{if (mTextTransform == null){mTextTransform = ccText.transform;}return mTextTransform;}}

RectTransform mText_RectTransform = null;
public RectTransform ccText_RectTransform { get {if(mText_RectTransform == null) {mText_RectTransform = ccText.GetComponent<RectTransform>();}; return mText_RectTransform;}}

CanvasRenderer mText_CanvasRenderer = null;
public CanvasRenderer ccText_CanvasRenderer { get {if(mText_CanvasRenderer == null) {mText_CanvasRenderer = ccText.GetComponent<CanvasRenderer>();}; return mText_CanvasRenderer;}}

Text mText_Text = null;
public Text ccText_Text { get {if(mText_Text == null) {mText_Text = ccText.GetComponent<Text>();}; return mText_Text;}}


#endregion

    public static void Show(string text)
    {
        // A call made while a toast is shown returns here without touching it, so its text is
        // dropped rather than queued or swapped in.
        if (!sLastTips)
        {
            sLastTips = YHUtils.Instantiate("UI/Prefabs/tips", YHUtils.RootCanvas.transform).AddComponent<Tips>();
            // The toast starts invisible and at y = 400 in the canvas so the fade-in below can
            // reveal it.
            sLastTips.ccTips_CanvasGroup.alpha = 0;
            sLastTips.ccTips_RectTransform.localPosition = new Vector3(0, 400, 0);
        }
        else
            return;

        sLastTips.ccText_Text.text = text;

        sLastTips.ccTips_CanvasGroup.DOKill();
        // SetUpdate(true) makes every tween here run on unscaled time, so the toast still plays
        // while Time.timeScale is 0.
        sLastTips.ccTips_CanvasGroup.DOFade(1, 0.35f).SetUpdate(true);


        sLastTips.transform.DOKill();
        // Timeline: the toast fades in from 0 to 0.35 s and holds, then from 1.5 s to 2.0 s it
        // rises 50 units to y = 450 while fading out.
        sLastTips.ccTips_RectTransform.DOLocalMove(
            new Vector3(0, 450, 0),
            0.5f,
            false
        ).SetEase(Ease.Linear).SetDelay(1.5f).SetUpdate(true);

        // Started after the DOKill above, so that call does not remove it, and its delay keeps it
        // from overlapping the 0.35 s fade-in.
        sLastTips.ccTips_CanvasGroup.DOFade(0, 0.5f)
            .SetDelay(1.5f)
            .SetUpdate(true)
            .OnComplete(() =>
        {
            // Destroying the object triggers OnDestroy, which frees sLastTips; until then, further
            // Show calls are ignored.
            Destroy(sLastTips.gameObject);
        });
    }

    private void OnDestroy()
    {
        // Cleared on any destruction of this component, so the next Show builds a new toast.
        sLastTips = null;
    }
}
