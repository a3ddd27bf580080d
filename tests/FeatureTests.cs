/*
 * Plays the game from the home scene through scripted taps, slides, waits and trigger entries,
 * then checks UI state, saved PlayerPrefs, the active scene and the engine log. Each test starts
 * from the state the GameTest constructor sets up. Coin totals therefore build on the 500 coins
 * that home seeds, and interstitial counts start at zero.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a feature of the game, played from the home scene.</summary>
public class FeatureTests : GameTest
{
    [Fact]
    public void HomeSeedsCoinsAndPlayOpensGarageAfterAd()
    {
        // With no saved PlayerPrefs the home scene seeds 500 coins, which is the base every coin
        // sum in these tests adds to.
        Assert.Equal("500", Get<UILabel>("CoinLabel").text);
        Assert.False(Obj("SpecialOfferBoard").activeSelf);
        // COIN is changed behind the UI, and the label is checked only after the taps below, so
        // the stored value reaches the label along that path.
        PlayerPrefs.SetInt("COIN", 750);
        Play("tap HomeUI BAckSpecial", "tap HomeUI moregames");
        Assert.Equal("750", Get<UILabel>("CoinLabel").text);
        Assert.True(Obj("PrivacyPanel").activeSelf);
        // Logged matches by substring, so this passes for any developer id after the prefix.
        Assert.True(Logged("OpenURL https://play.google.com/store/apps/developer?id="));
        Play("tap HomeUI PLAY");
        // Shown counts exact log lines, and the PLAY tap logs one interstitial before the garage
        // opens.
        Assert.Equal(1, Shown("AdMob"));
        Assert.Equal("GarageScene", Scene);
    }

    [Fact]
    public void SettingsApplyVolumeAndControlChoice()
    {
        Assert.Equal(1f, Get<UISlider>("VolumeSlider").value);
        Assert.Equal("Select Steering Button", Get<UIButton>("SteerButton").normalSprite);
        // The slider is moved to 0.4 before Sound is tapped, and ArrowSelection moves the control
        // choice away from the steering default checked above.
        Play("tap Settings Setting", "slide VolumeSlider 0.4", "tap Settings Sound", "tap Settings ArrowSelection");
        Assert.Equal(0.4f, Get<AudioSource>("Music").volume);
        // The same 0.4 reaches the music source and is saved under SOUND, while the control choice
        // is saved as 1 and both button sprites swap.
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("SOUND"));
        Assert.Equal(1, PlayerPrefs.GetInt("ControlSelection"));
        Assert.Equal("Select Touch Button", Get<UIButton>("ArrowButton").normalSprite);
        Assert.Equal("Deselect Steering Button", Get<UIButton>("SteerButton").normalSprite);
        Play("tap Settings GDPR", "tap Settings Share");
        Assert.False(Obj("SettingBox").activeSelf);
        Assert.True(Obj("GDPRBox").activeSelf);
        Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier));
        Play("tap HomeUI PLAY", "tap Garage Back");
        // After leaving home and coming back the slider shows 0.4 again, so the saved volume
        // outlives the scene change.
        Assert.Equal(0.4f, Get<UISlider>("VolumeSlider").value);
    }

    [Fact]
    public void InfoShowsVersionAndPolicy()
    {
        Assert.Equal("version " + Application.version, Get<UILabel>("VersionLabel").text);
        Play("tap Info Info", "tap Info privacypolicy");
        Assert.True(Obj("InfoBox").activeSelf);
        Assert.True(Logged("OpenURL http://studio.example/privacy-policy.html"));
        Play("tap Info Back");
        Assert.False(Obj("InfoBox").activeSelf);
    }

    [Fact]
    public void ExitDialogShowsOneBackgroundAndLeadsOut()
    {
        // Each of the four openings leaves exactly one of the five backgrounds, ExitBg1 to
        // ExitBg5, active, whichever one it picks.
        for (int open = 1; open <= 4; open++)
        {
            Play("tap Exit exit");
            Assert.Single(Enumerable.Range(1, 5), n => Obj("ExitBg" + n).activeSelf);
        }
        Assert.True(Obj("ExitCanvas").activeSelf && Obj("ExitBlack").activeSelf);
        Assert.Equal(4, Shown("AdMob"));
        Play("tap Exit Download");
        Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.train_simulator2018"));
        // Once s1Link is set, Download opens that link instead of the fixed store page, and after
        // both taps clickCount is 1.
        Sprite_Saver._Instance.s1Link = "https://promotion.example/app";
        Play("tap Exit Download");
        Assert.True(Logged("OpenURL https://promotion.example/app"));
        Assert.Equal(1, Get<Exit_Ads>("Ads").clickCount);
        Play("tap Exit No");
        Assert.False(Obj("ExitCanvas").activeSelf || Obj("ExitBlack").activeSelf);
        Play("tap Exit yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MusicLivesOnAcrossScenes()
    {
        AudioSource music = Get<AudioSource>("Music");
        Play("tap HomeUI PLAY", "tap Garage Back");
        // Going to the garage and back leaves exactly one Music object, and it is the same
        // AudioSource as before, still playing.
        Assert.Single(Engine.objects, o => o.name == "Music");
        Assert.Same(music, Get<AudioSource>("Music"));
        Assert.True(music.isPlaying);
        // playMusic toggles the music: the first tap stops it and the second starts it again,
        // while buttonTapSound plays the separate TapSound source.
        Play("tap Music playMusic");
        Assert.False(music.isPlaying);
        Play("tap Music playMusic", "tap Music buttonTapSound");
        Assert.True(music.isPlaying);
        Assert.True(Get<AudioSource>("TapSound").isPlaying);
    }

    [Fact]
    public void GarageOpensShopAndSelectsVehicle()
    {
        Play("tap HomeUI PLAY", "tap Garage InApp");
        Assert.Equal("SHOP", Scene);
        // Opening the shop from the garage stores fromGarage under shop, and the Back below
        // returns to the garage.
        Assert.Equal("fromGarage", PlayerPrefs.GetString("shop"));
        Play("tap Shop Back", "tap Garage Select 2");
        Assert.Equal(2, PlayerPrefs.GetInt("SELECTED_BUS"));
        Assert.Equal("modeScene", Scene);
        Play("tap Mode Back", "tap Garage Back");
        Assert.Equal("home", Scene);
    }

    [Fact]
    public void ShopShowsBoughtOffersAndReturnsHome()
    {
        PlayerPrefs.SetInt("noAdd", 1);
        Play("tap HomeUI InApp");
        Assert.Equal("SHOP", Scene);
        // A saved noAdd of 1 dims the NoAds offer and turns off its collider so it can't be tapped
        // again, while the other two offers stay active.
        Assert.Equal("Offers Dull Button", Get<UISprite>("NoAds").spriteName);
        Assert.False(Get<BoxCollider>("NoAds").enabled);
        Assert.True(Get<BoxCollider>("UnlockAll").enabled && Get<BoxCollider>("DoubleReward").enabled);
        PlayerPrefs.SetInt("COIN", 900);
        Play("tap Shop Back");
        Assert.Equal("900", Get<UILabel>("CoinLabel").text);
        Assert.Equal("home", Scene);
    }

    [Fact]
    public void ModeSelectStoresModeAndOpensItsScene()
    {
        // Challenge mode saves Challange and leads to level select, free mode saves Free and opens
        // its own scene, and one interstitial is logged under the second network along the way.
        Play("tap HomeUI PLAY", "tap Garage Select 1", "tap Mode ChallangeMode");
        Assert.Equal("Challange", PlayerPrefs.GetString("MODE"));
        Assert.Equal("missionScene", Scene);
        Play("tap Levels back", "tap Mode FreeMode");
        Assert.Equal("Free", PlayerPrefs.GetString("MODE"));
        Assert.Equal("freemode", Scene);
        Assert.Equal(1, Shown("Chartboost"));
    }

    [Fact]
    public void LevelSelectUnlocksByMissionAndLoadsLevel()
    {
        PlayerPrefs.SetInt("MISSION", 2);
        PlayerPrefs.SetInt("LEVEL2STAR", 2);
        Play("tap HomeUI PLAY", "tap Garage Select 1", "tap Mode ChallangeMode");
        // With MISSION 2, levels up to 3 are open and level 4 keeps its lock, and the button,
        // collider and lock sprite all flip together.
        Assert.True(Get<UIButton>("Level3").enabled && Get<BoxCollider>("Level3").enabled && !Get<UISprite>("Level3Lock").enabled);
        Assert.False(Get<UIButton>("Level4").enabled || Get<BoxCollider>("Level4").enabled || !Get<UISprite>("Level4Lock").enabled);
        Assert.Equal("star_yellow", Get<UISprite>("Level2Star2").spriteName);
        Assert.NotEqual("star_yellow", Get<UISprite>("Level2Star3").spriteName);
        Assert.True(Obj("UnlockAllLabel").activeSelf);
        Play("tap Levels level3");
        Assert.Equal(3, PlayerPrefs.GetInt("Levelno"));
        Assert.True(Obj("LoadingScreen").activeSelf);
        // The level number on the loading screen is padded to two digits, so 3 shows as 03.
        Assert.Equal("03", Get<UILabel>("LevelNoLabel").text);
        float fill = Get<UISprite>("Fill").fillAmount;
        Play("wait 0.1");
        // The fill is above zero right after the tap and grows over the next 0.1 s, and by 0.4 s
        // in all the level scene has loaded.
        Assert.True(fill > 0 && Get<UISprite>("Fill").fillAmount > fill);
        Play("wait 0.3");
        Assert.Equal("level all", Scene);
    }

    [Fact]
    public void ChosenVehicleSpawnsAtLevelPoint()
    {
        ToLevel(1, bus: 3);
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        // Bus 3 spawns Vehicle3's clone at level 1's spawn point, and the camera starts on the car
        // and follows its transform.
        Assert.Equal("Vehicle3(Clone)", car.name);
        Assert.Equal(Obj("Spawn1").transform.position, car.transform.position);
        Assert.Equal(car.transform.position, Obj("Camera").transform.position);
        Assert.Same(car.transform, Get<RCCCarCamera>("Camera").playerCar);
    }

    [Fact]
    public void PassengerIdlesSitsThenStands()
    {
        ToLevel(1);
        Play("wait 2", "enter Stop Passenger");
        Assert.True(Logged("Passenger animator trigger idle"));
        Assert.False(Logged("trigger stand"));
        Play("enter SeatStop Passenger", "enter SeatStop Passenger", "enter Stop Passenger");
        // Two SeatStop entries log only one seat trigger, and the next Stop then makes the
        // passenger stand.
        Assert.Single(Engine.log, line => line.EndsWith("trigger seat"));
        Assert.True(Logged("Passenger animator trigger stand"));
    }

    [Fact]
    public void AllWheelsInFinishCompleteTheLevel()
    {
        ToLevel(1);
        Play("enter Finish WheelFL", "enter Finish WheelFR", "enter Finish WheelRL", "exit Finish WheelRL", "enter Finish Passenger");
        // Only three wheels are inside once RL leaves again, and the passenger's entry doesn't
        // count, so the level isn't complete yet.
        Assert.False(Obj("Complete").activeSelf);
        // Finish adds the fourth wheel, and a quick finish earns 3 stars at 100 each, giving the
        // 300 reward.
        Assert.Equal(3, Finish());
        Assert.Equal("300", Get<UILabel>("RewardLabel").text);
        Assert.Equal(1, PlayerPrefs.GetInt("MISSION"));
        Assert.Equal(3, PlayerPrefs.GetInt("LEVEL1STAR"));
        Play("tap Complete Level");
        // The 500 seeded coins plus the 300 reward give 800 once Complete Level is tapped.
        Assert.Equal(800, PlayerPrefs.GetInt("COIN"));
        Assert.Equal(2, Shown("AdMob"));
        Assert.Equal("missionScene", Scene);
        Assert.True(Get<UIButton>("Level2").enabled);
        Assert.Equal("star_yellow", Get<UISprite>("Level1Star3").spriteName);
    }

    [Fact]
    public void TimeLimitFailsTheLevelUntilContinue()
    {
        ToLevel(1);
        Play("wait 179");
        // The time limit hasn't run out at 179 s but has by 181 s.
        Assert.False(Obj("Fail").activeSelf);
        Play("wait 2");
        Assert.True(Obj("Fail").activeSelf);
        Play("tap Continue ShowRewardedAd", "wait 179");
        // Continuing through a rewarded ad restarts the timer, so 179 more seconds pass without a
        // failure.
        Assert.False(Obj("Fail").activeSelf);
        Play("wait 2", "tap Fail Home");
        Assert.Equal("home", Scene);
        Assert.Equal(1, Shown("Chartboost"));
    }

    [Fact]
    public void PauseFreezesAndContinueRestoresSteering()
    {
        ToLevel(1);
        RCCCarControllerV2 car = GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>();
        Assert.True(car.steeringWheelControl);
        Play("tap Pause Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Obj("PauseBox").activeSelf);
        Assert.False(car.steeringWheelControl);
        Play("tap Pause ArrowSelection", "tap Pause Continue");
        Assert.Equal(1, Time.timeScale);
        // Continuing after choosing arrows restores time but leaves steering off, and choosing
        // steering before continuing turns it back on.
        Assert.False(Obj("PauseBox").activeSelf || car.steeringWheelControl);
        Assert.Equal("Select Touch Button", Get<UIButton>("PauseArrow").normalSprite);
        Play("tap Pause SteeringSelection", "tap Pause Continue");
        Assert.True(car.steeringWheelControl);
        Assert.Equal("Select Steering Button", Get<UIButton>("PauseSteer").normalSprite);
        Play("tap Pause Pause", "tap Pause Level");
        // Leaving for level select from the pause panel sets timeScale back to 1.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("missionScene", Scene);
    }

    [Fact]
    public void RewardedAdsPayByButton()
    {
        Play("tap FREEcASH ShowRewardedAd", "tap FREEcASH buttonIndexShow 2", "tap FREEcASH ExitAdUnity");
        // A finished rewarded ad adds 500 to the seeded 500, and buttonIndexShow saves the button
        // index 2.
        Assert.Equal(1000, PlayerPrefs.GetInt("COIN"));
        Assert.Equal(2, PlayerPrefs.GetInt("btnindex"));
        Assert.Equal(1, Shown("Unity Ads"));
        ToLevel(1);
        Finish();
        Play("tap Claim ShowRewardedAd");
        // Claiming through a rewarded ad doubles the 300 reward to 600, in both the label and
        // TotalBonus.
        Assert.Equal("600", Get<UILabel>("RewardLabel").text);
        Assert.Equal(600, LevelManager._levelManagerInstance.TotalBonus);
    }
}
