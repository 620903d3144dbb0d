/*
 * Boot logs in through Java, tracks ohayoo_game_init once with level 1, the A/B value and an
 * AppTag field, builds one item per character template in index order, and shows LoadingScene for
 * the first frame, then GameScene within 0.1 s.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void BootLogsInTracksInitKeepsVariantBuildsItemsAndOpensGameScene()
    {
        Boot();

        Assert.Contains("[Java] Login()", AndroidJavaObject.Calls);
        string init = Assert.Single(AndroidJavaObject.Calls, c => c.StartsWith("[Java] AnalyticsCustom(ohayoo_game_init,"));
        Assert.Contains("level#%#1#%#level_name#%#1#%#ABT#%#" + ABTestManager.abtValue + "#%#AppTag#%#", init);
        Assert.Equal(CharacterTemplate.Dic().Values.Select(t => t.Index).OrderBy(i => i), ItemManager.Instance.cItems.Select(i => i.mIndex));
        EngineLoop.Frame(1f / 30f);
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);

        Run(0.1f);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);

        // A reboot must give back the variant drawn first.
        string variant = ABTestManager.abtValue;
        EngineLoop.Reset();
        GameManager.Clear();
        Boot();
        Assert.Equal(variant, ABTestManager.abtValue);
    }
}
