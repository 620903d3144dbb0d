/*
 * The config tables are checked against each other and against the keys the code asks for. Names
 * gathered from themes, characters and bullets must exist in the sound and string tables, boxes
 * and levels must be complete up to BoxTimes and MaxLevel, and the ads settings must hold usable
 * values. The language tests set Application.systemLanguage and call ConfigManager.Reset so the
 * tables reload. The last two theories show levels and box rewards wrapping once past their
 * counts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ConfigTests : GameTest
{
    /// <summary>
    /// String keys named in code; together with the character nicknames and intros they must
    /// resolve in both the English and the Chinese table.
    /// </summary>
    static readonly string[] StringKeys =
    {
        "@2001", "@2002", "@2003", "@2004", "@4005", "@4006", "@10003", "@10005", "@10006", "@5000", "@5000_1",
        "@5100", "@5101", "@5102", "@5103", "@5104", "@5105", "@5106", "@5107", "@5108", "@5109_1",
        "@5110", "@5111", "@5112", "@5113", "@5114",
    };

    /// <summary>
    /// Sound keys named in code; balloon and bullet sounds are added to them, and empty names are
    /// skipped.
    /// </summary>
    static readonly string[] SoundKeys =
    {
        "bgm_001", "game_001", "game_002", "game_004", "game_008", "game_009", "finish_001", "finish_002", "9019", "button_001",
    };

    [Fact]
    public void EveryKeyTheCodeNamesResolves()
    {
        var strings = new List<string>(StringKeys);
        var sounds = new List<string>(SoundKeys);

        var theme = ThemeTemplate.Tem("T2");
        for (int i = 1; i <= theme.BalloonCount; i++)
        {
            // A balloon key is the theme's prefix and a two-digit number, so balloon 3 is the
            // prefix followed by 03.
            var balloon = BalloonTemplate.Tem(string.Format("{0}{1:D2}", theme.BalloonPrefix, i));
            sounds.Add(balloon.ExplodeSound);
        }

        for (int i = 1; i <= (int)GlobalTemplate.Tem("BoxTimes").value; i++)
        {
            var box = BoxTemplate.Tem(string.Format("B{0:D3}", i));
            // Each box lists nine comma-separated types, counts and importances, one per reward
            // slot, which the nine types checked at the end rely on.
            Assert.All(new[] { box.Types, box.Counts, box.Importance }, list => Assert.Equal(9, list.Split(',').Length));
        }

        var types = new List<int>();
        for (int i = 1; i <= 6; i++)
        {
            var c = CharacterTemplate.Tem(string.Format("C{0:D4}", i));
            Assert.Equal(i, c.Index);
            types.Add(c.Type);
            if (c.Type == 3) Assert.Equal(2, c.Bullet.Type);
            sounds.AddRange(new[] { c.Bullet.fireSound, c.Bullet.hitSound, c.Bullet.reflectSound });
            strings.Add(c.Nickname);
            strings.AddRange(c.Intros.Split(','));
            // C0001 has one intro and the others six; the six characters cover types 1 to 6 once
            // each, and their bullets cover types 1 to 4.
            Assert.Equal(i == 1 ? 1 : 6, c.Intros.Split(',').Length);
        }
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, types.OrderBy(t => t));
        Assert.Equal(new[] { 1, 2, 3, 4 }, CharacterTemplate.Dic().Values.Select(c => c.Bullet.Type).Distinct().OrderBy(t => t));

        Assert.True(GlobalTemplate.Tem("FinishCash").value > 0);
        Assert.True(GlobalTemplate.Tem("AdsCash").value > 0);
        for (int i = 1; i <= (int)GlobalTemplate.Tem("MaxLevel").value; i++)
        {
            var level = LevelTemplate.Tem(string.Format("Lv{0:D3}", i));
            Assert.True(level.KnifeCount > 0);
            Assert.NotNull(Resources.Load<TextAsset>(level.JsonName));
        }

        Assert.All(sounds.Where(s => s != ""), s => Assert.NotNull(SoundTemplate.Tem(s)));

        foreach (var language in new[] { SystemLanguage.English, SystemLanguage.ChineseSimplified })
        {
            Application.systemLanguage = language;
            ConfigManager.Reset();
            Assert.All(strings, s => Assert.NotNull(StringTemplate.Tem(s)));
            Assert.All(new[] { "notify:nextday", "notify:thirdday", "notify:fourthday" },
                m => Assert.NotNull(MessageTemplate.Tem(m).text));
            // @2002 must show argument 0 and @5000 argument 1 in both languages.
            Assert.Contains("7", string.Format(StringTemplate.Tem("@2002").text, 7));
            Assert.Contains("3", string.Format(StringTemplate.Tem("@5000").text, "", 3));
        }

        var gm = GameManager.getInstance();
        Assert.True(gm.GetAdsInfo("GameController")["AdsBtnShowTime"].ToString() != "");
        foreach (var ad in new[] { "Banner", "ad_inter", "ad_native", "ad_reward_game_finishCash",
                     "ad_reward_game_continue", "ad_reward_game_key", "ad_reward_game_cash" })
        {
            var data = gm.GetAdsInfo(ad);
            // Each ad entry has state 0 or 1 and a non-negative opening level, and the
            // interstitial and native ad intervals must be positive.
            Assert.InRange((int)data["state"], 0, 1);
            Assert.True((int)data["open_level"] >= 0);
        }
        Assert.True(float.Parse(gm.GetAdsInfo("ad_inter")["interval"].ToString()) > 0);
        Assert.True(float.Parse(gm.GetAdsInfo("ad_native")["interval"].ToString()) > 0);
    }

    [Theory]
    [InlineData(SystemLanguage.ChineseSimplified, "设置")]
    [InlineData(SystemLanguage.English, "Settings")]
    public void SystemLanguageChoosesStringTable(SystemLanguage language, string title)
    {
        Application.systemLanguage = language;
        // Reset reloads the string table for the language just set.
        ConfigManager.Reset();
        Assert.Equal(title, StringTemplate.Tem("@2003").text);
    }

    [Fact]
    public void LanguageConvertRedirectsTheChoice()
    {
        string seen = null;
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        // The converter receives the name chosen from the system language, and its answer picks
        // the table instead.
        ConfigManager.onLanguageConvert = s => { seen = s; return "english"; };
        ConfigManager.Reset();
        Assert.Equal("chinese", seen);
        Assert.Equal("Settings", StringTemplate.Tem("@2003").text);
    }

    [Theory]
    [InlineData(3, "Lv003")]
    [InlineData(7, "Lv002")]
    [InlineData(10, "Lv005")]
    public void LevelPastMaxLevelWraps(int level, string key)
    {
        // Level 3 keeps its own template, while 7 and 10 wrap to Lv002 and Lv005.
        GameManager.getInstance().SetLevelIndex(level);
        Assert.Equal(key, GameManager.getInstance().GetCurrentLevelTemplate().key);
    }

    [Theory]
    [InlineData(2, 30, 4)]
    [InlineData(5, 30, 4)]
    [InlineData(6, 40, 2)]
    public void BoxRewardsPastBoxTimesWrap(int boxTimes, int firstCount, int importantIndex)
    {
        // BoxTimes 2 and 5 give the same first count and important slot while 6 gives others, and
        // a full nine-slot row is read in each case.
        PlayerPrefs.SetInt("BoxTimes", boxTimes);
        var types = new List<int>();
        var counts = new List<int>();
        var importances = new List<int>();
        BoxManager.Instance.GetRewardTypes(types);
        BoxManager.Instance.GetRewardCounts(counts);
        Assert.Equal(importantIndex, BoxManager.Instance.GetRewardImportances(importances));
        Assert.Equal(9, types.Count);
        Assert.Equal(firstCount, counts[0]);
    }
}
