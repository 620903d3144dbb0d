/*
 * A debug panel for the game scene. It edits a level number and jumps to it, grants cash, gives
 * the character a knife and toggles a global free mode. Create stores the character, the starting
 * level and two callbacks, then fills the labels. The level edited here stays local until Go
 * passes it to GameManager. The free flag lives in GameManager and is also written to PlayerPrefs,
 * so it is shared with the rest of the game and kept between runs. Each cc property looks up its
 * named child once and caches it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 组件自动生成脚本 不要手动编辑
/// </summary>
public partial class CheatingLayer : PopupPanel
{

    /// <summary>
    /// The label that shows mLevel. UpdatePanel rewrites it after each change.
    /// </summary>
    private GameObject mLevelLabel;
    public GameObject ccLevelLabel 
    {
        get
        {
            if(!(bool)mLevelLabel)
            {
                mLevelLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "LevelLabel");
            }
            return mLevelLabel;
        }
    }

    private Text mLevelLabel_Text;
    public Text ccLevelLabel_Text
    {
        get
        {
            if (mLevelLabel_Text == null)
            {
                mLevelLabel_Text = ccLevelLabel.GetComponent<Text>();
            }
            return mLevelLabel_Text;
        }
    }

    private GameObject mLevelSubBtn;
    public GameObject ccLevelSubBtn 
    {
        get
        {
            if(!(bool)mLevelSubBtn)
            {
                mLevelSubBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "LevelSubBtn");
            }
            return mLevelSubBtn;
        }
    }

    private CustomButton mLevelSubBtn_CustomButton;
    public CustomButton ccLevelSubBtn_CustomButton
    {
        get
        {
            if (mLevelSubBtn_CustomButton == null)
            {
                mLevelSubBtn_CustomButton = ccLevelSubBtn.GetComponent<CustomButton>();
            }
            return mLevelSubBtn_CustomButton;
        }
    }

    private GameObject mLevelAddBtn;
    public GameObject ccLevelAddBtn 
    {
        get
        {
            if(!(bool)mLevelAddBtn)
            {
                mLevelAddBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "LevelAddBtn");
            }
            return mLevelAddBtn;
        }
    }

    private CustomButton mLevelAddBtn_CustomButton;
    public CustomButton ccLevelAddBtn_CustomButton
    {
        get
        {
            if (mLevelAddBtn_CustomButton == null)
            {
                mLevelAddBtn_CustomButton = ccLevelAddBtn.GetComponent<CustomButton>();
            }
            return mLevelAddBtn_CustomButton;
        }
    }

    private GameObject mGoBtn;
    public GameObject ccGoBtn 
    {
        get
        {
            if(!(bool)mGoBtn)
            {
                mGoBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "GoBtn");
            }
            return mGoBtn;
        }
    }

    private CustomButton mGoBtn_CustomButton;
    public CustomButton ccGoBtn_CustomButton
    {
        get
        {
            if (mGoBtn_CustomButton == null)
            {
                mGoBtn_CustomButton = ccGoBtn.GetComponent<CustomButton>();
            }
            return mGoBtn_CustomButton;
        }
    }

    private GameObject mCashBtn;
    public GameObject ccCashBtn 
    {
        get
        {
            if(!(bool)mCashBtn)
            {
                mCashBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CashBtn");
            }
            return mCashBtn;
        }
    }

    private CustomButton mCashBtn_CustomButton;
    public CustomButton ccCashBtn_CustomButton
    {
        get
        {
            if (mCashBtn_CustomButton == null)
            {
                mCashBtn_CustomButton = ccCashBtn.GetComponent<CustomButton>();
            }
            return mCashBtn_CustomButton;
        }
    }

    private GameObject mKnifeBtn;
    public GameObject ccKnifeBtn 
    {
        get
        {
            if(!(bool)mKnifeBtn)
            {
                mKnifeBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "KnifeBtn");
            }
            return mKnifeBtn;
        }
    }

    private CustomButton mKnifeBtn_CustomButton;
    public CustomButton ccKnifeBtn_CustomButton
    {
        get
        {
            if (mKnifeBtn_CustomButton == null)
            {
                mKnifeBtn_CustomButton = ccKnifeBtn.GetComponent<CustomButton>();
            }
            return mKnifeBtn_CustomButton;
        }
    }

    private GameObject mFreeBtn;
    public GameObject ccFreeBtn 
    {
        get
        {
            if(!(bool)mFreeBtn)
            {
                mFreeBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "FreeBtn");
            }
            return mFreeBtn;
        }
    }

    private CustomButton mFreeBtn_CustomButton;
    public CustomButton ccFreeBtn_CustomButton
    {
        get
        {
            if (mFreeBtn_CustomButton == null)
            {
                mFreeBtn_CustomButton = ccFreeBtn.GetComponent<CustomButton>();
            }
            return mFreeBtn_CustomButton;
        }
    }

    private GameObject mFreeLabel;
    public GameObject ccFreeLabel 
    {
        get
        {
            if(!(bool)mFreeLabel)
            {
                mFreeLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "FreeLabel");
            }
            return mFreeLabel;
        }
    }

    private Text mFreeLabel_Text;
    public Text ccFreeLabel_Text
    {
        get
        {
            if (mFreeLabel_Text == null)
            {
                mFreeLabel_Text = ccFreeLabel.GetComponent<Text>();
            }
            return mFreeLabel_Text;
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
public partial class CheatingLayer
{
    /// <summary>
    /// The amount each press of the cash button adds.
    /// </summary>
    private const int CheatCash = 10000;

    /// <summary>
    /// The character that receives a knife from the knife button.
    /// </summary>
    private Character mCharacter;
    /// <summary>
    /// The level being edited. It is at least 1 after any button press and reaches GameManager only
    /// on Go.
    /// </summary>
    private int mLevel;
    /// <summary>
    /// Called after the panel hides on Go, so the scene can restart with the new level.
    /// </summary>
    private Action mRestart;
    /// <summary>
    /// Called after cash is added, so the caller can redraw the amounts it shows.
    /// </summary>
    private Action mRefresh;

    public static CheatingLayer Create(Transform parent, Character c, int level, Action restart, Action refresh)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/GameScene/CheatingLayer", parent);
        CheatingLayer layer = go.AddComponent<CheatingLayer>();
        layer.mCharacter = c;
        layer.mLevel = level;
        layer.mRestart = restart;
        layer.mRefresh = refresh;
        // Awake has already run inside AddComponent, so the labels are filled here only after the
        // fields are set.
        layer.UpdatePanel();
        return layer;
    }

    void Awake()
    {
        // Each press moves the level by one step. ChangeLevel applies the lower bound.
        ccLevelSubBtn_CustomButton.onClick += () => ChangeLevel(-1);
        ccLevelAddBtn_CustomButton.onClick += () => ChangeLevel(1);
        ccGoBtn_CustomButton.onClick += OnGoBtnClicked;
        ccCashBtn_CustomButton.onClick += OnCashBtnClicked;
        ccKnifeBtn_CustomButton.onClick += OnKnifeBtnClicked;
        ccFreeBtn_CustomButton.onClick += OnFreeBtnClicked;
        // Close only hides the panel. An edited level that has not been sent with Go is dropped.
        ccCloseBtn_CustomButton.onClick += Hide;
    }

    private void UpdatePanel()
    {
        ccLevelLabel_Text.text = mLevel.ToString();
        // Reads the current flag from GameManager, so the label matches a value set elsewhere.
        ccFreeLabel_Text.text = GameManager.getInstance().IsFreeAll ? "Free: ON" : "Free: OFF";
    }

    private void ChangeLevel(int d)
    {
        // Clamped below at 1, e.g. level 1 with -1 gives Max(1, 0) = 1. There is no upper clamp.
        mLevel = Mathf.Max(1, mLevel + d);
        UpdatePanel();
    }

    private void OnGoBtnClicked()
    {
        // The level index is stored before mRestart runs, so the restart sees the chosen level.
        GameManager.getInstance().SetLevelIndex(mLevel);
        Hide();
        mRestart();
    }

    private void OnCashBtnClicked()
    {
        // The source tag "cheating" goes in with the grant. The panel stays open, so several
        // presses add the amount each time.
        GameManager.getInstance().AddCashCount(CheatCash, "cheating");
        mRefresh();
    }

    private void OnKnifeBtnClicked()
    {
        // Acts on the character given to Create. The panel shows no count, so nothing is refreshed
        // here.
        mCharacter.AddKnife();
    }

    private void OnFreeBtnClicked()
    {
        GameManager gm = GameManager.getInstance();
        // The flag is flipped in GameManager, then written to PlayerPrefs as 1 or 0, then the
        // label is redrawn.
        gm.IsFreeAll = !gm.IsFreeAll;
        PlayerPrefs.SetInt("cheatingState", gm.IsFreeAll ? 1 : 0);
        UpdatePanel();
    }
}
