/// <summary>
/// A scene that registers itself with GameManager on Awake and puts the character in use onto its
/// MapRoot map. The template key is "C" plus the id zero-padded to four digits, e.g. 7 gives
/// "C0007".
/// </summary>
public class EditorScene : SceneBase {
	private UnityEngine.GameObject mMapRoot;
	public UnityEngine.GameObject ccMapRoot {
		get {
			if (!mMapRoot) { mMapRoot = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "MapRoot"); }
			return mMapRoot;
		}
	}
	private GameWorldMap mMapRoot_GameWorldMap;
	public GameWorldMap ccMapRoot_GameWorldMap {
		get {
			if (mMapRoot_GameWorldMap == null) { mMapRoot_GameWorldMap = ccMapRoot.GetComponent<GameWorldMap>(); }
			return mMapRoot_GameWorldMap;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		GameManager.getInstance().SetEditorScene(this);
		ccMapRoot_GameWorldMap.ReplaceCharacter(CharacterTemplate.Tem(string.Format("C{0:D4}", CharacterManager.Instance.GetUsed())));
	}
}
