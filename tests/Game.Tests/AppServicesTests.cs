/*
 * Each test boots the game, then drives GameManager, GameApplication, PopupPanel and SampleSound2D
 * while reading the Java side as a log. Outgoing Java calls are stored as strings starting "[Java]
 * " in AndroidJavaObject.Calls, preset answers come from SetAnswer, and Java's callbacks are
 * replayed with UnitySendMessage to the GameApplication object. Java and Tracked count or match
 * those strings, and BootAtLevel clears the log so that boot's own calls are left out. Run
 * advances game time for waits such as the reward timeout or a dialog closing. Persistence is
 * checked by resetting the engine and GameManager and booting again.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Ads rules, the remove-ads purchase, analytics, notifications and sound, against the Java-side stand-in.
public class AppServicesTests : GameTest
{
    /// <summary>
    /// Counts by prefix, so "ShowInterstitialAdForTag" counts calls with any argument, while
    /// "ShowInterstitialAdForTag(Interstitial)" counts only calls with that one.
    /// </summary>
    private static int Java(string call)
    {
        return AndroidJavaObject.Calls.Count(c => c.StartsWith("[Java] " + call));
    }

    /// <summary>
    /// Pairs are written "key#%#value" and matched as substrings in any order; the comma after the
    /// event name keeps "level_start" from matching an event such as "level_start_x".
    /// </summary>
    private static bool Tracked(string eventName, params string[] pairs)
    {
        return AndroidJavaObject.Calls.Any(c => c.StartsWith("[Java] AnalyticsCustom(" + eventName + ",")
            && pairs.All(p => c.Contains(p)));
    }

    // The Java side calling back into the application object.
    private static void JavaReports(string method, string message = "")
    {
        AndroidJavaObject.UnitySendMessage("GameApplication", method, message);
    }

    /// <summary>
    /// The level is set after boot and then the log is cleared, so the counts in each test start at
    /// zero; level 3 passes the interstitial's opening level and level 2 does not, as the
    /// open_level case shows.
    /// </summary>
    private static GameManager BootAtLevel(int level)
    {
        Boot();
        GameManager gm = GameManager.getInstance();
        gm.CurrentLevel = level;
        AndroidJavaObject.Calls.Clear();
        return gm;
    }

    [Fact]
    public void InterstitialShowsWhenAllowedCallsBackOnHideThenCoolsDown()
    {
        GameManager gm = BootAtLevel(3);
        AndroidJavaObject.SetAnswer("IsInterstitialAdAvailableForTag", true);
        int done = 0;

        // The callback waits for Java's OnDidHideAd, so done is still 0 right after the show.
        gm.ShowInterstitial(GameManager.eAdsTag.inter_end, () => done++);
        Assert.Equal(0, done);
        Assert.Equal(1, Java("ShowInterstitialAdForTag(Interstitial)"));
        Assert.True(Tracked("ohayoo_game_show_end", "result#%#success"));
        JavaReports("OnDidHideAd");
        Assert.Equal(1, done);

        // Inside the cooldown the ad is not shown: the callback runs at once, and the event
        // carries result cd with this tag.
        gm.ShowInterstitial(GameManager.eAdsTag.inter_die, () => done++);
        Assert.Equal(2, done);
        Assert.Equal(1, Java("ShowInterstitialAdForTag"));
        Assert.True(Tracked("ohayoo_game_show_end", "ad_position#%#inter_die", "result#%#cd"));

        // the interval (60 s) has passed
        PlayerPrefs.SetString("ad_inter_CD", DateTime.Now.AddSeconds(-61).Ticks.ToString());
        // ad_inter_CD holds the DateTime ticks of the last show, so moving it 61 s back lets this
        // request through as the second Java show.
        gm.ShowInterstitial(GameManager.eAdsTag.inter_die, () => done++);
        Assert.Equal(2, Java("ShowInterstitialAdForTag"));
    }

    [Theory]
    [InlineData("open_level")]
    [InlineData("state")]
    [InlineData("java")]
    public void InterstitialRefusedCallsBackAndTracksFailed(string refusal)
    {
        // Each case removes one condition: level 2 is below the opening level, state 0 switches
        // the ad off, and in the java case availability is never answered true. All three call
        // back at once and track failed.
        GameManager gm = BootAtLevel(refusal == "open_level" ? 2 : 3);
        if (refusal != "java") AndroidJavaObject.SetAnswer("IsInterstitialAdAvailableForTag", true);
        if (refusal == "state") gm.mAdsJson["ad_inter"]["state"] = 0;
        int done = 0;

        gm.ShowInterstitial(GameManager.eAdsTag.inter_end, () => done++);

        Assert.Equal(1, done);
        Assert.Equal(0, Java("ShowInterstitialAdForTag"));
        Assert.True(Tracked("ohayoo_game_show_end", "result#%#failed"));
    }

    [Fact]
    public void RewardedAdRewardsOnlyWhenTheJavaSideReportsTheReward()
    {
        BootAtLevel(1);
        bool? result = null;
        // With no availability answer, the callback gets false at once and no show is requested.
        PopupPanel.ShowRewardedAd(GameManager.eAdsTag.ad_reward_game_continue, r => result = r);
        Assert.False(result);
        Assert.Equal(0, Java("ShowIncentivizedAdForTag"));

        AndroidJavaObject.SetAnswer("IsIncentivizedAdAvailableForTag", true);
        result = null;
        PopupPanel.ShowRewardedAd(GameManager.eAdsTag.ad_reward_game_continue, r => result = r);
        Assert.Equal(1, Java("ShowIncentivizedAdForTag(Incentivized)"));
        // A reward report followed by the hide gives true.
        JavaReports("OnDidCompleteAdRewards");
        JavaReports("OnDidHideAd");
        Assert.True(result);

        // closed early: no reward report, the answer comes after the 2 s wait for one
        result = null;
        PopupPanel.ShowRewardedAd(GameManager.eAdsTag.ad_reward_game_continue, r => result = r);
        JavaReports("OnDidHideAd");
        Assert.Null(result);
        Run(2.1f);
        Assert.False(result);
    }

    [Fact]
    public void RewardedNativeAndBannerFollowTheirAdsRules()
    {
        GameManager gm = BootAtLevel(1);
        AndroidJavaObject.SetAnswer("IsNativeAdReady", true);

        // A reward tag is allowed at level 1, but inter_end is refused unless the second argument
        // is true; the native ad and the banner are both held back at level 1 and allowed at level
        // 2.
        Assert.True(gm.GetCanRewardAds(GameManager.eAdsTag.ad_reward_game_cash));
        Assert.False(gm.GetCanRewardAds(GameManager.eAdsTag.inter_end));
        Assert.True(gm.GetCanRewardAds(GameManager.eAdsTag.inter_end, true));
        Assert.False(gm.CanShowNativeAd(GameManager.eAdsTag.inter_end));
        gm.ShowBanner();
        Assert.Equal(0, Java("ShowBanner"));

        gm.CurrentLevel = 2;
        Assert.True(gm.CanShowNativeAd(GameManager.eAdsTag.inter_end));
        gm.ShowBanner();
        Assert.Equal(1, Java("ShowBanner(false, Banner)"));

        // Setting state to 0 in the live ads JSON refuses that tag straight away, and after
        // HideNativeAd the native ad is refused even at level 2.
        gm.mAdsJson["ad_reward_game_cash"]["state"] = 0;
        Assert.False(gm.GetCanRewardAds(GameManager.eAdsTag.ad_reward_game_cash));
        gm.HideNativeAd();
        Assert.False(gm.CanShowNativeAd(GameManager.eAdsTag.inter_end));
    }

    [Fact]
    public void RemoteParametersFromTheJavaSideReplaceTheAdsSettingsAndFlags()
    {
        GameManager gm = BootAtLevel(1);
        // 3 comes from the local ads settings; the remote JSON's GameController section replaces
        // it with 7, top-level keys become remote flags, and a key absent from the JSON gives the
        // default passed in.
        Assert.Equal(3f, gm.GC_AdsBtnShowTime);

        JavaReports("OnGetRemoteParamsCompleted", "{\"GameController\": {\"AdsBtnShowTime\": 7}, \"cheating\": false}");

        Assert.True(gm.RemoteParamsIsRefresh);
        Assert.Equal(7f, gm.GC_AdsBtnShowTime);
        Assert.False(GameApplication.Instance.GetRemoteBool("cheating", true));
        Assert.True(GameApplication.Instance.GetRemoteBool("absent", true));
    }

    [Fact]
    public void RemoveAdsHoldsOnlyAfterTheJavaSideReportsThePurchase()
    {
        GameApplication app = Boot();
        GameManager gm = GameManager.getInstance();
        int removed = 0;

        // The first field of the OnIapPurchased report says whether the buy succeeded; a false
        // report closes the waiting dialog after a frame and tracks False, but neither calls back
        // nor disables ads.
        gm.RemoveAds(() => removed++);
        Assert.Equal(1, Java("RequestBuy(removeads)"));
        Assert.NotNull(GameObject.Find("WaittingDialog"));
        Run(0.1f);
        Assert.False(app.AdsDisable);
        JavaReports("OnIapPurchased", "false#%#removeads#%#");
        Run(0.1f);
        Assert.Null(GameObject.Find("WaittingDialog"));
        Assert.False(app.AdsDisable);
        Assert.True(Tracked("UEvent_NoAds", "result#%#False"));

        gm.RemoveAds(() => removed++);
        JavaReports("OnIapPurchased", "true#%#removeads#%#receipt");
        // Only the successful report calls back, so removed is 1 after both requests.
        Assert.Equal(1, removed);
        Assert.True(app.AdsDisable);

        // After a reset and a reboot the purchase still holds: the interstitial is not shown, and
        // RemoveAds makes no new buy request.
        EngineLoop.Reset();
        GameManager.Clear();
        gm = BootAtLevel(3);
        AndroidJavaObject.SetAnswer("IsInterstitialAdAvailableForTag", true);
        Assert.True(GameApplication.Instance.AdsDisable);
        gm.ShowInterstitial(GameManager.eAdsTag.inter_end, () => { });
        gm.RemoveAds();
        Assert.Equal(0, Java("ShowInterstitialAdForTag"));
        Assert.Equal(0, Java("RequestBuy"));
    }

    [Fact]
    public void RestoreWithNoPurchaseRestoresNothing()
    {
        GameApplication app = Boot();
        bool restored = false;
        // With nothing bought, the callback does not run and the restore is tracked as False.
        GameManager.getInstance().Restore(() => restored = true);
        Assert.False(restored);
        Assert.False(app.AdsDisable);
        Assert.True(Tracked("UEvent_Restore", "result#%#False"));
    }

    [Fact]
    public void TrackAddsLevelAbtAndAppTagAndCashFlowIsTracked()
    {
        // GetTag is answered before boot; Track adds level, level_name, ABT and AppTag to the
        // pairs the caller gives.
        AndroidJavaObject.SetAnswer("GetTag", "tagA");
        GameManager gm = BootAtLevel(4);
        gm.Track("level_start", "from", "home");
        Assert.True(Tracked("level_start", "from#%#home", "level#%#4", "level_name#%#4",
            "ABT#%#" + ABTestManager.abtValue, "AppTag#%#tagA"));

        gm.SetCashCount(100);
        // Spending 30 out of 100 is tracked with addorreduce 0, the change as a positive 30 and 70
        // left.
        gm.AddCashCount(-30, "upgrade");
        Assert.Equal(70, gm.GetCashCount());
        Assert.True(Tracked("ohayoo_game_moneyflow", "moneytype#%#cash", "addorreduce#%#0", "mchange#%#30",
            "moneyleft#%#70", "reason#%#upgrade"));
    }

    [Fact]
    public void LosingFocusSchedulesTheThreeNotifications()
    {
        Boot();
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // Notifications are written to the console, so output is captured here and put back in
        // finally even if SetFocus throws.
        Console.SetOut(log);
        try
        {
            EngineLoop.SetFocus(true);
            // This gain and loss of focus together yield two clears, and losing focus adds three
            // notifications 1, 3 and 4 days ahead (86400, 259200 and 345600 s).
            EngineLoop.SetFocus(false);
        }
        finally
        {
            Console.SetOut(console);
        }
        // Lines are trimmed because splitting on '\n' leaves any '\r' and spacing on them.
        string[] lines = log.ToString().Split('\n').Select(l => l.Trim()).ToArray();

        Assert.Equal(2, lines.Count(l => l == "ClearAllLocalNotifications"));
        string[] added = lines.Where(l => l.StartsWith("AddLocalNotification:")).ToArray();
        Assert.Equal(new[]
        {
            "AddLocalNotification:" + StringTemplate.Tem("@9001").text + "  wait:86400s",
            "AddLocalNotification:" + StringTemplate.Tem("@9002").text + "  wait:259200s",
            "AddLocalNotification:" + StringTemplate.Tem("@9003").text + "  wait:345600s",
        }, added);
    }

    [Fact]
    public void EffectPlaysTheTemplateClipWithItsLoopDelayAndVolume()
    {
        Boot();
        // Fields are split by "%^%" as key, path, delay, volume and loop, as the asserts read them
        // back; the clip takes its name "hit" from the path.
        SoundTemplate.SetSerializeCsv("hit%^%Sounds/hit%^%0.5%^%0.3%^%true");

        SampleSound2D.PlayEffect("hit");
        AudioSource source = SampleSound2D.QueryEffect("hit");
        Assert.Equal("hit", source.clip.name);
        Assert.True(source.loop);
        Assert.Equal(0.3f, source.volume);
        Assert.True(SampleSound2D.IsEffectPlaying("hit"));
        SampleSound2D.OnKey2Audio("hit", out string clip, out bool loop, out float delay, out float volume);
        Assert.Equal(0.5f, delay);
        // Stops the looping effect so it does not keep playing into later tests.
        SampleSound2D.StopAllEffect();
    }

    [Fact]
    public void BackgroundFadesInAndMuteFlagsPersistAndMuteThePlayingSources()
    {
        GameApplication app = Boot();
        // Rows are joined by "%-%" and a newline; music loops at volume 0.6 and hit does not loop.
        SoundTemplate.SetSerializeCsv("music%^%Sounds/music%^%0%^%0.6%^%true%-%\nhit%^%Sounds/hit%^%0%^%1%^%false");
        // Both mute flags start off, whatever earlier tests left.
        SampleSound2D.IsSoundEffectMute = false;
        SampleSound2D.IsBackgroundMute = false;

        SampleSound2D.PlayBackground("music");
        SampleSound2D.PlayEffect("hit");
        Run(1.1f);
        AudioSource music = app.GetComponentsInChildren<AudioSource>().Single(s => s.isPlaying && s.clip.name == "music");
        Assert.True(music.loop);
        Assert.Equal(0.6f, music.volume, 3);

        // Setting the flags mutes sources that are already playing, not only later ones.
        SampleSound2D.IsBackgroundMute = true;
        SampleSound2D.IsSoundEffectMute = true;
        Assert.True(music.mute);
        Assert.True(SampleSound2D.QueryEffect("hit").mute);

        EngineLoop.Reset();
        // The flags read back from PlayerPrefs as 1 after the reset, and are then cleared so later
        // tests start unmuted.
        Assert.Equal(1, PlayerPrefs.GetInt("IsBackgroundMute"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsSoundEffectMute"));
        SampleSound2D.IsSoundEffectMute = false;
        SampleSound2D.IsBackgroundMute = false;
        SampleSound2D.StopAllEffect();
    }

    [Fact]
    public void VibrationFlagPersistsAndGatesTheTaptic()
    {
        GameApplication app = Boot();
        // Vibration is on after a first boot; switching it off survives a reset and reboot, after
        // which a Heavy impact makes no TapticImpact call of any kind.
        Assert.True(app.IsTapticImpactOpened);
        app.TapticImpact(YHApplication.TapticImpactType.Light);
        Assert.Equal(1, Java("TapticImpactLight()"));

        app.IsTapticImpactOpened = false;
        EngineLoop.Reset();
        GameManager.Clear();
        app = Boot();
        Assert.False(app.IsTapticImpactOpened);
        app.TapticImpact(YHApplication.TapticImpactType.Heavy);
        Assert.Equal(0, Java("TapticImpact"));
    }
}
