/*
 * Reports app launches to a remote service, creates one MoreGameGroup component per site id the
 * service returns, and hands a ready group to a MoreGameView when the game asks to show one. Setup
 * must be called to start the launch request, and nothing can be shown until a group has been
 * created and has reached the Completed state. The device info JSON is shared by the launch
 * request and the click and display tracking posts, which are wired to the view's static events in
 * Awake. Only one view may exist at a time; the Show methods check MoreGameView.sLastMoreGameView
 * to enforce this.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class MoreGameManager : MonoBehaviour {
    public static readonly string version = "3.0.4";
    /// <summary>
    /// The host can be overridden by an environment variable. Endpoint names are appended directly
    /// to it, so it must end with a slash.
    /// </summary>
    private static readonly string c_UrlHost = Environment.GetEnvironmentVariable("MOREGAME_URL_HOST") ?? "https://moregame.example/api/sdk/v3/";
    private static readonly string c_ApiAdList = "adList";
    private static readonly string c_ApiClick = "click";
    private static readonly string c_ApiDisplay = "display";
    private static readonly string c_ApiAppLaunch = "appLaunch";
    static private MoreGameManager _Instance = null;
    private JsonData mInfoJsonData = null;
    private bool mHasSetup = false;
    private string mChannel = "";
    private string mApiKey = "";
    private string mUserId = "";
    private string mVersion = "";
    /// <summary>
    /// Seconds to wait before retrying a failed launch request. It doubles after each failure: 2,
    /// then 4, then 8.
    /// </summary>
    private int mNextFetchDelay = 2;
    private Dictionary<string, MoreGameGroup> mGroups = new Dictionary<string, MoreGameGroup>();
    private Dictionary<string, string> mHttpHeader = new Dictionary<string, string>();
    private MoreGameManager() { }
    /// <summary>
    /// Returns the instance that registered itself in Awake, or creates a persistent GameObject
    /// whose Awake registers the new component.
    /// </summary>
    static public MoreGameManager Instance => _Instance ?? new GameObject("__moregamemanager__").AddComponent<MoreGameManager>();
    /// <summary>
    /// Built once, on first access. The apiKey, channel and appVersion values are captured at that
    /// moment, so reading this before Setup would store empty strings for them.
    /// </summary>
    public JsonData InfoJsonData {
        get {
            if (mInfoJsonData == null) {
                mInfoJsonData = new JsonData();
                mInfoJsonData.SetJsonType(JsonType.Object);
                mInfoJsonData["advertisingId"] = SystemInfo.deviceUniqueIdentifier;
                mInfoJsonData["os"] = "Android OS";
                mInfoJsonData["osVersion"] = SystemInfo.operatingSystem;
                mInfoJsonData["apiKey"] = mApiKey;
                mInfoJsonData["bundleId"] = Application.identifier;
                mInfoJsonData["appVersion"] = mVersion;
                mInfoJsonData["channel"] = mChannel;
                mInfoJsonData["language"] = Application.systemLanguage.ToString();
                mInfoJsonData["model"] = SystemInfo.deviceModel;
                mInfoJsonData["userId"] = mUserId;
            }
            // Refreshed on every read, because reachability can change after the object is first
            // built.
            mInfoJsonData["wifi"] = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
            return mInfoJsonData;
        }
    }

    /// <summary>
    /// Creates the folder under persistent data on demand and returns it with a trailing slash.
    /// </summary>
    private string moreGamePath {
        get {
            string path = Application.persistentDataPath + "/MoreGame";
            if (!Directory.Exists(path)) {
                Directory.CreateDirectory(path);
            }
            return path + "/";
        }
    }

    /// <summary>
    /// Stored inverted: the default of 0 means the first launch has not been reported yet, and
    /// setting the property to false writes 1.
    /// </summary>
    private bool firstGame {
        get => PlayerPrefs.GetInt("mg_firstGame", 0) == 0;
        set {
            PlayerPrefs.SetInt("mg_firstGame", value ? 0 : 1);
            PlayerPrefs.Save();
        }
    }

    void Awake() {
        _Instance = this;
        DontDestroyOnLoad(gameObject);

        mUserId = PlayerPrefs.GetString("mg_UserId", "");
        if (mUserId == "") {
            // Ticks are 100 ns units, so dividing by 10000 gives milliseconds, to which a random
            // number is added, for example "63850000000000-123456". The id is saved, so it stays
            // the same across runs.
            mUserId = (DateTime.UtcNow.Ticks / 10000).ToString() + "-" + UnityEngine.Random.Range(0, int.MaxValue).ToString();
            PlayerPrefs.SetString("mg_UserId", mUserId);
            PlayerPrefs.Save();
        }

        mHttpHeader["Content-Type"] = "application/json";
        // Because these are static events, the display and click of every view are reported.
        MoreGameView.onClick += OnTrackClick;
        MoreGameView.onDisplay += OnTrackDisplay;
    }

    /// <summary>
    /// An empty site returns the first Completed group in dictionary enumeration order. A named
    /// site returns its group only if that group is Completed; otherwise it returns null.
    /// </summary>
    private MoreGameGroup GetValidMoreGame(string site) {
        if (site == "") {
            foreach (var item in mGroups) {
                if (item.Value.state == MoreGameState.Completed) {
                    return item.Value;
                }
            }
            return null;
        }
        else {
            return mGroups.ContainsKey(site) && mGroups[site].state == MoreGameState.Completed ? mGroups[site] : null;
        }
    }

    /// <summary>
    /// Only the first call has any effect; later calls with different keys or channels are ignored.
    /// </summary>
    public void Setup(string apiKey, string channel) {
        if (!mHasSetup) {
            mChannel = channel;
            mApiKey = apiKey;
            // Combines the app and SDK versions, for example "1.2|3.0.4".
            mVersion = Application.version + "|" + version;
            OnLaunch();
            mHasSetup = true;
        }
    }

    public bool IsReady() {
        return IsReady("");
    }

    public bool IsReady(string site) {
        return GetValidMoreGame(site) != null;
    }

    public MoreGameView ShowWithSite(string site, Transform parent) {
        return ShowWithSite(site, "Prefabs/MoreGameTemplate", parent);
    }

    /// <summary>
    /// Returns null if a view already exists or no group is ready. The prefab is loaded from
    /// Resources, and its root needs a Button and a "VideoPlayer" child, because the view's
    /// moreGameGroup setter uses both.
    /// </summary>
    public MoreGameView ShowWithSite(string site, string prefabPath, Transform parent) {
        MoreGameView view = null;
        if (!MoreGameView.sLastMoreGameView) {
            MoreGameGroup mgg = GetValidMoreGame(site);
            if (mgg) {
                view = (Instantiate(Resources.Load(prefabPath), parent) as GameObject).AddComponent<MoreGameView>();
                view.moreGameGroup = mgg;
            }
        }
        return view;
    }

    public MoreGameView Show(Transform parent) {
        return ShowWithSite("", parent);
    }

    public MoreGameView Show(string prefabPath, Transform parent) {
        return ShowWithSite("", prefabPath, parent);
    }

    public MoreGameView ShowInNode(GameObject rootNode) {
        return ShowInNode("", rootNode);
    }

    /// <summary>
    /// Attaches the view to an existing node instead of instantiating a prefab, so that node needs
    /// the same Button and "VideoPlayer" child.
    /// </summary>
    public MoreGameView ShowInNode(string site, GameObject rootNode) {
        MoreGameView viewComponent = null;
        if (!MoreGameView.sLastMoreGameView) {
            MoreGameGroup group = GetValidMoreGame(site);
            if (group != null) {
                viewComponent = rootNode.AddComponent<MoreGameView>();
                viewComponent.moreGameGroup = group;
            }
        }
        return viewComponent;
    }

    /// <summary>
    /// Destroys the view's whole GameObject. The view's OnDestroy then sets its group back to Free.
    /// </summary>
    public void Hide() {
        if (MoreGameView.sLastMoreGameView) {
            DestroyImmediate(MoreGameView.sLastMoreGameView.gameObject);
        }
    }

    /// <summary>
    /// Posts the site id, ad id and device info. The response is not read.
    /// </summary>
    private IEnumerator TrackMoreGame(MoreGameGroup mgg, string api) {
        JsonData jd = new JsonData();
        jd["siteId"] = mgg.siteId;
        jd["adId"] = mgg.material.adId;
        jd["info"] = InfoJsonData;
        using (UnityWebRequest uwr = new UnityWebRequest(c_UrlHost + api, UnityWebRequest.kHttpVerbPOST)) {
            uwr.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(jd.ToJson()));
            yield return uwr.SendWebRequest(mHttpHeader);
        }
    }

    private void OnTrackClick(MoreGameGroup mgg) {
        StartCoroutine(TrackMoreGame(mgg, c_ApiClick));
    }

    private void OnTrackDisplay(MoreGameGroup mgg) {
        StartCoroutine(TrackMoreGame(mgg, c_ApiDisplay));
    }

    private void OnLaunch() {
        StartCoroutine(Launch());
    }

    private IEnumerator Launch() {
        JsonData jd = new JsonData();
        jd["firstGame"] = firstGame;
        jd["info"] = InfoJsonData;
        using (UnityWebRequest uwr = new UnityWebRequest(c_UrlHost + c_ApiAppLaunch, UnityWebRequest.kHttpVerbPOST)) {
            uwr.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(jd.ToJson()));
            uwr.downloadHandler = new DownloadHandlerBuffer();
            yield return uwr.SendWebRequest(mHttpHeader);
            // On a transport error, OnLaunch is invoked again by name after the current delay, and
            // the delay is then doubled.
            if (uwr.error != null) {
                Debug.Log("failed to get moregame data : " + uwr.error);
                Invoke("OnLaunch", mNextFetchDelay);
                mNextFetchDelay *= 2;
            }
            else {
                try {
                    JsonData response = JsonMapper.ToObject(uwr.downloadHandler.text);
                    // A nonzero code or missing data only logs the message and schedules no retry.
                    if ((int)response["code"] == 0 && response["data"] != null) {
                        response = response["data"];
                        // The string form of each entry is used as the site id. Ids already
                        // present are skipped, so repeated launches do not create duplicate
                        // groups.
                        foreach (JsonData siteData in response) {
                            string siteId = siteData.ToString();
                            if (!mGroups.ContainsKey(siteId)) {
                                MoreGameGroup mgg = gameObject.AddComponent<MoreGameGroup>();
                                mgg.Init(moreGamePath, siteId, c_UrlHost + c_ApiAdList, mHttpHeader);
                                mGroups[siteId] = mgg;
                            }
                        }
                        // Cleared only after a successful response, so failed launches are still
                        // reported as the first game.
                        firstGame = false;
                        Debug.Log("success to get moregame data.");
                    }
                    else {
                        Debug.LogWarning("failed to get moregame data : " + response["msg"].ToString());
                    }
                }
                catch (Exception e) {
                    Debug.LogWarning("failed to get moregame data : " + e.Message);
                }
            }
        }
    }
    
}
