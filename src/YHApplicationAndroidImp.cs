/*
 * Implements the app-service base class for Android by forwarding ads, purchases, analytics,
 * rating, sharing, leaderboards and device queries to static methods of a Java bridge class
 * through Unity's AndroidJavaClass. Availability checks test the local AdsDisable flag and the
 * remote CanAdsByRemote/CanIapByRemote switches before calling Java. Results that arrive later
 * come through base-class events such as onDidHideAd, onDidCompleteAdRewards and onIapPurchased.
 * Each show or buy call stores the caller's callback in a field and subscribes a private handler,
 * and that handler unsubscribes and calls the callback. Each flow keeps a single callback field,
 * so a second call before the first finishes replaces the earlier callback.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;


public class YHApplicationAndroidImp : YHApplication
{
    /// <summary>
    /// Handle to the Java bridge class; almost every override below is one CallStatic on it, so it
    /// must be set in Awake before any of them run.
    /// </summary>
    AndroidJavaClass mJavaClassUBridge;
    AndroidJavaClass mJavaClassAppActivity;


    protected override void Awake()
    {
        // The handles are created before base.Awake runs, so any override reached from the base
        // initialization already finds them set.
        mJavaClassUBridge = new AndroidJavaClass("com.fendavio.UBridge");
        mJavaClassAppActivity = new AndroidJavaClass("com.fendavio.AppActivity");
        base.Awake();
    }

    public override void ManuallyInitializeAds(AdsType adsType)
    {
    }

    public override void ShowAdDebugger()
    {
        mJavaClassUBridge.CallStatic("ShowAdDebugger");
    }

    public override void ShowBanner(bool isTop, string tag)
    {
        // Banners are requested only when ads are not disabled locally and are allowed remotely;
        // hiding is not gated, so a hide always reaches Java.
        if (!AdsDisable && CanAdsByRemote)
        {
            mJavaClassUBridge.CallStatic("ShowBanner", isTop, tag); 
        }
    }

    public override void ShowBanner(bool isTop)
    {
        ShowBanner(isTop, "Banner");
    }

    public override void HideBanner()
    {
        mJavaClassUBridge.CallStatic("HideBanner"); 
    }

    public override bool IsBannerVisible()
    {
        return false;
    }

    public override int GetBannerHeight()
    {
        return 0;
    }

    // ----兼容------
    public override void ShowInterstitialAd(System.Action completed)
    {
        ShowInterstitialAdForTag("Interstitial", completed);
    }

    public override void ShowInterstitialAd()
    {
        ShowInterstitialAdForTag("Interstitial");
    }

    public override bool IsInterstitialAdAvailable()
    {
        return IsInterstitialAdAvailableForTag("Interstitial");
    }
    //-------

    System.Action _lastCompleteInterstitialAdCallback;
    void onInterstitialAdDidHideAd()
    {
        // The handler removes itself first, so one hide event finishes one interstitial show and
        // later hides of other ads do not call the callback again.
        this.onDidHideAd -= onInterstitialAdDidHideAd;
        if (_lastCompleteInterstitialAdCallback != null)
        {
            _lastCompleteInterstitialAdCallback();
        }
    }

    public override void ShowInterstitialAdForTag(string tag, System.Action completed)
    {
        // When no interstitial is ready, the callback runs at once, so callers always get their
        // completion even if nothing is shown.
        if (IsInterstitialAdAvailableForTag(tag))
        {
            // Unsubscribing before subscribing keeps exactly one handler attached when shows are
            // repeated.
            this.onDidHideAd -= onInterstitialAdDidHideAd;
            this.onDidHideAd += onInterstitialAdDidHideAd;
            _lastCompleteInterstitialAdCallback = completed;
            mJavaClassUBridge.CallStatic("ShowInterstitialAdForTag", tag);
        }
        else if (completed != null)
        {
            completed();
        }
    }

    public override void ShowInterstitialAdForTag(string tag)
    {
        ShowInterstitialAdForTag(tag, null);
    }

    public override bool IsInterstitialAdAvailableForTag(string tag)
    {
        if (AdsDisable) return false;
        if (!CanAdsByRemote) return false;
        return mJavaClassUBridge.CallStatic<bool>("IsInterstitialAdAvailableForTag", tag);
    }

    public override bool IsIncentivizedAdAvailable()
    {
        return IsIncentivizedAdAvailableForTag("Incentivized");
    }

    public override bool IsIncentivizedAdAvailableForTag(string tag)
    {
        // Only the remote switch gates rewarded ads; AdsDisable is not checked here.
        if (!CanAdsByRemote) return false;
        return mJavaClassUBridge.CallStatic<bool>("IsIncentivizedAdAvailableForTag", tag); 
    }

    // -----兼容---
    public override void ShowIncentivizedAd(System.Action<bool> completed, float maxWaitingtimeForRewards)
    {
        ShowIncentivizedAdForTag("Incentivized", completed, maxWaitingtimeForRewards);
    }


    public override void ShowIncentivizedAd(System.Action<bool> completed)
    {
        ShowIncentivizedAdForTag("Incentivized", completed);
    }
    // ----------------

    float _DelayCompleted = 0f;
    /// <summary>
    /// Reward result (success or failure) handler. If the hide already happened and the delayed
    /// finish is pending, it cancels the wait and finishes now. Otherwise it zeroes the delay so
    /// the coming hide finishes at once.
    /// </summary>
    void onIncentivizedAdDidCompleted()
    {
        if (this.IsInvoking("onShowIncentivizedAdCompleted"))
        {
            this.CancelInvoke("onShowIncentivizedAdCompleted");
            onShowIncentivizedAdCompleted();
        }
        else
        {
            _DelayCompleted = 0;
        }
    }

    void onIncentivizedAdDidHideAd()
    {
        // A positive delay means no reward result has arrived yet. With the default 2 seconds, a
        // hide at time t schedules the finish for t+2, and a reward result arriving at t+0.5
        // cancels that and finishes immediately.
        if (_DelayCompleted > 0)
        {
            this.Invoke("onShowIncentivizedAdCompleted", _DelayCompleted);
        }
        else
        {
            onShowIncentivizedAdCompleted();
        }
    }

    System.Action<bool> _lastCompleteIncentivizedADCallback;
    void onShowIncentivizedAdCompleted()
    {
        // Every rewarded handler is detached before the callback runs, so reward or hide events
        // that arrive after completion are ignored.
        this.onDidHideAd -= onIncentivizedAdDidHideAd;
        this.onDidCompleteAdRewards -= onIncentivizedAdDidCompleted;
        this.onDidCompleteAdRewardsFailed -= onIncentivizedAdDidCompleted;
        if (_lastCompleteIncentivizedADCallback != null)
        {
            // The caller receives the base-class HasGettedADRewards flag, so a finish caused by
            // the timeout reports whatever that flag holds at that moment.
            _lastCompleteIncentivizedADCallback(this.HasGettedADRewards);
        }
    }

    public override void ShowIncentivizedAdForTag(string tag, System.Action<bool> completed, float maxWaitingtimeForRewards)
    {
        // A wait of zero or less makes completion happen on the hide event without waiting for a
        // reward result.
        _DelayCompleted = maxWaitingtimeForRewards;
        _lastCompleteIncentivizedADCallback = completed;
        this.onDidHideAd -= onIncentivizedAdDidHideAd;
        this.onDidCompleteAdRewards -= onIncentivizedAdDidCompleted;
        this.onDidCompleteAdRewardsFailed -= onIncentivizedAdDidCompleted;

        this.onDidHideAd += onIncentivizedAdDidHideAd;
        this.onDidCompleteAdRewards += onIncentivizedAdDidCompleted;
        this.onDidCompleteAdRewardsFailed += onIncentivizedAdDidCompleted;
        // Cancels a delayed finish left over from an earlier rewarded show so it cannot call the
        // newly stored callback.
        this.CancelInvoke("onShowIncentivizedAdCompleted");
        mJavaClassUBridge.CallStatic("ShowIncentivizedAdForTag", tag);
    }

    public override void ShowIncentivizedAdForTag(string tag, System.Action<bool> completed)
    {
        ShowIncentivizedAdForTag(tag, completed, 2f);
    }

    public override bool IsNativeAdReady()
    {
        if (AdsDisable) return false;
        if (!CanAdsByRemote) return false;
        return mJavaClassUBridge.CallStatic<bool>("IsNativeAdReady");
    }

    public override void HideNativeAd()
    {
        mJavaClassUBridge.CallStatic("HideNativeAd");
    }

    public override void ShowNativeAd(int pixelY)
    {
        mJavaClassUBridge.CallStatic("ShowNativeAd", pixelY);
    }


    public override void QuitApp()
    {
        mJavaClassUBridge.CallStatic("QuitApp");
    }

    public override void RateByUrl()
    {
        mJavaClassUBridge.CallStatic("RateByUrl");
    }

    public override void RateInGame()
    {
        Debug.Log("未提供内评价");
    }

    public override bool CanRateInGame()
    {
        return false;
    }

    //震动反馈类型判定
    public override void TapticImpact(TapticImpactType tapticImpactType)
    {
        // No vibration is sent while haptics are switched off; enum values other than Light,
        // Medium and Heavy are ignored.
        if (!IsTapticImpactOpened) return;
        switch (tapticImpactType)
        {
            case TapticImpactType.Light: 
                mJavaClassUBridge.CallStatic("TapticImpactLight"); 
                break;
            case TapticImpactType.Medium: 
                mJavaClassUBridge.CallStatic("TapticImpactMedium"); 
                break;
            case TapticImpactType.Heavy: 
                mJavaClassUBridge.CallStatic("TapticImpactHeavy"); 
                break;
            default: 
                break;
        }
    }

    public override void Share(string text, string imagePath)
    {
        //多参数时，html里会拦截到异常导致报错
        mJavaClassUBridge.CallStatic("Share", imagePath);
    }

    System.Action<bool, string, string> _purchasedCallback;
    public override void IapBuy(string productIdentifier, System.Action<bool, string, string> callback)
    {
        // When remote purchasing is off, nothing happens: no dialog is shown and the callback is
        // never called.
        if (CanIapByRemote)
        {
            // The waiting dialog stays up until onIapPurchasedCallback hides it, so a purchase
            // event has to come back for the UI to unblock.
            WaittingDialog.Show();
            LastIapProductIdentifier = productIdentifier;
            _purchasedCallback = callback;
            onIapPurchased -= onIapPurchasedCallback;
            onIapPurchased += onIapPurchasedCallback;
            mJavaClassUBridge.CallStatic("RequestBuy", productIdentifier);
        }
    }

    void onIapPurchasedCallback(bool b, string productIdentifier, string receipt)
    {
        onIapPurchased -= onIapPurchasedCallback;
        WaittingDialog.Hide();
        if (_purchasedCallback != null)
        {
            _purchasedCallback(b, productIdentifier, receipt);
        }
        // The callback is cleared after one use, so a repeated purchase event cannot report twice.
        _purchasedCallback = null;
    }

    public override void IapRestore(System.Action<List<string>/*成功列表*/, List<string>/*失败列表*/> callback)
    {
        if (CanIapByRemote && callback != null)
        {
            // Restore is not forwarded to Java; an allowed restore reports null success and
            // failure lists right away.
            callback(null, null);
        }
    }

    public override void SyncNetIapProducts()
    {
        string productIdentifiers = "";
        foreach (var item in IapProdcutsMap)
        {
            // Every key gets a trailing separator, so keys a and b give "a#%#b#%#". An empty map
            // sends nothing.
            productIdentifiers += item.Key + "#%#";
        }
        if (productIdentifiers != "")
        {
            mJavaClassUBridge.CallStatic("SyncNetIapProducts", productIdentifiers);
        }
    }

    public override bool IapCanBuy()
    {
        return CanIapByRemote;
    }

    public override void AnalyticsCustom(string eventName, Dictionary<string, object> parameters)
    {
        // A null dictionary sends a null parameter string, while an empty dictionary sends an
        // empty string.
        string parameterString = null;
        if (parameters != null)
        {
            //k1#%#v1#%#k2i#%#v2
            parameterString = "";
            foreach (var item in parameters)
            {
                // Keys and values alternate, each followed by the separator: {level:3, mode:hard}
                // builds "level#%#3#%#mode#%#hard#%#".
                parameterString += string.Format("{0}#%#{1}#%#", item.Key, item.Value);
            }
            if (parameterString != "")
            {
                // Removing the last three characters strips the final separator, leaving
                // "level#%#3#%#mode#%#hard".
                parameterString = parameterString.Remove(parameterString.Length - 3);
            }
        }
        mJavaClassUBridge.CallStatic("AnalyticsCustom", eventName, parameterString);
    }

    public override void AnalyticsCustom(string eventName, string key, object value)
    {
        this.AnalyticsCustom(eventName, new Dictionary<string, object>() { { key, value } });
    }

    public override void AnalyticsCustom(string eventName)
    {
        this.AnalyticsCustom(eventName, (Dictionary<string, object>)null);
    }

    public override void AnalyticsCustomSingleParam(string eventName, object parameter)
    {
        // The value is converted with ToString, so a null parameter throws NullReferenceException
        // before Java is called.
        mJavaClassUBridge.CallStatic("AnalyticsCustomSingleParam", eventName, parameter.ToString());
    }

    public override void AnalyticsCustomWithEventToken(string eventName, string eventToken)
    {
        // Two bridge calls are made: the plain event first, then the token-tagged event.
        this.AnalyticsCustom(eventName);
        mJavaClassUBridge.CallStatic("AnalyticsCustomWithEventToken", eventName, eventToken);
    }

    public override void RegisterLocalNotification()
    {
        // The local notification methods only write to the log and do not call Java.
        Debug.Log("RegisterLocalNotification");
    }

    public override void AddLocalNotification(string notifiText, float waitSecond)
    {
        Debug.Log(string.Format("AddLocalNotification:{0}  wait:{1}s", notifiText, waitSecond));
    }

    public override void ClearAllLocalNotifications()
    {
        Debug.Log("ClearAllLocalNotifications");
    }

    /// <summary>
    /// http://stackoverflow.com/questions/4220175/obtain-the-signature-key-under-unity3d-on-android
    /// </summary>
    /// <returns>The signature.</returns>
    public override string GetSignature()
    {
        // Reads the signing certificates of the running package through the current Unity
        // activity's PackageManager with the GET_SIGNATURES flag.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        string packageName = currentActivity.Call<string>("getPackageName");
        int GET_SIGNATURES = packageManager.GetStatic<int>("GET_SIGNATURES");
        AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, GET_SIGNATURES);
        AndroidJavaObject[] signatures = packageInfo.Get<AndroidJavaObject[]>("signatures");

        // With no certificate the result is the literal "none", which will not match a hex
        // fingerprint.
        if (signatures == null || signatures.Length <= 0)
            return "none";

        // Only the first certificate is hashed.
        byte[] paramArrayOfByte = signatures[0].Call<byte[]>("toByteArray");
        string result = getSignValidString(paramArrayOfByte);
        return result;
    }
    private string getSignValidString(byte[] paramArrayOfByte)
    {
        AndroidJavaClass localAndroidJavaClass = new AndroidJavaClass("java.security.MessageDigest");
        // The certificate bytes are hashed with Java's MD5 MessageDigest, giving 16 bytes.
        AndroidJavaObject localAndroidJavaObject = localAndroidJavaClass.CallStatic<AndroidJavaObject>("getInstance", "MD5");
        localAndroidJavaObject.Call<byte>("update", paramArrayOfByte);
        byte[] hash = localAndroidJavaObject.Call<byte[]>("digest");
        string result = toHexString(hash);
        return result;
    }
    private string toHexString(byte[] paramArrayOfByte)
    {
        if (paramArrayOfByte == null)
            return null;
        StringBuilder localStringBuilder = new StringBuilder(2 * paramArrayOfByte.Length);
        int i = 0;
        while (true)
        {
            if (i >= paramArrayOfByte.Length)
                return localStringBuilder.ToString();
            // Each byte becomes lowercase hex via Java Integer.toString with radix 16; single
            // digits are zero-padded and every byte after the first is prefixed with a colon, so
            // bytes 0x0A, 0xFF give "0a:ff" and a 16-byte hash gives 47 characters.
            string str = new AndroidJavaClass("java.lang.Integer").CallStatic<string>("toString",255 & paramArrayOfByte[i],16);
            if (str.Length == 1)
                str = "0" + str;
            if (i != 0)
                str = ":" + str;
            localStringBuilder.Append(str);
            i++;
        }
    }
    public override void VerifySignature()
    {
        // With no fingerprint list configured, verification is skipped.
        if (fingerprintMD5 == null) return;

        var sign = GetSignature().ToLower();
        for (int i = 0, max = fingerprintMD5.Length; i < max; ++i)
        {
            // Comparison ignores case, so configured fingerprints must use the same
            // colon-separated form but may be upper or lower case.
            if (fingerprintMD5[i].ToLower() == sign)
            {
                return;
            }
        }
        Debug.LogError("Invalid signature !");
        // On mismatch the app asks to quit and then throws, so the code after the call does not
        // continue while the quit is pending.
        UnityEngine.Application.Quit();
        throw new System.Exception("!");
    }

    public override void SendEmail(string subject, string recipients, string emailBody)
    {
        mJavaClassUBridge.CallStatic("SendEmail", subject, recipients, emailBody);
    }

    public override void SetKeyValue2NativeCode(string key, string value)
    {
        mJavaClassUBridge.CallStatic("SetKeyValue2NativeCode", key, value);
    }

    private Channel mChannel;

    public override Channel channel
    {
        get
        {
            // The default enum value marks "not fetched yet"; if Java returns the name of that
            // default member, it is fetched again on every read.
            if (mChannel == default(Channel))
            {
                // The Java name is parsed ignoring case; a name that matches no Channel member
                // makes Enum.Parse throw.
                mChannel = (Channel)System.Enum.Parse(typeof(Channel), mJavaClassUBridge.CallStatic<string>("GetChannel"), true);
            }
            return mChannel;
        }
    }

    public override string appTag
    {
        get
        {
            // Not cached: every read of appTag or udid makes a fresh call to Java.
            return mJavaClassUBridge.CallStatic<string>("GetTag");
        }
    }

    public override string udid
    {
        get
        {
            return mJavaClassUBridge.CallStatic<string>("GetUDID");
        }
    }

    public override void Login()
    {
        mJavaClassUBridge.CallStatic("Login");
    }

    public override bool leaderboardSupported
    {
        get { return mJavaClassUBridge.CallStatic<bool>("IsLeaderboardSupported"); }
    }

    public override void ReportScoreToLeaderboard(long score, string boardId)
    {
        mJavaClassUBridge.CallStatic("ReportScoreToLeaderboard", score, boardId);
    }

    public override bool ShowLeaderboard()
    {
        // The leaderboard is requested first, and the return value comes from a separate support
        // query, so it can be false even after the show call.
        mJavaClassUBridge.CallStatic("ShowLeaderboard");
        return leaderboardSupported;
    }

    public override void WriteText2Pasteboard(string text)
    {
        mJavaClassUBridge.CallStatic("WritePasteboard", text);
    }
}
