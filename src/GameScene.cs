using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.Utility;
using System.Collections.Generic;
using DG.Tweening;

public class GameScene : SceneBase
{
	/// <summary>
	/// 最多显示的刀的个数
	/// </summary>
	private int MaxShowKnifeCount = 15;

	/// <summary>
	/// -1 means no character has been replaced since this scene loaded. ReplaceCharacter sets it to
	/// the outgoing index, and it is reported as preId.
	/// </summary>
	private int mPreCharacterIndex = -1;

	#region ui refs
	/// <summary>
	/// Game scene root.
	/// </summary>
	private GameObject mGameScene;
	/// <summary>
	/// Cached transform of GameSceneRoot.
	/// </summary>
	private Transform mGameSceneTransform;
	/// <summary>
	/// Localized cached reference to the mTransform component.
	/// </summary>
	private Transform mGameScene_Transform;
	/// <summary>
	/// Localized cached reference to the mGameScene_GameScene component.
	/// </summary>
	private GameScene mGameScene_GameScene;
	/// <summary>
	/// Lazy cached lookup. The ! test uses Unity's object check, so a destroyed object counts as
	/// missing and is fetched again. This one is the scene's own object.
	/// </summary>
	public GameObject ccGameScene { get { if (!mGameScene) mGameScene = gameObject; return mGameScene; } }
	public Transform ccGameSceneTransform { get{  if (!mGameSceneTransform) mGameSceneTransform = ccGameScene.transform; return mGameSceneTransform; } }
	/// <summary>
	/// Gives the same Transform as ccGameSceneTransform, through GetComponent instead of
	/// .transform.
	/// </summary>
	public Transform ccGameScene_Transform { get {  if (mGameScene_Transform == null) mGameScene_Transform = ccGameScene.GetComponent<Transform>(); return mGameScene_Transform; } }
	/// <summary>
	/// GetComponent returns the first GameScene on this object.
	/// </summary>
	public GameScene ccGameScene_GameScene { get {  if (mGameScene_GameScene == null) mGameScene_GameScene = ccGameScene.GetComponent<GameScene>(); return mGameScene_GameScene; } }
	/// <summary>
	/// Game scene uicanvas root.
	/// </summary>
	private GameObject mCanvas;
	/// <summary>
	/// Cached transform of Canvas.
	/// </summary>
	private Transform mCanvasTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mCanvas_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvas component.
	/// </summary>
	private Canvas mCanvas_Canvas;
	/// <summary>
	/// Localized cached reference to the mCanvas_CanvasScaler component.
	/// </summary>
	private CanvasScaler mCanvas_CanvasScaler;
	/// <summary>
	/// Localized cached reference to the mGraphicRaycaster component.
	/// </summary>
	private GraphicRaycaster mCanvas_GraphicRaycaster;
	/// <summary>
	/// Found by child name anywhere below this object, so renaming Canvas in the hierarchy breaks
	/// this. While the field is unset or destroyed, the search runs again on each access. The other
	/// cc getters use the same pattern with their own names.
	/// </summary>
	public GameObject ccCanvas { get { if (!mCanvas) mCanvas = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Canvas"); return mCanvas; } }
	public Transform ccCanvasTransform { get{  if (!mCanvasTransform) mCanvasTransform = ccCanvas.transform; return mCanvasTransform; } }
	public RectTransform ccCanvas_RectTransform { get {  if (mCanvas_RectTransform == null) mCanvas_RectTransform = ccCanvas.GetComponent<RectTransform>(); return mCanvas_RectTransform; } }
	public Canvas ccCanvas_Canvas { get {  if (mCanvas_Canvas == null) mCanvas_Canvas = ccCanvas.GetComponent<Canvas>(); return mCanvas_Canvas; } }
	public CanvasScaler ccCanvas_CanvasScaler { get {  if (mCanvas_CanvasScaler == null) mCanvas_CanvasScaler = ccCanvas.GetComponent<CanvasScaler>(); return mCanvas_CanvasScaler; } }
	public GraphicRaycaster ccCanvas_GraphicRaycaster { get {  if (mCanvas_GraphicRaycaster == null) mCanvas_GraphicRaycaster = ccCanvas.GetComponent<GraphicRaycaster>(); return mCanvas_GraphicRaycaster; } }
	/// <summary>
	/// FPS.
	/// </summary>
	private GameObject mFPS;
	/// <summary>
	/// Cached transform of FPS.
	/// </summary>
	private Transform mFPSTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mFPS_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mFPS_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mText component.
	/// </summary>
	private Text mFPS_Text;
	/// <summary>
	/// Localized cached reference to the mFPSCounter component.
	/// </summary>
	private FPSCounter mFPS_FPSCounter;
	public GameObject ccFPS { get { if (!mFPS) mFPS = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FPS"); return mFPS; } }
	public Transform ccFPSTransform { get{  if (!mFPSTransform) mFPSTransform = ccFPS.transform; return mFPSTransform; } }
	public RectTransform ccFPS_RectTransform { get {  if (mFPS_RectTransform == null) mFPS_RectTransform = ccFPS.GetComponent<RectTransform>(); return mFPS_RectTransform; } }
	public CanvasRenderer ccFPS_CanvasRenderer { get {  if (mFPS_CanvasRenderer == null) mFPS_CanvasRenderer = ccFPS.GetComponent<CanvasRenderer>(); return mFPS_CanvasRenderer; } }
	public Text ccFPS_Text { get {  if (mFPS_Text == null) mFPS_Text = ccFPS.GetComponent<Text>(); return mFPS_Text; } }
	public FPSCounter ccFPS_FPSCounter { get {  if (mFPS_FPSCounter == null) mFPS_FPSCounter = ccFPS.GetComponent<FPSCounter>(); return mFPS_FPSCounter; } }
	private GameObject mFullScreenEvent;
	/// <summary>
	/// Cached transform of FullScreenEvent.
	/// </summary>
	private Transform mFullScreenEventTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mFullScreenEvent_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mFullScreenEvent_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mImage component.
	/// </summary>
	private Image mFullScreenEvent_Image;
	/// <summary>
	/// Localized cached reference to the mUGUIEvent component.
	/// </summary>
	private UGUIEvent mFullScreenEvent_UGUIEvent;
	public GameObject ccFullScreenEvent { get { if (!mFullScreenEvent) mFullScreenEvent = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FullScreenEvent"); return mFullScreenEvent; } }
	public Transform ccFullScreenEventTransform { get{  if (!mFullScreenEventTransform) mFullScreenEventTransform = ccFullScreenEvent.transform; return mFullScreenEventTransform; } }
	public RectTransform ccFullScreenEvent_RectTransform { get {  if (mFullScreenEvent_RectTransform == null) mFullScreenEvent_RectTransform = ccFullScreenEvent.GetComponent<RectTransform>(); return mFullScreenEvent_RectTransform; } }
	public CanvasRenderer ccFullScreenEvent_CanvasRenderer { get {  if (mFullScreenEvent_CanvasRenderer == null) mFullScreenEvent_CanvasRenderer = ccFullScreenEvent.GetComponent<CanvasRenderer>(); return mFullScreenEvent_CanvasRenderer; } }
	public Image ccFullScreenEvent_Image { get {  if (mFullScreenEvent_Image == null) mFullScreenEvent_Image = ccFullScreenEvent.GetComponent<Image>(); return mFullScreenEvent_Image; } }
	public UGUIEvent ccFullScreenEvent_UGUIEvent { get {  if (mFullScreenEvent_UGUIEvent == null) mFullScreenEvent_UGUIEvent = ccFullScreenEvent.GetComponent<UGUIEvent>(); return mFullScreenEvent_UGUIEvent; } }
	/// <summary>
	/// Game scene uicanvas root.
	/// </summary>
	private GameObject mUIRoot;
	/// <summary>
	/// Cached transform of UIRoot.
	/// </summary>
	private Transform mUIRootTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mUIRoot_RectTransform;
	public GameObject ccUIRoot { get { if (!mUIRoot) mUIRoot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "UIRoot"); return mUIRoot; } }
	public Transform ccUIRootTransform { get{  if (!mUIRootTransform) mUIRootTransform = ccUIRoot.transform; return mUIRootTransform; } }
	public RectTransform ccUIRoot_RectTransform { get {  if (mUIRoot_RectTransform == null) mUIRoot_RectTransform = ccUIRoot.GetComponent<RectTransform>(); return mUIRoot_RectTransform; } }
	private GameObject mGameLayer;
	/// <summary>
	/// Cached transform of GameLayer.
	/// </summary>
	private Transform mGameLayerTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mGameLayer_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasGroup component.
	/// </summary>
	private CanvasGroup mGameLayer_CanvasGroup;
	public GameObject ccGameLayer { get { if (!mGameLayer) mGameLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "GameLayer"); return mGameLayer; } }
	public Transform ccGameLayerTransform { get{  if (!mGameLayerTransform) mGameLayerTransform = ccGameLayer.transform; return mGameLayerTransform; } }
	public RectTransform ccGameLayer_RectTransform { get {  if (mGameLayer_RectTransform == null) mGameLayer_RectTransform = ccGameLayer.GetComponent<RectTransform>(); return mGameLayer_RectTransform; } }
	public CanvasGroup ccGameLayer_CanvasGroup { get {  if (mGameLayer_CanvasGroup == null) mGameLayer_CanvasGroup = ccGameLayer.GetComponent<CanvasGroup>(); return mGameLayer_CanvasGroup; } }
	private GameObject mKnifeLayer;
	/// <summary>
	/// Cached transform of KnifeLayer.
	/// </summary>
	private Transform mKnifeLayerTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mKnifeLayer_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mKnifeLayer_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mImage component.
	/// </summary>
	private Image mKnifeLayer_Image;
	/// <summary>
	/// Localized cached reference to the mGridLayoutGroup component.
	/// </summary>
	private GridLayoutGroup mKnifeLayer_GridLayoutGroup;
	public GameObject ccKnifeLayer { get { if (!mKnifeLayer) mKnifeLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "KnifeLayer"); return mKnifeLayer; } }
	public Transform ccKnifeLayerTransform { get{  if (!mKnifeLayerTransform) mKnifeLayerTransform = ccKnifeLayer.transform; return mKnifeLayerTransform; } }
	public RectTransform ccKnifeLayer_RectTransform { get {  if (mKnifeLayer_RectTransform == null) mKnifeLayer_RectTransform = ccKnifeLayer.GetComponent<RectTransform>(); return mKnifeLayer_RectTransform; } }
	public CanvasRenderer ccKnifeLayer_CanvasRenderer { get {  if (mKnifeLayer_CanvasRenderer == null) mKnifeLayer_CanvasRenderer = ccKnifeLayer.GetComponent<CanvasRenderer>(); return mKnifeLayer_CanvasRenderer; } }
	public Image ccKnifeLayer_Image { get {  if (mKnifeLayer_Image == null) mKnifeLayer_Image = ccKnifeLayer.GetComponent<Image>(); return mKnifeLayer_Image; } }
	public GridLayoutGroup ccKnifeLayer_GridLayoutGroup { get {  if (mKnifeLayer_GridLayoutGroup == null) mKnifeLayer_GridLayoutGroup = ccKnifeLayer.GetComponent<GridLayoutGroup>(); return mKnifeLayer_GridLayoutGroup; } }
	private GameObject mKnifeCount;
	/// <summary>
	/// Cached transform of KnifeCount.
	/// </summary>
	private Transform mKnifeCountTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mKnifeCount_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mKnifeCount_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mText component.
	/// </summary>
	private Text mKnifeCount_Text;
	/// <summary>
	/// Localized cached reference to the mShadow component.
	/// </summary>
	private Shadow mKnifeCount_Shadow;
	public GameObject ccKnifeCount { get { if (!mKnifeCount) mKnifeCount = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "KnifeCount"); return mKnifeCount; } }
	public Transform ccKnifeCountTransform { get{  if (!mKnifeCountTransform) mKnifeCountTransform = ccKnifeCount.transform; return mKnifeCountTransform; } }
	public RectTransform ccKnifeCount_RectTransform { get {  if (mKnifeCount_RectTransform == null) mKnifeCount_RectTransform = ccKnifeCount.GetComponent<RectTransform>(); return mKnifeCount_RectTransform; } }
	public CanvasRenderer ccKnifeCount_CanvasRenderer { get {  if (mKnifeCount_CanvasRenderer == null) mKnifeCount_CanvasRenderer = ccKnifeCount.GetComponent<CanvasRenderer>(); return mKnifeCount_CanvasRenderer; } }
	public Text ccKnifeCount_Text { get {  if (mKnifeCount_Text == null) mKnifeCount_Text = ccKnifeCount.GetComponent<Text>(); return mKnifeCount_Text; } }
	public Shadow ccKnifeCount_Shadow { get {  if (mKnifeCount_Shadow == null) mKnifeCount_Shadow = ccKnifeCount.GetComponent<Shadow>(); return mKnifeCount_Shadow; } }
	private GameObject mHomeLayer;
	/// <summary>
	/// Cached transform of HomeLayer.
	/// </summary>
	private Transform mHomeLayerTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mHomeLayer_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasGroup component.
	/// </summary>
	private CanvasGroup mHomeLayer_CanvasGroup;
	public GameObject ccHomeLayer { get { if (!mHomeLayer) mHomeLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "HomeLayer"); return mHomeLayer; } }
	public Transform ccHomeLayerTransform { get{  if (!mHomeLayerTransform) mHomeLayerTransform = ccHomeLayer.transform; return mHomeLayerTransform; } }
	public RectTransform ccHomeLayer_RectTransform { get {  if (mHomeLayer_RectTransform == null) mHomeLayer_RectTransform = ccHomeLayer.GetComponent<RectTransform>(); return mHomeLayer_RectTransform; } }
	public CanvasGroup ccHomeLayer_CanvasGroup { get {  if (mHomeLayer_CanvasGroup == null) mHomeLayer_CanvasGroup = ccHomeLayer.GetComponent<CanvasGroup>(); return mHomeLayer_CanvasGroup; } }
	/// <summary>
	/// Button.
	/// </summary>
	private GameObject mSettingBtn;
	/// <summary>
	/// Cached transform of SettingBtn.
	/// </summary>
	private Transform mSettingBtnTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mSettingBtn_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mSettingBtn_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mImage component.
	/// </summary>
	private Image mSettingBtn_Image;
	/// <summary>
	/// Localized cached reference to the mCustomButton component.
	/// </summary>
	private CustomButton mSettingBtn_CustomButton;
	/// <summary>
	/// Localized cached reference to the mCanvasGroup component.
	/// </summary>
	private CanvasGroup mSettingBtn_CanvasGroup;
	public GameObject ccSettingBtn { get { if (!mSettingBtn) mSettingBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "SettingBtn"); return mSettingBtn; } }
	public Transform ccSettingBtnTransform { get{  if (!mSettingBtnTransform) mSettingBtnTransform = ccSettingBtn.transform; return mSettingBtnTransform; } }
	public RectTransform ccSettingBtn_RectTransform { get {  if (mSettingBtn_RectTransform == null) mSettingBtn_RectTransform = ccSettingBtn.GetComponent<RectTransform>(); return mSettingBtn_RectTransform; } }
	public CanvasRenderer ccSettingBtn_CanvasRenderer { get {  if (mSettingBtn_CanvasRenderer == null) mSettingBtn_CanvasRenderer = ccSettingBtn.GetComponent<CanvasRenderer>(); return mSettingBtn_CanvasRenderer; } }
	public Image ccSettingBtn_Image { get {  if (mSettingBtn_Image == null) mSettingBtn_Image = ccSettingBtn.GetComponent<Image>(); return mSettingBtn_Image; } }
	public CustomButton ccSettingBtn_CustomButton { get {  if (mSettingBtn_CustomButton == null) mSettingBtn_CustomButton = ccSettingBtn.GetComponent<CustomButton>(); return mSettingBtn_CustomButton; } }
	public CanvasGroup ccSettingBtn_CanvasGroup { get {  if (mSettingBtn_CanvasGroup == null) mSettingBtn_CanvasGroup = ccSettingBtn.GetComponent<CanvasGroup>(); return mSettingBtn_CanvasGroup; } }
	private GameObject mStartIntroLabel;
	/// <summary>
	/// Cached transform of StartIntroLabel.
	/// </summary>
	private Transform mStartIntroLabelTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mStartIntroLabel_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mStartIntroLabel_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mText component.
	/// </summary>
	private Text mStartIntroLabel_Text;
	/// <summary>
	/// Localized cached reference to the mOutline component.
	/// </summary>
	private Outline mStartIntroLabel_Outline;
	/// <summary>
	/// Localized cached reference to the mShadow component.
	/// </summary>
	private Shadow mStartIntroLabel_Shadow;
	/// <summary>
	/// Localized cached reference to the mDOTweenAnimation component.
	/// </summary>
	private DOTweenAnimation mStartIntroLabel_DOTweenAnimation;
	public GameObject ccStartIntroLabel { get { if (!mStartIntroLabel) mStartIntroLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "StartIntroLabel"); return mStartIntroLabel; } }
	public Transform ccStartIntroLabelTransform { get{  if (!mStartIntroLabelTransform) mStartIntroLabelTransform = ccStartIntroLabel.transform; return mStartIntroLabelTransform; } }
	public RectTransform ccStartIntroLabel_RectTransform { get {  if (mStartIntroLabel_RectTransform == null) mStartIntroLabel_RectTransform = ccStartIntroLabel.GetComponent<RectTransform>(); return mStartIntroLabel_RectTransform; } }
	public CanvasRenderer ccStartIntroLabel_CanvasRenderer { get {  if (mStartIntroLabel_CanvasRenderer == null) mStartIntroLabel_CanvasRenderer = ccStartIntroLabel.GetComponent<CanvasRenderer>(); return mStartIntroLabel_CanvasRenderer; } }
	public Text ccStartIntroLabel_Text { get {  if (mStartIntroLabel_Text == null) mStartIntroLabel_Text = ccStartIntroLabel.GetComponent<Text>(); return mStartIntroLabel_Text; } }
	public Outline ccStartIntroLabel_Outline { get {  if (mStartIntroLabel_Outline == null) mStartIntroLabel_Outline = ccStartIntroLabel.GetComponent<Outline>(); return mStartIntroLabel_Outline; } }
	public Shadow ccStartIntroLabel_Shadow { get {  if (mStartIntroLabel_Shadow == null) mStartIntroLabel_Shadow = ccStartIntroLabel.GetComponent<Shadow>(); return mStartIntroLabel_Shadow; } }
	public DOTweenAnimation ccStartIntroLabel_DOTweenAnimation { get {  if (mStartIntroLabel_DOTweenAnimation == null) mStartIntroLabel_DOTweenAnimation = ccStartIntroLabel.GetComponent<DOTweenAnimation>(); return mStartIntroLabel_DOTweenAnimation; } }
	private GameObject mLevelLabel;
	/// <summary>
	/// Cached transform of LevelLabel.
	/// </summary>
	private Transform mLevelLabelTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mLevelLabel_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mLevelLabel_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mText component.
	/// </summary>
	private Text mLevelLabel_Text;
	/// <summary>
	/// Localized cached reference to the mShadow component.
	/// </summary>
	private Shadow mLevelLabel_Shadow;
	public GameObject ccLevelLabel { get { if (!mLevelLabel) mLevelLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LevelLabel"); return mLevelLabel; } }
	public Transform ccLevelLabelTransform { get{  if (!mLevelLabelTransform) mLevelLabelTransform = ccLevelLabel.transform; return mLevelLabelTransform; } }
	public RectTransform ccLevelLabel_RectTransform { get {  if (mLevelLabel_RectTransform == null) mLevelLabel_RectTransform = ccLevelLabel.GetComponent<RectTransform>(); return mLevelLabel_RectTransform; } }
	public CanvasRenderer ccLevelLabel_CanvasRenderer { get {  if (mLevelLabel_CanvasRenderer == null) mLevelLabel_CanvasRenderer = ccLevelLabel.GetComponent<CanvasRenderer>(); return mLevelLabel_CanvasRenderer; } }
	public Text ccLevelLabel_Text { get {  if (mLevelLabel_Text == null) mLevelLabel_Text = ccLevelLabel.GetComponent<Text>(); return mLevelLabel_Text; } }
	public Shadow ccLevelLabel_Shadow { get {  if (mLevelLabel_Shadow == null) mLevelLabel_Shadow = ccLevelLabel.GetComponent<Shadow>(); return mLevelLabel_Shadow; } }
	private GameObject mStrengthenLayer;
	/// <summary>
	/// Cached transform of StrengthenLayer.
	/// </summary>
	private Transform mStrengthenLayerTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mStrengthenLayer_RectTransform;
	/// <summary>
	/// Localized cached reference to the mHorizontalLayoutGroup component.
	/// </summary>
	private HorizontalLayoutGroup mStrengthenLayer_HorizontalLayoutGroup;
	public GameObject ccStrengthenLayer { get { if (!mStrengthenLayer) mStrengthenLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "StrengthenLayer"); return mStrengthenLayer; } }
	public Transform ccStrengthenLayerTransform { get{  if (!mStrengthenLayerTransform) mStrengthenLayerTransform = ccStrengthenLayer.transform; return mStrengthenLayerTransform; } }
	public RectTransform ccStrengthenLayer_RectTransform { get {  if (mStrengthenLayer_RectTransform == null) mStrengthenLayer_RectTransform = ccStrengthenLayer.GetComponent<RectTransform>(); return mStrengthenLayer_RectTransform; } }
	public HorizontalLayoutGroup ccStrengthenLayer_HorizontalLayoutGroup { get {  if (mStrengthenLayer_HorizontalLayoutGroup == null) mStrengthenLayer_HorizontalLayoutGroup = ccStrengthenLayer.GetComponent<HorizontalLayoutGroup>(); return mStrengthenLayer_HorizontalLayoutGroup; } }
	/// <summary>
	/// Button.
	/// </summary>
	private GameObject mCharacterSceneBtn;
	/// <summary>
	/// Cached transform of CharacterSceneBtn.
	/// </summary>
	private Transform mCharacterSceneBtnTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mCharacterSceneBtn_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mCharacterSceneBtn_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mImage component.
	/// </summary>
	private Image mCharacterSceneBtn_Image;
	/// <summary>
	/// Localized cached reference to the mCustomButton component.
	/// </summary>
	private CustomButton mCharacterSceneBtn_CustomButton;
	/// <summary>
	/// Localized cached reference to the mCanvasGroup component.
	/// </summary>
	private CanvasGroup mCharacterSceneBtn_CanvasGroup;
	public GameObject ccCharacterSceneBtn { get { if (!mCharacterSceneBtn) mCharacterSceneBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CharacterSceneBtn"); return mCharacterSceneBtn; } }
	public Transform ccCharacterSceneBtnTransform { get{  if (!mCharacterSceneBtnTransform) mCharacterSceneBtnTransform = ccCharacterSceneBtn.transform; return mCharacterSceneBtnTransform; } }
	public RectTransform ccCharacterSceneBtn_RectTransform { get {  if (mCharacterSceneBtn_RectTransform == null) mCharacterSceneBtn_RectTransform = ccCharacterSceneBtn.GetComponent<RectTransform>(); return mCharacterSceneBtn_RectTransform; } }
	public CanvasRenderer ccCharacterSceneBtn_CanvasRenderer { get {  if (mCharacterSceneBtn_CanvasRenderer == null) mCharacterSceneBtn_CanvasRenderer = ccCharacterSceneBtn.GetComponent<CanvasRenderer>(); return mCharacterSceneBtn_CanvasRenderer; } }
	public Image ccCharacterSceneBtn_Image { get {  if (mCharacterSceneBtn_Image == null) mCharacterSceneBtn_Image = ccCharacterSceneBtn.GetComponent<Image>(); return mCharacterSceneBtn_Image; } }
	public CustomButton ccCharacterSceneBtn_CustomButton { get {  if (mCharacterSceneBtn_CustomButton == null) mCharacterSceneBtn_CustomButton = ccCharacterSceneBtn.GetComponent<CustomButton>(); return mCharacterSceneBtn_CustomButton; } }
	public CanvasGroup ccCharacterSceneBtn_CanvasGroup { get {  if (mCharacterSceneBtn_CanvasGroup == null) mCharacterSceneBtn_CanvasGroup = ccCharacterSceneBtn.GetComponent<CanvasGroup>(); return mCharacterSceneBtn_CanvasGroup; } }
	private GameObject mCharacterSceneLabel;
	/// <summary>
	/// Cached transform of CharacterSceneLabel.
	/// </summary>
	private Transform mCharacterSceneLabelTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mCharacterSceneLabel_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mCharacterSceneLabel_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mText component.
	/// </summary>
	private Text mCharacterSceneLabel_Text;
	/// <summary>
	/// Localized cached reference to the mShadow component.
	/// </summary>
	private Shadow mCharacterSceneLabel_Shadow;
	public GameObject ccCharacterSceneLabel { get { if (!mCharacterSceneLabel) mCharacterSceneLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CharacterSceneLabel"); return mCharacterSceneLabel; } }
	public Transform ccCharacterSceneLabelTransform { get{  if (!mCharacterSceneLabelTransform) mCharacterSceneLabelTransform = ccCharacterSceneLabel.transform; return mCharacterSceneLabelTransform; } }
	public RectTransform ccCharacterSceneLabel_RectTransform { get {  if (mCharacterSceneLabel_RectTransform == null) mCharacterSceneLabel_RectTransform = ccCharacterSceneLabel.GetComponent<RectTransform>(); return mCharacterSceneLabel_RectTransform; } }
	public CanvasRenderer ccCharacterSceneLabel_CanvasRenderer { get {  if (mCharacterSceneLabel_CanvasRenderer == null) mCharacterSceneLabel_CanvasRenderer = ccCharacterSceneLabel.GetComponent<CanvasRenderer>(); return mCharacterSceneLabel_CanvasRenderer; } }
	public Text ccCharacterSceneLabel_Text { get {  if (mCharacterSceneLabel_Text == null) mCharacterSceneLabel_Text = ccCharacterSceneLabel.GetComponent<Text>(); return mCharacterSceneLabel_Text; } }
	public Shadow ccCharacterSceneLabel_Shadow { get {  if (mCharacterSceneLabel_Shadow == null) mCharacterSceneLabel_Shadow = ccCharacterSceneLabel.GetComponent<Shadow>(); return mCharacterSceneLabel_Shadow; } }
	private GameObject mReddot;
	/// <summary>
	/// Cached transform of Reddot.
	/// </summary>
	private Transform mReddotTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mReddot_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mReddot_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mImage component.
	/// </summary>
	private Image mReddot_Image;
	/// <summary>
	/// Localized cached reference to the mDOTweenAnimation component.
	/// </summary>
	private DOTweenAnimation mReddot_DOTweenAnimation;
	public GameObject ccReddot { get { if (!mReddot) mReddot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Reddot"); return mReddot; } }
	public Transform ccReddotTransform { get{  if (!mReddotTransform) mReddotTransform = ccReddot.transform; return mReddotTransform; } }
	public RectTransform ccReddot_RectTransform { get {  if (mReddot_RectTransform == null) mReddot_RectTransform = ccReddot.GetComponent<RectTransform>(); return mReddot_RectTransform; } }
	public CanvasRenderer ccReddot_CanvasRenderer { get {  if (mReddot_CanvasRenderer == null) mReddot_CanvasRenderer = ccReddot.GetComponent<CanvasRenderer>(); return mReddot_CanvasRenderer; } }
	public Image ccReddot_Image { get {  if (mReddot_Image == null) mReddot_Image = ccReddot.GetComponent<Image>(); return mReddot_Image; } }
	public DOTweenAnimation ccReddot_DOTweenAnimation { get {  if (mReddot_DOTweenAnimation == null) mReddot_DOTweenAnimation = ccReddot.GetComponent<DOTweenAnimation>(); return mReddot_DOTweenAnimation; } }
	/// <summary>
	/// Button.
	/// </summary>
	private GameObject mTalentBtn;
	/// <summary>
	/// Cached transform of TalentBtn.
	/// </summary>
	private Transform mTalentBtnTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mTalentBtn_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mTalentBtn_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mImage component.
	/// </summary>
	private Image mTalentBtn_Image;
	/// <summary>
	/// Localized cached reference to the mCustomButton component.
	/// </summary>
	private CustomButton mTalentBtn_CustomButton;
	/// <summary>
	/// Localized cached reference to the mCanvasGroup component.
	/// </summary>
	private CanvasGroup mTalentBtn_CanvasGroup;
	public GameObject ccTalentBtn { get { if (!mTalentBtn) mTalentBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "TalentBtn"); return mTalentBtn; } }
	public Transform ccTalentBtnTransform { get{  if (!mTalentBtnTransform) mTalentBtnTransform = ccTalentBtn.transform; return mTalentBtnTransform; } }
	public RectTransform ccTalentBtn_RectTransform { get {  if (mTalentBtn_RectTransform == null) mTalentBtn_RectTransform = ccTalentBtn.GetComponent<RectTransform>(); return mTalentBtn_RectTransform; } }
	public CanvasRenderer ccTalentBtn_CanvasRenderer { get {  if (mTalentBtn_CanvasRenderer == null) mTalentBtn_CanvasRenderer = ccTalentBtn.GetComponent<CanvasRenderer>(); return mTalentBtn_CanvasRenderer; } }
	public Image ccTalentBtn_Image { get {  if (mTalentBtn_Image == null) mTalentBtn_Image = ccTalentBtn.GetComponent<Image>(); return mTalentBtn_Image; } }
	public CustomButton ccTalentBtn_CustomButton { get {  if (mTalentBtn_CustomButton == null) mTalentBtn_CustomButton = ccTalentBtn.GetComponent<CustomButton>(); return mTalentBtn_CustomButton; } }
	public CanvasGroup ccTalentBtn_CanvasGroup { get {  if (mTalentBtn_CanvasGroup == null) mTalentBtn_CanvasGroup = ccTalentBtn.GetComponent<CanvasGroup>(); return mTalentBtn_CanvasGroup; } }
	private GameObject mTalentLabel;
	/// <summary>
	/// Cached transform of TalentLabel.
	/// </summary>
	private Transform mTalentLabelTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mTalentLabel_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mTalentLabel_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mText component.
	/// </summary>
	private Text mTalentLabel_Text;
	/// <summary>
	/// Localized cached reference to the mShadow component.
	/// </summary>
	private Shadow mTalentLabel_Shadow;
	public GameObject ccTalentLabel { get { if (!mTalentLabel) mTalentLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "TalentLabel"); return mTalentLabel; } }
	public Transform ccTalentLabelTransform { get{  if (!mTalentLabelTransform) mTalentLabelTransform = ccTalentLabel.transform; return mTalentLabelTransform; } }
	public RectTransform ccTalentLabel_RectTransform { get {  if (mTalentLabel_RectTransform == null) mTalentLabel_RectTransform = ccTalentLabel.GetComponent<RectTransform>(); return mTalentLabel_RectTransform; } }
	public CanvasRenderer ccTalentLabel_CanvasRenderer { get {  if (mTalentLabel_CanvasRenderer == null) mTalentLabel_CanvasRenderer = ccTalentLabel.GetComponent<CanvasRenderer>(); return mTalentLabel_CanvasRenderer; } }
	public Text ccTalentLabel_Text { get {  if (mTalentLabel_Text == null) mTalentLabel_Text = ccTalentLabel.GetComponent<Text>(); return mTalentLabel_Text; } }
	public Shadow ccTalentLabel_Shadow { get {  if (mTalentLabel_Shadow == null) mTalentLabel_Shadow = ccTalentLabel.GetComponent<Shadow>(); return mTalentLabel_Shadow; } }
	private GameObject mPopLayer;
	/// <summary>
	/// Cached transform of PopLayer.
	/// </summary>
	private Transform mPopLayerTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mPopLayer_RectTransform;
	public GameObject ccPopLayer { get { if (!mPopLayer) mPopLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "PopLayer"); return mPopLayer; } }
	public Transform ccPopLayerTransform { get{  if (!mPopLayerTransform) mPopLayerTransform = ccPopLayer.transform; return mPopLayerTransform; } }
	public RectTransform ccPopLayer_RectTransform { get {  if (mPopLayer_RectTransform == null) mPopLayer_RectTransform = ccPopLayer.GetComponent<RectTransform>(); return mPopLayer_RectTransform; } }
	private GameObject mTopLayer;
	/// <summary>
	/// Cached transform of TopLayer.
	/// </summary>
	private Transform mTopLayerTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mTopLayer_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasGroup component.
	/// </summary>
	private CanvasGroup mTopLayer_CanvasGroup;
	public GameObject ccTopLayer { get { if (!mTopLayer) mTopLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "TopLayer"); return mTopLayer; } }
	public Transform ccTopLayerTransform { get{  if (!mTopLayerTransform) mTopLayerTransform = ccTopLayer.transform; return mTopLayerTransform; } }
	public RectTransform ccTopLayer_RectTransform { get {  if (mTopLayer_RectTransform == null) mTopLayer_RectTransform = ccTopLayer.GetComponent<RectTransform>(); return mTopLayer_RectTransform; } }
	public CanvasGroup ccTopLayer_CanvasGroup { get {  if (mTopLayer_CanvasGroup == null) mTopLayer_CanvasGroup = ccTopLayer.GetComponent<CanvasGroup>(); return mTopLayer_CanvasGroup; } }
	private GameObject mCashBg;
	/// <summary>
	/// Cached transform of CashBg.
	/// </summary>
	private Transform mCashBgTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mCashBg_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mCashBg_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mImage component.
	/// </summary>
	private Image mCashBg_Image;
	public GameObject ccCashBg { get { if (!mCashBg) mCashBg = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CashBg"); return mCashBg; } }
	public Transform ccCashBgTransform { get{  if (!mCashBgTransform) mCashBgTransform = ccCashBg.transform; return mCashBgTransform; } }
	public RectTransform ccCashBg_RectTransform { get {  if (mCashBg_RectTransform == null) mCashBg_RectTransform = ccCashBg.GetComponent<RectTransform>(); return mCashBg_RectTransform; } }
	public CanvasRenderer ccCashBg_CanvasRenderer { get {  if (mCashBg_CanvasRenderer == null) mCashBg_CanvasRenderer = ccCashBg.GetComponent<CanvasRenderer>(); return mCashBg_CanvasRenderer; } }
	public Image ccCashBg_Image { get {  if (mCashBg_Image == null) mCashBg_Image = ccCashBg.GetComponent<Image>(); return mCashBg_Image; } }
	private GameObject mCashLabel;
	/// <summary>
	/// Cached transform of CashLabel.
	/// </summary>
	private Transform mCashLabelTransform;
	/// <summary>
	/// Localized cached reference to the mRectTransform component.
	/// </summary>
	private RectTransform mCashLabel_RectTransform;
	/// <summary>
	/// Localized cached reference to the mCanvasRenderer component.
	/// </summary>
	private CanvasRenderer mCashLabel_CanvasRenderer;
	/// <summary>
	/// Localized cached reference to the mText component.
	/// </summary>
	private Text mCashLabel_Text;
	public GameObject ccCashLabel { get { if (!mCashLabel) mCashLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CashLabel"); return mCashLabel; } }
	public Transform ccCashLabelTransform { get{  if (!mCashLabelTransform) mCashLabelTransform = ccCashLabel.transform; return mCashLabelTransform; } }
	public RectTransform ccCashLabel_RectTransform { get {  if (mCashLabel_RectTransform == null) mCashLabel_RectTransform = ccCashLabel.GetComponent<RectTransform>(); return mCashLabel_RectTransform; } }
	public CanvasRenderer ccCashLabel_CanvasRenderer { get {  if (mCashLabel_CanvasRenderer == null) mCashLabel_CanvasRenderer = ccCashLabel.GetComponent<CanvasRenderer>(); return mCashLabel_CanvasRenderer; } }
	public Text ccCashLabel_Text { get {  if (mCashLabel_Text == null) mCashLabel_Text = ccCashLabel.GetComponent<Text>(); return mCashLabel_Text; } }
	private GameObject mArt3D;
	/// <summary>
	/// Cached transform of Art3D.
	/// </summary>
	private Transform mArt3DTransform;
	/// <summary>
	/// Localized cached reference to the mTransform component.
	/// </summary>
	private Transform mArt3D_Transform;
	public GameObject ccArt3D { get { if (!mArt3D) mArt3D = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Art3D"); return mArt3D; } }
	public Transform ccArt3DTransform { get{  if (!mArt3DTransform) mArt3DTransform = ccArt3D.transform; return mArt3DTransform; } }
	public Transform ccArt3D_Transform { get {  if (mArt3D_Transform == null) mArt3D_Transform = ccArt3D.GetComponent<Transform>(); return mArt3D_Transform; } }
	private GameObject mFollowCamera;
	/// <summary>
	/// Cached transform of FollowCamera.
	/// </summary>
	private Transform mFollowCameraTransform;
	/// <summary>
	/// Localized cached reference to the mTransform component.
	/// </summary>
	private Transform mFollowCamera_Transform;
	/// <summary>
	/// Localized cached reference to the mFollowCamera component.
	/// </summary>
	private FollowCamera mFollowCamera_FollowCamera;
	public GameObject ccFollowCamera { get { if (!mFollowCamera) mFollowCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FollowCamera"); return mFollowCamera; } }
	public Transform ccFollowCameraTransform { get{  if (!mFollowCameraTransform) mFollowCameraTransform = ccFollowCamera.transform; return mFollowCameraTransform; } }
	public Transform ccFollowCamera_Transform { get {  if (mFollowCamera_Transform == null) mFollowCamera_Transform = ccFollowCamera.GetComponent<Transform>(); return mFollowCamera_Transform; } }
	public FollowCamera ccFollowCamera_FollowCamera { get {  if (mFollowCamera_FollowCamera == null) mFollowCamera_FollowCamera = ccFollowCamera.GetComponent<FollowCamera>(); return mFollowCamera_FollowCamera; } }
	private GameObject mRoundCamera;
	/// <summary>
	/// Cached transform of RoundCamera.
	/// </summary>
	private Transform mRoundCameraTransform;
	/// <summary>
	/// Localized cached reference to the mTransform component.
	/// </summary>
	private Transform mRoundCamera_Transform;
	public GameObject ccRoundCamera { get { if (!mRoundCamera) mRoundCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RoundCamera"); return mRoundCamera; } }
	public Transform ccRoundCameraTransform { get{  if (!mRoundCameraTransform) mRoundCameraTransform = ccRoundCamera.transform; return mRoundCameraTransform; } }
	public Transform ccRoundCamera_Transform { get {  if (mRoundCamera_Transform == null) mRoundCamera_Transform = ccRoundCamera.GetComponent<Transform>(); return mRoundCamera_Transform; } }
	private GameObject mMainCamera;
	/// <summary>
	/// Cached transform of MainCamera.
	/// </summary>
	private Transform mMainCameraTransform;
	/// <summary>
	/// Localized cached reference to the mTransform component.
	/// </summary>
	private Transform mMainCamera_Transform;
	/// <summary>
	/// Localized cached reference to the mCamera component.
	/// </summary>
	private Camera mMainCamera_Camera;
	public GameObject ccMainCamera { get { if (!mMainCamera) mMainCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "MainCamera"); return mMainCamera; } }
	public Transform ccMainCameraTransform { get{  if (!mMainCameraTransform) mMainCameraTransform = ccMainCamera.transform; return mMainCameraTransform; } }
	public Transform ccMainCamera_Transform { get {  if (mMainCamera_Transform == null) mMainCamera_Transform = ccMainCamera.GetComponent<Transform>(); return mMainCamera_Transform; } }
	public Camera ccMainCamera_Camera { get {  if (mMainCamera_Camera == null) mMainCamera_Camera = ccMainCamera.GetComponent<Camera>(); return mMainCamera_Camera; } }
	private GameObject mMapRoot;
	/// <summary>
	/// Cached transform of MapRoot.
	/// </summary>
	private Transform mMapRootTransform;
	/// <summary>
	/// Localized cached reference to the mTransform component.
	/// </summary>
	private Transform mMapRoot_Transform;
	/// <summary>
	/// Localized cached reference to the mGameWorldMap component.
	/// </summary>
	private GameWorldMap mMapRoot_GameWorldMap;
	public GameObject ccMapRoot { get { if (!mMapRoot) mMapRoot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "MapRoot"); return mMapRoot; } }
	public Transform ccMapRootTransform { get{  if (!mMapRootTransform) mMapRootTransform = ccMapRoot.transform; return mMapRootTransform; } }
	public Transform ccMapRoot_Transform { get {  if (mMapRoot_Transform == null) mMapRoot_Transform = ccMapRoot.GetComponent<Transform>(); return mMapRoot_Transform; } }
	public GameWorldMap ccMapRoot_GameWorldMap { get {  if (mMapRoot_GameWorldMap == null) mMapRoot_GameWorldMap = ccMapRoot.GetComponent<GameWorldMap>(); return mMapRoot_GameWorldMap; } }
	private GameObject mCanvasCamera;
	/// <summary>
	/// Cached transform of CanvasCamera.
	/// </summary>
	private Transform mCanvasCameraTransform;
	/// <summary>
	/// Localized cached reference to the mTransform component.
	/// </summary>
	private Transform mCanvasCamera_Transform;
	/// <summary>
	/// Localized cached reference to the mCamera component.
	/// </summary>
	private Camera mCanvasCamera_Camera;
	public GameObject ccCanvasCamera { get { if (!mCanvasCamera) mCanvasCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CanvasCamera"); return mCanvasCamera; } }
	public Transform ccCanvasCameraTransform { get{  if (!mCanvasCameraTransform) mCanvasCameraTransform = ccCanvasCamera.transform; return mCanvasCameraTransform; } }
	public Transform ccCanvasCamera_Transform { get {  if (mCanvasCamera_Transform == null) mCanvasCamera_Transform = ccCanvasCamera.GetComponent<Transform>(); return mCanvasCamera_Transform; } }
	public Camera ccCanvasCamera_Camera { get {  if (mCanvasCamera_Camera == null) mCanvasCamera_Camera = ccCanvasCamera.GetComponent<Camera>(); return mCanvasCamera_Camera; } }
	private GameObject mEventSystem;
	/// <summary>
	/// Cached transform of EventSystem.
	/// </summary>
	private Transform mEventSystemTransform;
	/// <summary>
	/// Localized cached reference to the mTransform component.
	/// </summary>
	private Transform mEventSystem_Transform;
	/// <summary>
	/// Localized cached reference to the mEventSystem component.
	/// </summary>
	private EventSystem mEventSystem_EventSystem;
	/// <summary>
	/// Localized cached reference to the mStandaloneInputModule component.
	/// </summary>
	private StandaloneInputModule mEventSystem_StandaloneInputModule;
	public GameObject ccEventSystem { get { if (!mEventSystem) mEventSystem = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "EventSystem"); return mEventSystem; } }
	public Transform ccEventSystemTransform { get{  if (!mEventSystemTransform) mEventSystemTransform = ccEventSystem.transform; return mEventSystemTransform; } }
	public Transform ccEventSystem_Transform { get {  if (mEventSystem_Transform == null) mEventSystem_Transform = ccEventSystem.GetComponent<Transform>(); return mEventSystem_Transform; } }
	public EventSystem ccEventSystem_EventSystem { get {  if (mEventSystem_EventSystem == null) mEventSystem_EventSystem = ccEventSystem.GetComponent<EventSystem>(); return mEventSystem_EventSystem; } }
	public StandaloneInputModule ccEventSystem_StandaloneInputModule { get {  if (mEventSystem_StandaloneInputModule == null) mEventSystem_StandaloneInputModule = ccEventSystem.GetComponent<StandaloneInputModule>(); return mEventSystem_StandaloneInputModule; } }
	#endregion

	private LevelTemplate mLevelTemplate;
	/// <summary>
	/// False until the first screen touch starts the level.
	/// </summary>
	bool mIsPlay = false;
	private CharacterTemplate mCharacterTemplate;

	private Character mCharacter;

	/// <summary>
	/// Dust particle effect, created on the first PlayCameraEffect call and kept for reuse.
	/// </summary>
	GameObject mCameraEffect;

	protected override void Awake ()
	{
		base.Awake ();

		GameManager.getInstance().ResumeTimeScale ();
		GameManager.getInstance().ResumeRoundCamera();
		GameManager.getInstance().SetGameScene(this);

		SampleSound2D.PlayBackground("bgm_001", 1, 1);

		ccFPS.SetActive(false);

		mPreCharacterIndex = -1;

		ccStartIntroLabel_Text.text = StringTemplate.Tem("@2001").text;
		// The @2002 text is a format string whose {0} receives CurrentLevel.
		ccLevelLabel_Text.text = string.Format(StringTemplate.Tem("@2002").text, GameManager.getInstance().CurrentLevel);
		ccCharacterSceneLabel_Text.text = StringTemplate.Tem("@4005").text;
		ccTalentLabel_Text.text = StringTemplate.Tem("@4006").text;

		// GameLayer starts inactive and fully transparent so Home2Game can fade it from 0 to 1.
		ccGameLayer.SetActive(false);
		ccGameLayer_CanvasGroup.alpha = 0;

		ccHomeLayer.SetActive(true);
		ccHomeLayer_CanvasGroup.alpha = 1;		

		ccFullScreenEvent_UGUIEvent.onPointerDown += OnScreenTouchBegin;
		ccFullScreenEvent_UGUIEvent.onDrag += OnScreenDrag;
		ccFullScreenEvent_UGUIEvent.onPointerUp += OnScreenTouchEnd;
		ccSettingBtn_CustomButton.onClick += OnSettingBtnClicked;
		// Plain assignment replaces any handler already set on these two buttons. The setting
		// button above uses += and keeps existing ones.
		ccCharacterSceneBtn_CustomButton.onClick = OnCharacterSceneBtnClicked;
		ccTalentBtn_CustomButton.onClick = OnTalentBtnClicked;

		mLevelTemplate = GameManager.getInstance().GetCurrentLevelTemplate();
		InitCharacterTemplate();
		// Serialize needs both templates, so it follows InitCharacterTemplate. AddCharacter then
		// parents the character under LevelNode, and InitKnife reads the knife count that
		// AddCharacter sets, so these calls stay in this order.
		ccMapRoot_GameWorldMap.Serialize(mLevelTemplate, mCharacterTemplate);
		AddCharacter();
		InitKnife();
		RefreshCurrencyCount();

		// skybox
		RenderSettings.skybox = new Material(Resources.Load<Material>(mLevelTemplate.SkyBox));
		RenderSettings.skybox.SetFloat("_Rotation", 0f);
		// One full turn takes 360 seconds, so the sky turns at one degree per second. SetLoops(-1)
		// repeats forever, and each loop jumps from 360 back to 0, which is the same angle. The
		// tween is killed in OnDestroy.
		RenderSettings.skybox.DOFloat(360f, "_Rotation", 360f).SetLoops(-1);

		// The red dot's visibility is set once here; nothing in this class updates it later.
		ccReddot.SetActive(CharacterManager.Instance.GetCanShowReddot());
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy();

		// Kill the rotation tween before destroying the material it animates, so the tween never
		// writes to a destroyed object.
		RenderSettings.skybox.DOKill();
		// Destroys the copy made in Awake and clears the reference so the skybox no longer points
		// at it.
		Destroy(RenderSettings.skybox);
		RenderSettings.skybox = null;
	}

	private void InitCharacterTemplate() {
		int curcharacter = CharacterManager.Instance.GetUsed ();
		// "C{0:D4}" pads the index to at least four digits: 7 gives "C0007" and 12 gives "C0012",
		// while 12345 gives "C12345". ReplaceCharacter builds its key the same way.
		mCharacterTemplate = CharacterTemplate.Tem (string.Format ("C{0:D4}", curcharacter));
	}

	/// <summary>
	/// 换人
	/// </summary>
	/// <param name="idx">Idx.</param>
	public void ReplaceCharacter(int idx) {
		// 换人
		mPreCharacterIndex = mCharacter.mIndex;
		// Records idx as the used character, the value InitCharacterTemplate reads through GetUsed
		// when this scene loads again. The outgoing index was saved above before mCharacter
		// changes.
		CharacterManager.Instance.SetUsed (idx);
		mCharacterTemplate = CharacterTemplate.Tem (string.Format ("C{0:D4}", idx));
		// Must run after mCharacterTemplate is replaced, because it repaints the visible knife
		// icons with the new template's bullet icon.
		RefreshKnife ();
		ccMapRoot_GameWorldMap.ReplaceCharacter(mCharacterTemplate);
		// The new character is created under the same LevelNode and takes values from the old one.
		// The old one is then hidden. mCharacter is switched only after PasteValues and SetHide,
		// which both still need the old instance.
		Character character = CharacterUtilsHelper.Create(mCharacterTemplate, ccMapRoot_GameWorldMap.LevelNode.transform, ccFollowCamera_FollowCamera, false);
		character.PasteValues(mCharacter);
		mCharacter.SetHide(character);
		mCharacter = character;
		// The camera target and knife callback are moved to the new instance, as AddCharacter does
		// for the first one.
		ccFollowCamera_FollowCamera.SetTarget(mCharacter.transform);
		mCharacter.RefreshKnifeCallback = RefreshKnife;
		GameManager.getInstance().PlayEffectEffect("Role_jump", mCharacter.transform.parent, mCharacter.transform.position);
	}

	/// <summary>
	/// Used for the first character only. Its knife count comes from the level template, and the
	/// follow camera uses SetAndInitTarget here, where ReplaceCharacter uses SetTarget.
	/// </summary>
	private void AddCharacter() {
		mCharacter = CharacterUtilsHelper.Create(mCharacterTemplate, ccMapRoot_GameWorldMap.LevelNode.transform, ccFollowCamera_FollowCamera, false);
		ccFollowCamera_FollowCamera.SetAndInitTarget(mCharacter.transform);
		mCharacter.mKnifeCount = mLevelTemplate.KnifeCount;
		mCharacter.RefreshKnifeCallback = RefreshKnife;
	}

	public void ClearOneBarrier() {
		mCharacter.ClearOneBarrier();
	}

	/// <summary>
	/// 从主页进入游戏
	/// </summary>
	void Home2Game() {
		// GameLayer is activated before its fade so it is visible while fading in. HomeLayer and
		// TopLayer are deactivated only when their fades finish, so they stay visible while fading
		// out. All three fades take 0.5 s.
		ccGameLayer.SetActive(true);
		ccGameLayer_CanvasGroup.DOFade(1, 0.5f);
		ccHomeLayer_CanvasGroup.DOFade(0, 0.5f)
			.OnComplete(()=>{
				ccHomeLayer.SetActive(false);
			});
		ccTopLayer_CanvasGroup.DOFade(0, 0.5f)
			.OnComplete(()=>{
				ccTopLayer.SetActive(false);
			});
	}

	/// <summary>
	/// 隐藏游戏
	/// </summary>
	void HideGame() {
		// GameLayer is faded out but left active. TopLayer is activated first so its fade-in can
		// be seen.
		ccGameLayer_CanvasGroup.DOFade(0, 0.5f);
		ccTopLayer.SetActive(true);
		ccTopLayer_CanvasGroup.DOFade(1, 0.5f);
	}

	/// <summary>
	/// 切换场景(外观、词条)
	/// </summary>
	void OnCharacterSceneBtnClicked() {
		// Leaves this scene through the loading scene.
		LoadingScene.GotoScene("CharacterScene", "LoadingScene");
	}

	void OnTalentBtnClicked() {
		// The talent button only shows a tip.
		Tips.Show(StringTemplate.Tem("@10003").text);
	}

	#region knife related
	/// <summary>
	/// 初始化刀的UI
	/// </summary>
	void InitKnife() {
		// One icon per knife the character starts with; icons past the cap are created hidden.
		string iconName = mCharacterTemplate.Bullet.Icon;
		int knifeCount = mCharacter.mKnifeCount;
		for (int i=0; i<knifeCount; i++) {
			AddKnifeUI(iconName);
		}
		// Places the overflow count next to the icon column, based on MaxShowKnifeCount. With 15
		// this is (55, 15 / 2f * 70 + 35) = (55, 560). The 2f keeps the halving in float, and
		// changing the cap moves the label.
		ccKnifeCount_RectTransform.anchoredPosition = new Vector2(55, (MaxShowKnifeCount / 2f) * 70 + 35);

		UpdateKnifeCountLabel(false);
	}

	/// <summary>
	/// 刷新刀的UI
	/// </summary>
	void RefreshKnife(int count) {
		// A count above zero adds that many icons. Zero adds and removes nothing but still
		// refreshes the label with the punch.
		if (count > 0) {
			string iconName = mCharacterTemplate.Bullet.Icon;
			for (int i=0; i<count; i++) {
				AddKnifeUI(iconName);
			}
		} else if (count < 0) {
			// DestroyImmediate rather than Destroy, so the icon leaves the hierarchy at once.
			// UpdateKnifeCountLabel just below reads childCount and would otherwise still count
			// the removed icon. A negative count removes exactly one icon, the last child,
			// whatever its size. The layer must hold at least one child, or GetChild(-1) throws.
			DestroyImmediate(ccKnifeLayerTransform.GetChild(ccKnifeLayerTransform.childCount - 1).gameObject);
		}
		UpdateKnifeCountLabel(true);
	}

	void AddKnifeUI(string iconName) {
		GameObject knifeUI = YHUtils.Instantiate("UI/Prefabs/GameScene/Knife", ccKnifeLayerTransform);
		// Only the first MaxShowKnifeCount children are shown. With 15, sibling indices 0 to 14
		// get a sprite, and the 16th icon onward is created inactive with no sprite. Removal
		// always takes the last child, so hidden icons go first and visible ones never need
		// re-activating.
		if (knifeUI.transform.GetSiblingIndex() >= MaxShowKnifeCount) {
			knifeUI.SetActive(false);
			return;
		}
		knifeUI.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, iconName);
	}

	/// <summary>
	/// 刷新刀的icon
	/// </summary>
	void RefreshKnife() {
		// 更新arc剩余刀
		string iconName = mCharacterTemplate.Bullet.Icon;
		// foreach over a Transform visits only its direct children. Hidden icons past the cap are
		// skipped and keep no sprite.
		foreach (Transform child in ccKnifeLayerTransform) {
			if (child.gameObject.activeSelf) {
				child.GetComponent<Image> ().sprite = UGUIAtlas.GetSprite (UGUIAtlas.AtlasType.Icon, iconName);
			}
		}
	}

	void UpdateKnifeCountLabel(bool action) {
		// The count label appears only when there are more icons than are shown, for example 18
		// children with a cap of 15.
		if (ccKnifeLayerTransform.childCount > MaxShowKnifeCount) {
			ccKnifeCount.SetActive(true);
		} else {
			ccKnifeCount.SetActive(false);
		}

		// The text counts all children, hidden ones too: 18 icons give "x18".
		ccKnifeCount_Text.text = string.Format("x{0}", ccKnifeLayerTransform.childCount);

		if (action) {
			// Kill any running punch and reset the scale first, so quick repeated changes restart
			// the punch from scale one instead of stacking on a scaled label.
			ccKnifeCountTransform.DOKill();
			ccKnifeCountTransform.localScale = Vector2.one;
			// The punch adds up to one unit of scale over 0.3 s, with 3 vibrations, elasticity 1
			// and OutBack easing.
			ccKnifeCountTransform.DOPunchScale (Vector2.one, 0.3f, 3, 1).SetEase (Ease.OutBack);
		}
	}
	#endregion

	/// <summary>
	/// 屏幕点击事件
	/// </summary>
	/// <param name="ped">Ped.</param>
	void OnScreenTouchBegin(PointerEventData ped) {
		// mIsPlay is set only here and never reset in this class, so the start steps run once per
		// scene load, on the first touch. Every touch, including the first, attacks.
		if (!mIsPlay) {
			mIsPlay = true;
			Home2Game();
			GameTimeManager.getInstance().ResetLevelTime();
			GameTimeManager.getInstance().StartTimer();

			SendLevelStartEvent();
		}
		mCharacter.Attack();
	}

	void OnScreenDrag(PointerEventData ped) {
		
	}

	void OnScreenTouchEnd(PointerEventData ped) {

	}

	public void RefreshCurrencyCount() {
		ccCashLabel_Text.text = KMHelper.KM (GameManager.getInstance().GetCashCount());
	}

	/// <summary>
	/// Shows the given value instead of reading GameManager's cash count.
	/// </summary>
	public void RefreshCash(int c) {
		ccCashLabel_Text.text = KMHelper.KM (c);
	}

	#region 通过相关
	public void GameFinish(float delay) {
		HideGame ();
		SampleSound2D.PlayEffect("finish_001");
		SampleSound2D.PlayEffect("finish_002");
		YHUtils.Instantiate("Effect/victory", ccPopLayerTransform);
		// The cast truncates toward zero: a stored 12.9 gives 12 cash.
		int addCash = (int)GlobalTemplate.Tem("FinishCash").value;
		// If the reward ad was watched, the next level loads at once. Otherwise an interstitial is
		// shown first, with NextLevel as its callback.
		FinishLayer.Create(ccPopLayerTransform, addCash, (watchedRewardAds) => {
			if (watchedRewardAds) {
				NextLevel();
			} else {
				GameManager.getInstance().ShowInterstitial(GameManager.eAdsTag.inter_end, NextLevel);
			}
		}).doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);

		// Sent after the finish layer is created; this call also stops the level timer.
		SendLevelEndEvent();
	}

	// 镜头上去
	public void DoRoundCamera(float playTime, float delay) {
		// The rotation runs over the whole playTime starting at delay. The move starts halfway
		// through and lasts the other half, so both end together. Example: playTime 2 and delay 1
		// give a rotation from 1 s to 3 s and a move from 2 s to 3 s.
		ccRoundCameraTransform.DOLocalMove(new Vector3(-6, -3.5f, 1.2f), playTime/2f).SetEase(Ease.InSine).SetDelay(delay + playTime / 2f);
		ccRoundCameraTransform.DOLocalRotate(new Vector3(0, -130, 0), playTime).SetEase(Ease.Linear).SetDelay(delay);
	}

	public void ResumeRoundCamera() {
		// Kill the running round-camera tweens first, or their next update would overwrite the
		// reset position and angles.
		ccRoundCameraTransform.DOKill();
		ccRoundCameraTransform.localPosition = Vector3.zero;
		ccRoundCameraTransform.localEulerAngles = Vector3.zero;
	}

	public void PlayCameraEffect() {
		// The dust effect is created once under the follow camera and reused. Unity's object check
		// also rebuilds it if it was destroyed.
		if (!mCameraEffect) {
			mCameraEffect = YHUtils.Instantiate("Effect/Particle_dust", ccFollowCameraTransform);
		}
		mCameraEffect.GetComponent<ParticleSystem> ().Play ();
	}

	public void StopCameraEffect() {
		// There is nothing to stop if the effect was never played.
		if (mCameraEffect) {
			mCameraEffect.GetComponent<ParticleSystem> ().Stop ();
		}
	}

	void NextLevel() {
		// The level is advanced before the data reset and the reload, so Awake reads the new
		// CurrentLevel and level template.
		GameManager.getInstance().NextLevel();
		GameManager.getInstance().ResetGameData(true);
		LoadingScene.GotoScene ("GameScene", "LoadingScene");
	}
	#endregion

	#region 死亡相关
	public void GameDie(float delay) {
		// SetUpdate(true) runs the sequence on unscaled time, so the delay still elapses and the
		// die layer still appears if the time scale is lowered or zero.
		DOTween.Sequence().SetUpdate(true).AppendInterval(delay).AppendCallback(PopDieLayer);
	}

	void PopDieLayer() {
		// Passes the current and previous character index. RebornGame and RestartGameByDie are the
		// two choices the die layer calls back.
		DieLayer.Create(ccPopLayerTransform, mCharacter.mIndex, mPreCharacterIndex, RebornGame, RestartGameByDie).doPanelClickedAction(PopupPanel.ShowAction.eNormalFade);
		SendLevelFailEvent();
	}

	public void RebornGame(int knife) {
		// Reborn passes false to ResetGameData, while every path that reloads the scene passes
		// true.
		GameManager.getInstance().ResetGameData(false);
		mCharacter.Reborn(knife);
	}

	public void RestartGameByDie() {
		GameManager.getInstance().ShowInterstitial(GameManager.eAdsTag.inter_die, delegate {
			// Runs only when the interstitial callback fires. The character is deactivated before
			// the scene reloads.
			mCharacter.gameObject.SetActive(false);
			GameManager.getInstance().ResetGameData(true);
			LoadingScene.GotoScene ("GameScene", "LoadingScene");
		});
	}

	/// <summary>
	/// The same reload as after death, without the interstitial and without hiding the character.
	/// </summary>
	public void RestartGameByCheating() {
		GameManager.getInstance().ResetGameData(true);
		LoadingScene.GotoScene ("GameScene", "LoadingScene");
	}
	#endregion

	#region cheating
	void OnSettingBtnClicked() {
		// The settings panel opens the cheating layer through its callback.
		HomeSetting.Create(ccTopLayerTransform, OpenCheatingLayer).doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
	}

	void OpenCheatingLayer() {
		int level = GameManager.getInstance().CurrentLevel;
		// The cheating layer gets the restart and currency refresh callbacks so it can reload the
		// scene or update the cash label.
		CheatingLayer.Create(ccTopLayerTransform, mCharacter, level, RestartGameByCheating, RefreshCurrencyCount);
	}
	#endregion

	#region sendmessage
	private void SendLevelStartEvent() {
		Dictionary<string, object> messageParams = new Dictionary<string, object> ();
		// id is the character index. The other events add preId, which is -1 if no character was
		// replaced in this scene.
		messageParams ["id"] = mCharacter.mIndex;
		GameManager.getInstance ().Track ("UEvent_levelStart", messageParams, null);
	}

	private void SendLevelEndEvent() {
		Dictionary<string, object> messageParams = new Dictionary<string, object> ();
		messageParams ["id"] = mCharacter.mIndex;
		messageParams ["preId"] = mPreCharacterIndex;
		messageParams ["rebornCount"] = GameManager.getInstance ().mRebornCount;
		messageParams ["remainKnife"] = mCharacter.mKnifeCount;
		messageParams ["time"] = GameTimeManager.getInstance ().GetLevelTime ();
		GameManager.getInstance ().Track ("UEvent_levelEnd", messageParams, null);

		// The timer is stopped only after its level time has been read into the event above; keep
		// this order.
		GameTimeManager.getInstance().EndTimer();
	}

	private void SendLevelFailEvent() {
		Dictionary<string, object> messageParams = new Dictionary<string, object> ();
		messageParams ["id"] = mCharacter.mIndex;
		messageParams ["preId"] = mPreCharacterIndex;
		messageParams ["jumpBoardIndex"] = mCharacter.mJumpBoardIndex;
		GameManager.getInstance ().Track ("UEvent_levelFail", messageParams, null);
	}
	#endregion
}
