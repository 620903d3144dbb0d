/*
 * Concrete subclasses fill in each platform call, and this base keeps the state shared between
 * them and the receivers. Persistent switches live in PlayerPrefs (ads removed, haptics on by
 * default), remote config is held as parsed JSON, and HasGettedADRewards records the last reward
 * report. Awake makes the object survive scene loads and adds a Sound2D to it. Each receiver
 * updates its state before raising its event, so handlers read the new values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

// The game's platform layer: ads, purchases, analytics, notifications. The native side reports back
// by UnitySendMessage to the receiver methods at the bottom, which raise the events.
public abstract class YHApplication : MonoBehaviour
{
    public enum TapticImpactType { Light, Medium, Heavy }
    public enum AdsType { Banner, Interstitial, Incentivized, Native }
    // None: not asked yet (the Android side asks GetChannel on first use)
    public enum Channel { None, GooglePlay, Ohayoo }

    public class IapProduct
    {
        public string productId;
    }

    /// <summary>
    /// Separates the fields of an OnIapPurchased message.
    /// </summary>
    const string IapSeparator = "#%#";

    public event Action onDidHideAd;
    public event Action onDidCompleteAdRewards;
    public event Action onDidCompleteAdRewardsFailed;
    public event Action<bool, string, string> onIapPurchased;
    public event Action onADWasClicked;
    public event Action onGetRemoteParamsCompleted;

    // The remove-ads product (GameManager.noadsIapProduct is the first).
    public List<IapProduct> IapProdcuts = new List<IapProduct>() { new IapProduct() { productId = "removeads" } };
    /// <summary>
    /// Builds a new dictionary on each read, keyed by productId. Two products with the same id make
    /// ToDictionary throw ArgumentException.
    /// </summary>
    public Dictionary<string, IapProduct> IapProdcutsMap
    {
        get { return IapProdcuts.ToDictionary(p => p.productId); }
    }

    // MD5 fingerprints of the allowed signing keys; null: no check.
    public string[] fingerprintMD5 = null;

    /// <summary>
    /// Kept as 1 or 0 under the key AdsDisable and read as false when never stored, so removing ads
    /// outlives restarts. It can be set only from this class or a subclass, as DisableAds does.
    /// </summary>
    public bool AdsDisable
    {
        get { return PlayerPrefs.GetInt("AdsDisable", 0) == 1; }
        protected set
        {
            PlayerPrefs.SetInt("AdsDisable", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Reads 1 (on) when the key was never stored, and each set saves PlayerPrefs at once.
    /// </summary>
    public bool IsTapticImpactOpened
    {
        get { return PlayerPrefs.GetInt("IsTapticImpactOpened", 1) == 1; }
        set
        {
            PlayerPrefs.SetInt("IsTapticImpactOpened", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Both start true and change only through a subclass.
    /// </summary>
    public bool CanAdsByRemote { get; protected set; } = true;
    public bool CanIapByRemote { get; protected set; } = true;
    public bool HasGettedADRewards { get; protected set; }
    /// <summary>
    /// Used as the product id when an OnIapPurchased message carries only the success field.
    /// </summary>
    public string LastIapProductIdentifier { get; set; }

    /// <summary>
    /// Null until the first OnGetRemoteParamsCompleted; each later call replaces it whole.
    /// </summary>
    private JsonData mRemoteJsonData;

    protected virtual void Awake()
    {
        // Keeps this object, its Sound2D and its event subscriptions alive across scene loads.
        DontDestroyOnLoad(gameObject);
        gameObject.AddComponent<Sound2D>();
    }

    public bool GetRemoteBool(string key, bool defaultValue)
    {
        // Missing data or a missing key gives defaultValue. A present value that is not a JSON
        // boolean, such as 1, makes the cast throw InvalidCastException.
        if (mRemoteJsonData != null && mRemoteJsonData.Keys.Contains(key))
            return (bool)mRemoteJsonData[key];
        return defaultValue;
    }

    public JsonData GetRemoteOriginalJsonData()
    {
        // Returns the held object itself, so changes made through it show up in GetRemoteBool.
        return mRemoteJsonData;
    }

    public void DisableAds()
    {
        // The persistent flag is set first, then the banner currently on screen is hidden.
        AdsDisable = true;
        HideBanner();
    }

    public void AddCommonLocalNotifications(string nextDay, string thirdDay, string fourthDay)
    {
        // Delays are whole days in seconds: 86400 for the next day, 259200 for the third and
        // 345600 for the fourth.
        AddLocalNotification(nextDay, 86400f);
        AddLocalNotification(thirdDay, 86400f * 3);
        AddLocalNotification(fourthDay, 86400f * 4);
    }

    public abstract void ManuallyInitializeAds(AdsType adsType);
    public abstract void ShowAdDebugger();
    public abstract void ShowBanner(bool isTop, string tag);
    public abstract void ShowBanner(bool isTop);
    public abstract void HideBanner();
    public abstract bool IsBannerVisible();
    public abstract int GetBannerHeight();
    public abstract void ShowInterstitialAd(Action completed);
    public abstract void ShowInterstitialAd();
    public abstract bool IsInterstitialAdAvailable();
    public abstract void ShowInterstitialAdForTag(string tag, Action completed);
    public abstract void ShowInterstitialAdForTag(string tag);
    public abstract bool IsInterstitialAdAvailableForTag(string tag);
    public abstract bool IsIncentivizedAdAvailable();
    public abstract bool IsIncentivizedAdAvailableForTag(string tag);
    public abstract void ShowIncentivizedAd(Action<bool> completed, float maxWaitingtimeForRewards);
    public abstract void ShowIncentivizedAd(Action<bool> completed);
    public abstract void ShowIncentivizedAdForTag(string tag, Action<bool> completed, float maxWaitingtimeForRewards);
    public abstract void ShowIncentivizedAdForTag(string tag, Action<bool> completed);
    public abstract bool IsNativeAdReady();
    public abstract void HideNativeAd();
    public abstract void ShowNativeAd(int pixelY);
    public abstract void QuitApp();
    public abstract void RateByUrl();
    public abstract void RateInGame();
    public abstract bool CanRateInGame();
    public abstract void TapticImpact(TapticImpactType tapticImpactType);
    public abstract void Share(string text, string imagePath);
    /// <summary>
    /// The callback has the same (bool, string, string) shape as onIapPurchased.
    /// </summary>
    public abstract void IapBuy(string productIdentifier, Action<bool, string, string> callback);
    public abstract void IapRestore(Action<List<string>, List<string>> callback);
    public abstract void SyncNetIapProducts();
    public abstract bool IapCanBuy();
    public abstract void AnalyticsCustom(string eventName, Dictionary<string, object> parameters);
    public abstract void AnalyticsCustom(string eventName, string key, object value);
    public abstract void AnalyticsCustom(string eventName);
    public abstract void AnalyticsCustomSingleParam(string eventName, object parameter);
    public abstract void AnalyticsCustomWithEventToken(string eventName, string eventToken);
    public abstract void RegisterLocalNotification();
    public abstract void AddLocalNotification(string notifiText, float waitSecond);
    public abstract void ClearAllLocalNotifications();
    public abstract string GetSignature();
    public abstract void VerifySignature();
    public abstract void SendEmail(string subject, string recipients, string emailBody);
    public abstract void SetKeyValue2NativeCode(string key, string value);
    public abstract Channel channel { get; }
    public abstract string appTag { get; }
    public abstract string udid { get; }
    public abstract void Login();
    public abstract bool leaderboardSupported { get; }
    public abstract void ReportScoreToLeaderboard(long score, string boardId);
    public abstract bool ShowLeaderboard();
    public abstract void WriteText2Pasteboard(string text);

    // ---- receivers: the native side calls these by UnitySendMessage(<this object's name>, method, message) ----
    void OnDidHideAd(string message)
    {
        // Like every receiver here except OnIapPurchased and OnGetRemoteParamsCompleted, this one
        // ignores its message.
        if (onDidHideAd != null) onDidHideAd();
    }

    void OnDidCompleteAdRewards(string message)
    {
        // Set before the event is raised, so its handlers already see true.
        HasGettedADRewards = true;
        if (onDidCompleteAdRewards != null) onDidCompleteAdRewards();
    }

    void OnDidCompleteAdRewardsFailed(string message)
    {
        // Cleared before the event is raised, so handlers see false.
        HasGettedADRewards = false;
        if (onDidCompleteAdRewardsFailed != null) onDidCompleteAdRewardsFailed();
    }

    // message: "true#%#productId#%#receipt" (or "false#%#productId#%#")
    void OnIapPurchased(string message)
    {
        // StringSplitOptions.None keeps empty fields, so "false#%#id#%#" splits into three parts
        // with the last one empty.
        string[] parts = message.Split(new string[] { IapSeparator }, StringSplitOptions.None);
        bool success;
        // A first field that does not parse leaves success false. Parsing ignores case, so "True"
        // also counts.
        bool.TryParse(parts[0], out success);
        // A bare "true" gives success true, LastIapProductIdentifier as the product and an empty
        // receipt.
        string productId = parts.Length > 1 ? parts[1] : LastIapProductIdentifier;
        string receipt = parts.Length > 2 ? parts[2] : "";
        if (onIapPurchased != null) onIapPurchased(success, productId, receipt);
    }

    void OnADWasClicked(string message)
    {
        if (onADWasClicked != null) onADWasClicked();
    }

    // message: one JSON object, the shape of Resources AdsControl/Ads plus flags such as "cheating"
    void OnGetRemoteParamsCompleted(string message)
    {
        // If parsing throws, the old data stays and the event is not raised.
        mRemoteJsonData = JsonMapper.ToObject(message);
        if (onGetRemoteParamsCompleted != null) onGetRemoteParamsCompleted();
    }
}
