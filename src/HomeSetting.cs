/*
 * Builds and drives a settings popup from a Unity UI prefab. The first half is a set of cached
 * accessors that find named child objects and their UI components on first read; the second half
 * holds the behaviour. Create instantiates the prefab once and keeps it in a static field.
 * AddComponent runs Awake, which localizes labels, hooks up the buttons and works out the two knob
 * positions; UpdatePanel then places each knob and base colour from the current mute and taptic
 * flags without animation. Each toggle flips its flag and tweens its knob and colour to match, and
 * nine taps on the version label can call the callback given to Create.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

/// <summary>
/// 组件自动生成脚本 不要手动编辑
/// </summary>
public partial class HomeSetting : PopupPanel
{

    /// <summary>
    /// Cache for the popup's own GameObject, filled on the first read of ccHomeSetting.
    /// </summary>
    private GameObject mHomeSetting;
    /// <summary>
    /// Returns this component's own GameObject rather than searching for it; the other root-level
    /// accessors (Transform, RectTransform, CanvasRenderer, Image, CanvasGroup) read their
    /// components through this property.
    /// </summary>
    public GameObject ccHomeSetting 
    {
        get
        {
            // The bool cast uses Unity's object truth test, which is false both for a null
            // reference and for a destroyed object, so a stale cache is looked up again instead of
            // being returned.
            if(!(bool)mHomeSetting)
            {
                mHomeSetting = this.gameObject;
            }
            return mHomeSetting;
        }
    }

    /// <summary>
    /// Cache for the root Transform; like every cache below, it stays null until its property is
    /// first read.
    /// </summary>
    private Transform  mHomeSettingTransform;
    /// <summary>
    /// Reads ccHomeSetting first, so the root GameObject cache is filled as a side effect of the
    /// first Transform read.
    /// </summary>
    public Transform ccHomeSettingTransform
    {
        get
        {
            if(!(bool)mHomeSettingTransform)
            {
                mHomeSettingTransform = ccHomeSetting.transform;
            }
            return mHomeSettingTransform;
        }
    }

    private RectTransform mHomeSetting_RectTransform;
    /// <summary>
    /// Component accessors test with == null, which Unity overloads to be true for destroyed
    /// components too. If the component is absent, GetComponent yields null, nothing is cached and
    /// the lookup repeats on every read.
    /// </summary>
    public RectTransform ccHomeSetting_RectTransform
    {
        get
        {
            if (mHomeSetting_RectTransform == null)
            {
                mHomeSetting_RectTransform = ccHomeSetting.GetComponent<RectTransform>();
            }
            return mHomeSetting_RectTransform;
        }
    }

    private CanvasRenderer mHomeSetting_CanvasRenderer;
    public CanvasRenderer ccHomeSetting_CanvasRenderer
    {
        get
        {
            if (mHomeSetting_CanvasRenderer == null)
            {
                mHomeSetting_CanvasRenderer = ccHomeSetting.GetComponent<CanvasRenderer>();
            }
            return mHomeSetting_CanvasRenderer;
        }
    }

    private Image mHomeSetting_Image;
    public Image ccHomeSetting_Image
    {
        get
        {
            if (mHomeSetting_Image == null)
            {
                mHomeSetting_Image = ccHomeSetting.GetComponent<Image>();
            }
            return mHomeSetting_Image;
        }
    }

    private CanvasGroup mHomeSetting_CanvasGroup;
    /// <summary>
    /// Same lazy pattern on the root; the shown code reads neither this CanvasGroup nor the root
    /// CanvasRenderer or Image.
    /// </summary>
    public CanvasGroup ccHomeSetting_CanvasGroup
    {
        get
        {
            if (mHomeSetting_CanvasGroup == null)
            {
                mHomeSetting_CanvasGroup = ccHomeSetting.GetComponent<CanvasGroup>();
            }
            return mHomeSetting_CanvasGroup;
        }
    }

    private GameObject mBG;
    /// <summary>
    /// Found by searching all children of this popup for the name "BG"; the lookup runs only while
    /// the cache tests false, so renaming the object in the prefab breaks it on every read.
    /// </summary>
    public GameObject ccBG 
    {
        get
        {
            if(!(bool)mBG)
            {
                mBG = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "BG");
            }
            return mBG;
        }
    }

    private Transform  mBGTransform;
    public Transform ccBGTransform
    {
        get
        {
            if(!(bool)mBGTransform)
            {
                mBGTransform = ccBG.transform;
            }
            return mBGTransform;
        }
    }

    private RectTransform mBG_RectTransform;
    public RectTransform ccBG_RectTransform
    {
        get
        {
            if (mBG_RectTransform == null)
            {
                mBG_RectTransform = ccBG.GetComponent<RectTransform>();
            }
            return mBG_RectTransform;
        }
    }

    private CanvasRenderer mBG_CanvasRenderer;
    public CanvasRenderer ccBG_CanvasRenderer
    {
        get
        {
            if (mBG_CanvasRenderer == null)
            {
                mBG_CanvasRenderer = ccBG.GetComponent<CanvasRenderer>();
            }
            return mBG_CanvasRenderer;
        }
    }

    private Image mBG_Image;
    public Image ccBG_Image
    {
        get
        {
            if (mBG_Image == null)
            {
                mBG_Image = ccBG.GetComponent<Image>();
            }
            return mBG_Image;
        }
    }

    private GameObject mNode;
    /// <summary>
    /// Child named "Node", found through the same all-children name search as every other child
    /// below.
    /// </summary>
    public GameObject ccNode 
    {
        get
        {
            if(!(bool)mNode)
            {
                mNode = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Node");
            }
            return mNode;
        }
    }

    private Transform  mNodeTransform;
    public Transform ccNodeTransform
    {
        get
        {
            if(!(bool)mNodeTransform)
            {
                mNodeTransform = ccNode.transform;
            }
            return mNodeTransform;
        }
    }

    private RectTransform mNode_RectTransform;
    public RectTransform ccNode_RectTransform
    {
        get
        {
            if (mNode_RectTransform == null)
            {
                mNode_RectTransform = ccNode.GetComponent<RectTransform>();
            }
            return mNode_RectTransform;
        }
    }

    private CanvasRenderer mNode_CanvasRenderer;
    public CanvasRenderer ccNode_CanvasRenderer
    {
        get
        {
            if (mNode_CanvasRenderer == null)
            {
                mNode_CanvasRenderer = ccNode.GetComponent<CanvasRenderer>();
            }
            return mNode_CanvasRenderer;
        }
    }

    private Image mNode_Image;
    public Image ccNode_Image
    {
        get
        {
            if (mNode_Image == null)
            {
                mNode_Image = ccNode.GetComponent<Image>();
            }
            return mNode_Image;
        }
    }

    private GameObject mTitleLabel;
    /// <summary>
    /// Child named "TitleLabel"; Awake writes its localized title through ccTitleLabel_Text.
    /// </summary>
    public GameObject ccTitleLabel 
    {
        get
        {
            if(!(bool)mTitleLabel)
            {
                mTitleLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TitleLabel");
            }
            return mTitleLabel;
        }
    }

    private Transform  mTitleLabelTransform;
    public Transform ccTitleLabelTransform
    {
        get
        {
            if(!(bool)mTitleLabelTransform)
            {
                mTitleLabelTransform = ccTitleLabel.transform;
            }
            return mTitleLabelTransform;
        }
    }

    private RectTransform mTitleLabel_RectTransform;
    public RectTransform ccTitleLabel_RectTransform
    {
        get
        {
            if (mTitleLabel_RectTransform == null)
            {
                mTitleLabel_RectTransform = ccTitleLabel.GetComponent<RectTransform>();
            }
            return mTitleLabel_RectTransform;
        }
    }

    private CanvasRenderer mTitleLabel_CanvasRenderer;
    public CanvasRenderer ccTitleLabel_CanvasRenderer
    {
        get
        {
            if (mTitleLabel_CanvasRenderer == null)
            {
                mTitleLabel_CanvasRenderer = ccTitleLabel.GetComponent<CanvasRenderer>();
            }
            return mTitleLabel_CanvasRenderer;
        }
    }

    private Text mTitleLabel_Text;
    public Text ccTitleLabel_Text
    {
        get
        {
            if (mTitleLabel_Text == null)
            {
                mTitleLabel_Text = ccTitleLabel.GetComponent<Text>();
            }
            return mTitleLabel_Text;
        }
    }

    private CanvasGroup mTitleLabel_CanvasGroup;
    public CanvasGroup ccTitleLabel_CanvasGroup
    {
        get
        {
            if (mTitleLabel_CanvasGroup == null)
            {
                mTitleLabel_CanvasGroup = ccTitleLabel.GetComponent<CanvasGroup>();
            }
            return mTitleLabel_CanvasGroup;
        }
    }

    private Shadow mTitleLabel_Shadow;
    public Shadow ccTitleLabel_Shadow
    {
        get
        {
            if (mTitleLabel_Shadow == null)
            {
                mTitleLabel_Shadow = ccTitleLabel.GetComponent<Shadow>();
            }
            return mTitleLabel_Shadow;
        }
    }

    private GameObject mCloseBtn;
    /// <summary>
    /// Child named "CloseBtn"; its CustomButton is the one that hides the popup.
    /// </summary>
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

    private Transform  mCloseBtnTransform;
    public Transform ccCloseBtnTransform
    {
        get
        {
            if(!(bool)mCloseBtnTransform)
            {
                mCloseBtnTransform = ccCloseBtn.transform;
            }
            return mCloseBtnTransform;
        }
    }

    private RectTransform mCloseBtn_RectTransform;
    public RectTransform ccCloseBtn_RectTransform
    {
        get
        {
            if (mCloseBtn_RectTransform == null)
            {
                mCloseBtn_RectTransform = ccCloseBtn.GetComponent<RectTransform>();
            }
            return mCloseBtn_RectTransform;
        }
    }

    private CanvasRenderer mCloseBtn_CanvasRenderer;
    public CanvasRenderer ccCloseBtn_CanvasRenderer
    {
        get
        {
            if (mCloseBtn_CanvasRenderer == null)
            {
                mCloseBtn_CanvasRenderer = ccCloseBtn.GetComponent<CanvasRenderer>();
            }
            return mCloseBtn_CanvasRenderer;
        }
    }

    private Image mCloseBtn_Image;
    public Image ccCloseBtn_Image
    {
        get
        {
            if (mCloseBtn_Image == null)
            {
                mCloseBtn_Image = ccCloseBtn.GetComponent<Image>();
            }
            return mCloseBtn_Image;
        }
    }

    private CustomButton mCloseBtn_CustomButton;
    /// <summary>
    /// Awake subscribes OnCloseBtnClicked to this button's onClick, so the prefab object must carry
    /// a CustomButton or Awake throws.
    /// </summary>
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

    private CanvasGroup mCloseBtn_CanvasGroup;
    public CanvasGroup ccCloseBtn_CanvasGroup
    {
        get
        {
            if (mCloseBtn_CanvasGroup == null)
            {
                mCloseBtn_CanvasGroup = ccCloseBtn.GetComponent<CanvasGroup>();
            }
            return mCloseBtn_CanvasGroup;
        }
    }

    private GameObject msettings;
    /// <summary>
    /// Child named "settings"; only its GameObject, Transform and RectTransform get accessors.
    /// </summary>
    public GameObject ccsettings 
    {
        get
        {
            if(!(bool)msettings)
            {
                msettings = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "settings");
            }
            return msettings;
        }
    }

    private Transform  msettingsTransform;
    public Transform ccsettingsTransform
    {
        get
        {
            if(!(bool)msettingsTransform)
            {
                msettingsTransform = ccsettings.transform;
            }
            return msettingsTransform;
        }
    }

    private RectTransform msettings_RectTransform;
    public RectTransform ccsettings_RectTransform
    {
        get
        {
            if (msettings_RectTransform == null)
            {
                msettings_RectTransform = ccsettings.GetComponent<RectTransform>();
            }
            return msettings_RectTransform;
        }
    }

    private GameObject mEffectIcon;
    /// <summary>
    /// Child named "EffectIcon" in the sound-effect row.
    /// </summary>
    public GameObject ccEffectIcon 
    {
        get
        {
            if(!(bool)mEffectIcon)
            {
                mEffectIcon = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "EffectIcon");
            }
            return mEffectIcon;
        }
    }

    private Transform  mEffectIconTransform;
    public Transform ccEffectIconTransform
    {
        get
        {
            if(!(bool)mEffectIconTransform)
            {
                mEffectIconTransform = ccEffectIcon.transform;
            }
            return mEffectIconTransform;
        }
    }

    private RectTransform mEffectIcon_RectTransform;
    public RectTransform ccEffectIcon_RectTransform
    {
        get
        {
            if (mEffectIcon_RectTransform == null)
            {
                mEffectIcon_RectTransform = ccEffectIcon.GetComponent<RectTransform>();
            }
            return mEffectIcon_RectTransform;
        }
    }

    private CanvasRenderer mEffectIcon_CanvasRenderer;
    public CanvasRenderer ccEffectIcon_CanvasRenderer
    {
        get
        {
            if (mEffectIcon_CanvasRenderer == null)
            {
                mEffectIcon_CanvasRenderer = ccEffectIcon.GetComponent<CanvasRenderer>();
            }
            return mEffectIcon_CanvasRenderer;
        }
    }

    private Image mEffectIcon_Image;
    public Image ccEffectIcon_Image
    {
        get
        {
            if (mEffectIcon_Image == null)
            {
                mEffectIcon_Image = ccEffectIcon.GetComponent<Image>();
            }
            return mEffectIcon_Image;
        }
    }

    private GameObject mEffectBase;
    /// <summary>
    /// Child named "EffectBase", the track of the sound-effect toggle; its width also sets how far
    /// every knob travels.
    /// </summary>
    public GameObject ccEffectBase 
    {
        get
        {
            if(!(bool)mEffectBase)
            {
                mEffectBase = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "EffectBase");
            }
            return mEffectBase;
        }
    }

    private Transform  mEffectBaseTransform;
    public Transform ccEffectBaseTransform
    {
        get
        {
            if(!(bool)mEffectBaseTransform)
            {
                mEffectBaseTransform = ccEffectBase.transform;
            }
            return mEffectBaseTransform;
        }
    }

    private RectTransform mEffectBase_RectTransform;
    /// <summary>
    /// Awake reads this rect's width to compute FlagPosR and FlagPosL, which all three toggles
    /// share.
    /// </summary>
    public RectTransform ccEffectBase_RectTransform
    {
        get
        {
            if (mEffectBase_RectTransform == null)
            {
                mEffectBase_RectTransform = ccEffectBase.GetComponent<RectTransform>();
            }
            return mEffectBase_RectTransform;
        }
    }

    private CanvasRenderer mEffectBase_CanvasRenderer;
    public CanvasRenderer ccEffectBase_CanvasRenderer
    {
        get
        {
            if (mEffectBase_CanvasRenderer == null)
            {
                mEffectBase_CanvasRenderer = ccEffectBase.GetComponent<CanvasRenderer>();
            }
            return mEffectBase_CanvasRenderer;
        }
    }

    private Image mEffectBase_Image;
    /// <summary>
    /// UpdatePanel sets this Image's colour directly, and SwitchEffectState tweens it between
    /// OnColor and OffColor.
    /// </summary>
    public Image ccEffectBase_Image
    {
        get
        {
            if (mEffectBase_Image == null)
            {
                mEffectBase_Image = ccEffectBase.GetComponent<Image>();
            }
            return mEffectBase_Image;
        }
    }

    private CustomButton mEffectBase_CustomButton;
    /// <summary>
    /// Tapping this button runs OnEffectBtnClicked, which flips SampleSound2D.IsSoundEffectMute.
    /// </summary>
    public CustomButton ccEffectBase_CustomButton
    {
        get
        {
            if (mEffectBase_CustomButton == null)
            {
                mEffectBase_CustomButton = ccEffectBase.GetComponent<CustomButton>();
            }
            return mEffectBase_CustomButton;
        }
    }

    private CanvasGroup mEffectBase_CanvasGroup;
    public CanvasGroup ccEffectBase_CanvasGroup
    {
        get
        {
            if (mEffectBase_CanvasGroup == null)
            {
                mEffectBase_CanvasGroup = ccEffectBase.GetComponent<CanvasGroup>();
            }
            return mEffectBase_CanvasGroup;
        }
    }

    private GameObject mEffectFlag;
    /// <summary>
    /// Child named "EffectFlag", the knob that slides between FlagPosL and FlagPosR inside
    /// EffectBase.
    /// </summary>
    public GameObject ccEffectFlag 
    {
        get
        {
            if(!(bool)mEffectFlag)
            {
                mEffectFlag = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "EffectFlag");
            }
            return mEffectFlag;
        }
    }

    private Transform  mEffectFlagTransform;
    public Transform ccEffectFlagTransform
    {
        get
        {
            if(!(bool)mEffectFlagTransform)
            {
                mEffectFlagTransform = ccEffectFlag.transform;
            }
            return mEffectFlagTransform;
        }
    }

    private RectTransform mEffectFlag_RectTransform;
    /// <summary>
    /// Its width is subtracted in Awake so the knob stays inside the track at either end; its
    /// localPosition is what UpdatePanel and SwitchEffectState move.
    /// </summary>
    public RectTransform ccEffectFlag_RectTransform
    {
        get
        {
            if (mEffectFlag_RectTransform == null)
            {
                mEffectFlag_RectTransform = ccEffectFlag.GetComponent<RectTransform>();
            }
            return mEffectFlag_RectTransform;
        }
    }

    private CanvasRenderer mEffectFlag_CanvasRenderer;
    public CanvasRenderer ccEffectFlag_CanvasRenderer
    {
        get
        {
            if (mEffectFlag_CanvasRenderer == null)
            {
                mEffectFlag_CanvasRenderer = ccEffectFlag.GetComponent<CanvasRenderer>();
            }
            return mEffectFlag_CanvasRenderer;
        }
    }

    private Image mEffectFlag_Image;
    public Image ccEffectFlag_Image
    {
        get
        {
            if (mEffectFlag_Image == null)
            {
                mEffectFlag_Image = ccEffectFlag.GetComponent<Image>();
            }
            return mEffectFlag_Image;
        }
    }

    private GameObject mSoundIcon;
    /// <summary>
    /// Child named "SoundIcon" in the background-sound row.
    /// </summary>
    public GameObject ccSoundIcon 
    {
        get
        {
            if(!(bool)mSoundIcon)
            {
                mSoundIcon = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "SoundIcon");
            }
            return mSoundIcon;
        }
    }

    private Transform  mSoundIconTransform;
    public Transform ccSoundIconTransform
    {
        get
        {
            if(!(bool)mSoundIconTransform)
            {
                mSoundIconTransform = ccSoundIcon.transform;
            }
            return mSoundIconTransform;
        }
    }

    private RectTransform mSoundIcon_RectTransform;
    public RectTransform ccSoundIcon_RectTransform
    {
        get
        {
            if (mSoundIcon_RectTransform == null)
            {
                mSoundIcon_RectTransform = ccSoundIcon.GetComponent<RectTransform>();
            }
            return mSoundIcon_RectTransform;
        }
    }

    private CanvasRenderer mSoundIcon_CanvasRenderer;
    public CanvasRenderer ccSoundIcon_CanvasRenderer
    {
        get
        {
            if (mSoundIcon_CanvasRenderer == null)
            {
                mSoundIcon_CanvasRenderer = ccSoundIcon.GetComponent<CanvasRenderer>();
            }
            return mSoundIcon_CanvasRenderer;
        }
    }

    private Image mSoundIcon_Image;
    public Image ccSoundIcon_Image
    {
        get
        {
            if (mSoundIcon_Image == null)
            {
                mSoundIcon_Image = ccSoundIcon.GetComponent<Image>();
            }
            return mSoundIcon_Image;
        }
    }

    private GameObject mSoundBase;
    /// <summary>
    /// Child named "SoundBase", the track of the background-sound toggle.
    /// </summary>
    public GameObject ccSoundBase 
    {
        get
        {
            if(!(bool)mSoundBase)
            {
                mSoundBase = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "SoundBase");
            }
            return mSoundBase;
        }
    }

    private Transform  mSoundBaseTransform;
    public Transform ccSoundBaseTransform
    {
        get
        {
            if(!(bool)mSoundBaseTransform)
            {
                mSoundBaseTransform = ccSoundBase.transform;
            }
            return mSoundBaseTransform;
        }
    }

    private RectTransform mSoundBase_RectTransform;
    public RectTransform ccSoundBase_RectTransform
    {
        get
        {
            if (mSoundBase_RectTransform == null)
            {
                mSoundBase_RectTransform = ccSoundBase.GetComponent<RectTransform>();
            }
            return mSoundBase_RectTransform;
        }
    }

    private CanvasRenderer mSoundBase_CanvasRenderer;
    public CanvasRenderer ccSoundBase_CanvasRenderer
    {
        get
        {
            if (mSoundBase_CanvasRenderer == null)
            {
                mSoundBase_CanvasRenderer = ccSoundBase.GetComponent<CanvasRenderer>();
            }
            return mSoundBase_CanvasRenderer;
        }
    }

    private Image mSoundBase_Image;
    /// <summary>
    /// Coloured by UpdatePanel and tweened by SwitchSoundState from SampleSound2D.IsBackgroundMute.
    /// </summary>
    public Image ccSoundBase_Image
    {
        get
        {
            if (mSoundBase_Image == null)
            {
                mSoundBase_Image = ccSoundBase.GetComponent<Image>();
            }
            return mSoundBase_Image;
        }
    }

    private CustomButton mSoundBase_CustomButton;
    /// <summary>
    /// Tapping this button runs OnSoundBtnClicked, which flips SampleSound2D.IsBackgroundMute.
    /// </summary>
    public CustomButton ccSoundBase_CustomButton
    {
        get
        {
            if (mSoundBase_CustomButton == null)
            {
                mSoundBase_CustomButton = ccSoundBase.GetComponent<CustomButton>();
            }
            return mSoundBase_CustomButton;
        }
    }

    private CanvasGroup mSoundBase_CanvasGroup;
    public CanvasGroup ccSoundBase_CanvasGroup
    {
        get
        {
            if (mSoundBase_CanvasGroup == null)
            {
                mSoundBase_CanvasGroup = ccSoundBase.GetComponent<CanvasGroup>();
            }
            return mSoundBase_CanvasGroup;
        }
    }

    private GameObject mSoundFlag;
    /// <summary>
    /// Child named "SoundFlag", the knob of the background-sound toggle.
    /// </summary>
    public GameObject ccSoundFlag 
    {
        get
        {
            if(!(bool)mSoundFlag)
            {
                mSoundFlag = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "SoundFlag");
            }
            return mSoundFlag;
        }
    }

    private Transform  mSoundFlagTransform;
    public Transform ccSoundFlagTransform
    {
        get
        {
            if(!(bool)mSoundFlagTransform)
            {
                mSoundFlagTransform = ccSoundFlag.transform;
            }
            return mSoundFlagTransform;
        }
    }

    private RectTransform mSoundFlag_RectTransform;
    /// <summary>
    /// Positioned with the FlagPosL and FlagPosR computed from the EffectBase and EffectFlag sizes,
    /// so this row assumes the same track and knob widths.
    /// </summary>
    public RectTransform ccSoundFlag_RectTransform
    {
        get
        {
            if (mSoundFlag_RectTransform == null)
            {
                mSoundFlag_RectTransform = ccSoundFlag.GetComponent<RectTransform>();
            }
            return mSoundFlag_RectTransform;
        }
    }

    private CanvasRenderer mSoundFlag_CanvasRenderer;
    public CanvasRenderer ccSoundFlag_CanvasRenderer
    {
        get
        {
            if (mSoundFlag_CanvasRenderer == null)
            {
                mSoundFlag_CanvasRenderer = ccSoundFlag.GetComponent<CanvasRenderer>();
            }
            return mSoundFlag_CanvasRenderer;
        }
    }

    private Image mSoundFlag_Image;
    public Image ccSoundFlag_Image
    {
        get
        {
            if (mSoundFlag_Image == null)
            {
                mSoundFlag_Image = ccSoundFlag.GetComponent<Image>();
            }
            return mSoundFlag_Image;
        }
    }

    private GameObject mShakeIcon;
    /// <summary>
    /// Child named "ShakeIcon" in the taptic row.
    /// </summary>
    public GameObject ccShakeIcon 
    {
        get
        {
            if(!(bool)mShakeIcon)
            {
                mShakeIcon = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "ShakeIcon");
            }
            return mShakeIcon;
        }
    }

    private Transform  mShakeIconTransform;
    public Transform ccShakeIconTransform
    {
        get
        {
            if(!(bool)mShakeIconTransform)
            {
                mShakeIconTransform = ccShakeIcon.transform;
            }
            return mShakeIconTransform;
        }
    }

    private RectTransform mShakeIcon_RectTransform;
    public RectTransform ccShakeIcon_RectTransform
    {
        get
        {
            if (mShakeIcon_RectTransform == null)
            {
                mShakeIcon_RectTransform = ccShakeIcon.GetComponent<RectTransform>();
            }
            return mShakeIcon_RectTransform;
        }
    }

    private CanvasRenderer mShakeIcon_CanvasRenderer;
    public CanvasRenderer ccShakeIcon_CanvasRenderer
    {
        get
        {
            if (mShakeIcon_CanvasRenderer == null)
            {
                mShakeIcon_CanvasRenderer = ccShakeIcon.GetComponent<CanvasRenderer>();
            }
            return mShakeIcon_CanvasRenderer;
        }
    }

    private Image mShakeIcon_Image;
    public Image ccShakeIcon_Image
    {
        get
        {
            if (mShakeIcon_Image == null)
            {
                mShakeIcon_Image = ccShakeIcon.GetComponent<Image>();
            }
            return mShakeIcon_Image;
        }
    }

    private GameObject mShakeBase;
    /// <summary>
    /// Child named "ShakeBase", the track of the taptic toggle.
    /// </summary>
    public GameObject ccShakeBase 
    {
        get
        {
            if(!(bool)mShakeBase)
            {
                mShakeBase = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "ShakeBase");
            }
            return mShakeBase;
        }
    }

    private Transform  mShakeBaseTransform;
    public Transform ccShakeBaseTransform
    {
        get
        {
            if(!(bool)mShakeBaseTransform)
            {
                mShakeBaseTransform = ccShakeBase.transform;
            }
            return mShakeBaseTransform;
        }
    }

    private RectTransform mShakeBase_RectTransform;
    public RectTransform ccShakeBase_RectTransform
    {
        get
        {
            if (mShakeBase_RectTransform == null)
            {
                mShakeBase_RectTransform = ccShakeBase.GetComponent<RectTransform>();
            }
            return mShakeBase_RectTransform;
        }
    }

    private CanvasRenderer mShakeBase_CanvasRenderer;
    public CanvasRenderer ccShakeBase_CanvasRenderer
    {
        get
        {
            if (mShakeBase_CanvasRenderer == null)
            {
                mShakeBase_CanvasRenderer = ccShakeBase.GetComponent<CanvasRenderer>();
            }
            return mShakeBase_CanvasRenderer;
        }
    }

    private Image mShakeBase_Image;
    /// <summary>
    /// Coloured from GameApplication.Instance.IsTapticImpactOpened, where true means OnColor, the
    /// reverse sense of the two mute rows.
    /// </summary>
    public Image ccShakeBase_Image
    {
        get
        {
            if (mShakeBase_Image == null)
            {
                mShakeBase_Image = ccShakeBase.GetComponent<Image>();
            }
            return mShakeBase_Image;
        }
    }

    private CustomButton mShakeBase_CustomButton;
    /// <summary>
    /// Tapping this button runs OnShakeBtnClicked, which flips IsTapticImpactOpened.
    /// </summary>
    public CustomButton ccShakeBase_CustomButton
    {
        get
        {
            if (mShakeBase_CustomButton == null)
            {
                mShakeBase_CustomButton = ccShakeBase.GetComponent<CustomButton>();
            }
            return mShakeBase_CustomButton;
        }
    }

    private CanvasGroup mShakeBase_CanvasGroup;
    public CanvasGroup ccShakeBase_CanvasGroup
    {
        get
        {
            if (mShakeBase_CanvasGroup == null)
            {
                mShakeBase_CanvasGroup = ccShakeBase.GetComponent<CanvasGroup>();
            }
            return mShakeBase_CanvasGroup;
        }
    }

    private GameObject mShakeFlag;
    /// <summary>
    /// Child named "ShakeFlag", the knob of the taptic toggle.
    /// </summary>
    public GameObject ccShakeFlag 
    {
        get
        {
            if(!(bool)mShakeFlag)
            {
                mShakeFlag = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "ShakeFlag");
            }
            return mShakeFlag;
        }
    }

    private Transform  mShakeFlagTransform;
    public Transform ccShakeFlagTransform
    {
        get
        {
            if(!(bool)mShakeFlagTransform)
            {
                mShakeFlagTransform = ccShakeFlag.transform;
            }
            return mShakeFlagTransform;
        }
    }

    private RectTransform mShakeFlag_RectTransform;
    /// <summary>
    /// Moved to FlagPosR when IsTapticImpactOpened is true and to FlagPosL when it is false.
    /// </summary>
    public RectTransform ccShakeFlag_RectTransform
    {
        get
        {
            if (mShakeFlag_RectTransform == null)
            {
                mShakeFlag_RectTransform = ccShakeFlag.GetComponent<RectTransform>();
            }
            return mShakeFlag_RectTransform;
        }
    }

    private CanvasRenderer mShakeFlag_CanvasRenderer;
    public CanvasRenderer ccShakeFlag_CanvasRenderer
    {
        get
        {
            if (mShakeFlag_CanvasRenderer == null)
            {
                mShakeFlag_CanvasRenderer = ccShakeFlag.GetComponent<CanvasRenderer>();
            }
            return mShakeFlag_CanvasRenderer;
        }
    }

    private Image mShakeFlag_Image;
    public Image ccShakeFlag_Image
    {
        get
        {
            if (mShakeFlag_Image == null)
            {
                mShakeFlag_Image = ccShakeFlag.GetComponent<Image>();
            }
            return mShakeFlag_Image;
        }
    }

    private GameObject mVersionLabel;
    /// <summary>
    /// Child named "VersionLabel"; it both shows text and acts as a button.
    /// </summary>
    public GameObject ccVersionLabel 
    {
        get
        {
            if(!(bool)mVersionLabel)
            {
                mVersionLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "VersionLabel");
            }
            return mVersionLabel;
        }
    }

    private Transform  mVersionLabelTransform;
    public Transform ccVersionLabelTransform
    {
        get
        {
            if(!(bool)mVersionLabelTransform)
            {
                mVersionLabelTransform = ccVersionLabel.transform;
            }
            return mVersionLabelTransform;
        }
    }

    private RectTransform mVersionLabel_RectTransform;
    public RectTransform ccVersionLabel_RectTransform
    {
        get
        {
            if (mVersionLabel_RectTransform == null)
            {
                mVersionLabel_RectTransform = ccVersionLabel.GetComponent<RectTransform>();
            }
            return mVersionLabel_RectTransform;
        }
    }

    private CanvasRenderer mVersionLabel_CanvasRenderer;
    public CanvasRenderer ccVersionLabel_CanvasRenderer
    {
        get
        {
            if (mVersionLabel_CanvasRenderer == null)
            {
                mVersionLabel_CanvasRenderer = ccVersionLabel.GetComponent<CanvasRenderer>();
            }
            return mVersionLabel_CanvasRenderer;
        }
    }

    private Text mVersionLabel_Text;
    public Text ccVersionLabel_Text
    {
        get
        {
            if (mVersionLabel_Text == null)
            {
                mVersionLabel_Text = ccVersionLabel.GetComponent<Text>();
            }
            return mVersionLabel_Text;
        }
    }

    private CanvasGroup mVersionLabel_CanvasGroup;
    public CanvasGroup ccVersionLabel_CanvasGroup
    {
        get
        {
            if (mVersionLabel_CanvasGroup == null)
            {
                mVersionLabel_CanvasGroup = ccVersionLabel.GetComponent<CanvasGroup>();
            }
            return mVersionLabel_CanvasGroup;
        }
    }

    private CustomButton mVersionLabel_CustomButton;
    /// <summary>
    /// Each tap runs OnVersionBtnClicked, which counts taps toward the delayed OnShowCheating call.
    /// </summary>
    public CustomButton ccVersionLabel_CustomButton
    {
        get
        {
            if (mVersionLabel_CustomButton == null)
            {
                mVersionLabel_CustomButton = ccVersionLabel.GetComponent<CustomButton>();
            }
            return mVersionLabel_CustomButton;
        }
    }

    private GameObject msupport;
    /// <summary>
    /// Child named "support"; like the other children, it is found through the same name search.
    /// </summary>
    public GameObject ccsupport 
    {
        get
        {
            if(!(bool)msupport)
            {
                msupport = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "support");
            }
            return msupport;
        }
    }

    private Transform  msupportTransform;
    public Transform ccsupportTransform
    {
        get
        {
            if(!(bool)msupportTransform)
            {
                msupportTransform = ccsupport.transform;
            }
            return msupportTransform;
        }
    }

    private RectTransform msupport_RectTransform;
    public RectTransform ccsupport_RectTransform
    {
        get
        {
            if (msupport_RectTransform == null)
            {
                msupport_RectTransform = ccsupport.GetComponent<RectTransform>();
            }
            return msupport_RectTransform;
        }
    }

    private CanvasRenderer msupport_CanvasRenderer;
    public CanvasRenderer ccsupport_CanvasRenderer
    {
        get
        {
            if (msupport_CanvasRenderer == null)
            {
                msupport_CanvasRenderer = ccsupport.GetComponent<CanvasRenderer>();
            }
            return msupport_CanvasRenderer;
        }
    }

    private Text msupport_Text;
    /// <summary>
    /// If the object's name starts with "@", Awake's localization pass would fill this Text; it is
    /// not written anywhere else in the shown code.
    /// </summary>
    public Text ccsupport_Text
    {
        get
        {
            if (msupport_Text == null)
            {
                msupport_Text = ccsupport.GetComponent<Text>();
            }
            return msupport_Text;
        }
    }

    private CanvasGroup msupport_CanvasGroup;
    public CanvasGroup ccsupport_CanvasGroup
    {
        get
        {
            if (msupport_CanvasGroup == null)
            {
                msupport_CanvasGroup = ccsupport.GetComponent<CanvasGroup>();
            }
            return msupport_CanvasGroup;
        }
    }

    private CustomButton msupport_CustomButton;
    /// <summary>
    /// The shown code subscribes nothing to this button.
    /// </summary>
    public CustomButton ccsupport_CustomButton
    {
        get
        {
            if (msupport_CustomButton == null)
            {
                msupport_CustomButton = ccsupport.GetComponent<CustomButton>();
            }
            return msupport_CustomButton;
        }
    }
}

/// <summary>
/// 需要编写的代码 用partial的方式分离开来
/// </summary>
public partial class HomeSetting
{
    /// <summary>
    /// Track colour for the enabled state: not muted, or taptic opened.
    /// </summary>
    private Color OnColor = new Color(1.00011f, 0.615754f, 0.003922f, 1f);
    /// <summary>
    /// Track colour for the disabled state: muted, or taptic closed.
    /// </summary>
    private Color OffColor = new Color(0.376512f, 0.49809402f, 0.749102f, 1f);
    /// <summary>
    /// Knob position for the enabled state. It stays zero until Awake computes it from the
    /// EffectBase and EffectFlag widths.
    /// </summary>
    private Vector3 FlagPosR = Vector3.zero;
    /// <summary>
    /// Knob position for the disabled state, always the mirror of FlagPosR on the x axis once Awake
    /// has run.
    /// </summary>
    private Vector3 FlagPosL = Vector3.zero;
    
    /// <summary>
    /// Single instance returned by Create. Because Unity's == null is also true for a destroyed
    /// object, a later Create builds a new panel once the old one is destroyed.
    /// </summary>
    private static HomeSetting sInstance;
    /// <summary>
    /// Parent passed to the Create call that built this instance.
    /// </summary>
    private Transform mParent;
    
    /// <summary>
    /// Action passed to Create; OnShowCheating calls it without a null check, so a null value makes
    /// that call throw NullReferenceException.
    /// </summary>
    private Action CheatingCallback;
    
    /// <summary>
    /// Taps on the version label so far; UpdatePanel resets it to zero, and OnVersionBtnClicked
    /// compares it against exactly 9.
    /// </summary>
    int mClickVersionTimes = 0;

    /// <summary>
    /// If a live instance exists, it is returned as is, and parent and cheatCb are ignored. In that
    /// case UpdatePanel is not rerun, so the tap count and knob positions are not refreshed.
    /// </summary>
    public static HomeSetting Create(Transform parent, Action cheatCb)
    {
        if (sInstance == null)
        {
            // Builds the popup from the "UI/Prefabs/GameScene/HomeSetting" resource path under the
            // given parent; every accessor above depends on this prefab's child names.
            GameObject go = YHUtils.Instantiate("UI/Prefabs/GameScene/HomeSetting", parent);
            // AddComponent calls Awake at once when the new object is active, so the labels,
            // button hooks and FlagPosR/L are set before the fields below are assigned.
            sInstance = go.AddComponent<HomeSetting>();
            sInstance.mParent = parent;
            sInstance.CheatingCallback = cheatCb;
            // Must come after Awake has computed FlagPosR/L; otherwise every knob would snap to
            // the zero vectors the fields start with.
            sInstance.UpdatePanel();
        }
        return sInstance;
    }

    /// <summary>
    /// Runs once per component. It localizes text, subscribes the five buttons and derives the knob
    /// travel from the prefab's layout.
    /// </summary>
    void Awake()
    {
        // GetComponentsInChildren without includeInactive skips Text on inactive children, so
        // those keep their prefab text.
        Text[] txts = GetComponentsInChildren<Text>();
        foreach (var txt in txts)
        {
            // A Text whose object name starts with "@" uses that name as its StringTemplate key;
            // other Text objects are left untouched.
            if (txt.name.StartsWith("@"))
            {
                txt.text = StringTemplate.Tem(txt.name).text;
            }
        }
        // Set after the loop so the title gets this key whatever the TitleLabel object is named.
        ccTitleLabel_Text.text = StringTemplate.Tem("@2003").text;
        ccVersionLabel_Text.text = StringTemplate.Tem("@2004").text + ABTestManager.abtValue;

        // These += subscriptions happen once, in Awake, so each tap runs each handler once.
        ccEffectBase_CustomButton.onClick += OnEffectBtnClicked;
        ccSoundBase_CustomButton.onClick += OnSoundBtnClicked;
        ccShakeBase_CustomButton.onClick += OnShakeBtnClicked;
        ccCloseBtn_CustomButton.onClick += OnCloseBtnClicked;
        ccVersionLabel_CustomButton.onClick += OnVersionBtnClicked;
        
        // Half the track width, minus half the knob width, minus 10, puts the knob centre 10 units
        // short of each end. For a 120-wide track and a 50-wide knob: 60 - 25 - 10 = 25, so
        // FlagPosR = (25, 0) and FlagPosL = (-25, 0).
        float w = (ccEffectBase_RectTransform.rect.size.x / 2 - ccEffectFlag_RectTransform.rect.size.x / 2) - 10;
        FlagPosR.x = w; FlagPosR.y = 0;
        // z stays 0 in both vectors, so knobs keep a zero local z in every state.
        FlagPosL.x = -w; FlagPosL.y = FlagPosR.y;
    }

    /// <summary>
    /// Applies the current flags instantly, with no tween; Create calls it only when it builds a
    /// new panel.
    /// </summary>
    private void UpdatePanel()
    {
        // Starts the version-label tap count from zero for the new panel.
        mClickVersionTimes = 0;
        // Muted sound effects put the knob on the left and use OffColor; unmuted puts it on the
        // right with OnColor.
        ccEffectFlag_RectTransform.localPosition = (SampleSound2D.IsSoundEffectMute) ? FlagPosL : FlagPosR;
        ccEffectBase_Image.color = (SampleSound2D.IsSoundEffectMute) ? OffColor : OnColor;

        ccSoundFlag_RectTransform.localPosition = (SampleSound2D.IsBackgroundMute) ? FlagPosL : FlagPosR;
        ccSoundBase_Image.color = (SampleSound2D.IsBackgroundMute) ? OffColor : OnColor;

        // The taptic flag means "on" when true, so its conditions are the reverse of the two mute
        // rows. In all three rows, right plus OnColor still means enabled.
        ccShakeFlag_RectTransform.localPosition = (GameApplication.Instance.IsTapticImpactOpened) ? FlagPosR : FlagPosL;
        ccShakeBase_Image.color = (GameApplication.Instance.IsTapticImpactOpened) ? OnColor : OffColor;
    }

    /// <summary>
    /// Flips the flag first, so SwitchEffectState reads the new value and animates toward it.
    /// </summary>
    private void OnEffectBtnClicked()
    {
        SampleSound2D.IsSoundEffectMute = !SampleSound2D.IsSoundEffectMute;
        SwitchEffectState();
    }

    /// <summary>
    /// Same order as the effect toggle: the flag changes first, then SwitchSoundState animates to
    /// the new value.
    /// </summary>
    private void OnSoundBtnClicked()
    {
        SampleSound2D.IsBackgroundMute = !SampleSound2D.IsBackgroundMute;
        SwitchSoundState();
    }

    /// <summary>
    /// Toggles the taptic setting stored on GameApplication.Instance, then animates the row to
    /// match.
    /// </summary>
    private void OnShakeBtnClicked()
    {
        GameApplication.Instance.IsTapticImpactOpened = !GameApplication.Instance.IsTapticImpactOpened;
        SwitchShakeState();
    }

    /// <summary>
    /// Animates the sound-effect row to the current mute flag over 0.25 seconds.
    /// </summary>
    private void SwitchEffectState()
    {
        // Killing the running tweens first stops a fast double tap from leaving two tweens
        // fighting over the same colour and position; the new tweens start from wherever the knob
        // and colour currently are.
        ccEffectBase_Image.DOKill();
        ccEffectFlag_RectTransform.DOKill();
        // SetUpdate(true) makes DOTween run this tween independently of Time.timeScale, so it
        // still animates while the game's time scale is zero.
        ccEffectBase_Image.DOColor((SampleSound2D.IsSoundEffectMute) ? OffColor : OnColor, 0.25f).SetUpdate(true);
        ccEffectFlag_RectTransform.DOLocalMove((SampleSound2D.IsSoundEffectMute) ? FlagPosL : FlagPosR, 0.25f).SetUpdate(true);
    }

    /// <summary>
    /// Same kill-then-tween sequence as SwitchEffectState, driven by
    /// SampleSound2D.IsBackgroundMute.
    /// </summary>
    private void SwitchSoundState()
    {
        ccSoundBase_Image.DOKill();
        ccSoundFlag_RectTransform.DOKill();
        ccSoundBase_Image.DOColor((SampleSound2D.IsBackgroundMute) ? OffColor : OnColor, 0.25f).SetUpdate(true);
        ccSoundFlag_RectTransform.DOLocalMove((SampleSound2D.IsBackgroundMute) ? FlagPosL : FlagPosR, 0.25f).SetUpdate(true);
    }

    /// <summary>
    /// Same sequence as the other two rows, but true means OnColor and FlagPosR, because the flag
    /// reads as "opened" rather than "muted".
    /// </summary>
    private void SwitchShakeState()
    {
        ccShakeBase_Image.DOKill();
        ccShakeFlag_RectTransform.DOKill();
        ccShakeBase_Image.DOColor((GameApplication.Instance.IsTapticImpactOpened) ? OnColor : OffColor, 0.25f).SetUpdate(true);
        ccShakeFlag_RectTransform.DOLocalMove((GameApplication.Instance.IsTapticImpactOpened) ? FlagPosR : FlagPosL, 0.25f).SetUpdate(true);
    }

    /// <summary>
    /// Hide comes from PopupPanel; the shown code does not clear sInstance here.
    /// </summary>
    private void OnCloseBtnClicked()
    {
        Hide();
    }

    /// <summary>
    /// Each tap cancels any pending OnShowCheating call and counts up. The ninth tap schedules the
    /// call for two seconds later, if the remote check allows it. A tenth tap before it fires
    /// cancels it, and because the count is then past 9, no later tap schedules it again.
    /// </summary>
    private void OnVersionBtnClicked()
    {
        // Invoke and CancelInvoke find the method by its string name, so renaming OnShowCheating
        // silently stops both from working.
        CancelInvoke("OnShowCheating");
        mClickVersionTimes++;
        // Only the exact value 9 schedules the call; 10 and above do not.
        if (mClickVersionTimes == 9)
        {
            // Scheduling happens only when GameApplication.Instance.GetRemoteBool, called with key
            // "cheating" and true, returns true.
            if (GameApplication.Instance.GetRemoteBool("cheating", true))
            {
                // The delay of 2 seconds gives a tenth tap a chance to cancel the call through
                // CancelInvoke.
                Invoke("OnShowCheating", 2);
            }
        }
    }

    /// <summary>
    /// Runs two seconds after the ninth tap if no further tap came. It calls the Action passed to
    /// Create before hiding the popup.
    /// </summary>
    private void OnShowCheating()
    {
        CheatingCallback();
        Hide();
    }
}
