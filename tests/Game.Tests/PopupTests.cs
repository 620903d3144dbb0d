using LitJson;
using UnityEngine;
using Xunit;

// The popups' prefabs are not written here: what runs without one is PopupPanel's show/hide and its rewarded-ad rule.
public class PopupTests : GameTest
{
    [Fact]
    public void PanelFadesAndScalesInThenHidesAndIsDestroyed()
    {
        var panel = new GameObject("Panel").AddComponent<PopupPanel>();
        panel.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
        var group = panel.GetComponent<CanvasGroup>();
        Assert.Equal(0f, group.alpha);

        Run(0.5f);
        Assert.Equal(1f, group.alpha, 3);
        Assert.Equal(1f, panel.transform.localScale.x, 3);

        panel.Hide();
        Run(0.5f);
        Assert.True(panel == null);
    }

    [Fact]
    public void RewardedAdReportsTheRewardTheJavaSideGrants()
    {
        Boot();
        AndroidJavaObject.SetAnswer("IsIncentivizedAdAvailableForTag", true);
        bool? watched = null;
        PopupPanel.ShowRewardedAd(GameManager.eAdsTag.ad_reward_game_continue, w => watched = w);
        Assert.Contains("[Java] ShowIncentivizedAdForTag(Incentivized)", AndroidJavaObject.Calls);
        Assert.Null(watched);

        AndroidJavaObject.UnitySendMessage("GameApplication", "OnDidCompleteAdRewards", "");
        AndroidJavaObject.UnitySendMessage("GameApplication", "OnDidHideAd", "");
        Assert.True(watched);
    }

    [Fact]
    public void RewardedAdSwitchedOffByTheAdsRuleNeverReachesTheJavaSide()
    {
        Boot();
        AndroidJavaObject.SetAnswer("IsIncentivizedAdAvailableForTag", true);
        GameManager.getInstance().mAdsJson["ad_reward_game_cash"] = JsonMapper.ToObject("{\"state\": 0, \"open_level\": 1}");
        bool? watched = null;
        PopupPanel.ShowRewardedAd(GameManager.eAdsTag.ad_reward_game_cash, w => watched = w);
        Assert.False(watched);
        Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.Contains("Incentivized"));
    }
}
