/*
 * A popup shown on death that offers a revive through a rewarded ad, or a restart. Create stores
 * the level index, the previous index and both callbacks. It then lets ShowAdsBtn decide whether
 * the revive button shows and hold back the restart button. A watched ad raises GameManager's
 * revive count, tracks it, hides the panel and revives with the level's full knife count. Restart
 * skips the ad entirely.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 组件自动生成脚本 不要手动编辑
/// </summary>
public partial class DieLayer : PopupPanel
{

    private GameObject mReviveBtn;
    public GameObject ccReviveBtn 
    {
        get
        {
            if(!(bool)mReviveBtn)
            {
                mReviveBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "ReviveBtn");
            }
            return mReviveBtn;
        }
    }

    private CustomButton mReviveBtn_CustomButton;
    public CustomButton ccReviveBtn_CustomButton
    {
        get
        {
            if (mReviveBtn_CustomButton == null)
            {
                mReviveBtn_CustomButton = ccReviveBtn.GetComponent<CustomButton>();
            }
            return mReviveBtn_CustomButton;
        }
    }

    private GameObject mRestartBtn;
    public GameObject ccRestartBtn 
    {
        get
        {
            if(!(bool)mRestartBtn)
            {
                mRestartBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "RestartBtn");
            }
            return mRestartBtn;
        }
    }

    private CustomButton mRestartBtn_CustomButton;
    public CustomButton ccRestartBtn_CustomButton
    {
        get
        {
            if (mRestartBtn_CustomButton == null)
            {
                mRestartBtn_CustomButton = ccRestartBtn.GetComponent<CustomButton>();
            }
            return mRestartBtn_CustomButton;
        }
    }
}

/// <summary>
/// 需要编写的代码 用partial的方式分离开来
/// </summary>
public partial class DieLayer
{
    /// <summary>
    /// Used only in the revive tracking event, as its "id" field.
    /// </summary>
    private int mIndex;
    /// <summary>
    /// Used only in the revive tracking event, as its "preId" field.
    /// </summary>
    private int mPreIndex;
    /// <summary>
    /// Receives the number of knives the revived player gets.
    /// </summary>
    private Action<int> mReborn;
    private Action mRestart;

    public static DieLayer Create(Transform parent, int index, int preIndex, Action<int> reborn, Action restart)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/GameScene/DieLayer", parent);
        DieLayer layer = go.AddComponent<DieLayer>();
        layer.mIndex = index;
        layer.mPreIndex = preIndex;
        layer.mReborn = reborn;
        layer.mRestart = restart;
        layer.ShowAdsBtn(layer.ccReviveBtn, layer.ccRestartBtn, GameManager.eAdsTag.ad_reward_game_continue);
        return layer;
    }

    void Awake()
    {
        ccReviveBtn_CustomButton.onClick += OnReviveBtnClicked;
        ccRestartBtn_CustomButton.onClick += OnRestartBtnClicked;
    }

    private void OnReviveBtnClicked()
    {
        ShowRewardedAd(GameManager.eAdsTag.ad_reward_game_continue, (watched) =>
        {
            // With no reward the panel stays open and the count is not raised.
            if (!watched)
                return;
            GameManager gm = GameManager.getInstance();
            // The count is raised before the event, so the event carries the new total, e.g. the
            // first revive sends 1.
            gm.mRebornCount++;
            SendRebornEvent(gm.mRebornCount);
            Hide();
            // 复活补满本关的刀
            mReborn(gm.GetCurrentLevelTemplate().KnifeCount);
        });
    }

    private void OnRestartBtnClicked()
    {
        // Hides the panel, then runs the restart callback at once, without an ad.
        Hide();
        mRestart();
    }

    private void SendRebornEvent(int rebornCount)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict["id"] = mIndex;
        dict["preId"] = mPreIndex;
        // The running revive total from GameManager, not a count kept by this panel.
        dict["rebornCount"] = rebornCount;
        GameManager.getInstance().Track("UEvent_reborn", dict);
    }
}
