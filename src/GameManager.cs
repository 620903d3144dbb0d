/*
 * Holds the game's shared runtime state in a lazily created singleton. It routes level, currency,
 * time-scale, effect, analytics and ad requests either to the registered scene objects or to
 * GameApplication. getInstance builds the object once, runs InitData to load the saved level and
 * cheat flag, then RefreshAdsJson to load the bundled ad config; RefreshRemoteParams can later
 * replace that config with remote JSON. The ad gates read per-slot entries (state, open_level,
 * interval) from mAdsJson against CurrentLevel and stored cooldown stamps. Interstitial decisions
 * are reported through TrackAd into Track, which stamps level and A/B data on each event. Level,
 * cash and diamond values persist in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.Events;
using LitJson;

public class GameManager
{
    /// <summary>
    /// Created on the first getInstance call; Clear drops it, so the next getInstance re-runs
    /// InitData and RefreshAdsJson from saved data.
    /// </summary>
    private static GameManager sInstance;
  //场景
    private GameScene mGameScene;
    private EditorScene mEditorScene;
    private CharacterScene mCharacterScene;

    //运行时数据
    public bool IsGameMode = false;//记录游戏模式 还是编辑模式
    public bool IsGetWWWAdsInfo = false;//标记是否已经从远程获取广告参数
    /// <summary>
    /// Keyed by ad slot name. It is null until RefreshAdsJson runs, and RefreshRemoteParams
    /// replaces it as a whole rather than merging into it.
    /// </summary>
    public JsonData mAdsJson;//广告开关配置JSON

    public bool RemoteParamsIsRefresh = false;//远程参数已获取到，远程配置最高优先级。

    public bool IsFreeAll = false;        //是否是免费
    public int CurrentLevel = 1;            //当前关卡
    public bool IsDie = false;                //游戏是否已经死亡
    public bool IsFinish = false;            //是否已经过关
    public bool FB_COUNTYR_IS_CN = false;    //是否是CN地区
    /// <summary>
    /// Filled by RefreshCloudParams from the GameController entry each time the ad config is loaded
    /// or replaced.
    /// </summary>
    public float GC_AdsBtnShowTime = 0;    //广告按钮显示时间


    public int mRebornCount = 0;        //记录用户已经复活多少次
    public bool IsSlowTime = false;        //是否是慢镜头状态

    #region Track
    public enum eTrackAdBehavior
    {
        ohayoo_game_button_show,   //复活或者其他入口出现
        ohayoo_game_button_click,  //按钮或者入口点击
        ohayoo_game_ad_click,      //广告点击
        ohayoo_game_show,          //广告开始展示
        ohayoo_game_show_end       //广告展示结束
    }

    public enum eTrack_ad_position_type
    {
        currency = 1,   //货币
        revive = 2,     //复活
        interend = 3,   //结束
        interdie = 4,   //重新开始
        key = 5,        //开宝箱
    }

    /// <summary>
    /// Maps an ad tag to its tracking position type. Tags not listed in the switch (none,
    /// banner_game) fall back to currency, so the result always lies in 1..5. For example,
    /// ad_reward_game_cash gives currency.
    /// </summary>
    public eTrack_ad_position_type AdsTag2AdType(eAdsTag tag)
    {
        eTrack_ad_position_type result = eTrack_ad_position_type.currency;
        switch (tag)
        {
            case eAdsTag.ad_reward_game_continue:
                result = eTrack_ad_position_type.revive;
                break;
            case eAdsTag.inter_end:
                result = eTrack_ad_position_type.interend;
                break;
            case eAdsTag.inter_die:
                result = eTrack_ad_position_type.interdie;
                break;
            case eAdsTag.ad_reward_game_key:
                result = eTrack_ad_position_type.key;
                break;
            case eAdsTag.ad_reward_game_cash:
            case eAdsTag.ad_reward_game_finishCash:
                result = eTrack_ad_position_type.currency;
                break;
        }
        return result;
    }

    public string AdType2Description(eTrack_ad_position_type type)
    {
        // The array is indexed by enum value minus one because the enum starts at 1, so the array
        // order must match the enum: revive (2) reads index 1.
        return new string[]
        {
            "货币",
            "复活",
            "结束",
            "重玩",
            "钥匙",
        }[(int)type - 1];
    }
    #endregion

    //getter
    public static GameManager getInstance()
    {
        if (sInstance == null)
        {
            sInstance = new GameManager();
            // sInstance is assigned before InitData runs, so any getInstance call reached during
            // initialisation gets this same object. The ad config loads after the level data.
            sInstance.InitData();
            sInstance.RefreshAdsJson();
        }
        return sInstance;
    }
    public static void Clear()
    {
        sInstance = null;
    }

    #region Ads
    public void RefreshAdsJson()
    {
        // Loads the bundled Resources/AdsControl/Ads file only when no config is held yet, so it
        // never overwrites remote JSON applied earlier. RefreshCloudParams then requires a
        // GameController entry in that file.
        if (mAdsJson == null)
        {
            mAdsJson = JsonMapper.ToObject(Resources.Load<TextAsset>("AdsControl/Ads").text);
            RefreshCloudParams();
        }
    }
    public void RefreshAdsJson(string str)
    {
    }

    public JsonData GetAdsInfo(string name)
    {
        // Callers that may meet a slot missing from the config check mAdsJson.Keys first, as
        // GetCanNativeAds and GetCanRewardAds do.
        return mAdsJson[name];
    }

    public bool GetDefaultBool(string key)
    {
        // Returns false when the key is absent; the && short-circuit keeps the indexer from being
        // read for a missing key.
        return mAdsJson.Keys.Contains(key) && (bool)mAdsJson[key];
    }
    #endregion

    #region Game
    ///<summary>
    ///初始化游戏需要的所有信息
    ///</summary>
    private void InitData()
    {
        //读取当前关卡
        CurrentLevel = GetLevelIndex();
        // Mirrors the loaded level to the native side under play_lev. NextLevel repeats this on
        // every advance.
        GameApplication.Instance.SetKeyValue2NativeCode("play_lev", CurrentLevel.ToString());

        //初始化作弊模式
        IsFreeAll = PlayerPrefs.GetInt("cheatingState", 0) == 1;

        mRebornCount = 0;
        IsDie = false;
        IsFinish = false;
    }

    /// <summary>
    /// With resetAll false, the revive count carries over into the retried run. Clearing IsDie and
    /// IsFinish re-opens the GameDie and GameFinish gates.
    /// </summary>
    public void ResetGameData(bool resetAll)
    {
        if (resetAll)
        {
            mRebornCount = 0;
        }
        IsDie = false;
        IsFinish = false;
    }

    //设置和获取游戏场景的方法
    public void SetGameScene(GameScene gs)
    {
        IsGameMode = true;
        mGameScene = gs;
    }
    public GameScene GetGameScene()
    {
        return mGameScene;
    }
    //编辑器
    public void SetEditorScene(EditorScene es)
    {
        IsGameMode = false;
        mEditorScene = es;
    }
    public EditorScene GetEditorScene()
    {
        return mEditorScene;
    }
    //形象
    public void SetCharacterScene(CharacterScene cs)
    {
        mCharacterScene = cs;
    }
    public CharacterScene GetCharacterScene()
    {
        return mCharacterScene;
    }

    public void AddKnifeItem2WorldMap(WorldItem item)
    {
        // Uses the game scene when one is set, otherwise the editor scene; with neither set, the
        // item is not added anywhere.
        if (mGameScene)
            mGameScene.ccMapRoot_GameWorldMap.AddKnifeItem(item);
        else if (mEditorScene)
            mEditorScene.ccMapRoot_GameWorldMap.AddKnifeItem(item);
    }

    //获取当前关卡数
    public int GetLevelIndex()
    {
        // Returns 1 when no level has been saved yet.
        return PlayerPrefs.GetInt("LevelIndex", 1);
    }

    /// <summary>
    /// Unlike NextLevel, this saves the level without sending play_lev to the native side.
    /// </summary>
    public void SetLevelIndex(int idx)
    {
        CurrentLevel = idx;
        PlayerPrefs.SetInt("LevelIndex", CurrentLevel);
    }

    //设置下一关
    public void NextLevel()
    {
        CurrentLevel++;
        GameApplication.Instance.SetKeyValue2NativeCode("play_lev", CurrentLevel.ToString());
        PlayerPrefs.SetInt("LevelIndex", CurrentLevel);
    }

    /// <summary>
    /// Wraps levels beyond MaxLevel back into 1..MaxLevel so content repeats. With MaxLevel 50,
    /// level 120 gives 120 % 50 = 20, and level 100 gives 0, which is mapped to 50. Levels at or
    /// below MaxLevel are returned unchanged.
    /// </summary>
    public int GetFakeLevelIndex()
    {
        int level = CurrentLevel;
        int maxLevel = (int)GlobalTemplate.Tem("MaxLevel").value;
        if (level > maxLevel)
        {
            level = level % maxLevel;
            level = level == 0 ? maxLevel : level;
        }
        return level;
    }

    public LevelTemplate GetCurrentLevelTemplate()
    {
        var level = GetFakeLevelIndex();
        // D3 pads to three digits, so wrapped level 7 looks up template Lv007.
        return LevelTemplate.Tem(string.Format("Lv{0:D3}", level));
    }

    /// <summary>
    /// IsDie and IsFinish act as a shared latch: whichever of GameDie or GameFinish runs first
    /// wins, and later calls to either do nothing until ResetGameData clears both flags. It calls
    /// mGameScene without a null check, so SetGameScene must have run.
    /// </summary>
    public void GameDie(float delay)
    {
        if (IsDie || IsFinish)
            return;
        IsDie = true;
        mGameScene.GameDie(delay);
    }

    public void GameFinish(float delay)
    {
        if (IsFinish || IsDie)
            return;
        IsFinish = true;
        mGameScene.GameFinish(delay);
    }

    /// <summary>
    /// 转场动画
    /// </summary>
    /// <param name="playTime">播放几圈</param>
    /// <param name="delay">动画时间</param>
    public void DoRoundCamera(float playTime, float delay)
    {
        // Skipped when no game scene is registered. PlayCameraEffect and StopCameraEffect below
        // have no such check.
        if(mGameScene)
            mGameScene.DoRoundCamera(playTime, delay);
    }

    public void ResumeRoundCamera()
    {
        if (mGameScene)
            mGameScene.ResumeRoundCamera();
    }

    public void PlayCameraEffect()
    {
        mGameScene.PlayCameraEffect();
    }

    public void StopCameraEffect()
    {
        mGameScene.StopCameraEffect();
    }

    /// <summary>
    /// Tweens to the given rate over the given duration, starting immediately.
    /// </summary>
    public void SlowTime(float rate, float duration)
    {
        SetTimeScale(rate, duration, 0f);
    }

    public void ResumeTimeScale()
    {
        // Kills the tween before writing 1 so that a running tween cannot overwrite the restored
        // scale on its next update.
        KillTimeScale();
        IsSlowTime = false;
        Time.timeScale = 1;
    }

    public void KillTimeScale()
    {
        DOTween.Kill("SetTimeScale");
    }

    /// <summary>
    /// Only one time-scale tween exists at a time, because any earlier one with the same id is
    /// killed first. IsSlowTime stays true until this tween completes or ResumeTimeScale runs.
    /// SetUpdate(true) drives the tween on unscaled time; since it changes Time.timeScale itself, a
    /// scaled tween heading toward 0 would slow itself down. On completion the flag clears and
    /// sound 9019 plays.
    /// </summary>
    public void SetTimeScale(float timeScale, float duration = 0.3f, float delay = 0f)
    {
        IsSlowTime = true;
        KillTimeScale();
        DOTween.To(() => Time.timeScale, (v) => Time.timeScale = v, timeScale, duration).
                        SetDelay(delay).SetEase(Ease.Linear).SetUpdate(true).SetId("SetTimeScale").OnComplete(delegate
                        {
                            IsSlowTime = false;
                            SampleSound2D.PlayEffect("9019");
                        });
    }

    //增加现金，addtion为负的情况是消耗
    public void AddCashCount(int addtion, string source)
    {
        // Reads, adjusts and writes the stored balance, storing the result without clamping.
        // Tracking sends direction 0 for negative amounts and 1 otherwise, including zero, along
        // with the absolute change. Example: 100 cash with addtion -30 stores 70 and tracks change
        // 30, left 70.
        int count = GetCashCount();
        count += addtion;
        SetCashCount(count);
        TrackCurrency("cash", addtion < 0 ? 0 : 1, Mathf.Abs(addtion), count, source);
    }

    //直接设置现金
    public void SetCashCount(int count)
    {
        PlayerPrefs.SetInt("CashCount", count);
    }

    //获取现金
    public int GetCashCount()
    {
        return PlayerPrefs.GetInt("CashCount", 0);
    }

    /// <summary>
    /// Spawns the cash particle at the parent's origin and aims it at the game scene's cash
    /// background, or the character scene's when no game scene is set. The object is destroyed
    /// after 3 seconds.
    /// </summary>
    public void FlyCash(Transform parentTransform)
    {
        GameObject go = YHUtils.Instantiate("Effect/Currency/cash", parentTransform);
        go.transform.localPosition = Vector3.zero;
        if(mGameScene)
            go.GetComponent<ParticleSystemTarget>().Target = mGameScene.ccCashBgTransform;
        else if (mCharacterScene)
            go.GetComponent<ParticleSystemTarget>().Target = mCharacterScene.ccCashBgTransform;
        go.GetComponent<ParticleSystem>().Play();
        Object.Destroy(go, 3);
    }
    //增加现金特效
    public void ShowCashAddtionAction(int addtion, float duration, float delay)
    {
        // Only animates the displayed number, counting up from the stored balance to balance plus
        // addtion through mGameScene.RefreshCash; AddCashCount writes the stored value. Example:
        // balance 100 and addtion 50 count the display from 100 to 150. Unscaled update keeps it
        // running during slow motion.
        int cur = GetCashCount();
        int v = cur + addtion;
        DOTween.To(() => cur, (a) =>
        {
            cur = a;
            mGameScene.RefreshCash(cur);
        }, v, duration).SetUpdate(true).SetEase(Ease.Linear).SetDelay(delay);
    }
    public void ShowDiamondAddtionAction(int addtion, float duration, float delay)
    {

    }

    /// <summary>
    /// Same read-adjust-write and tracking flow as AddCashCount, but for the diamond balance.
    /// </summary>
    public void AddDiamondCount(int addtion, string source)
    {
        int count = GetDiamondCount();
        count += addtion;
        SetDiamondCount(count);
        TrackCurrency("diamond", addtion < 0 ? 0 : 1, Mathf.Abs(addtion), count, source);
    }
    //直接设置钻石
    public void SetDiamondCount(int count)
    {
        PlayerPrefs.SetInt("DiamondCount", count);
    }
    //获取钻石
    public int GetDiamondCount()
    {
        return PlayerPrefs.GetInt("DiamondCount", 0);
    }
    public void FlyDiamond(Transform parentTransform, bool refreshCount)
    {
    }
    public void FlyDiamondByPos(Transform posTrans, bool refreshCount)
    {
    }
    #endregion
    public void TapticImpact(YHApplication.TapticImpactType tapticImpactType)
    {
        // Returns immediately when haptics are switched off in GameApplication.
        if (!GameApplication.Instance.IsTapticImpactOpened)
            return;
        switch (tapticImpactType)
        {
            case YHApplication.TapticImpactType.Light:
                {

                }
                break;
            case YHApplication.TapticImpactType.Medium:
                {

                }
                break;
            case YHApplication.TapticImpactType.Heavy:
                {
                }
                break;
        }
        TapticImpactOnAndroid();
    }

    public void TapticImpactOnAndroid()
    {
    }

    /// <summary>
    /// Without an event token, this adds level, level_name (both the unwrapped CurrentLevel), ABT
    /// and AppTag to the caller's dictionary and sends it as a custom event. With a token, the
    /// parameters are not sent; only the name and token go out.
    /// </summary>
    public void Track(string eventName, Dictionary<string, object> parameters, string eventToken = null)
    {
        if (eventToken == null)
        {
            parameters["level"] = CurrentLevel;
            parameters["level_name"] = CurrentLevel;
            parameters["ABT"] = ABTestManager.abtValue;
            parameters["AppTag"] = GameApplication.Instance.appTag;

            GameApplication.Instance.AnalyticsCustom(eventName, parameters);
            return;
        }
        GameApplication.Instance.AnalyticsCustomWithEventToken(eventName, eventToken);
    }

    /// <summary>
    /// Builds a fresh dictionary, so the fields Track adds do not leak into any shared object.
    /// </summary>
    public void Track(string eventName, string key, object value)
    {
        Track(eventName, new Dictionary<string, object>()
        {
            {
                key, value
            }
        });
    }

    public void Track(string eventName)
    {
        Track(eventName, new Dictionary<string, object>());
    }

    //战斗数值，即外部所说的货币
    public void TrackCurrency(string type, int addOrReduce, int mChange, int left, string reason)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        //货币类型
        parameters["moneytype"] = type;
        //增加/消耗 0:消耗,1:增加
        parameters["addorreduce"] = addOrReduce;
        //战斗数值的数量
        parameters["mchange"] = mChange;
        //变动后的战斗数值剩余数量
        parameters["moneyleft"] = left;
        //原因
        parameters["reason"] = reason;
        Track("ohayoo_game_moneyflow", parameters);
    }

    /// <summary>
    /// Applies the remote JSON only when GameApplication returns one. The whole config is replaced,
    /// so the remote data must also carry GameController and every slot the gates read.
    /// </summary>
    public void RefreshRemoteParams()
    {
        JsonData jsonData = GameApplication.Instance.GetRemoteOriginalJsonData();
        if (jsonData != null)
        {
            RemoteParamsIsRefresh = true;
            mAdsJson = jsonData;
            RefreshCloudParams();
        }
    }
    
    /// <summary>
    /// 刷新云返回值
    /// </summary>
    public void RefreshCloudParams()
    {
        JsonData jd = GetAdsInfo("GameController");
        GC_AdsBtnShowTime = float.Parse(jd["AdsBtnShowTime"].ToString());
    }

    /// <summary>
    /// The banner shows only when state is nonzero and open_level is at or below CurrentLevel; with
    /// open_level 3, levels 1 and 2 get no banner. When shown, any current banner is hidden before
    /// the native show call.
    /// </summary>
    public void ShowBanner()
    {
        bool result = true;
        if ((int)(GetAdsInfo("Banner")["state"]) == 0)
        {
            result = false;
        }
        if (((int)GetAdsInfo("Banner")["open_level"]) > CurrentLevel)
        {
            result = false;
        }
        if (result)
        {
            HideBanner();
            GameApplication.Instance.ShowBanner(false);
        }
    }
    public void HideBanner()
    {
        GameApplication.Instance.HideBanner();
    }
    /// <summary>
    /// Invokes the callback exactly once on each path here: at once when the gate refuses or no ad
    /// is loaded, or from the close delegate after the ad plays. The cooldown restarts only after a
    /// shown ad, keyed by the default name, so A/B variants share one cooldown. The success
    /// show-end event is sent when the ad is available, before it plays.
    /// </summary>
    public void ShowInterstitial(eAdsTag adsTag, System.Action callback)
    {
        string defaultName = GetInterstitialAdsDefault();
        string nameWithABT = GetInterstitialAdsNameWithABT();
        if (!GetCanInterstitialAds(adsTag, nameWithABT, defaultName))
        {
            callback.Invoke();
            return;
        }
        TrackAdShow(adsTag);
        if (GameApplication.Instance.IsInterstitialAdAvailable())
        {
            SendInterstitialAdsSuccess(adsTag);
            GameApplication.Instance.ShowInterstitialAd(delegate
            {
                SetInterstitialAdsNextCD(defaultName);
                callback.Invoke();
            });
            return;
        }
        SendInterstitialAdsFail(adsTag);
        callback.Invoke();
    }

    public string GetInterstitialAdsDefault()
    {
        return "ad_inter";
    }

    /// <summary>
    /// Uses the entry for the current A/B group, ad_inter_ followed by the group, when the config
    /// has one; otherwise it uses plain ad_inter.
    /// </summary>
    public string GetInterstitialAdsNameWithABT()
    {
        string defaultName = GetInterstitialAdsDefault();
        string value = defaultName + "_" + ABTestManager.Get();
        if (mAdsJson.Keys.Contains(value))
        {
            return value;
        }
        return defaultName;
    }

    /// <summary>
    /// Every check runs without an early return, and any one of them blocks the ad: state 0,
    /// open_level above CurrentLevel, the cooldown key with the configured interval, or ads removed
    /// by purchase. A cooldown block is reported once as cd. Any other block is reported as failed,
    /// so cooldown refusals are not counted as failures.
    /// </summary>
    public bool GetCanInterstitialAds(eAdsTag adsTag, string nameWithABT, string defaultName)
    {
        bool result                              = true;
        //用于埋点 正在播放广告 or 未达到条件未播放不应算做广告播放失败
        bool isCD                                = false;
        JsonData data                            = GetAdsInfo(nameWithABT);
        if ((int)data["state"] == 0)
        {
            result = false;
        }
        if ((int)data["open_level"] > CurrentLevel)
        {
            result = false;
        }
        float interval = float.Parse(data["interval"].ToString());
        if (!ZJHelper.GetTimeIsOut(defaultName + "_CD", interval))
        {
            result = false;
            isCD                                 = true;
            SendInterstitialAdsCd(adsTag);
        }
        if (GameApplication.Instance.AdsDisable)        //是否购买了去广告
        {
            result = false;
        }
        if (!isCD && !result)
        {
            SendInterstitialAdsFail(adsTag);
        }
        return result;
    }

    public void SetInterstitialAdsNextCD(string adsName)
    {
        ZJHelper.SetNowTime(adsName + "_CD");
    }

    public void SendInterstitialAdsFail(eAdsTag adsTag)
    {
        TrackAdShowEnd(adsTag, "failed");
    }

    public void SendInterstitialAdsSuccess(eAdsTag adsTag)
    {
        TrackAdShowEnd(adsTag, "success");
    }

    public void SendInterstitialAdsCd(eAdsTag adsTag)
    {
        TrackAdShowEnd(adsTag, "cd");
    }

    public string GetNativeAdsDefault(eAdsTag adsTag)
    {
        return "ad_native";
    }

    public string GetNativeAdsNameWithABT(eAdsTag adsTag)
    {
        string defaultName = GetNativeAdsDefault(adsTag);
        string value = defaultName + "_" + ABTestManager.Get();
        if (mAdsJson.Keys.Contains(value))
        {
            return value;
        }
        return defaultName;
    }

    /// <summary>
    /// Returns defaultAuthority (false unless given) when the config lacks the slot.
    /// GetNativeAdsDefault ignores the tag, so all native tags share one entry. The NativeAdsCD
    /// stamp is set by HideNativeAd, so the interval counts from the moment the ad was hidden.
    /// </summary>
    public bool GetCanNativeAds(eAdsTag adsTag, bool defaultAuthority = false)
    {
        bool result = true;
        string nameWithABT = GetNativeAdsNameWithABT(adsTag);
        if (!mAdsJson.Keys.Contains(nameWithABT))
        {
            return defaultAuthority;
        }
        JsonData data = GetAdsInfo(nameWithABT);
        if ((int)data["state"] == 0)
        {
            result = false;
        }
        if ((int)data["open_level"] > CurrentLevel)
        {
            result = false;
        }
        float interval = float.Parse(data["interval"].ToString());
        if (!ZJHelper.GetTimeIsOut("NativeAdsCD", interval))
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Looks up the slot by the enum's name, for example ad_reward_game_continue. Unlike
    /// interstitials, there is no cooldown and no removed-ads check.
    /// </summary>
    public bool GetCanRewardAds(eAdsTag adsTag, bool defaultAuthority = false)
    {
        bool result = true;
        if (!mAdsJson.Keys.Contains(adsTag.ToString()))
        {
            return defaultAuthority;
        }
        JsonData data = GetAdsInfo(adsTag.ToString());
        if ((int)data["state"] == 0)
        {
            result = false;
        }
        if ((int)data["open_level"] > CurrentLevel)
        {
            result = false;
        }
        return result;
    }

    #region track ads

    public enum eAdsTag
    {
        none,
        banner_game,                     //游戏banner
        inter_end,                       //通关结束插屏
        inter_die,                       //死亡插屏
        ad_reward_game_finishCash,       //胜利后领取钱
        ad_reward_game_continue,         //继续游戏
        ad_reward_game_key,              //钥匙
        ad_reward_game_cash,             //宝箱翻倍

    }

    /// <summary>
    /// Static, so it survives Clear. OnADWasClicked uses it to attribute a click to the most
    /// recently shown ad.
    /// </summary>
    private static eAdsTag sLastPlayAdsTag;

    public void TrackAdShow(eAdsTag adsTag)
    {
        sLastPlayAdsTag = adsTag;
        GameApplication.Instance.SetKeyValue2NativeCode("rit_scene", "0");
        // Sends the numeric position type, so inter_die is sent as 4.
        GameApplication.Instance.SetKeyValue2NativeCode("rit_scene_describe", ((int)AdsTag2AdType(adsTag)).ToString());
        TrackAd(eTrackAdBehavior.ohayoo_game_show, adsTag);
    }

    public void TrackAdShowEnd(eAdsTag adsTag, string result)
    {
        TrackAd(eTrackAdBehavior.ohayoo_game_show_end, adsTag, result);
    }

    public void TrackAdButtonClick(eAdsTag adsTag)
    {
        TrackAd(eTrackAdBehavior.ohayoo_game_button_click, adsTag);
    }

    public void TrackAd(eTrackAdBehavior behavior, eAdsTag adsTag, string result = "")
    {
        // Only inter_end and inter_die count as interstitial; every other tag, including none and
        // banner_game, is reported as rewarded video. The result field is added only when a
        // non-empty result is passed.
        bool isInter = adsTag == eAdsTag.inter_end || adsTag == eAdsTag.inter_die;
        var parameters = new Dictionary<string, object>();
        parameters["ad_type"] = isInter ? "inter" : "rv";
        parameters["rit_id"] = isInter ? "YOUR_INTER_RIT_ID" : "YOUR_RV_RIT_ID";
        parameters["ad_position"] = adsTag.ToString();
        parameters["ad_position_type"] = AdType2Description(AdsTag2AdType(adsTag));
        if (result != "")
        {
            parameters["result"] = result;
        }
        Track(behavior.ToString(), parameters);
    }

    public void OnADWasClicked()
    {
        TrackAd(eTrackAdBehavior.ohayoo_game_ad_click, sLastPlayAdsTag);
    }
    #endregion

    #region Native
    public bool CanShowNativeAd(eAdsTag adsTag)
    {
        return GetCanNativeAds(adsTag) && GameApplication.Instance.IsNativeAdReady();
    }

    public void ShowNativeAd(eAdsTag adsTag, float posY)
    {
        // Converts posY from canvas units to pixels with the root canvas scale factor and
        // truncates it; posY 200 at scale 1.5 gives 300.
        GameApplication.Instance.ShowNativeAd((int)(YHUtils.RootCanvas.scaleFactor * posY));
    }

    public void HideNativeAd()
    {
        ZJHelper.SetNowTime("NativeAdsCD");
        GameApplication.Instance.HideNativeAd();
    }
    #endregion

    #region RemoveAds
    /// <summary>
    /// Treats the first product in GameApplication's product list as the remove-ads product, so the
    /// order of that list matters.
    /// </summary>
    public static YHApplication.IapProduct noadsIapProduct
    {
        get
        {
            return GameApplication.Instance.IapProdcuts[0];
        }
    }

    /// <summary>
    /// Does nothing when ads are already disabled, and then the callback never runs. Otherwise the
    /// callback runs only on a successful purchase, while the click event is tracked for both
    /// outcomes.
    /// </summary>
    public void RemoveAds(System.Action callback = null)
    {
        if (!GameApplication.Instance.AdsDisable)
        {
            GameApplication.Instance.IapBuy(noadsIapProduct.productId, delegate(bool b, string iapID, string receipt)
            {
                if (b)
                {
                    GameApplication.Instance.DisableAds();
                    if (callback != null)
                    {
                        callback();
                    }
                }
                SendNoAdsClickEvent(b);
            });
        }
    }

    /// <summary>
    /// Disables ads only if the restored ids include the remove-ads product. The tracked result is
    /// true whenever any product was restored, even if it was not that one.
    /// </summary>
    public void Restore(System.Action callback = null)
    {
        GameApplication.Instance.IapRestore(delegate(List<string> ids, List<string> receipts)
        {
            if (ids != null && ids.Contains(noadsIapProduct.productId))
            {
                GameApplication.Instance.DisableAds();
                if (callback != null)
                {
                    callback();
                }
            }
            SendRestoreEvent(ids != null && ids.Count > 0);
        });
    }

    public void SendNoAdsClickEvent(bool result)
    {
        var parameters = new Dictionary<string, object>();
        parameters["result"] = result;
        Track("UEvent_NoAds", parameters);
    }

    public void SendRestoreEvent(bool result)
    {
        var parameters = new Dictionary<string, object>();
        parameters["result"] = result;
        Track("UEvent_Restore", parameters);
    }
    #endregion


    public Vector2 GetUGUIPosition(RectTransform parent, Vector3 p3)
    {
        return Vector2.zero;
    }

    /// <summary>
    /// An empty name falls back to the ErrorDefault effect. pos is applied in world space. A
    /// delayDestroy of 0 or less leaves the object alive. With save set, only the newest particle
    /// system is kept, replacing an earlier one without stopping it.
    /// </summary>
    public Transform PlayEffectEffect(string name, Transform parent, Vector3 pos, float delayDestroy = 0, bool save = false)
    {
        GameObject go;
        if (name == "")
            name = "ErrorDefault";

        go = YHUtils.Instantiate("Effect/"+name, parent);
        go.transform.position = pos;

        if (delayDestroy > 0)
        {
            Object.Destroy(go, delayDestroy);
        }

        if (save)
        {
            mLastEffectEffect = go.GetComponent<ParticleSystem>();
        }

        return go.transform;
    }
    private ParticleSystem mLastEffectEffect;
    /// <summary>
    /// Unity's object truth test also treats a destroyed system as absent, and the reference is
    /// cleared after stopping so a second call does nothing.
    /// </summary>
    public void StopLastEffectEffect()
    {
        if (mLastEffectEffect)
        {
            mLastEffectEffect.Stop();
            mLastEffectEffect = null;
        }
    }

    /// <summary>
    /// Plays the root's particle system and each one found under it; a null or destroyed object is
    /// ignored.
    /// </summary>
    public void PlayEffects(GameObject obj)
    {
        if (!obj) return;
        if(obj.GetComponent<ParticleSystem>())
            obj.GetComponent<ParticleSystem>().Play();
        var particles = obj.GetComponentsInChildren<ParticleSystem>();
        foreach(var particle in particles)
        {
            particle.Play();
        }
    }

    public void StopEffects(GameObject obj)
    {
        if (!obj) return;
        if (obj.GetComponent<ParticleSystem>())
            obj.GetComponent<ParticleSystem>().Stop();
        var particles = obj.GetComponentsInChildren<ParticleSystem>();
        foreach (var particle in particles)
        {
            particle.Stop();
        }
    }

    /// <summary>
    /// Suppresses sound effects once the run has died or finished.
    /// </summary>
    public void PlayEffect(string key)
    {
        if (!IsFinish && !IsDie)
            SampleSound2D.PlayEffect(key);
    }
}
