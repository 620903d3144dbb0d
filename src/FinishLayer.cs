/*
 * The level-complete popup. The player either claims the base cash or watches a rewarded ad for
 * three times as much. Create shows both amounts, and ShowAdsBtn decides whether the ad button
 * shows and holds back the claim button. Both paths go through Claim. Claim disables the buttons,
 * plays the cash effects, adds the cash with the source "finish" and remembers whether an ad was
 * watched. It then calls OnClaimed by name after 1.2 s, and OnClaimed hides the panel and reports
 * the flag to the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 组件自动生成脚本 不要手动编辑
/// </summary>
public partial class FinishLayer : PopupPanel
{

    private GameObject mCashLabel;
    public GameObject ccCashLabel 
    {
        get
        {
            if(!(bool)mCashLabel)
            {
                mCashLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CashLabel");
            }
            return mCashLabel;
        }
    }

    private Text mCashLabel_Text;
    public Text ccCashLabel_Text
    {
        get
        {
            if (mCashLabel_Text == null)
            {
                mCashLabel_Text = ccCashLabel.GetComponent<Text>();
            }
            return mCashLabel_Text;
        }
    }

    private GameObject mAdsCashLabel;
    public GameObject ccAdsCashLabel 
    {
        get
        {
            if(!(bool)mAdsCashLabel)
            {
                mAdsCashLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "AdsCashLabel");
            }
            return mAdsCashLabel;
        }
    }

    private Text mAdsCashLabel_Text;
    public Text ccAdsCashLabel_Text
    {
        get
        {
            if (mAdsCashLabel_Text == null)
            {
                mAdsCashLabel_Text = ccAdsCashLabel.GetComponent<Text>();
            }
            return mAdsCashLabel_Text;
        }
    }

    private GameObject mClaimBtn;
    public GameObject ccClaimBtn 
    {
        get
        {
            if(!(bool)mClaimBtn)
            {
                mClaimBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "ClaimBtn");
            }
            return mClaimBtn;
        }
    }

    private CustomButton mClaimBtn_CustomButton;
    public CustomButton ccClaimBtn_CustomButton
    {
        get
        {
            if (mClaimBtn_CustomButton == null)
            {
                mClaimBtn_CustomButton = ccClaimBtn.GetComponent<CustomButton>();
            }
            return mClaimBtn_CustomButton;
        }
    }

    private GameObject mAdsBtn;
    public GameObject ccAdsBtn 
    {
        get
        {
            if(!(bool)mAdsBtn)
            {
                mAdsBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "AdsBtn");
            }
            return mAdsBtn;
        }
    }

    private CustomButton mAdsBtn_CustomButton;
    public CustomButton ccAdsBtn_CustomButton
    {
        get
        {
            if (mAdsBtn_CustomButton == null)
            {
                mAdsBtn_CustomButton = ccAdsBtn.GetComponent<CustomButton>();
            }
            return mAdsBtn_CustomButton;
        }
    }
}

/// <summary>
/// 需要编写的代码 用partial的方式分离开来
/// </summary>
public partial class FinishLayer
{
    // 看奖励广告领取的倍数
    private const int AdsTimes = 3;

    /// <summary>
    /// The base reward. The ad path multiplies it by AdsTimes.
    /// </summary>
    private int mAddCash;
    /// <summary>
    /// Set in Claim and read in OnClaimed, which runs later through Invoke.
    /// </summary>
    private bool mWatchedRewardAds;
    /// <summary>
    /// Receives true only when the tripled reward from the ad was claimed.
    /// </summary>
    private Action<bool> mCallback;

    public static FinishLayer Create(Transform parent, int addCash, Action<bool> cb)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/GameScene/FinishLayer", parent);
        FinishLayer layer = go.AddComponent<FinishLayer>();
        layer.mAddCash = addCash;
        layer.mCallback = cb;
        layer.ccCashLabel_Text.text = "+" + addCash;
        // The ad amount is the base times AdsTimes, e.g. 50 shows "+150".
        layer.ccAdsCashLabel_Text.text = "+" + addCash * AdsTimes;
        layer.ShowAdsBtn(layer.ccAdsBtn, layer.ccClaimBtn, GameManager.eAdsTag.ad_reward_game_finishCash);
        return layer;
    }

    void Awake()
    {
        ccClaimBtn_CustomButton.onClick += OnClaimBtnClicked;
        ccAdsBtn_CustomButton.onClick += OnAdsBtnClicked;
    }

    private void OnClaimBtnClicked()
    {
        // The base amount, with the ad flag false.
        Claim(mAddCash, false);
    }

    private void OnAdsBtnClicked()
    {
        ShowRewardedAd(GameManager.eAdsTag.ad_reward_game_finishCash, (watched) =>
        {
            // If the ad gives no reward, nothing happens and both buttons stay active.
            if (watched)
            {
                Claim(mAddCash * AdsTimes, true);
            }
        });
    }

    private void Claim(int cash, bool watchedRewardAds)
    {
        // Both buttons are disabled first, so no second claim can start during the 1.2 s wait.
        ccClaimBtn_CustomButton.setEnable(false);
        ccAdsBtn_CustomButton.setEnable(false);
        GameManager gm = GameManager.getInstance();
        gm.ShowCashAddtionAction(cash, 0.5f, 0.5f);
        gm.AddCashCount(cash, "finish");
        mWatchedRewardAds = watchedRewardAds;
        // Invoke finds OnClaimed by its name string, so renaming the method stops the panel from
        // ever closing.
        Invoke("OnClaimed", 1.2f);
        gm.FlyCash(transform.parent);
    }

    private void OnClaimed()
    {
        Hide();
        mCallback(mWatchedRewardAds);
    }
}
