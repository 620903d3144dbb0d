/*
 * Drives one cell of a character list: it finds its child widgets by name, fills them from a
 * CItem's CharacterTemplate plus state read from CharacterManager, and writes unlock, level-up,
 * equip and ability changes back to that manager. Data enters through OnCellDataCreated, which
 * stores the CItem and calls UpdateItem. UpdateItem sets the fixed art and then calls RefreshItem,
 * which rereads the cell's state fields from CharacterManager and switches between the locked,
 * default-character and owned layouts. Unlock and UpgradeStar spend fragments through the manager,
 * rerun RefreshItem, and then report analytics through GameManager.Track. The long run of cached
 * properties at the top gives lazy access to the child objects and their components.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CharacterItem : MonoBehaviour
{
    /// <summary>
    /// Each private field in the run below caches one lookup: its property looks the value up when
    /// the field is empty, stores it, and returns the stored value on later reads.
    /// </summary>
    private GameObject mCharacterItem;
    /// <summary>
    /// Returns this component's own GameObject. The `!` test uses Unity's overloaded bool
    /// conversion, so a destroyed object counts as empty and the field is filled again on the next
    /// read.
    /// </summary>
    public GameObject ccCharacterItem
    {
        get
        {
            if (!mCharacterItem)
            {
                mCharacterItem = gameObject;
            }
            return mCharacterItem;
        }
    }

    private Transform mCharacterItemTransform;
    /// <summary>
    /// Goes through ccCharacterItem rather than the built-in transform, so reading this first also
    /// fills the GameObject cache.
    /// </summary>
    public Transform ccCharacterItemTransform
    {
        get
        {
            if (!mCharacterItemTransform)
            {
                mCharacterItemTransform = ccCharacterItem.transform;
            }
            return mCharacterItemTransform;
        }
    }

    private RectTransform mCharacterItem_RectTransform;
    /// <summary>
    /// If the root has no RectTransform, GetComponent returns null, the field stays null, and every
    /// read repeats the lookup. The same holds for every component accessor in this class.
    /// </summary>
    public RectTransform ccCharacterItem_RectTransform
    {
        get
        {
            if (mCharacterItem_RectTransform == null)
            {
                mCharacterItem_RectTransform = ccCharacterItem.GetComponent<RectTransform>();
            }
            return mCharacterItem_RectTransform;
        }
    }

    private CanvasGroup mCharacterItem_CanvasGroup;
    public CanvasGroup ccCharacterItem_CanvasGroup
    {
        get
        {
            if (mCharacterItem_CanvasGroup == null)
            {
                mCharacterItem_CanvasGroup = ccCharacterItem.GetComponent<CanvasGroup>();
            }
            return mCharacterItem_CanvasGroup;
        }
    }

    private ScrollRectDrag mCharacterItem_ScrollRectDrag;
    /// <summary>
    /// Awake subscribes to this component's onClick. The prefab root must carry a ScrollRectDrag,
    /// or this returns null and the += in Awake throws.
    /// </summary>
    public ScrollRectDrag ccCharacterItem_ScrollRectDrag
    {
        get
        {
            if (mCharacterItem_ScrollRectDrag == null)
            {
                mCharacterItem_ScrollRectDrag = ccCharacterItem.GetComponent<ScrollRectDrag>();
            }
            return mCharacterItem_ScrollRectDrag;
        }
    }

    private GameObject mBG;
    /// <summary>
    /// Searches the whole hierarchy under this object for a child named "BG". The literal must
    /// match the prefab's child name, because every BG component accessor below chains on this
    /// result.
    /// </summary>
    public GameObject ccBG
    {
        get
        {
            if (!mBG)
            {
                mBG = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "BG");
            }
            return mBG;
        }
    }

    private Transform mBGTransform;
    /// <summary>
    /// Chains on ccBG, so the name search behind it runs only while ccBG is still empty.
    /// </summary>
    public Transform ccBGTransform
    {
        get
        {
            if (!mBGTransform)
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
    /// <summary>
    /// UpdateItem assigns this Image the frame sprite chosen by the template's Rare value.
    /// </summary>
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

    private GameObject mIcon;
    /// <summary>
    /// UpdateItem gives the Icon child's Image the template's Icon sprite from the Icon atlas.
    /// </summary>
    public GameObject ccIcon
    {
        get
        {
            if (!mIcon)
            {
                mIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Icon");
            }
            return mIcon;
        }
    }

    private Transform mIconTransform;
    public Transform ccIconTransform
    {
        get
        {
            if (!mIconTransform)
            {
                mIconTransform = ccIcon.transform;
            }
            return mIconTransform;
        }
    }

    private RectTransform mIcon_RectTransform;
    public RectTransform ccIcon_RectTransform
    {
        get
        {
            if (mIcon_RectTransform == null)
            {
                mIcon_RectTransform = ccIcon.GetComponent<RectTransform>();
            }
            return mIcon_RectTransform;
        }
    }

    private CanvasRenderer mIcon_CanvasRenderer;
    public CanvasRenderer ccIcon_CanvasRenderer
    {
        get
        {
            if (mIcon_CanvasRenderer == null)
            {
                mIcon_CanvasRenderer = ccIcon.GetComponent<CanvasRenderer>();
            }
            return mIcon_CanvasRenderer;
        }
    }

    private Image mIcon_Image;
    public Image ccIcon_Image
    {
        get
        {
            if (mIcon_Image == null)
            {
                mIcon_Image = ccIcon.GetComponent<Image>();
            }
            return mIcon_Image;
        }
    }

    private GameObject mUnlockLayer;
    /// <summary>
    /// Root of the locked-state layout. RefreshItem activates it only while the character is locked
    /// and hides it once the character is unlocked.
    /// </summary>
    public GameObject ccUnlockLayer
    {
        get
        {
            if (!mUnlockLayer)
            {
                mUnlockLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "UnlockLayer");
            }
            return mUnlockLayer;
        }
    }

    private Transform mUnlockLayerTransform;
    public Transform ccUnlockLayerTransform
    {
        get
        {
            if (!mUnlockLayerTransform)
            {
                mUnlockLayerTransform = ccUnlockLayer.transform;
            }
            return mUnlockLayerTransform;
        }
    }

    private RectTransform mUnlockLayer_RectTransform;
    public RectTransform ccUnlockLayer_RectTransform
    {
        get
        {
            if (mUnlockLayer_RectTransform == null)
            {
                mUnlockLayer_RectTransform = ccUnlockLayer.GetComponent<RectTransform>();
            }
            return mUnlockLayer_RectTransform;
        }
    }

    private GameObject mULFragmentIconBase;
    /// <summary>
    /// Of the UL-prefixed objects, UpdateItem sets the ULFragmentIcon sprite and the
    /// ULFragmentIconTop colour, and RefreshItem writes the ULFragmentLabel text only in its locked
    /// branch.
    /// </summary>
    public GameObject ccULFragmentIconBase
    {
        get
        {
            if (!mULFragmentIconBase)
            {
                mULFragmentIconBase = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ULFragmentIconBase");
            }
            return mULFragmentIconBase;
        }
    }

    private Transform mULFragmentIconBaseTransform;
    public Transform ccULFragmentIconBaseTransform
    {
        get
        {
            if (!mULFragmentIconBaseTransform)
            {
                mULFragmentIconBaseTransform = ccULFragmentIconBase.transform;
            }
            return mULFragmentIconBaseTransform;
        }
    }

    private RectTransform mULFragmentIconBase_RectTransform;
    public RectTransform ccULFragmentIconBase_RectTransform
    {
        get
        {
            if (mULFragmentIconBase_RectTransform == null)
            {
                mULFragmentIconBase_RectTransform = ccULFragmentIconBase.GetComponent<RectTransform>();
            }
            return mULFragmentIconBase_RectTransform;
        }
    }

    private CanvasRenderer mULFragmentIconBase_CanvasRenderer;
    public CanvasRenderer ccULFragmentIconBase_CanvasRenderer
    {
        get
        {
            if (mULFragmentIconBase_CanvasRenderer == null)
            {
                mULFragmentIconBase_CanvasRenderer = ccULFragmentIconBase.GetComponent<CanvasRenderer>();
            }
            return mULFragmentIconBase_CanvasRenderer;
        }
    }

    private Image mULFragmentIconBase_Image;
    public Image ccULFragmentIconBase_Image
    {
        get
        {
            if (mULFragmentIconBase_Image == null)
            {
                mULFragmentIconBase_Image = ccULFragmentIconBase.GetComponent<Image>();
            }
            return mULFragmentIconBase_Image;
        }
    }

    private GameObject mULFragmentIconTop;
    public GameObject ccULFragmentIconTop
    {
        get
        {
            if (!mULFragmentIconTop)
            {
                mULFragmentIconTop = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ULFragmentIconTop");
            }
            return mULFragmentIconTop;
        }
    }

    private Transform mULFragmentIconTopTransform;
    public Transform ccULFragmentIconTopTransform
    {
        get
        {
            if (!mULFragmentIconTopTransform)
            {
                mULFragmentIconTopTransform = ccULFragmentIconTop.transform;
            }
            return mULFragmentIconTopTransform;
        }
    }

    private RectTransform mULFragmentIconTop_RectTransform;
    public RectTransform ccULFragmentIconTop_RectTransform
    {
        get
        {
            if (mULFragmentIconTop_RectTransform == null)
            {
                mULFragmentIconTop_RectTransform = ccULFragmentIconTop.GetComponent<RectTransform>();
            }
            return mULFragmentIconTop_RectTransform;
        }
    }

    private CanvasRenderer mULFragmentIconTop_CanvasRenderer;
    public CanvasRenderer ccULFragmentIconTop_CanvasRenderer
    {
        get
        {
            if (mULFragmentIconTop_CanvasRenderer == null)
            {
                mULFragmentIconTop_CanvasRenderer = ccULFragmentIconTop.GetComponent<CanvasRenderer>();
            }
            return mULFragmentIconTop_CanvasRenderer;
        }
    }

    private Image mULFragmentIconTop_Image;
    /// <summary>
    /// UpdateItem tints this Image with CharacterManager's colour for the template's rarity, using
    /// the same index as the OL counterpart.
    /// </summary>
    public Image ccULFragmentIconTop_Image
    {
        get
        {
            if (mULFragmentIconTop_Image == null)
            {
                mULFragmentIconTop_Image = ccULFragmentIconTop.GetComponent<Image>();
            }
            return mULFragmentIconTop_Image;
        }
    }

    private Mask mULFragmentIconTop_Mask;
    public Mask ccULFragmentIconTop_Mask
    {
        get
        {
            if (mULFragmentIconTop_Mask == null)
            {
                mULFragmentIconTop_Mask = ccULFragmentIconTop.GetComponent<Mask>();
            }
            return mULFragmentIconTop_Mask;
        }
    }

    private GameObject mULFragmentIcon;
    public GameObject ccULFragmentIcon
    {
        get
        {
            if (!mULFragmentIcon)
            {
                mULFragmentIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ULFragmentIcon");
            }
            return mULFragmentIcon;
        }
    }

    private Transform mULFragmentIconTransform;
    public Transform ccULFragmentIconTransform
    {
        get
        {
            if (!mULFragmentIconTransform)
            {
                mULFragmentIconTransform = ccULFragmentIcon.transform;
            }
            return mULFragmentIconTransform;
        }
    }

    private RectTransform mULFragmentIcon_RectTransform;
    public RectTransform ccULFragmentIcon_RectTransform
    {
        get
        {
            if (mULFragmentIcon_RectTransform == null)
            {
                mULFragmentIcon_RectTransform = ccULFragmentIcon.GetComponent<RectTransform>();
            }
            return mULFragmentIcon_RectTransform;
        }
    }

    private CanvasRenderer mULFragmentIcon_CanvasRenderer;
    public CanvasRenderer ccULFragmentIcon_CanvasRenderer
    {
        get
        {
            if (mULFragmentIcon_CanvasRenderer == null)
            {
                mULFragmentIcon_CanvasRenderer = ccULFragmentIcon.GetComponent<CanvasRenderer>();
            }
            return mULFragmentIcon_CanvasRenderer;
        }
    }

    private Image mULFragmentIcon_Image;
    /// <summary>
    /// UpdateItem gives this Image the same template Icon sprite as the main icon.
    /// </summary>
    public Image ccULFragmentIcon_Image
    {
        get
        {
            if (mULFragmentIcon_Image == null)
            {
                mULFragmentIcon_Image = ccULFragmentIcon.GetComponent<Image>();
            }
            return mULFragmentIcon_Image;
        }
    }

    private GameObject mULFragmentLabel;
    public GameObject ccULFragmentLabel
    {
        get
        {
            if (!mULFragmentLabel)
            {
                mULFragmentLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ULFragmentLabel");
            }
            return mULFragmentLabel;
        }
    }

    private Transform mULFragmentLabelTransform;
    public Transform ccULFragmentLabelTransform
    {
        get
        {
            if (!mULFragmentLabelTransform)
            {
                mULFragmentLabelTransform = ccULFragmentLabel.transform;
            }
            return mULFragmentLabelTransform;
        }
    }

    private RectTransform mULFragmentLabel_RectTransform;
    public RectTransform ccULFragmentLabel_RectTransform
    {
        get
        {
            if (mULFragmentLabel_RectTransform == null)
            {
                mULFragmentLabel_RectTransform = ccULFragmentLabel.GetComponent<RectTransform>();
            }
            return mULFragmentLabel_RectTransform;
        }
    }

    private CanvasRenderer mULFragmentLabel_CanvasRenderer;
    public CanvasRenderer ccULFragmentLabel_CanvasRenderer
    {
        get
        {
            if (mULFragmentLabel_CanvasRenderer == null)
            {
                mULFragmentLabel_CanvasRenderer = ccULFragmentLabel.GetComponent<CanvasRenderer>();
            }
            return mULFragmentLabel_CanvasRenderer;
        }
    }

    private Text mULFragmentLabel_Text;
    /// <summary>
    /// While the character is locked, this Text shows "current/need", for example "7/10" with 7
    /// fragments held and 10 needed.
    /// </summary>
    public Text ccULFragmentLabel_Text
    {
        get
        {
            if (mULFragmentLabel_Text == null)
            {
                mULFragmentLabel_Text = ccULFragmentLabel.GetComponent<Text>();
            }
            return mULFragmentLabel_Text;
        }
    }

    private Shadow mULFragmentLabel_Shadow;
    public Shadow ccULFragmentLabel_Shadow
    {
        get
        {
            if (mULFragmentLabel_Shadow == null)
            {
                mULFragmentLabel_Shadow = ccULFragmentLabel.GetComponent<Shadow>();
            }
            return mULFragmentLabel_Shadow;
        }
    }

    private GameObject mULCover;
    public GameObject ccULCover
    {
        get
        {
            if (!mULCover)
            {
                mULCover = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ULCover");
            }
            return mULCover;
        }
    }

    private Transform mULCoverTransform;
    public Transform ccULCoverTransform
    {
        get
        {
            if (!mULCoverTransform)
            {
                mULCoverTransform = ccULCover.transform;
            }
            return mULCoverTransform;
        }
    }

    private RectTransform mULCover_RectTransform;
    public RectTransform ccULCover_RectTransform
    {
        get
        {
            if (mULCover_RectTransform == null)
            {
                mULCover_RectTransform = ccULCover.GetComponent<RectTransform>();
            }
            return mULCover_RectTransform;
        }
    }

    private CanvasRenderer mULCover_CanvasRenderer;
    public CanvasRenderer ccULCover_CanvasRenderer
    {
        get
        {
            if (mULCover_CanvasRenderer == null)
            {
                mULCover_CanvasRenderer = ccULCover.GetComponent<CanvasRenderer>();
            }
            return mULCover_CanvasRenderer;
        }
    }

    private Image mULCover_Image;
    public Image ccULCover_Image
    {
        get
        {
            if (mULCover_Image == null)
            {
                mULCover_Image = ccULCover.GetComponent<Image>();
            }
            return mULCover_Image;
        }
    }

    private GameObject mOwnLayer;
    /// <summary>
    /// Root of the owned layout. RefreshItem activates it for every unlocked character and then
    /// turns it off again in the default-character branch.
    /// </summary>
    public GameObject ccOwnLayer
    {
        get
        {
            if (!mOwnLayer)
            {
                mOwnLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "OwnLayer");
            }
            return mOwnLayer;
        }
    }

    private Transform mOwnLayerTransform;
    public Transform ccOwnLayerTransform
    {
        get
        {
            if (!mOwnLayerTransform)
            {
                mOwnLayerTransform = ccOwnLayer.transform;
            }
            return mOwnLayerTransform;
        }
    }

    private RectTransform mOwnLayer_RectTransform;
    public RectTransform ccOwnLayer_RectTransform
    {
        get
        {
            if (mOwnLayer_RectTransform == null)
            {
                mOwnLayer_RectTransform = ccOwnLayer.GetComponent<RectTransform>();
            }
            return mOwnLayer_RectTransform;
        }
    }

    private GameObject mOLAbilityBg;
    public GameObject ccOLAbilityBg
    {
        get
        {
            if (!mOLAbilityBg)
            {
                mOLAbilityBg = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "OLAbilityBg");
            }
            return mOLAbilityBg;
        }
    }

    private Transform mOLAbilityBgTransform;
    public Transform ccOLAbilityBgTransform
    {
        get
        {
            if (!mOLAbilityBgTransform)
            {
                mOLAbilityBgTransform = ccOLAbilityBg.transform;
            }
            return mOLAbilityBgTransform;
        }
    }

    private RectTransform mOLAbilityBg_RectTransform;
    public RectTransform ccOLAbilityBg_RectTransform
    {
        get
        {
            if (mOLAbilityBg_RectTransform == null)
            {
                mOLAbilityBg_RectTransform = ccOLAbilityBg.GetComponent<RectTransform>();
            }
            return mOLAbilityBg_RectTransform;
        }
    }

    private CanvasRenderer mOLAbilityBg_CanvasRenderer;
    public CanvasRenderer ccOLAbilityBg_CanvasRenderer
    {
        get
        {
            if (mOLAbilityBg_CanvasRenderer == null)
            {
                mOLAbilityBg_CanvasRenderer = ccOLAbilityBg.GetComponent<CanvasRenderer>();
            }
            return mOLAbilityBg_CanvasRenderer;
        }
    }

    private Image mOLAbilityBg_Image;
    public Image ccOLAbilityBg_Image
    {
        get
        {
            if (mOLAbilityBg_Image == null)
            {
                mOLAbilityBg_Image = ccOLAbilityBg.GetComponent<Image>();
            }
            return mOLAbilityBg_Image;
        }
    }

    private GameObject mOLAbilityPro;
    public GameObject ccOLAbilityPro
    {
        get
        {
            if (!mOLAbilityPro)
            {
                mOLAbilityPro = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "OLAbilityPro");
            }
            return mOLAbilityPro;
        }
    }

    private Transform mOLAbilityProTransform;
    public Transform ccOLAbilityProTransform
    {
        get
        {
            if (!mOLAbilityProTransform)
            {
                mOLAbilityProTransform = ccOLAbilityPro.transform;
            }
            return mOLAbilityProTransform;
        }
    }

    private RectTransform mOLAbilityPro_RectTransform;
    public RectTransform ccOLAbilityPro_RectTransform
    {
        get
        {
            if (mOLAbilityPro_RectTransform == null)
            {
                mOLAbilityPro_RectTransform = ccOLAbilityPro.GetComponent<RectTransform>();
            }
            return mOLAbilityPro_RectTransform;
        }
    }

    private CanvasRenderer mOLAbilityPro_CanvasRenderer;
    public CanvasRenderer ccOLAbilityPro_CanvasRenderer
    {
        get
        {
            if (mOLAbilityPro_CanvasRenderer == null)
            {
                mOLAbilityPro_CanvasRenderer = ccOLAbilityPro.GetComponent<CanvasRenderer>();
            }
            return mOLAbilityPro_CanvasRenderer;
        }
    }

    private Image mOLAbilityPro_Image;
    /// <summary>
    /// Serves as the ability bar. RefreshAbilityBar writes its fillAmount, which only changes what
    /// is drawn when the Image's type is Filled.
    /// </summary>
    public Image ccOLAbilityPro_Image
    {
        get
        {
            if (mOLAbilityPro_Image == null)
            {
                mOLAbilityPro_Image = ccOLAbilityPro.GetComponent<Image>();
            }
            return mOLAbilityPro_Image;
        }
    }

    private GameObject mOLFragmentIconBase;
    /// <summary>
    /// RefreshFragmentInfo hides this object when the fragment need is above 999 and shows it
    /// otherwise.
    /// </summary>
    public GameObject ccOLFragmentIconBase
    {
        get
        {
            if (!mOLFragmentIconBase)
            {
                mOLFragmentIconBase = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "OLFragmentIconBase");
            }
            return mOLFragmentIconBase;
        }
    }

    private Transform mOLFragmentIconBaseTransform;
    public Transform ccOLFragmentIconBaseTransform
    {
        get
        {
            if (!mOLFragmentIconBaseTransform)
            {
                mOLFragmentIconBaseTransform = ccOLFragmentIconBase.transform;
            }
            return mOLFragmentIconBaseTransform;
        }
    }

    private RectTransform mOLFragmentIconBase_RectTransform;
    public RectTransform ccOLFragmentIconBase_RectTransform
    {
        get
        {
            if (mOLFragmentIconBase_RectTransform == null)
            {
                mOLFragmentIconBase_RectTransform = ccOLFragmentIconBase.GetComponent<RectTransform>();
            }
            return mOLFragmentIconBase_RectTransform;
        }
    }

    private CanvasRenderer mOLFragmentIconBase_CanvasRenderer;
    public CanvasRenderer ccOLFragmentIconBase_CanvasRenderer
    {
        get
        {
            if (mOLFragmentIconBase_CanvasRenderer == null)
            {
                mOLFragmentIconBase_CanvasRenderer = ccOLFragmentIconBase.GetComponent<CanvasRenderer>();
            }
            return mOLFragmentIconBase_CanvasRenderer;
        }
    }

    private Image mOLFragmentIconBase_Image;
    public Image ccOLFragmentIconBase_Image
    {
        get
        {
            if (mOLFragmentIconBase_Image == null)
            {
                mOLFragmentIconBase_Image = ccOLFragmentIconBase.GetComponent<Image>();
            }
            return mOLFragmentIconBase_Image;
        }
    }

    private GameObject mOLFragmentIconTop;
    public GameObject ccOLFragmentIconTop
    {
        get
        {
            if (!mOLFragmentIconTop)
            {
                mOLFragmentIconTop = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "OLFragmentIconTop");
            }
            return mOLFragmentIconTop;
        }
    }

    private Transform mOLFragmentIconTopTransform;
    public Transform ccOLFragmentIconTopTransform
    {
        get
        {
            if (!mOLFragmentIconTopTransform)
            {
                mOLFragmentIconTopTransform = ccOLFragmentIconTop.transform;
            }
            return mOLFragmentIconTopTransform;
        }
    }

    private RectTransform mOLFragmentIconTop_RectTransform;
    public RectTransform ccOLFragmentIconTop_RectTransform
    {
        get
        {
            if (mOLFragmentIconTop_RectTransform == null)
            {
                mOLFragmentIconTop_RectTransform = ccOLFragmentIconTop.GetComponent<RectTransform>();
            }
            return mOLFragmentIconTop_RectTransform;
        }
    }

    private CanvasRenderer mOLFragmentIconTop_CanvasRenderer;
    public CanvasRenderer ccOLFragmentIconTop_CanvasRenderer
    {
        get
        {
            if (mOLFragmentIconTop_CanvasRenderer == null)
            {
                mOLFragmentIconTop_CanvasRenderer = ccOLFragmentIconTop.GetComponent<CanvasRenderer>();
            }
            return mOLFragmentIconTop_CanvasRenderer;
        }
    }

    private Image mOLFragmentIconTop_Image;
    /// <summary>
    /// Tinted with the rarity colour in UpdateItem, matching ccULFragmentIconTop_Image.
    /// </summary>
    public Image ccOLFragmentIconTop_Image
    {
        get
        {
            if (mOLFragmentIconTop_Image == null)
            {
                mOLFragmentIconTop_Image = ccOLFragmentIconTop.GetComponent<Image>();
            }
            return mOLFragmentIconTop_Image;
        }
    }

    private Mask mOLFragmentIconTop_Mask;
    public Mask ccOLFragmentIconTop_Mask
    {
        get
        {
            if (mOLFragmentIconTop_Mask == null)
            {
                mOLFragmentIconTop_Mask = ccOLFragmentIconTop.GetComponent<Mask>();
            }
            return mOLFragmentIconTop_Mask;
        }
    }

    private GameObject mOLFragmentIcon;
    public GameObject ccOLFragmentIcon
    {
        get
        {
            if (!mOLFragmentIcon)
            {
                mOLFragmentIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "OLFragmentIcon");
            }
            return mOLFragmentIcon;
        }
    }

    private Transform mOLFragmentIconTransform;
    public Transform ccOLFragmentIconTransform
    {
        get
        {
            if (!mOLFragmentIconTransform)
            {
                mOLFragmentIconTransform = ccOLFragmentIcon.transform;
            }
            return mOLFragmentIconTransform;
        }
    }

    private RectTransform mOLFragmentIcon_RectTransform;
    public RectTransform ccOLFragmentIcon_RectTransform
    {
        get
        {
            if (mOLFragmentIcon_RectTransform == null)
            {
                mOLFragmentIcon_RectTransform = ccOLFragmentIcon.GetComponent<RectTransform>();
            }
            return mOLFragmentIcon_RectTransform;
        }
    }

    private CanvasRenderer mOLFragmentIcon_CanvasRenderer;
    public CanvasRenderer ccOLFragmentIcon_CanvasRenderer
    {
        get
        {
            if (mOLFragmentIcon_CanvasRenderer == null)
            {
                mOLFragmentIcon_CanvasRenderer = ccOLFragmentIcon.GetComponent<CanvasRenderer>();
            }
            return mOLFragmentIcon_CanvasRenderer;
        }
    }

    private Image mOLFragmentIcon_Image;
    /// <summary>
    /// UpdateItem gives this Image the template's Icon sprite, the same one the UL fragment icon
    /// gets.
    /// </summary>
    public Image ccOLFragmentIcon_Image
    {
        get
        {
            if (mOLFragmentIcon_Image == null)
            {
                mOLFragmentIcon_Image = ccOLFragmentIcon.GetComponent<Image>();
            }
            return mOLFragmentIcon_Image;
        }
    }

    private GameObject mOLFragmentLabel;
    /// <summary>
    /// RefreshFragmentInfo rewrites this label's text, alignment and localPosition. UpdateItem
    /// captures its starting localPosition so the normal layout can be restored.
    /// </summary>
    public GameObject ccOLFragmentLabel
    {
        get
        {
            if (!mOLFragmentLabel)
            {
                mOLFragmentLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "OLFragmentLabel");
            }
            return mOLFragmentLabel;
        }
    }

    private Transform mOLFragmentLabelTransform;
    public Transform ccOLFragmentLabelTransform
    {
        get
        {
            if (!mOLFragmentLabelTransform)
            {
                mOLFragmentLabelTransform = ccOLFragmentLabel.transform;
            }
            return mOLFragmentLabelTransform;
        }
    }

    private RectTransform mOLFragmentLabel_RectTransform;
    public RectTransform ccOLFragmentLabel_RectTransform
    {
        get
        {
            if (mOLFragmentLabel_RectTransform == null)
            {
                mOLFragmentLabel_RectTransform = ccOLFragmentLabel.GetComponent<RectTransform>();
            }
            return mOLFragmentLabel_RectTransform;
        }
    }

    private CanvasRenderer mOLFragmentLabel_CanvasRenderer;
    public CanvasRenderer ccOLFragmentLabel_CanvasRenderer
    {
        get
        {
            if (mOLFragmentLabel_CanvasRenderer == null)
            {
                mOLFragmentLabel_CanvasRenderer = ccOLFragmentLabel.GetComponent<CanvasRenderer>();
            }
            return mOLFragmentLabel_CanvasRenderer;
        }
    }

    private Text mOLFragmentLabel_Text;
    public Text ccOLFragmentLabel_Text
    {
        get
        {
            if (mOLFragmentLabel_Text == null)
            {
                mOLFragmentLabel_Text = ccOLFragmentLabel.GetComponent<Text>();
            }
            return mOLFragmentLabel_Text;
        }
    }

    private Shadow mOLFragmentLabel_Shadow;
    public Shadow ccOLFragmentLabel_Shadow
    {
        get
        {
            if (mOLFragmentLabel_Shadow == null)
            {
                mOLFragmentLabel_Shadow = ccOLFragmentLabel.GetComponent<Shadow>();
            }
            return mOLFragmentLabel_Shadow;
        }
    }

    private GameObject mLevelLayer;
    /// <summary>
    /// Holds the level display. RefreshItem shows it for unlocked characters, except the default
    /// character.
    /// </summary>
    public GameObject ccLevelLayer
    {
        get
        {
            if (!mLevelLayer)
            {
                mLevelLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LevelLayer");
            }
            return mLevelLayer;
        }
    }

    private Transform mLevelLayerTransform;
    public Transform ccLevelLayerTransform
    {
        get
        {
            if (!mLevelLayerTransform)
            {
                mLevelLayerTransform = ccLevelLayer.transform;
            }
            return mLevelLayerTransform;
        }
    }

    private RectTransform mLevelLayer_RectTransform;
    public RectTransform ccLevelLayer_RectTransform
    {
        get
        {
            if (mLevelLayer_RectTransform == null)
            {
                mLevelLayer_RectTransform = ccLevelLayer.GetComponent<RectTransform>();
            }
            return mLevelLayer_RectTransform;
        }
    }

    private GameObject mLevelLabel;
    public GameObject ccLevelLabel
    {
        get
        {
            if (!mLevelLabel)
            {
                mLevelLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LevelLabel");
            }
            return mLevelLabel;
        }
    }

    private Transform mLevelLabelTransform;
    public Transform ccLevelLabelTransform
    {
        get
        {
            if (!mLevelLabelTransform)
            {
                mLevelLabelTransform = ccLevelLabel.transform;
            }
            return mLevelLabelTransform;
        }
    }

    private RectTransform mLevelLabel_RectTransform;
    public RectTransform ccLevelLabel_RectTransform
    {
        get
        {
            if (mLevelLabel_RectTransform == null)
            {
                mLevelLabel_RectTransform = ccLevelLabel.GetComponent<RectTransform>();
            }
            return mLevelLabel_RectTransform;
        }
    }

    private CanvasRenderer mLevelLabel_CanvasRenderer;
    public CanvasRenderer ccLevelLabel_CanvasRenderer
    {
        get
        {
            if (mLevelLabel_CanvasRenderer == null)
            {
                mLevelLabel_CanvasRenderer = ccLevelLabel.GetComponent<CanvasRenderer>();
            }
            return mLevelLabel_CanvasRenderer;
        }
    }

    private Text mLevelLabel_Text;
    /// <summary>
    /// RefreshLevel writes "Lv.N" here, for example "Lv.3" when mLevel is 3.
    /// </summary>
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

    private Outline mLevelLabel_Outline;
    public Outline ccLevelLabel_Outline
    {
        get
        {
            if (mLevelLabel_Outline == null)
            {
                mLevelLabel_Outline = ccLevelLabel.GetComponent<Outline>();
            }
            return mLevelLabel_Outline;
        }
    }

    private Shadow mLevelLabel_Shadow;
    public Shadow ccLevelLabel_Shadow
    {
        get
        {
            if (mLevelLabel_Shadow == null)
            {
                mLevelLabel_Shadow = ccLevelLabel.GetComponent<Shadow>();
            }
            return mLevelLabel_Shadow;
        }
    }

    private GameObject mUseIcon;
    /// <summary>
    /// Shows whether this character is in use. Its active state always follows mIsUse whenever
    /// Equip, UnEquip or the owned branch of RefreshItem sets it.
    /// </summary>
    public GameObject ccUseIcon
    {
        get
        {
            if (!mUseIcon)
            {
                mUseIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "UseIcon");
            }
            return mUseIcon;
        }
    }

    private Transform mUseIconTransform;
    public Transform ccUseIconTransform
    {
        get
        {
            if (!mUseIconTransform)
            {
                mUseIconTransform = ccUseIcon.transform;
            }
            return mUseIconTransform;
        }
    }

    private RectTransform mUseIcon_RectTransform;
    public RectTransform ccUseIcon_RectTransform
    {
        get
        {
            if (mUseIcon_RectTransform == null)
            {
                mUseIcon_RectTransform = ccUseIcon.GetComponent<RectTransform>();
            }
            return mUseIcon_RectTransform;
        }
    }

    private CanvasRenderer mUseIcon_CanvasRenderer;
    public CanvasRenderer ccUseIcon_CanvasRenderer
    {
        get
        {
            if (mUseIcon_CanvasRenderer == null)
            {
                mUseIcon_CanvasRenderer = ccUseIcon.GetComponent<CanvasRenderer>();
            }
            return mUseIcon_CanvasRenderer;
        }
    }

    private Image mUseIcon_Image;
    public Image ccUseIcon_Image
    {
        get
        {
            if (mUseIcon_Image == null)
            {
                mUseIcon_Image = ccUseIcon.GetComponent<Image>();
            }
            return mUseIcon_Image;
        }
    }

    private GameObject mUpgradeIcon;
    /// <summary>
    /// Shown, with a looping jump animation, when an owned non-default character holds enough
    /// fragments for the next level.
    /// </summary>
    public GameObject ccUpgradeIcon
    {
        get
        {
            if (!mUpgradeIcon)
            {
                mUpgradeIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "UpgradeIcon");
            }
            return mUpgradeIcon;
        }
    }

    private Transform mUpgradeIconTransform;
    public Transform ccUpgradeIconTransform
    {
        get
        {
            if (!mUpgradeIconTransform)
            {
                mUpgradeIconTransform = ccUpgradeIcon.transform;
            }
            return mUpgradeIconTransform;
        }
    }

    private RectTransform mUpgradeIcon_RectTransform;
    public RectTransform ccUpgradeIcon_RectTransform
    {
        get
        {
            if (mUpgradeIcon_RectTransform == null)
            {
                mUpgradeIcon_RectTransform = ccUpgradeIcon.GetComponent<RectTransform>();
            }
            return mUpgradeIcon_RectTransform;
        }
    }

    private CanvasRenderer mUpgradeIcon_CanvasRenderer;
    public CanvasRenderer ccUpgradeIcon_CanvasRenderer
    {
        get
        {
            if (mUpgradeIcon_CanvasRenderer == null)
            {
                mUpgradeIcon_CanvasRenderer = ccUpgradeIcon.GetComponent<CanvasRenderer>();
            }
            return mUpgradeIcon_CanvasRenderer;
        }
    }

    private Image mUpgradeIcon_Image;
    public Image ccUpgradeIcon_Image
    {
        get
        {
            if (mUpgradeIcon_Image == null)
            {
                mUpgradeIcon_Image = ccUpgradeIcon.GetComponent<Image>();
            }
            return mUpgradeIcon_Image;
        }
    }

    private GameObject mTiredIcon;
    /// <summary>
    /// RefreshItem shows this icon only when ability is at or below zero and no upgrade is
    /// available. SetAbility sets it straight from mIsTired.
    /// </summary>
    public GameObject ccTiredIcon
    {
        get
        {
            if (!mTiredIcon)
            {
                mTiredIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "TiredIcon");
            }
            return mTiredIcon;
        }
    }

    private Transform mTiredIconTransform;
    public Transform ccTiredIconTransform
    {
        get
        {
            if (!mTiredIconTransform)
            {
                mTiredIconTransform = ccTiredIcon.transform;
            }
            return mTiredIconTransform;
        }
    }

    private RectTransform mTiredIcon_RectTransform;
    public RectTransform ccTiredIcon_RectTransform
    {
        get
        {
            if (mTiredIcon_RectTransform == null)
            {
                mTiredIcon_RectTransform = ccTiredIcon.GetComponent<RectTransform>();
            }
            return mTiredIcon_RectTransform;
        }
    }

    private CanvasRenderer mTiredIcon_CanvasRenderer;
    public CanvasRenderer ccTiredIcon_CanvasRenderer
    {
        get
        {
            if (mTiredIcon_CanvasRenderer == null)
            {
                mTiredIcon_CanvasRenderer = ccTiredIcon.GetComponent<CanvasRenderer>();
            }
            return mTiredIcon_CanvasRenderer;
        }
    }

    private Image mTiredIcon_Image;
    public Image ccTiredIcon_Image
    {
        get
        {
            if (mTiredIcon_Image == null)
            {
                mTiredIcon_Image = ccTiredIcon.GetComponent<Image>();
            }
            return mTiredIcon_Image;
        }
    }

    private GameObject mLockIcon;
    /// <summary>
    /// While the character is locked, exactly one of LockIcon and UnlockIcon is active: LockIcon
    /// when fragments fall short, UnlockIcon when they suffice. Both are hidden once the character
    /// is unlocked.
    /// </summary>
    public GameObject ccLockIcon
    {
        get
        {
            if (!mLockIcon)
            {
                mLockIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LockIcon");
            }
            return mLockIcon;
        }
    }

    private Transform mLockIconTransform;
    public Transform ccLockIconTransform
    {
        get
        {
            if (!mLockIconTransform)
            {
                mLockIconTransform = ccLockIcon.transform;
            }
            return mLockIconTransform;
        }
    }

    private RectTransform mLockIcon_RectTransform;
    public RectTransform ccLockIcon_RectTransform
    {
        get
        {
            if (mLockIcon_RectTransform == null)
            {
                mLockIcon_RectTransform = ccLockIcon.GetComponent<RectTransform>();
            }
            return mLockIcon_RectTransform;
        }
    }

    private CanvasRenderer mLockIcon_CanvasRenderer;
    public CanvasRenderer ccLockIcon_CanvasRenderer
    {
        get
        {
            if (mLockIcon_CanvasRenderer == null)
            {
                mLockIcon_CanvasRenderer = ccLockIcon.GetComponent<CanvasRenderer>();
            }
            return mLockIcon_CanvasRenderer;
        }
    }

    private Image mLockIcon_Image;
    public Image ccLockIcon_Image
    {
        get
        {
            if (mLockIcon_Image == null)
            {
                mLockIcon_Image = ccLockIcon.GetComponent<Image>();
            }
            return mLockIcon_Image;
        }
    }

    private GameObject mUnlockIcon;
    public GameObject ccUnlockIcon
    {
        get
        {
            if (!mUnlockIcon)
            {
                mUnlockIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "UnlockIcon");
            }
            return mUnlockIcon;
        }
    }

    private Transform mUnlockIconTransform;
    public Transform ccUnlockIconTransform
    {
        get
        {
            if (!mUnlockIconTransform)
            {
                mUnlockIconTransform = ccUnlockIcon.transform;
            }
            return mUnlockIconTransform;
        }
    }

    private RectTransform mUnlockIcon_RectTransform;
    public RectTransform ccUnlockIcon_RectTransform
    {
        get
        {
            if (mUnlockIcon_RectTransform == null)
            {
                mUnlockIcon_RectTransform = ccUnlockIcon.GetComponent<RectTransform>();
            }
            return mUnlockIcon_RectTransform;
        }
    }

    private CanvasRenderer mUnlockIcon_CanvasRenderer;
    public CanvasRenderer ccUnlockIcon_CanvasRenderer
    {
        get
        {
            if (mUnlockIcon_CanvasRenderer == null)
            {
                mUnlockIcon_CanvasRenderer = ccUnlockIcon.GetComponent<CanvasRenderer>();
            }
            return mUnlockIcon_CanvasRenderer;
        }
    }

    private Image mUnlockIcon_Image;
    public Image ccUnlockIcon_Image
    {
        get
        {
            if (mUnlockIcon_Image == null)
            {
                mUnlockIcon_Image = ccUnlockIcon.GetComponent<Image>();
            }
            return mUnlockIcon_Image;
        }
    }

    private GameObject mDefaultLabel;
    public GameObject ccDefaultLabel
    {
        get
        {
            if (!mDefaultLabel)
            {
                mDefaultLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "DefaultLabel");
            }
            return mDefaultLabel;
        }
    }

    private Transform mDefaultLabelTransform;
    public Transform ccDefaultLabelTransform
    {
        get
        {
            if (!mDefaultLabelTransform)
            {
                mDefaultLabelTransform = ccDefaultLabel.transform;
            }
            return mDefaultLabelTransform;
        }
    }

    private RectTransform mDefaultLabel_RectTransform;
    public RectTransform ccDefaultLabel_RectTransform
    {
        get
        {
            if (mDefaultLabel_RectTransform == null)
            {
                mDefaultLabel_RectTransform = ccDefaultLabel.GetComponent<RectTransform>();
            }
            return mDefaultLabel_RectTransform;
        }
    }

    private CanvasRenderer mDefaultLabel_CanvasRenderer;
    public CanvasRenderer ccDefaultLabel_CanvasRenderer
    {
        get
        {
            if (mDefaultLabel_CanvasRenderer == null)
            {
                mDefaultLabel_CanvasRenderer = ccDefaultLabel.GetComponent<CanvasRenderer>();
            }
            return mDefaultLabel_CanvasRenderer;
        }
    }

    private Text mDefaultLabel_Text;
    public Text ccDefaultLabel_Text
    {
        get
        {
            if (mDefaultLabel_Text == null)
            {
                mDefaultLabel_Text = ccDefaultLabel.GetComponent<Text>();
            }
            return mDefaultLabel_Text;
        }
    }

    private Shadow mDefaultLabel_Shadow;
    public Shadow ccDefaultLabel_Shadow
    {
        get
        {
            if (mDefaultLabel_Shadow == null)
            {
                mDefaultLabel_Shadow = ccDefaultLabel.GetComponent<Shadow>();
            }
            return mDefaultLabel_Shadow;
        }
    }

    private GameObject mSelectedCover;
    /// <summary>
    /// Selected and UnSelected toggle this object to mark the cell as selected.
    /// </summary>
    public GameObject ccSelectedCover
    {
        get
        {
            if (!mSelectedCover)
            {
                mSelectedCover = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "SelectedCover");
            }
            return mSelectedCover;
        }
    }

    private Transform mSelectedCoverTransform;
    public Transform ccSelectedCoverTransform
    {
        get
        {
            if (!mSelectedCoverTransform)
            {
                mSelectedCoverTransform = ccSelectedCover.transform;
            }
            return mSelectedCoverTransform;
        }
    }

    private RectTransform mSelectedCover_RectTransform;
    public RectTransform ccSelectedCover_RectTransform
    {
        get
        {
            if (mSelectedCover_RectTransform == null)
            {
                mSelectedCover_RectTransform = ccSelectedCover.GetComponent<RectTransform>();
            }
            return mSelectedCover_RectTransform;
        }
    }

    private CanvasRenderer mSelectedCover_CanvasRenderer;
    public CanvasRenderer ccSelectedCover_CanvasRenderer
    {
        get
        {
            if (mSelectedCover_CanvasRenderer == null)
            {
                mSelectedCover_CanvasRenderer = ccSelectedCover.GetComponent<CanvasRenderer>();
            }
            return mSelectedCover_CanvasRenderer;
        }
    }

    private Image mSelectedCover_Image;
    public Image ccSelectedCover_Image
    {
        get
        {
            if (mSelectedCover_Image == null)
            {
                mSelectedCover_Image = ccSelectedCover.GetComponent<Image>();
            }
            return mSelectedCover_Image;
        }
    }

    /// <summary>
    /// The owner assigns ClickItemCallback to learn which cell was clicked. OnItemClicked invokes
    /// it directly, so it has to be set before the first click reaches the cell.
    /// </summary>
    public delegate void CharacterItemClickDelegate(CharacterItem item);
    public CharacterItemClickDelegate ClickItemCallback;

    /// <summary>
    /// Wires the ScrollRectDrag click to this cell. When Create adds the component to an active
    /// object, Awake runs inside AddComponent, so the hook is in place before Create returns.
    /// </summary>
    private void Awake()
    {
        ccCharacterItem_ScrollRectDrag.onClick += OnItemClicked;
    }

    /// <summary>
    /// Instantiates the cell prefab from the given path and adds a new CharacterItem to it. The
    /// returned cell has no data until OnCellDataCreated runs, and reading mTemplate-based state
    /// before then fails.
    /// </summary>
    public static CharacterItem Create()
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/CharacterScene/CharacterItem");
        return go.AddComponent<CharacterItem>();
    }

    /// <summary>
    /// Set only by OnCellDataCreated. UpdateItem reads the template from it and GetCharacterIndex
    /// reads its mIndex.
    /// </summary>
    private CItem mCItem;
    /// <summary>
    /// Stores the item and then builds the whole display through UpdateItem. Every method that
    /// reads mTemplate depends on this having run at least once.
    /// </summary>
    private void OnCellDataCreated(CItem item)
    {
        mCItem = item;
        UpdateItem();
    }

    /// <summary>
    /// Copied from mCItem in UpdateItem. It is the source of the index, rarity, icons and ability
    /// data used everywhere else.
    /// </summary>
    public CharacterTemplate mTemplate;
    /// <summary>
    /// mCIndex, mLevel and mRecoverCost start at 1 only until RefreshItem overwrites them from the
    /// template and CharacterManager.
    /// </summary>
    public int mCIndex = 1;
    public int mLevel = 1;
    /// <summary>
    /// Ability values for the current level. RefreshItem sets them, AddAbility raises
    /// mCurrentAbility, and SetAbility clamps it to mTotalAbility and saves it.
    /// </summary>
    public int mCurrentAbility;
    public int mTotalAbility;
    public bool mIsAbilityFull;
    /// <summary>
    /// Fragments held and fragments needed for the next step, which is unlocking while locked and
    /// levelling up once owned. Unlock and UpgradeStar spend the difference.
    /// </summary>
    public int mCurrentFragment;
    public int mNeedFragment;
    /// <summary>
    /// Used as the divisor that turns a mend cost into ability points in SetAbility. For example, a
    /// cost of 30 with mRecoverCost 10 is reported as 3.
    /// </summary>
    public int mRecoverCost = 1;
    /// <summary>
    /// Written by Selected and UnSelected.
    /// </summary>
    private bool mIsSelected;
    public bool mIsDefaultCharacter;
    public bool mIsUnlock;
    public bool mIsUse;
    public bool mIsTired;

    /// <summary>
    /// Sets the art that depends only on the template: the frame, the icons and the rarity tints.
    /// It then saves the OL label's layout position and hands off to RefreshItem for everything
    /// that depends on state.
    /// </summary>
    private void UpdateItem()
    {
        mTemplate = mCItem.mTemplate;

        // The frame sprite name is built from the rarity, so Rare 2 looks up "role_icon_base_2" in
        // the Game atlas.
        ccBG_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, string.Format("role_icon_base_{0}", mTemplate.Rare));
        ccIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, mTemplate.Icon);

        ccULFragmentIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, mTemplate.Icon);
        ccOLFragmentIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, mTemplate.Icon);
        // GetRareColor receives Rare minus one, so Rare 1 maps to colour index 0.
        ccULFragmentIconTop_Image.color = CharacterManager.Instance.GetRareColor(mTemplate.Rare - 1);
        ccOLFragmentIconTop_Image.color = CharacterManager.Instance.GetRareColor(mTemplate.Rare - 1);
        // This capture has to happen before RefreshItem, which can move this label to x = 0
        // through RefreshFragmentInfo. The Vector3 to Vector2 conversion drops z, so restoring the
        // position later writes z as 0.
        mSaveOLLabelPosition = ccOLFragmentLabelTransform.localPosition;

        RefreshItem();
    }

    /// <summary>
    /// Applies this character's rarity colour and icon sprite to two Images owned by the caller, so
    /// another view can mirror this cell. mTemplate must already be set.
    /// </summary>
    public void RefreshSceneIcon(Image topImg, Image icon)
    {
        topImg.color = CharacterManager.Instance.GetRareColor(mTemplate.Rare - 1);
        icon.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, mTemplate.Icon);
    }

    /// <summary>
    /// Marks the cell as selected and shows the cover. Nothing is sent to CharacterManager.
    /// </summary>
    public void Selected()
    {
        mIsSelected = true;
        ccSelectedCover.SetActive(true);
    }

    /// <summary>
    /// Clears the selection flag and hides the cover.
    /// </summary>
    public void UnSelected()
    {
        mIsSelected = false;
        ccSelectedCover.SetActive(false);
    }

    /// <summary>
    /// Records this character as used in CharacterManager and shows the use icon. Other cells are
    /// not touched here, so the caller is responsible for un-equipping the previous one.
    /// </summary>
    public void Equip()
    {
        mIsUse = true;
        CharacterManager.Instance.SetUsed(mCIndex);
        ccUseIcon.SetActive(mIsUse);
    }

    /// <summary>
    /// Changes only the local flag and the icon. No CharacterManager call is made here.
    /// </summary>
    public void UnEquip()
    {
        mIsUse = false;
        ccUseIcon.SetActive(mIsUse);
    }

    /// <summary>
    /// Cost and remainder are taken from the locked-state values before anything changes. For
    /// example, 12 held and 10 needed give a cost of 10 and a remainder of 2. Nothing here checks
    /// that mCurrentFragment covers mNeedFragment; the difference is stored as it is.
    /// </summary>
    public void Unlock()
    {
        int costFragment = mNeedFragment;
        int remainFragment = mCurrentFragment - mNeedFragment;
        CharacterManager.Instance.SetUnlocked(mTemplate);
        CharacterManager.Instance.SetFragment(mCIndex, remainFragment);
        // Must run before the check below. It rereads the character as unlocked, so mNeedFragment
        // becomes the level-up need and mCurrentFragment becomes the stored remainder.
        RefreshItem();
        // The red-dot count is decremented only when the remaining fragments no longer afford the
        // next step. With 2 remaining against a need of 20, it is decremented; with 25 remaining,
        // the cell stays actionable and the count is kept.
        if(mCurrentFragment < mNeedFragment)
            CharacterManager.Instance.SubRedDotCount();
        // Reports the pre-unlock cost and the remainder computed above, not the refreshed fields.
        SendUnlockEvent(mCIndex, costFragment, remainFragment);
    }

    /// <summary>
    /// Follows the same spend, refresh, red-dot and report order as Unlock, but raises the level
    /// through AddLevel instead of unlocking.
    /// </summary>
    public void UpgradeStar()
    {
        int costFragment = mNeedFragment;
        int remainFragment = mCurrentFragment - mNeedFragment;
        CharacterManager.Instance.AddLevel(mCIndex);
        CharacterManager.Instance.SetFragment(mCIndex, remainFragment);
        RefreshItem();
        if(mCurrentFragment < mNeedFragment)
            CharacterManager.Instance.SubRedDotCount();
        // mLevel has already been refreshed at this point, so the event carries the new level. For
        // example, upgrading from level 2 reports lv 3.
        SendLvUpEvent(mCIndex, mLevel, costFragment, remainFragment);
    }

    /// <summary>
    /// Level 5 and above count as maximum. Nothing in this class calls it before UpgradeStar.
    /// </summary>
    public bool IsMaxLevel()
    {
        return mLevel >= 5;
    }

    /// <summary>
    /// Rebuilds all state fields from the template and CharacterManager, then shows one of three
    /// layouts: locked, unlocked default character, or unlocked regular character.
    /// </summary>
    private void RefreshItem()
    {
        mCIndex = mTemplate.Index;
        // Template Index 1 marks the default character. It gets the fixed label instead of the
        // level, ability and fragment widgets, and it can never show the upgrade icon.
        mIsDefaultCharacter = mTemplate.Index == 1;
        mIsUnlock = CharacterManager.Instance.GetUnlocked(mCIndex);
        mIsUse = CharacterManager.Instance.GetUsed(mCIndex);
        mTemplate.Ability.Split(',');
        mLevel = CharacterManager.Instance.GetLevel(mCIndex);
        mTotalAbility = CharacterManager.Instance.GetAbilityTotal(mTemplate, mLevel);
        // A locked character is shown at full ability, because current is set equal to total. That
        // keeps mIsTired false while locked unless the total is 0 or less.
        mCurrentAbility = mIsUnlock ? CharacterManager.Instance.GetAbilityCurrent(mCIndex) : mTotalAbility;
        mIsAbilityFull = mCurrentAbility >= mTotalAbility;
        mCurrentFragment = CharacterManager.Instance.GetFragment(mCIndex);
        // While locked, the need is asked for level 1 with the locked flag, which gives the unlock
        // cost. Once unlocked, it is asked for the current level, which gives the next level-up
        // cost.
        mNeedFragment = CharacterManager.Instance.GetNeedFragment(mTemplate, mIsUnlock ? mLevel : 1, mIsUnlock);
        mRecoverCost = CharacterManager.Instance.GetRecoverCost(mTemplate, mLevel);
        mIsTired = mCurrentAbility <= 0;

        // Locked layout: only the unlock layer and one of the lock or unlock icons are shown.
        // Every owned-state indicator, including use, tired and upgrade, is hidden.
        if (!mIsUnlock)
        {
            bool isCanUnlock = mCurrentFragment >= mNeedFragment;
            ccUnlockLayer.SetActive(true);
            ccUnlockIcon.SetActive(isCanUnlock);
            ccLockIcon.SetActive(!isCanUnlock);
            ccOwnLayer.SetActive(false);
            ccLevelLayer.SetActive(false);
            ccUseIcon.SetActive(false);
            ccTiredIcon.SetActive(false);
            ccUpgradeIcon.SetActive(false);
            // DoTransformJump skips an icon that is already tweening, so repeated refreshes do not
            // stack animations on it.
            if(isCanUnlock)
                DoTransformJump(ccUnlockIconTransform);
            ccULFragmentLabel_Text.text = string.Format("{0}/{1}", mCurrentFragment, mNeedFragment);
            ccDefaultLabel.SetActive(false);
        }
        else
        {
            // OwnLayer and LevelLayer are turned on here before the default-character check, which
            // may turn them off again. The order matters if this block is rearranged.
            ccUnlockLayer.SetActive(false);
            ccUnlockIcon.SetActive(false);
            ccLockIcon.SetActive(false);
            ccOwnLayer.SetActive(true);
            ccLevelLayer.SetActive(true);
            // Computed before the branch so that the tired and upgrade icons below follow the same
            // rule for both the default and the regular case.
            bool isCanUpgrade = mCurrentFragment >= mNeedFragment && !mIsDefaultCharacter;
            if (mIsDefaultCharacter)
            {
                ccDefaultLabel.SetActive(true);
                ccDefaultLabel_Text.text = StringTemplate.Tem("@5100").text;
                ccOwnLayer.SetActive(false);
                ccLevelLayer.SetActive(false);
                ccUpgradeIcon.SetActive(false);
            }
            else
            {
                // Only regular owned characters get their level text, ability bar and fragment
                // label refreshed. The default character's widgets for these stay hidden and are
                // not updated.
                ccDefaultLabel.SetActive(false);
                RefreshLevel();
                RefreshAbilityBar();
                RefreshFragmentInfo();
            }
            ccUseIcon.SetActive(mIsUse);
            // The upgrade icon takes the place of the tired icon. A tired character that can also
            // upgrade shows only the upgrade icon.
            ccTiredIcon.SetActive(mIsTired && !isCanUpgrade);
            ccUpgradeIcon.SetActive(isCanUpgrade);
            if(isCanUpgrade)
                DoTransformJump(ccUpgradeIconTransform);
        }
    }

    /// <summary>
    /// Formats the level as "Lv.N" from mLevel, which RefreshItem or UpgradeStar has already
    /// updated.
    /// </summary>
    private void RefreshLevel()
    {
        ccLevelLabel_Text.text = string.Format("Lv.{0}", mLevel);
    }

    /// <summary>
    /// The 1f factor makes this a float division. For example, 3 of 4 gives 0.75 instead of the
    /// integer result 0. Image.fillAmount clamps values to the range 0 to 1, so a current value
    /// above the total still draws a full bar.
    /// </summary>
    public void RefreshAbilityBar()
    {
        ccOLAbilityPro_Image.fillAmount = 1f * mCurrentAbility / mTotalAbility;
    }

    /// <summary>
    /// Raises ability by one point in memory only, with no upper clamp. The value can pass
    /// mTotalAbility until SetAbility clamps it and saves it to CharacterManager.
    /// </summary>
    public void AddAbility()
    {
        ++mCurrentAbility;
        if (mCurrentAbility >= mTotalAbility)
        {
            mIsAbilityFull = true;
        }
        RefreshAbilityBar();
    }

    /// <summary>
    /// Finishes a mend after the AddAbility calls. It clamps current to total, updates the tired
    /// state and icon, saves the value, and reports the mend. The cost argument is used only for
    /// the event.
    /// </summary>
    public void SetAbility(int cost)
    {
        if (mCurrentAbility >= mTotalAbility)
        {
            mCurrentAbility = mTotalAbility;
            mIsAbilityFull = true;
        }
        mIsTired = mCurrentAbility <= 0;
        ccTiredIcon.SetActive(mIsTired);
        CharacterManager.Instance.SetAbilityCurrent(mCIndex, mCurrentAbility);
        // Integer division turns the cost into ability points. For example, cost 25 with
        // mRecoverCost 10 reports 2, with the remainder discarded.
        SendMendEvent(mCIndex, mLevel, cost/mRecoverCost, cost);
    }

    /// <summary>
    /// Shows the icon of the template's Bullet in a caller-supplied Image. mTemplate must already
    /// be set.
    /// </summary>
    public void RefreshAbilityIcon(Image icon)
    {
        icon.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, mTemplate.Bullet.Icon);
    }

    /// <summary>
    /// Holds the OL fragment label's prefab position, captured in UpdateItem. It is the position
    /// restored by the normal branch below.
    /// </summary>
    private Vector2 mSaveOLLabelPosition = Vector2.zero;
    /// <summary>
    /// Switches the OL fragment label between two layouts. A need above 999 shows fixed text
    /// centred at x = 0 with the icon hidden; otherwise the icon is shown with "current/need"
    /// left-aligned at the saved position.
    /// </summary>
    private void RefreshFragmentInfo()
    {
        if (mNeedFragment > 999)
        {
            ccOLFragmentIconBase.SetActive(false);
            // Keeps the saved y and only centres x, so the label stays on the same row when the
            // icon beside it is hidden.
            ccOLFragmentLabelTransform.localPosition = new Vector2(0, mSaveOLLabelPosition.y);
            ccOLFragmentLabel_Text.text = StringTemplate.Tem("@5109_1").text;
            ccOLFragmentLabel_Text.alignment = TextAnchor.MiddleCenter;
        }
        else
        {
            ccOLFragmentIconBase.SetActive(true);
            // Restoring the saved position is needed because an earlier refresh may have centred
            // the label, for example after a need of 1000 was followed by a need of 40.
            ccOLFragmentLabelTransform.localPosition = mSaveOLLabelPosition;
            ccOLFragmentLabel_Text.text = string.Format("{0}/{1}", mCurrentFragment, mNeedFragment);
            ccOLFragmentLabel_Text.alignment = TextAnchor.MiddleLeft;
        }
    }

    /// <summary>
    /// Returns the CItem's own mIndex, which is read from a different source than mCIndex, the
    /// template's Index that is used with CharacterManager.
    /// </summary>
    public int GetCharacterIndex()
    {
        return mCItem.mIndex;
    }

    /// <summary>
    /// Connected to ScrollRectDrag.onClick in Awake. It passes this cell to the owner's callback.
    /// </summary>
    private void OnItemClicked()
    {
        ClickItemCallback(this);
    }

    /// <summary>
    /// Starts an endless jump loop on the transform: a 2-second initial delay, then three jumps 5
    /// units high over 0.5 seconds that land back on the starting position, then a 2-second pause
    /// before each repeat.
    /// </summary>
    private void DoTransformJump(Transform t)
    {
        // The sequence is given the transform as its id below, so this check finds an existing
        // loop and avoids starting a second one on the same icon.
        if (DOTween.IsTweening(t)) return;
        // The start position is read before any tween runs, which the check above ensures. The
        // jump therefore ends where it began instead of drifting.
        Vector2 v = t.localPosition;
        DOTween.Sequence()
            .SetId(t)
            .SetLoops(-1)
            .SetDelay(2)
            .Append(t.DOLocalJump(v, 5f, 3, 0.5f))
            .AppendInterval(2);
    }

    /// <summary>
    /// Sends the unlock analytics event with the character index, the fragments spent and the
    /// fragments left.
    /// </summary>
    private void SendUnlockEvent(int idx, int needFragment, int remainFragment)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict["id"] = idx;
        dict["needFragment"] = needFragment;
        dict["remainFragment"] = remainFragment;
        GameManager.getInstance().Track("UEvent_characterUnlock", dict);
    }

    /// <summary>
    /// Sends the level-up event. lv is the level after the upgrade, and the fragment values are
    /// those computed before it.
    /// </summary>
    private void SendLvUpEvent(int idx, int lv, int needFragment, int remainFragment)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict["id"] = idx;
        dict["lv"] = lv;
        dict["needFragment"] = needFragment;
        dict["remainFragment"] = remainFragment;
        GameManager.getInstance().Track("UEvent_charaterLvUp", dict);
    }

    /// <summary>
    /// Sends the mend event with the character index, the level, the ability points derived from
    /// the cost, and the raw cost.
    /// </summary>
    private void SendMendEvent(int idx, int lv, int ability, int cost)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict["id"] = idx;
        dict["lv"] = lv;
        dict["ability"] = ability;
        dict["cost"] = cost;
        GameManager.getInstance().Track("UEvent_characterMend", dict);
    }
}
