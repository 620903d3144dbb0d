/*
 * doPanelClickedAction records the show style and time mode, and Hide reuses them. A panel shown
 * with scaling shrinks as it hides, and one shown unscaled also hides unscaled. Hide runs only
 * once per panel. ShowAdsBtn and ShowRewardedAd both ask GameManager.GetCanRewardAds, so a button
 * shown here and the ad it starts follow the same rule.
 */
using System;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 弹窗基类：淡入（可带缩放）显示，淡出后销毁；奖励广告按钮的规则
/// </summary>
public class PopupPanel : MonoBehaviour
{
    public enum ShowAction
    {
        eNormalFade,
        eFadeAndScale
    }

    private const float ShowTime = 0.3f;
    private ShowAction mShowAction = ShowAction.eNormalFade;
    private bool mUnscaled;
    private bool mHiding;
    private GameObject mLaterBtn;

    /// <summary>
    /// Returns the CanvasGroup on the panel, adding one on first use if the prefab has none.
    /// </summary>
    private CanvasGroup PanelCanvasGroup
    {
        get
        {
            CanvasGroup cg = GetComponent<CanvasGroup>();
            return cg ? cg : gameObject.AddComponent<CanvasGroup>();
        }
    }

    // unscaled: the animation ignores Time.timeScale
    public void doPanelClickedAction(ShowAction action, bool unscaled = false)
    {
        mShowAction = action;
        mUnscaled = unscaled;
        CanvasGroup cg = PanelCanvasGroup;
        // Stops any running fade before alpha is reset to 0, so a second show starts cleanly.
        cg.DOKill();
        cg.alpha = 0;
        cg.DOFade(1, ShowTime).SetUpdate(unscaled);
        if (action == ShowAction.eFadeAndScale)
        {
            transform.DOKill();
            // Starts at half size. OutBack overshoots a little past full size before settling.
            transform.localScale = Vector3.one * 0.5f;
            transform.DOScale(Vector3.one, ShowTime).SetEase(Ease.OutBack).SetUpdate(unscaled);
        }
    }

    public void Hide()
    {
        // A second Hide returns at once, so the fade and the Destroy are scheduled only once.
        // Nothing clears the flag.
        if (mHiding)
            return;
        mHiding = true;
        CanvasGroup cg = PanelCanvasGroup;
        cg.DOKill();
        // The panel is destroyed when the fade-out completes, and only then.
        cg.DOFade(0, ShowTime).SetUpdate(mUnscaled).OnComplete(() => Destroy(gameObject));
        if (mShowAction == ShowAction.eFadeAndScale)
        {
            transform.DOKill();
            transform.DOScale(Vector3.one * 0.5f, ShowTime).SetEase(Ease.InSine).SetUpdate(mUnscaled);
        }
    }

    /// <summary>
    /// 广告按钮按规则显示；另一个按钮（领取、重来、关闭）在 AdsBtnShowTime 秒后出现
    /// </summary>
    protected void ShowAdsBtn(GameObject adsBtn, GameObject laterBtn, GameManager.eAdsTag adsTag)
    {
        GameManager gm = GameManager.getInstance();
        bool can = gm.GetCanRewardAds(adsTag);
        adsBtn.SetActive(can);
        // The later button is stored even when no ad is allowed. In that case it is left in
        // whatever state the prefab gave it.
        mLaterBtn = laterBtn;
        if (!can)
            return;
        gm.TrackAd(GameManager.eTrackAdBehavior.ohayoo_game_button_show, adsTag);
        laterBtn.SetActive(false);
        // Invoke calls ShowLaterBtn by name after a delay that GameManager supplies.
        Invoke("ShowLaterBtn", gm.GC_AdsBtnShowTime);
    }

    protected void ShowLaterBtn()
    {
        mLaterBtn.SetActive(true);
    }

    /// <summary>
    /// 播放奖励广告，done(是否获得奖励)
    /// </summary>
    public static void ShowRewardedAd(GameManager.eAdsTag adsTag, Action<bool> done)
    {
        GameManager gm = GameManager.getInstance();
        gm.TrackAdButtonClick(adsTag);
        gm.TrackAdShow(adsTag);
        // If either check fails, the attempt is tracked as failed and done(false) is called at
        // once. The click and show events have already been tracked by then.
        if (!gm.GetCanRewardAds(adsTag) || !GameApplication.Instance.IsIncentivizedAdAvailable())
        {
            gm.TrackAdShowEnd(adsTag, "failed");
            done(false);
            return;
        }
        GameApplication.Instance.ShowIncentivizedAd((watched) =>
        {
            // The end event records "success" or "failed" from the player's result, and the same
            // result goes to done.
            gm.TrackAdShowEnd(adsTag, watched ? "success" : "failed");
            done(watched);
        });
    }
}
