/*
 * Tests ABTestManager's variant picking and the small static helpers, mostly through what they
 * leave in PlayerPrefs. The A/B variants are stored as ints under "abtest_" plus the key. The
 * ZJHelper time records are local-time tick strings, so Stamp can write a moment in the past or
 * future directly instead of waiting. Each test starts on GameTest's fresh PlayerPrefs folder, so
 * no variant or stamp carries over from another test.
 */
using System;
using UnityEngine;
using Xunit;

// ABTestManager's variants and the small helpers: time cooldowns, number and string formats, the key count, particles flying to a target.
public class HelpersTests : GameTest
{
    /// <summary>
    /// Writes a stamp in the same tick format the helpers store, shifted by the offset; for example
    /// -61 puts the record 61 seconds in the past.
    /// </summary>
    private static void Stamp(string key, double secondsFromNow)
    {
        PlayerPrefs.SetString(key, DateTime.Now.AddSeconds(secondsFromNow).Ticks.ToString());
    }

    [Fact]
    public void SetWithWeightsPicksByWeightKeepsItAndRepicksAStoredVariantOutOfRange()
    {
        // Only index 1 has a weight here, so the pick is certain: variant 1, also written under
        // "abtest_ab_pick".
        ABTestManager.SetWithWeights("ab_pick", 0, 2, 0);
        Assert.Equal(1, ABTestManager.Get("ab_pick"));
        Assert.Equal(1, PlayerPrefs.GetInt("abtest_ab_pick"));

        // A stored variant that is in range is kept, even though these weights could only pick 0.
        ABTestManager.SetWithWeights("ab_pick", 2, 0, 0);
        Assert.Equal(1, ABTestManager.Get("ab_pick"));

        // 5 lies outside the three weights' indices 0–2, so the stored value is discarded and the
        // weights pick again; only index 2 can win, and it overwrites the stored 5.
        PlayerPrefs.SetInt("abtest_ab_pick", 5);
        ABTestManager.SetWithWeights("ab_pick", 0, 0, 2);
        Assert.Equal(2, ABTestManager.Get("ab_pick"));
        Assert.Equal(2, PlayerPrefs.GetInt("abtest_ab_pick"));
    }

    [Fact]
    public void FixedOverridesTheVariantThatGetAndAbtValueReport()
    {
        // The keyless overloads work on a default test: the weights 0 and 1 can only give variant
        // 1.
        ABTestManager.SetWithWeights(0, 1);
        Assert.Equal(1, ABTestManager.Get());

        ABTestManager.Fixed(3);
        Assert.Equal(3, ABTestManager.Get());
        // abtValue joins "v", the app version and the current variant, so it follows the Fixed
        // override as well.
        Assert.Equal("v" + Application.version + ".3", ABTestManager.abtValue);
        ABTestManager.Fixed("ab_fixed", 4);
        Assert.Equal(4, ABTestManager.Get("ab_fixed"));
    }

    [Fact]
    public void CooldownIsOutWithoutRecordAndOnceItsSecondsPassSinceSetNowTime()
    {
        // Without a record the cooldown counts as already over.
        Assert.True(ZJHelper.GetTimeIsOut("ad_inter_CD", 60));

        ZJHelper.SetNowTime("ad_inter_CD");
        Assert.False(ZJHelper.GetTimeIsOut("ad_inter_CD", 60));

        // Around the 60-second window: 59 seconds ago is still inside it and 61 seconds ago is
        // out.
        Stamp("ad_inter_CD", -59);
        Assert.False(ZJHelper.GetTimeIsOut("ad_inter_CD", 60));
        Stamp("ad_inter_CD", -61);
        Assert.True(ZJHelper.GetTimeIsOut("ad_inter_CD", 60));
    }

    [Fact]
    public void OneTimeWaitsUntilItsMomentThenCountsSecondsPastIt()
    {
        // With no record the moment counts as reached, and zero seconds have passed since it.
        Assert.True(ZJHelper.GetOneTime("gift"));
        Assert.Equal(0, ZJHelper.GetOneTimeInt("gift"));

        // SetOneTime sets the moment 60 seconds ahead, so it is not yet reached.
        ZJHelper.SetOneTime("gift", 60);
        Assert.False(ZJHelper.GetOneTime("gift"));

        // A moment 30 seconds in the past is reached, and GetOneTimeInt reports how far past it
        // is: 30.
        Stamp("gift", -30);
        Assert.True(ZJHelper.GetOneTime("gift"));
        Assert.Equal(30, ZJHelper.GetOneTimeInt("gift"));
    }

    [Fact]
    public void SpinWaitsEighteenHoursAndWatchAdsCountsSecondsSinceItsStart()
    {
        // With no stored spin time nothing is left to wait.
        Assert.Equal(TimeSpan.Zero, ZJHelper.GetSpinTime());
        ZJHelper.SetNextSpinTime();
        TimeSpan left = ZJHelper.GetSpinTime();
        // The five-second lower margin allows for time passing between setting and reading.
        Assert.InRange(left, TimeSpan.FromHours(18) - TimeSpan.FromSeconds(5), TimeSpan.FromHours(18));
        // A spin time already passed reads as zero, not as a negative span.
        Stamp("NextSpinTime", -1);
        Assert.Equal(TimeSpan.Zero, ZJHelper.GetSpinTime());

        Assert.Equal(0, ZJHelper.GetWatchAdsEndTime());
        ZJHelper.SetWatchAdsBeginTime();
        // Read straight after the start, the elapsed time rounds to 0 seconds.
        Assert.Equal(0, ZJHelper.GetWatchAdsEndTime());
        Stamp("WatchAdsTimeBegin", -90);
        Assert.Equal(90, ZJHelper.GetWatchAdsEndTime());
        // a start in the future (the clock was set back) counts nothing
        Stamp("WatchAdsTimeBegin", 90);
        Assert.Equal(0, ZJHelper.GetWatchAdsEndTime());
    }

    [Theory]
    [InlineData(999, "999")]
    [InlineData(1500, "1.5k")]
    [InlineData(1234567, "1.23m")]
    public void KMShortensThousandsAndMillions(int value, string text)
    {
        // 999 stays as plain digits, 1500 gives "1.5k" and 1234567 gives "1.23m".
        Assert.Equal(text, value.KM());
    }

    [Fact]
    public void KeyCountIsCappedAtThree()
    {
        // The count starts at 0 with nothing stored. AddCount from 2 reaches 3 and then stays
        // there, and even SetCount(7) reads back as 3.
        Assert.Equal(0, KeyHelper.GetCount());
        KeyHelper.SetCount(2);
        KeyHelper.AddCount();
        Assert.Equal(3, KeyHelper.GetCount());
        KeyHelper.AddCount();
        Assert.Equal(3, KeyHelper.GetCount());
        KeyHelper.SetCount(7);
        Assert.Equal(3, KeyHelper.GetCount());
    }

    [Fact]
    public void ParsesVectorsAndColoursFromStrings()
    {
        // Two formats: a bracketed, comma-separated triple and an underscore-separated one. Both
        // accept negatives and decimals.
        Assert.Equal(new Vector3(1.5f, -2f, 3f), ZJHelper.GetVector3("(1.5, -2, 3)"));
        Assert.Equal(new Vector3(4f, 5.5f, -6f), ZJHelper.GetVector3ByString("4_5.5_-6"));

        Color orange = new Color(1f, 128f / 255f, 0f);
        // The channels are given as 0–255 and divided by 255. The colours are compared as printed
        // text, so float differences finer than the printed precision don't fail the test.
        Assert.Equal(orange.ToString(), ZJHelper.GetColorByString("255_128_0").ToString());
    }

    [Fact]
    public void ParticlesOfAWorldSpaceEmitterFlyToTheTargetWhateverTheEmitterScale()
    {
        GameObject cash = new GameObject("cash");
        // The emitter is scaled by 2 and simulates in world space. The test checks that this scale
        // does not bend the particles' path to the target.
        cash.transform.localScale = new Vector3(2, 2, 2);
        ParticleSystem particleSystem = cash.AddComponent<ParticleSystem>();
        ParticleSystem.MainModule main = particleSystem.main;
        main.simulationSpace = ParticleSystemSimulationSpace.World;
        // One particle, at the origin, with a lifetime of one second.
        particleSystem.SetParticles(new[] { new ParticleSystem.Particle { startLifetime = 1 } }, 1);
        ParticleSystemTarget target = cash.AddComponent<ParticleSystemTarget>();
        target.Target = new GameObject("CashBg").transform;
        target.Target.position = new Vector3(1, 2, 0);

        // After one frame the particle must sit on the target's world position (1,2,0); the assert
        // message shows where it actually ended up.
        EngineLoop.Frame(1f / 30f);
        ParticleSystem.Particle[] particles = new ParticleSystem.Particle[1];
        particleSystem.GetParticles(particles);
        Assert.True(Vector3.Distance(new Vector3(1, 2, 0), particles[0].position) < 1e-4f, particles[0].position.ToString());
    }
}
