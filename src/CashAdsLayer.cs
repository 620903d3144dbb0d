/*
 * A popup that offers a fixed cash reward for watching a rewarded ad. Create instantiates the
 * prefab and stores the source, index, level and callback. It then shows the amount and lets
 * PopupPanel.ShowAdsBtn decide whether the ad button appears and whether the close button is held
 * back. Awake runs inside AddComponent when the new object is active, so the buttons are wired
 * before Create fills the fields. A watched ad adds the cash, plays the fly effect, sends a
 * tracking event, hides the panel and runs the callback. An unwatched ad leaves the panel open.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// 组件自动生成脚本 不要手动编辑
/// </summary>
public partial class CashAdsLayer : PopupPanel
{

    private GameObject mCashLabel;
    /// <summary>
    /// Finds the child named "CashLabel" on first use and caches it; the other cc properties follow
    /// the same pattern.
    /// </summary>
    public GameObject ccCashLabel 
    {
        get
        {
            // Casting a UnityEngine.Object to bool gives false for null and for a destroyed
            // object, so in both cases the search runs again.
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

    private GameObject mCloseBtn;
    public GameObject ccCloseBtn 
    {
        get
        {
            if(!(bool)mCloseBtn)
            {
                mCloseBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CloseBtn");
            }
            return mCloseBtn;
        }
    }

    private CustomButton mCloseBtn_CustomButton;
    public CustomButton ccCloseBtn_CustomButton
    {
        get
        {
            if (mCloseBtn_CustomButton == null)
            {
                mCloseBtn_CustomButton = ccCloseBtn.GetComponent<CustomButton>();
            }
            return mCloseBtn_CustomButton;
        }
    }
}

/// <summary>
/// 需要编写的代码 用partial的方式分离开来
/// </summary>
public partial class CashAdsLayer
{
    private string mFrom;
    private int mIndex;
    private int mLevel;
    private Action mCallback;

    private static int AdsCash
    {
        // Read from the global table on every use, so the label, the reward and the tracked amount
        // all come from the same entry.
        get { return (int)GlobalTemplate.Tem("AdsCash").value; }
    }

    public static CashAdsLayer Create(Transform parent, string from, int index, int level, Action cb)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/CharacterScene/CashAdsLayer", parent);
        CashAdsLayer layer = go.AddComponent<CashAdsLayer>();
        layer.mFrom = from;
        layer.mIndex = index;
        layer.mLevel = level;
        layer.mCallback = cb;
        // The label shows the amount with a plus sign, e.g. 200 becomes "+200".
        layer.ccCashLabel_Text.text = "+" + AdsCash;
        layer.ShowAdsBtn(layer.ccAdsBtn, layer.ccCloseBtn, GameManager.eAdsTag.ad_reward_game_cash);
        return layer;
    }

    void Awake()
    {
        ccAdsBtn_CustomButton.onClick += OnAdsBtnClicked;
        // Closing goes through PopupPanel.Hide, which ignores repeated calls once a fade-out has
        // started.
        ccCloseBtn_CustomButton.onClick += Hide;
    }

    private void OnAdsBtnClicked()
    {
        ShowRewardedAd(GameManager.eAdsTag.ad_reward_game_cash, (watched) =>
        {
            // When no reward was granted the panel stays open, so the player can try again or
            // close it.
            if (!watched)
                return;
            GameManager.getInstance().AddCashCount(AdsCash, mFrom);
            GameManager.getInstance().FlyCash(transform.parent);
            SendCashAdsEvent();
            // Hide only starts the fade-out, so mCallback runs while the panel is still fading.
            // The callback is called without a null check, so Create needs a non-null cb.
            Hide();
            mCallback();
        });
    }

    private void SendCashAdsEvent()
    {
        // The event records the source, the index, the level and the cash granted, under fixed
        // keys.
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict["from"] = mFrom;
        dict["id"] = mIndex;
        dict["lv"] = mLevel;
        dict["cash"] = AdsCash;
        GameManager.getInstance().Track("UEvent_cashAds", dict);
    }
}
