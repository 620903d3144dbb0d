/*
 * Finds named nodes under this scene object and their components on first use and caches them in
 * fields, then runs the character screen's lifecycle. Awake registers the scene with GameManager,
 * loads every CItem into the scroll grid, wires button callbacks and starts an endlessly rotating
 * skybox copy that OnDestroy stops and frees. Each grid cell built through CreateCharacterItem
 * lands in mItems, and LateUpdate waits for the first one before calling Initialize once.
 * Initialize and item clicks both go through LoadCharacter and UpdateInfos, and LateUpdate also
 * repeats AddAbility while the recover button is held.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using DG.Tweening.Core;


public partial class CharacterScene : SceneBase
{
#region 控件

 // stone08
 public GameObject ccstone08 
 {
  get 
  {
   // Unity's bool conversion is false for both null and destroyed objects, so the child search
   // runs again on every access until a node named "stone08" is found, and again after it is
   // destroyed.
   if(!mstone08)
   {
    mstone08 = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "stone08");
   }
   return mstone08;
  }
 }

 /// <summary>
 /// Reads .transform on the cached node; if no node was found this throws instead of returning
 /// null.
 /// </summary>
 public Transform ccstone08Transform 
 {
  get 
  {
   if(!mstone08Transform)
   {
    mstone08Transform = ccstone08.transform;
   }
   return mstone08Transform;
  }
 }

 /// <summary>
 /// Gives the same Transform as ccstone08Transform through GetComponent, kept in its own cache
 /// field with an == null check.
 /// </summary>
 public Transform ccstone08_Transform 
 {
  get 
  {
   if(mstone08_Transform == null)
   {
    mstone08_Transform = ccstone08.GetComponent<Transform>();
   }
   return mstone08_Transform;
  }
 }

 /// <summary>
 /// Component getters cache the first lookup; GetComponent yields null when the node lacks the
 /// component, so the next access looks it up again.
 /// </summary>
 public MeshFilter ccstone08_MeshFilter 
 {
  get 
  {
   if(mstone08_MeshFilter == null)
   {
    mstone08_MeshFilter = ccstone08.GetComponent<MeshFilter>();
   }
   return mstone08_MeshFilter;
  }
 }

 public MeshRenderer ccstone08_MeshRenderer 
 {
  get 
  {
   if(mstone08_MeshRenderer == null)
   {
    mstone08_MeshRenderer = ccstone08.GetComponent<MeshRenderer>();
   }
   return mstone08_MeshRenderer;
  }
 }

 // shu
 public GameObject ccshu 
 {
  get 
  {
   if(!mshu)
   {
    mshu = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "shu");
   }
   return mshu;
  }
 }

 public Transform ccshuTransform 
 {
  get 
  {
   if(!mshuTransform)
   {
    mshuTransform = ccshu.transform;
   }
   return mshuTransform;
  }
 }

 public Transform ccshu_Transform 
 {
  get 
  {
   if(mshu_Transform == null)
   {
    mshu_Transform = ccshu.GetComponent<Transform>();
   }
   return mshu_Transform;
  }
 }

 public MeshFilter ccshu_MeshFilter 
 {
  get 
  {
   if(mshu_MeshFilter == null)
   {
    mshu_MeshFilter = ccshu.GetComponent<MeshFilter>();
   }
   return mshu_MeshFilter;
  }
 }

 public MeshRenderer ccshu_MeshRenderer 
 {
  get 
  {
   if(mshu_MeshRenderer == null)
   {
    mshu_MeshRenderer = ccshu.GetComponent<MeshRenderer>();
   }
   return mshu_MeshRenderer;
  }
 }

 // Quad
 public GameObject ccQuad 
 {
  get 
  {
   // The name search here and in the other GameObject getters goes through all children of this
   // scene object, not only direct children.
   if(!mQuad)
   {
    mQuad = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Quad");
   }
   return mQuad;
  }
 }

 public Transform ccQuadTransform 
 {
  get 
  {
   if(!mQuadTransform)
   {
    mQuadTransform = ccQuad.transform;
   }
   return mQuadTransform;
  }
 }

 public Transform ccQuad_Transform 
 {
  get 
  {
   if(mQuad_Transform == null)
   {
    mQuad_Transform = ccQuad.GetComponent<Transform>();
   }
   return mQuad_Transform;
  }
 }

 public MeshFilter ccQuad_MeshFilter 
 {
  get 
  {
   if(mQuad_MeshFilter == null)
   {
    mQuad_MeshFilter = ccQuad.GetComponent<MeshFilter>();
   }
   return mQuad_MeshFilter;
  }
 }

 public MeshRenderer ccQuad_MeshRenderer 
 {
  get 
  {
   if(mQuad_MeshRenderer == null)
   {
    mQuad_MeshRenderer = ccQuad.GetComponent<MeshRenderer>();
   }
   return mQuad_MeshRenderer;
  }
 }

 public MeshCollider ccQuad_MeshCollider 
 {
  get 
  {
   // Quad is the only node in this group whose collider is exposed.
   if(mQuad_MeshCollider == null)
   {
    mQuad_MeshCollider = ccQuad.GetComponent<MeshCollider>();
   }
   return mQuad_MeshCollider;
  }
 }

 // tree01
 public GameObject cctree01 
 {
  get 
  {
   if(!mtree01)
   {
    mtree01 = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "tree01");
   }
   return mtree01;
  }
 }

 public Transform cctree01Transform 
 {
  get 
  {
   if(!mtree01Transform)
   {
    mtree01Transform = cctree01.transform;
   }
   return mtree01Transform;
  }
 }

 public Transform cctree01_Transform 
 {
  get 
  {
   if(mtree01_Transform == null)
   {
    mtree01_Transform = cctree01.GetComponent<Transform>();
   }
   return mtree01_Transform;
  }
 }

 // Box007
 public GameObject ccBox007 
 {
  get 
  {
   if(!mBox007)
   {
    mBox007 = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Box007");
   }
   return mBox007;
  }
 }

 public Transform ccBox007Transform 
 {
  get 
  {
   if(!mBox007Transform)
   {
    mBox007Transform = ccBox007.transform;
   }
   return mBox007Transform;
  }
 }

 public Transform ccBox007_Transform 
 {
  get 
  {
   if(mBox007_Transform == null)
   {
    mBox007_Transform = ccBox007.GetComponent<Transform>();
   }
   return mBox007_Transform;
  }
 }

 public MeshFilter ccBox007_MeshFilter 
 {
  get 
  {
   if(mBox007_MeshFilter == null)
   {
    mBox007_MeshFilter = ccBox007.GetComponent<MeshFilter>();
   }
   return mBox007_MeshFilter;
  }
 }

 public MeshRenderer ccBox007_MeshRenderer 
 {
  get 
  {
   if(mBox007_MeshRenderer == null)
   {
    mBox007_MeshRenderer = ccBox007.GetComponent<MeshRenderer>();
   }
   return mBox007_MeshRenderer;
  }
 }

 // IL3DN_Tree_Birch_01_Branch_LOD1
 public GameObject ccIL3DN_Tree_Birch_01_Branch_LOD1 
 {
  get 
  {
   // The search uses the full node name as written, so renaming the node in the scene breaks this
   // getter.
   if(!mIL3DN_Tree_Birch_01_Branch_LOD1)
   {
    mIL3DN_Tree_Birch_01_Branch_LOD1 = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "IL3DN_Tree_Birch_01_Branch_LOD1");
   }
   return mIL3DN_Tree_Birch_01_Branch_LOD1;
  }
 }

 public Transform ccIL3DN_Tree_Birch_01_Branch_LOD1Transform 
 {
  get 
  {
   if(!mIL3DN_Tree_Birch_01_Branch_LOD1Transform)
   {
    mIL3DN_Tree_Birch_01_Branch_LOD1Transform = ccIL3DN_Tree_Birch_01_Branch_LOD1.transform;
   }
   return mIL3DN_Tree_Birch_01_Branch_LOD1Transform;
  }
 }

 public Transform ccIL3DN_Tree_Birch_01_Branch_LOD1_Transform 
 {
  get 
  {
   if(mIL3DN_Tree_Birch_01_Branch_LOD1_Transform == null)
   {
    mIL3DN_Tree_Birch_01_Branch_LOD1_Transform = ccIL3DN_Tree_Birch_01_Branch_LOD1.GetComponent<Transform>();
   }
   return mIL3DN_Tree_Birch_01_Branch_LOD1_Transform;
  }
 }

 public MeshFilter ccIL3DN_Tree_Birch_01_Branch_LOD1_MeshFilter 
 {
  get 
  {
   if(mIL3DN_Tree_Birch_01_Branch_LOD1_MeshFilter == null)
   {
    mIL3DN_Tree_Birch_01_Branch_LOD1_MeshFilter = ccIL3DN_Tree_Birch_01_Branch_LOD1.GetComponent<MeshFilter>();
   }
   return mIL3DN_Tree_Birch_01_Branch_LOD1_MeshFilter;
  }
 }

 public MeshRenderer ccIL3DN_Tree_Birch_01_Branch_LOD1_MeshRenderer 
 {
  get 
  {
   if(mIL3DN_Tree_Birch_01_Branch_LOD1_MeshRenderer == null)
   {
    mIL3DN_Tree_Birch_01_Branch_LOD1_MeshRenderer = ccIL3DN_Tree_Birch_01_Branch_LOD1.GetComponent<MeshRenderer>();
   }
   return mIL3DN_Tree_Birch_01_Branch_LOD1_MeshRenderer;
  }
 }

 // flower02
 public GameObject ccflower02 
 {
  get 
  {
   if(!mflower02)
   {
    mflower02 = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "flower02");
   }
   return mflower02;
  }
 }

 public Transform ccflower02Transform 
 {
  get 
  {
   if(!mflower02Transform)
   {
    mflower02Transform = ccflower02.transform;
   }
   return mflower02Transform;
  }
 }

 public Transform ccflower02_Transform 
 {
  get 
  {
   if(mflower02_Transform == null)
   {
    mflower02_Transform = ccflower02.GetComponent<Transform>();
   }
   return mflower02_Transform;
  }
 }

 public MeshFilter ccflower02_MeshFilter 
 {
  get 
  {
   if(mflower02_MeshFilter == null)
   {
    mflower02_MeshFilter = ccflower02.GetComponent<MeshFilter>();
   }
   return mflower02_MeshFilter;
  }
 }

 public MeshRenderer ccflower02_MeshRenderer 
 {
  get 
  {
   if(mflower02_MeshRenderer == null)
   {
    mflower02_MeshRenderer = ccflower02.GetComponent<MeshRenderer>();
   }
   return mflower02_MeshRenderer;
  }
 }

 // flower01
 public GameObject ccflower01 
 {
  get 
  {
   if(!mflower01)
   {
    mflower01 = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "flower01");
   }
   return mflower01;
  }
 }

 public Transform ccflower01Transform 
 {
  get 
  {
   if(!mflower01Transform)
   {
    mflower01Transform = ccflower01.transform;
   }
   return mflower01Transform;
  }
 }

 public Transform ccflower01_Transform 
 {
  get 
  {
   if(mflower01_Transform == null)
   {
    mflower01_Transform = ccflower01.GetComponent<Transform>();
   }
   return mflower01_Transform;
  }
 }

 public MeshFilter ccflower01_MeshFilter 
 {
  get 
  {
   if(mflower01_MeshFilter == null)
   {
    mflower01_MeshFilter = ccflower01.GetComponent<MeshFilter>();
   }
   return mflower01_MeshFilter;
  }
 }

 public MeshRenderer ccflower01_MeshRenderer 
 {
  get 
  {
   if(mflower01_MeshRenderer == null)
   {
    mflower01_MeshRenderer = ccflower01.GetComponent<MeshRenderer>();
   }
   return mflower01_MeshRenderer;
  }
 }

 // lightmesh
 public GameObject cclightmesh 
 {
  get 
  {
   if(!mlightmesh)
   {
    mlightmesh = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "lightmesh");
   }
   return mlightmesh;
  }
 }

 public Transform cclightmeshTransform 
 {
  get 
  {
   if(!mlightmeshTransform)
   {
    mlightmeshTransform = cclightmesh.transform;
   }
   return mlightmeshTransform;
  }
 }

 public Transform cclightmesh_Transform 
 {
  get 
  {
   if(mlightmesh_Transform == null)
   {
    mlightmesh_Transform = cclightmesh.GetComponent<Transform>();
   }
   return mlightmesh_Transform;
  }
 }

 public MeshFilter cclightmesh_MeshFilter 
 {
  get 
  {
   if(mlightmesh_MeshFilter == null)
   {
    mlightmesh_MeshFilter = cclightmesh.GetComponent<MeshFilter>();
   }
   return mlightmesh_MeshFilter;
  }
 }

 public MeshRenderer cclightmesh_MeshRenderer 
 {
  get 
  {
   if(mlightmesh_MeshRenderer == null)
   {
    mlightmesh_MeshRenderer = cclightmesh.GetComponent<MeshRenderer>();
   }
   return mlightmesh_MeshRenderer;
  }
 }

 // wind
 public GameObject ccwind 
 {
  get 
  {
   if(!mwind)
   {
    // The wind node is the only one here with an Animator, next to its particle system and
    // renderer.
    mwind = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "wind");
   }
   return mwind;
  }
 }

 public Transform ccwindTransform 
 {
  get 
  {
   if(!mwindTransform)
   {
    mwindTransform = ccwind.transform;
   }
   return mwindTransform;
  }
 }

 public Transform ccwind_Transform 
 {
  get 
  {
   if(mwind_Transform == null)
   {
    mwind_Transform = ccwind.GetComponent<Transform>();
   }
   return mwind_Transform;
  }
 }

 public ParticleSystem ccwind_ParticleSystem 
 {
  get 
  {
   if(mwind_ParticleSystem == null)
   {
    // Returns null rather than throwing when the wind node has no ParticleSystem.
    mwind_ParticleSystem = ccwind.GetComponent<ParticleSystem>();
   }
   return mwind_ParticleSystem;
  }
 }

 public ParticleSystemRenderer ccwind_ParticleSystemRenderer 
 {
  get 
  {
   if(mwind_ParticleSystemRenderer == null)
   {
    mwind_ParticleSystemRenderer = ccwind.GetComponent<ParticleSystemRenderer>();
   }
   return mwind_ParticleSystemRenderer;
  }
 }

 public Animator ccwind_Animator 
 {
  get 
  {
   if(mwind_Animator == null)
   {
    mwind_Animator = ccwind.GetComponent<Animator>();
   }
   return mwind_Animator;
  }
 }

 // petal
 public GameObject ccpetal 
 {
  get 
  {
   if(!mpetal)
   {
    mpetal = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "petal");
   }
   return mpetal;
  }
 }

 public Transform ccpetalTransform 
 {
  get 
  {
   if(!mpetalTransform)
   {
    mpetalTransform = ccpetal.transform;
   }
   return mpetalTransform;
  }
 }

 public Transform ccpetal_Transform 
 {
  get 
  {
   if(mpetal_Transform == null)
   {
    mpetal_Transform = ccpetal.GetComponent<Transform>();
   }
   return mpetal_Transform;
  }
 }

 public ParticleSystem ccpetal_ParticleSystem 
 {
  get 
  {
   if(mpetal_ParticleSystem == null)
   {
    mpetal_ParticleSystem = ccpetal.GetComponent<ParticleSystem>();
   }
   return mpetal_ParticleSystem;
  }
 }

 public ParticleSystemRenderer ccpetal_ParticleSystemRenderer 
 {
  get 
  {
   if(mpetal_ParticleSystemRenderer == null)
   {
    mpetal_ParticleSystemRenderer = ccpetal.GetComponent<ParticleSystemRenderer>();
   }
   return mpetal_ParticleSystemRenderer;
  }
 }

 // huaban
 public GameObject cchuaban 
 {
  get 
  {
   if(!mhuaban)
   {
    mhuaban = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "huaban");
   }
   return mhuaban;
  }
 }

 public Transform cchuabanTransform 
 {
  get 
  {
   if(!mhuabanTransform)
   {
    mhuabanTransform = cchuaban.transform;
   }
   return mhuabanTransform;
  }
 }

 public Transform cchuaban_Transform 
 {
  get 
  {
   if(mhuaban_Transform == null)
   {
    mhuaban_Transform = cchuaban.GetComponent<Transform>();
   }
   return mhuaban_Transform;
  }
 }

 // CanvasCamera
 public GameObject ccCanvasCamera 
 {
  get 
  {
   if(!mCanvasCamera)
   {
    // Found by name like the others; the Camera component comes through ccCanvasCamera_Camera.
    mCanvasCamera = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CanvasCamera");
   }
   return mCanvasCamera;
  }
 }

 public Transform ccCanvasCameraTransform 
 {
  get 
  {
   if(!mCanvasCameraTransform)
   {
    mCanvasCameraTransform = ccCanvasCamera.transform;
   }
   return mCanvasCameraTransform;
  }
 }

 public Transform ccCanvasCamera_Transform 
 {
  get 
  {
   if(mCanvasCamera_Transform == null)
   {
    mCanvasCamera_Transform = ccCanvasCamera.GetComponent<Transform>();
   }
   return mCanvasCamera_Transform;
  }
 }

 public Camera ccCanvasCamera_Camera 
 {
  get 
  {
   if(mCanvasCamera_Camera == null)
   {
    mCanvasCamera_Camera = ccCanvasCamera.GetComponent<Camera>();
   }
   return mCanvasCamera_Camera;
  }
 }

 // EventSystem
 public GameObject ccEventSystem 
 {
  get 
  {
   if(!mEventSystem)
   {
    mEventSystem = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "EventSystem");
   }
   return mEventSystem;
  }
 }

 public Transform ccEventSystemTransform 
 {
  get 
  {
   if(!mEventSystemTransform)
   {
    mEventSystemTransform = ccEventSystem.transform;
   }
   return mEventSystemTransform;
  }
 }

 public Transform ccEventSystem_Transform 
 {
  get 
  {
   if(mEventSystem_Transform == null)
   {
    mEventSystem_Transform = ccEventSystem.GetComponent<Transform>();
   }
   return mEventSystem_Transform;
  }
 }

 public UnityEngine.EventSystems.EventSystem ccEventSystem_EventSystem 
 {
  get 
  {
   if(mEventSystem_EventSystem == null)
   {
    // The input components are looked up on the node named "EventSystem" under this scene, not
    // through EventSystem.current.
    mEventSystem_EventSystem = ccEventSystem.GetComponent<UnityEngine.EventSystems.EventSystem>();
   }
   return mEventSystem_EventSystem;
  }
 }

 public UnityEngine.EventSystems.StandaloneInputModule ccEventSystem_StandaloneInputModule 
 {
  get 
  {
   if(mEventSystem_StandaloneInputModule == null)
   {
    mEventSystem_StandaloneInputModule = ccEventSystem.GetComponent<UnityEngine.EventSystems.StandaloneInputModule>();
   }
   return mEventSystem_StandaloneInputModule;
  }
 }

#endregion

 #region 生命周期函数
 protected override void Awake()
 {
  // The base Awake runs before any lookups or registrations below.
  base.Awake();

  GameManager.getInstance().SetCharacterScene(this);

  // Every CItem from ItemManager is queued in the grid before the cell factory is attached, so the
  // grid holds the data before it builds any cell.
  foreach(CItem item in ItemManager.Instance.cItems)
  {
   ccScrollView_ScrollRectSwapperGrid.Add(item, true);
  }
  // CreateCharacterItem is the only place mItems grows, and Initialize waits on that list in
  // LateUpdate.
  ccScrollView_ScrollRectSwapperGrid.onCreateCellItem += CreateCharacterItem;
  ccScrollView_ScrollRectSwapperGrid.ExcuteUpdate();

  ccBackBtn_CustomButton.onClick = OnBackBtnClicked;

  // Each intro button gets a begin and an end touch handler and no click handler.
  ccIntros01_CustomButton.onTouchBegin = OnIntros01TouchBegin;
  ccIntros01_CustomButton.onTouchEnd = OnIntros01TouchEnd;
  ccIntros02_CustomButton.onTouchBegin = OnIntros02TouchBegin;
  ccIntros02_CustomButton.onTouchEnd = OnIntros02TouchEnd;
  ccIntros03_CustomButton.onTouchBegin = OnIntros03TouchBegin;
  ccIntros03_CustomButton.onTouchEnd = OnIntros03TouchEnd;
  ccIntros04_CustomButton.onTouchBegin = OnIntros04TouchBegin;
  ccIntros04_CustomButton.onTouchEnd = OnIntros04TouchEnd;
  ccIntros05_CustomButton.onTouchBegin = OnIntros05TouchBegin;
  ccIntros05_CustomButton.onTouchEnd = OnIntros05TouchEnd;

  // The recover button has touch handlers as well as a click handler; LateUpdate relies on
  // mIsTouchRecover to repeat AddAbility while it is held.
  ccRecoverBtn_CustomButton.onTouchBegin = OnRecoverBtnTouchBegin;
  ccRecoverBtn_CustomButton.onTouchEnd = OnRecoverBtnTouchEnd;
  ccRecoverBtn_CustomButton.onClick = OnRecoverBtnClicked;

  ccUPStarBtn_CustomButton.onClick = OnUpStarBtnClicked;
  ccEquipBtn_CustomButton.onClick = OnEquipBtnClicked;

  ccPreviewBtn_CustomButton.onClick = OnPreviewBtnClicked;

  // Keeps the ability image's starting colour before anything below can change it.
  mAbilityProColor = ccAbilityPro_Image.color;

  AddBoard();
  RefreshCashLabel();

  // new Material copies the loaded asset, so the rotation written below changes only this copy and
  // not the shared resource.
  RenderSettings.skybox = new Material(Resources.Load<Material>("Entities/Skybox/Skybox01"));
  RenderSettings.skybox.SetFloat("_Rotation", 0);
  // Goes from 0 to 360 over 360 seconds, one degree per second; -1 loops forever and Restart jumps
  // back to 0 each lap.
  RenderSettings.skybox.DOFloat(360, "_Rotation", 360).SetLoops(-1, LoopType.Restart);
 }

 protected override void OnDestroy()
 {
  base.OnDestroy();

  // The tween is killed before its material is destroyed so it no longer writes to a freed object;
  // the reference is then cleared.
  RenderSettings.skybox.DOKill();
  Destroy(RenderSettings.skybox);
  RenderSettings.skybox = null;
 }

 private void Initialize()
 {
  // Set first so LateUpdate never calls Initialize a second time.
  mIsInitialize = true;

  foreach(CharacterItem item in mItems)
  {
   if(item.mIsUse)//当前使用
   {
    mUsedItem = item;
    mSelectItem = item;
    mSelectItem.Selected();
    break;
   }
  }
  mCharacterIndexUsed = mSelectItem.mCIndex;
  mCharacterIndexSelected = mCharacterIndexUsed;

  // The selected index must be set before LoadCharacter, which builds the template name from it.
  LoadCharacter();
  UpdateInfos();

  // For the default character the intro panel, ability and fragment nodes jump to their hidden
  // spots with zero-duration tweens. The recover and up-star buttons stop taking raycasts, and the
  // scroll layer stretches to the top edge. ShowStrengthenLayer reverses each of these.
  if(mSelectItem.mIsDefaultCharacter)
  {
   ccIntrosLayer_RectTransform.DOAnchorPosX(-150, 0);
   ccAbilityNodeTransform.DOLocalMoveY(120, 0);
   ccFragmentNodeTransform.DOLocalMoveY(120, 0);

   ccRecoverBtn_Image.raycastTarget = false;
   ccUPStarBtn_Image.raycastTarget = false;
   ccScrollLayer_RectTransform.offsetMax = Vector2.zero;
  }

 }

 private void LoadCharacter()
 {
  // The key is "C" plus the index padded to four digits: index 7 gives "C0007"; D4 only sets a
  // minimum width, so 12345 gives "C12345".
  mCharacterTemplate = CharacterTemplate.Tem(string.Format("C{0:D4}", mCharacterIndexSelected));
  // Unity's Destroy takes effect at the end of the frame, so the old model is still present while
  // the new one is created under the map root.
  if(mCharacter)
  {
   Destroy(mCharacter.gameObject);
  }
  mCharacter = CharacterUtilsHelper.Create(mCharacterTemplate, ccMapRootTransform, null, true);
  mCharacter.transform.position = new Vector3(0f, 0.1f, 0f);
  // Preview mode faces the model straight ahead; otherwise it is turned 60 degrees about Y.
  mCharacter.transform.localEulerAngles = mIsPreviewMode ? Vector3.zero : new Vector3(0f, 60f, 0f);

  // The template's comma-separated intro text is split into one entry per comma-separated part,
  // e.g. "a,b,c" gives three.
  mIntros = mCharacterTemplate.Intros.Split(',');
 }

 private void LateUpdate()
 {
  // Waits until the grid has built at least one cell through CreateCharacterItem.
  if(!mIsInitialize && mItems.Count > 0)
  {
   Initialize();
  }

  if(mIsTouchRecover)
  {
   // After 0.5 s of holding, AddAbility fires each time another 0.03 s piles up. At 0.02 s per
   // frame the hold passes 0.5 on frame 26, then the period reaches 0.04 on the next frame and
   // fires, leaving 0.01.
   mRecoverHoldTime += Time.deltaTime;
   if(mRecoverHoldTime > 0.5f)
   {
    mRecoverPeroid += Time.deltaTime;
    if(mRecoverPeroid > 0.03f)
    {
     mRecoverByTouch = true;

     // Subtracting keeps the leftover so the rate stays near one call per 0.03 s. There is at most
     // one call per frame, so with frames longer than 0.03 s the leftover keeps growing and a call
     // happens every frame.
     mRecoverPeroid -= 0.03f;
     AddAbility();
    }
   }
  }
 }

 #endregion

 #region 回调函数

 private GameObject CreateCharacterItem()
 {
  // The factory the grid calls for each new cell; every created item sends its clicks to
  // OnItemClicked and is recorded in mItems.
  var item = CharacterItem.Create();
  item.ClickItemCallback = OnItemClicked;
  mItems.Add(item);
  return item.gameObject;
 }

 private void OnItemClicked(CharacterItem item)
 {
  // Clicks are dropped while the strengthen panel is sliding in; ShowStrengthenLayer clears this
  // flag only when its tween completes.
  if(mIsStrengthLayerAction)
  {
   return;
  }

  // Clicking the already selected item does nothing, so the character is not rebuilt.
  if(mSelectItem != item)
  {
   mSelectItem?.UnSelected();
   mSelectItem = item;
   mSelectItem?.Selected();
   mCharacterIndexSelected = mSelectItem.GetCharacterIndex();

   LoadCharacter();
   UpdateInfos();

   // Default characters hide the strengthen panel, and all others show it.
   if(mSelectItem.mIsDefaultCharacter)
   {
    HideStrengthenLayer();
   }
   else
   {
    ShowStrengthenLayer();
   }
  }
 }

 private void ShowStrengthenLayer()
 {
  // Blocks item clicks for the 0.3 s slide; InOutBack overshoots slightly before settling at the
  // target.
  mIsStrengthLayerAction = true;
  ccIntrosLayer_RectTransform.DOAnchorPosX(0, 0.3f).SetEase(Ease.InOutBack);
  ccAbilityNodeTransform.DOLocalMoveY(0, 0.3f).SetEase(Ease.InOutBack);
  ccFragmentNodeTransform.DOLocalMoveY(0, 0.3f).SetEase(Ease.InOutBack);

  // A top offset of -120 pulls the scroll layer down to make room for the panel; Initialize's zero
  // offset is the hidden state.
  Vector2 toValue = new Vector2(0, -120f);
  // The Id is the RectTransform itself, so this tween can be found or killed by that object. The
  // two buttons take raycasts again only in OnComplete, so they cannot be pressed mid-slide.
  DOTween.To(()=> ccScrollLayer_RectTransform.offsetMax, (value)=> ccScrollLayer_RectTransform.offsetMax = value, toValue, 0.3f).SetEase(Ease.InOutBack).SetId(ccScrollLayer_RectTransform).OnComplete(()=>{
   mIsStrengthLayerAction = false;
   ccRecoverBtn_Image.raycastTarget = true;
   ccUPStarBtn_Image.raycastTarget = true;
  });
 }

 #endregion
}
