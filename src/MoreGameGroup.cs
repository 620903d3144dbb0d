/*
 * Fetches one cross-promotion ad for a site. Update starts Load once a URL is set, the state is
 * Free, no load is running and the retry time has passed. Load posts the site id, the play count
 * and the manager's info as JSON, then reads the ad fields from the reply's data. It downloads the
 * video to a local file unless that file already exists. Success stores the material and sets
 * Completed, and any failure schedules another try a fixed delay later.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class MoreGameGroup : MonoBehaviour {
    /// <summary>
    /// Seconds to wait after a failed load before the next try.
    /// </summary>
    private static readonly float c_RetryDelay = 60f;
    public MoreGameState state = MoreGameState.Free;
    public int playTimes = 0;
    public string siteId = "";
    public MoreGameMaterial material = null;
    private string mPath = null;
    private string mUrl = null;
    private Dictionary<string, string> mHeader = null;
    /// <summary>
    /// Set for the whole coroutine, so Update cannot start a second Load while one is running.
    /// </summary>
    private bool mLoading = false;
    /// <summary>
    /// Starts at 0, so the first Update after Init can load at once.
    /// </summary>
    private float mNextLoadTime = 0;

    /// <summary>
    /// Until this runs mUrl is null and Update does nothing. The header dictionary is enumerated on
    /// every send, so it must not be null.
    /// </summary>
    public void Init(string path, string siteId, string url, Dictionary<string, string> header) {
        mPath = path;
        this.siteId = siteId;
        mUrl = url;
        mHeader = header;
    }

    // Loads the site's ad, at first and again after each display (the view sets the state back to Free).
    void Update() {
        if (mUrl != null && state == MoreGameState.Free && !mLoading && Time.time >= mNextLoadTime) {
            StartCoroutine(Load());
        }
    }

    private IEnumerator Load() {
        mLoading = true;
        JsonData jd = new JsonData();
        jd["siteId"] = siteId;
        jd["playTimes"] = playTimes;
        // Reads MoreGameManager from the same GameObject, so that component must be present.
        jd["info"] = GetComponent<MoreGameManager>().InfoJsonData;
        MoreGameMaterial ad = null;
        string videoUrl = null;
        using (UnityWebRequest uwr = new UnityWebRequest(mUrl, UnityWebRequest.kHttpVerbPOST)) {
            uwr.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(jd.ToJson()));
            uwr.downloadHandler = new DownloadHandlerBuffer();
            yield return uwr.SendWebRequest(mHeader);
            try {
                if (uwr.error != null) {
                    throw new Exception(uwr.error);
                }
                JsonData jd2 = JsonMapper.ToObject(uwr.downloadHandler.text);
                // A nonzero code counts as a failure, and the server's msg becomes the logged
                // message.
                if ((int)jd2["code"] != 0) {
                    throw new Exception(jd2["msg"].ToString());
                }
                jd2 = jd2["data"];
                videoUrl = jd2["video"].ToString();
                ad = new MoreGameMaterial {
                    adId = jd2["adId"].ToString(),
                    title = jd2["title"].ToString(),
                    description = jd2["description"].ToString(),
                    url = jd2["url"].ToString(),
                };
                // The path is a plain concatenation, e.g. "/cache/" + "a1" + ".mp4" from the video
                // URL gives "/cache/a1.mp4", so mPath must end with a separator.
                ad.videoFilePath = mPath + ad.adId + Path.GetExtension(videoUrl);
            }
            catch (Exception e) {
                Debug.LogWarning("failed to get moregame ad of " + siteId + " : " + e.Message);
            }
        }
        // A video already on disk from an earlier load is reused without downloading.
        if (ad != null && !File.Exists(ad.videoFilePath)) {
            using (UnityWebRequest uwr = UnityWebRequest.Get(videoUrl)) {
                yield return uwr.SendWebRequest();
                if (uwr.error == null) {
                    // The file is written only after a successful download, so a failed one leaves
                    // no partial file.
                    File.WriteAllBytes(ad.videoFilePath, uwr.downloadHandler.data);
                }
                else {
                    Debug.LogWarning("failed to download moregame video " + videoUrl + " : " + uwr.error);
                }
            }
        }
        // The ad counts as loaded only when both the data and its video file exist.
        if (ad != null && File.Exists(ad.videoFilePath)) {
            material = ad;
            state = MoreGameState.Completed;
        }
        else {
            // E.g. a failure at time 100 s allows the next try at 160 s.
            mNextLoadTime = Time.time + c_RetryDelay;
        }
        mLoading = false;
    }
}
