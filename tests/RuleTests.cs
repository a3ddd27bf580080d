/*
 * Pushes the game to its limits from the same fresh home state as the feature tests. These limits
 * include level numbers and timers, fallbacks for unknown saved values, and how repeated plays
 * combine coins, stars and ad counts. They also cover the cases where saved purchases or ad
 * results hold back rewards and interstitials.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void BoughtSpecialOfferHidesBoardAndKit()
    {
        // A bought special offer hides both its board and its kit once home has had 0.1 s to
        // react.
        PlayerPrefs.SetInt("specialOffer", 1);
        Play("wait 0.1");
        Assert.False(Obj("SpecialOfferBoard").activeSelf || Obj("SpecialOfferKit").activeSelf);
    }

    [Fact]
    public void ShopBackStaysWithUnknownOpener()
    {
        Play("tap HomeUI InApp");
        // With any opener other than fromGarage stored, Back leaves the player in the shop.
        PlayerPrefs.SetString("shop", "fromMission");
        Play("tap Shop Back", "wait 0.2");
        Assert.Equal("SHOP", Scene);
    }

    [Fact]
    public void LevelSelectFromMission19HidesUnlockAllAndShowsTwoDigits()
    {
        // MISSION 19 opens level 20 and hides the unlock-all label, and level 12 already has two
        // digits, so no padding is added.
        PlayerPrefs.SetInt("MISSION", 19);
        Play("tap HomeUI PLAY", "tap Garage Select 1", "tap Mode ChallangeMode");
        Assert.False(Obj("UnlockAllLabel").activeSelf);
        Assert.True(Get<UIButton>("Level20").enabled);
        Play("tap Levels level12");
        Assert.Equal("12", Get<UILabel>("LevelNoLabel").text);
    }

    [Fact]
    public void FreeModeSpawnsAtSecondPointWithNoFinishOrTimeLimit()
    {
        // Vehicle 9 falls back to Vehicle1, and free mode spawns at Spawn2 instead of Spawn1.
        Play("tap HomeUI PLAY", "tap Garage Select 9", "tap Mode FreeMode", "wait 0.5");
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        Assert.Equal("Vehicle1(Clone)", car.name);
        Assert.Equal(Obj("Spawn2").transform.position, car.transform.position);
        // Free mode shows no stars after all wheels enter, and neither panel appears after 200 s,
        // which is past the time limit.
        Assert.Equal(0, Finish());
        Play("wait 200");
        Assert.False(Obj("Complete").activeSelf || Obj("Fail").activeSelf);
    }

    [Fact]
    public void StarsFollowRunTimeWithoutPausesAndBestIsKept()
    {
        int[] stars = new int[3];
        // The bands end at 60 and 120 of the 180 s; the paused 100 s don't count.
        string[][] runs = { new[] { "wait 55", "tap Pause Pause", "wait 100", "tap Pause Continue" }, new[] { "wait 115" }, new[] { "wait 125" } };
        for (int run = 0; run < 3; run++)
        {
            ToLevel(1);
            Play(runs[run]);
            stars[run] = Finish();
            Assert.Equal(stars[run] * 100 + "", Get<UILabel>("RewardLabel").text);
            Play("tap Complete Home");
        }
        // 55 s of driving falls in the first band, 115 s in the second and 125 s in the third, and
        // each star pays 100 coins.
        Assert.Equal(new[] { 3, 2, 1 }, stars);
        // Later, worse runs don't lower the saved best of 3, and replaying level 1 doesn't raise
        // MISSION.
        Assert.Equal(3, PlayerPrefs.GetInt("LEVEL1STAR"));
        Assert.Equal(1, PlayerPrefs.GetInt("MISSION"));
        Assert.Equal(500 + 600, PlayerPrefs.GetInt("COIN"));
        Assert.Equal(3, Shown("Chartboost"));
    }

    [Fact]
    public void NextLevelStopsAt20AndPaysEachTime()
    {
        PlayerPrefs.SetInt("MISSION", 18);
        ToLevel(19);
        Finish();
        Play("tap Complete next", "wait 0.5");
        // Next from level 19 loads level 20 at its spawn point, while next from 20 keeps Levelno
        // at 20 and reloads the level scene.
        Assert.Equal(20, level.levelno);
        Assert.Equal(20, PlayerPrefs.GetInt("Levelno"));
        Assert.Equal(Obj("Spawn20").transform.position, GameObject.FindGameObjectWithTag("Player").transform.position);
        Finish();
        Play("tap Complete next", "wait 0.5");
        Assert.Equal(20, PlayerPrefs.GetInt("Levelno"));
        Assert.Equal("level all", Scene);
        Assert.Equal(20, PlayerPrefs.GetInt("MISSION"));
        // Both quick finishes pay 300, so 500 + 300 + 300 = 1100.
        Assert.Equal(1100, PlayerPrefs.GetInt("COIN"));
        Assert.Equal(3, Shown("AdMob"));
    }

    [Fact]
    public void RetriesReloadTheModesLevelWithAdOnEverySecondRetry()
    {
        ToLevel(1);
        LevelManager first = LevelManager._levelManagerInstance;
        // Fail retry and pause retry each load a fresh LevelManager, and because the constructor
        // resets both retry counters, neither first retry logs an interstitial.
        Play("wait 181", "tap Fail Retry", "wait 0.5");
        LevelManager second = LevelManager._levelManagerInstance;
        Play("tap Pause Pause", "tap Pause Retry", "wait 0.5");
        Assert.Equal("level all", Scene);
        Assert.NotSame(first, second);
        Assert.NotSame(second, LevelManager._levelManagerInstance);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Shown("Chartboost"));
        Play("wait 181", "tap Fail Retry", "wait 0.5");
        Assert.Equal(1, Shown("Chartboost"));
        Play("tap Pause Home", "tap HomeUI PLAY", "tap Garage Select 1", "tap Mode FreeMode", "wait 0.5", "tap Pause Retry");
        // Pause Retry in free mode reloads freemode rather than the challenge scene.
        Assert.Equal("freemode", Scene);
        Assert.Equal(3, Shown("Chartboost"));
    }

    [Fact]
    public void SkippedOrFailedRewardedAdGivesNothing()
    {
        // Skipped and failed results pay nothing and leave COIN at 500, and the constructor sets
        // Finished back for the next test.
        Advertisement.result = ShowResult.Skipped;
        Play("tap FREEcASH ShowRewardedAd");
        Advertisement.result = ShowResult.Failed;
        Play("tap FREEcASH ShowRewardedAd");
        Assert.Equal(500, PlayerPrefs.GetInt("COIN"));
    }

    [Fact]
    public void NoAddSuppressesEveryInterstitial()
    {
        // With noAdd 1, none of the exit, retry, completion and level-select paths below logs an
        // interstitial.
        PlayerPrefs.SetInt("noAdd", 1);
        Play("tap Exit exit", "tap FREEcASH ExitAdUnity");
        ToLevel(1);
        Play("tap Pause Retry", "wait 0.5", "tap Pause Retry", "wait 0.5");
        Finish();
        Play("tap Complete next", "wait 0.5");
        Finish();
        Play("tap Complete Level", "tap Levels level1", "wait 0.5", "wait 181", "tap Fail Retry", "wait 0.5", "wait 181", "tap Fail Retry", "wait 0.5");
        Finish();
        Play("tap Complete Home", "tap HomeUI PLAY", "tap Garage Select 1", "tap Mode ChallangeMode", "tap Levels back");
        Play("tap Mode ChallangeMode", "tap Levels level1", "wait 0.5", "tap Pause Home");
        Assert.DoesNotContain(Engine.log, line => line.EndsWith("interstitial shown"));
        Assert.Equal("home", Scene);
    }
}
