// The scenes that src/ loads, built as the Unity editor would have wired them: each builder creates
// that scene's objects with the game's components and sets their public fields. Object names are
// the ones the host's commands use.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Engine.Load calls the builder registered under the requested name after destroying the
    /// previous scene's root objects. "level all" and "freemode" share the Level builder. A name
    /// without an entry throws KeyNotFoundException from Engine.Load.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["home"] = Home;
        Engine.scenes["GarageScene"] = () => Obj("Garage").AddComponent<GarageuiController>();
        Engine.scenes["SHOP"] = Shop;
        Engine.scenes["modeScene"] = () => Obj("Mode").AddComponent<modeScript>();
        Engine.scenes["missionScene"] = LevelSelect;
        Engine.scenes["level all"] = Level;
        Engine.scenes["freemode"] = Level;
    }

    /// <summary>
    /// SetActive(true) asks the engine to wake behaviours, but while a load is running AwakeActive
    /// returns at once. Awake therefore waits until the whole builder has finished and every field
    /// is set.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    static UISprite Sprite(string name, GameObject parent, string spriteName, bool active = true)
    {
        UISprite sprite = Obj(name, parent, active).AddComponent<UISprite>();
        sprite.spriteName = spriteName;
        return sprite;
    }

    /// <summary>
    /// The BoxCollider is what Host.Touch passes to OnTriggerEnter and OnTriggerExit. Without it
    /// the other object would receive a message with no argument.
    /// </summary>
    static GameObject Collidable(string name, string tag, GameObject parent = null)
    {
        GameObject made = Obj(name, parent);
        made.tag = tag;
        made.AddComponent<BoxCollider>();
        return made;
    }

    /// <summary>The ad and promotion plug-ins that the scene's scripts look up.</summary>
    static void Ads()
    {
        GameObject ads = Obj("Ads");
        ads.AddComponent<admobScript>();
        ads.AddComponent<ChatboostAds>();
        ads.AddComponent<Exit_Ads>();
        ads.AddComponent<Sprite_Saver>();
    }

    static void Home()
    {
        GameObject music = Obj("Music");
        // Plays from the start, as playOnAwake does.
        music.AddComponent<AudioSource>().Play();
        // The tap sound is a child of Music, so it is removed with Music and shares Music's active
        // state.
        music.AddComponent<PlayBackGroundMusic>()._buttonTapSource = Obj("TapSound", music).AddComponent<AudioSource>();
        Ads();

        UiControllerScript ui = Obj("HomeUI").AddComponent<UiControllerScript>();
        ui.coinlebel = Obj("CoinLabel").AddComponent<UILabel>();
        ui.specialofferBoard = Obj("SpecialOfferBoard");
        ui.SpecialOfferkit = Obj("SpecialOfferKit");
        // Created inactive. Its behaviours (none here) and its children cannot be found by name
        // until something activates it.
        ui.unityprivacy = Obj("PrivacyPanel", null, false);

        SettingScript settings = Obj("Settings").AddComponent<SettingScript>();
        // SettingBox starts inactive. VolumeSlider, SteerButton and ArrowButton are active
        // themselves but inactive in the hierarchy, so "slide VolumeSlider 0.5" reports no active
        // object until the box is shown.
        settings.box = Obj("SettingBox", null, false);
        settings.GDPRBOX = Obj("GDPRBox", null, false);
        settings.soundObj = Obj("VolumeSlider", settings.box);
        settings.soundObj.AddComponent<UISlider>();
        // The same Music object that holds the playing AudioSource and PlayBackGroundMusic.
        settings.MusicObj = music;
        settings.Steer = Obj("SteerButton", settings.box).AddComponent<UIButton>();
        settings.arrowButton = Obj("ArrowButton", settings.box).AddComponent<UIButton>();

        InfoScript info = Obj("Info").AddComponent<InfoScript>();
        info.box = Obj("InfoBox", null, false);
        info.versionLevel = Obj("VersionLabel", info.box).AddComponent<UILabel>();

        ExitControl exit = Obj("Exit").AddComponent<ExitControl>();
        exit.CanvasObject = Obj("ExitCanvas", null, false);
        exit.black = Obj("ExitBlack", null, false);
        // The five backgrounds are children of the inactive ExitCanvas and become reachable only
        // when it is activated.
        exit.BgImg1 = Obj("ExitBg1", exit.CanvasObject);
        exit.BgImg2 = Obj("ExitBg2", exit.CanvasObject);
        exit.BgImg3 = Obj("ExitBg3", exit.CanvasObject);
        exit.BgImg4 = Obj("ExitBg4", exit.CanvasObject);
        exit.BgImg5 = Obj("ExitBg5", exit.CanvasObject);

        Obj("FREEcASH").AddComponent<UnityAdsExample>();
    }

    static void Shop()
    {
        SHOP shop = Obj("Shop").AddComponent<SHOP>();
        shop.CoinText = Obj("CoinLabel").AddComponent<UILabel>();
        // Each shop item carries its collider and its UISprite on one object, and the sprite
        // fields point at those same components.
        shop.unlockGAmeobject = Collidable("UnlockAll", "Untagged");
        shop.unlockGAmeobjectsp = shop.unlockGAmeobject.AddComponent<UISprite>();
        shop.noadobject = Collidable("NoAds", "Untagged");
        shop.noadobjectsp = shop.noadobject.AddComponent<UISprite>();
        shop.doublerewardobject = Collidable("DoubleReward", "Untagged");
        shop.doublerewardobjectsp = shop.doublerewardobject.AddComponent<UISprite>();
    }

    static void LevelSelect()
    {
        Ads();
        GameObject buttons = Obj("Levels");
        level select = buttons.AddComponent<level>();
        select._allLevelList = new System.Collections.Generic.List<GameObject>();
        // Buttons are added in order, so _allLevelList[0] is Level1 and [19] is Level20. Each
        // button gets a lock sprite and three grey star sprites as children, named like Level4Lock
        // and Level4Star2.
        for (int n = 1; n <= 20; n++)
        {
            GameObject button = Obj("Level" + n, buttons);
            button.AddComponent<UIButton>();
            button.AddComponent<BoxCollider>();
            Sprite("Level" + n + "Lock", button, "lock");
            for (int star = 1; star <= 3; star++)
            {
                Sprite("Level" + n + "Star" + star, button, "star_grey");
            }
            select._allLevelList.Add(button);
        }
        // The loading screen and its Fill and LevelNoLabel children start hidden.
        select._loadingScreen = Obj("LoadingScreen", null, false);
        select.fillImg = Sprite("Fill", select._loadingScreen, "fill");
        // fill and fillImg refer to the same object.
        select.fill = select.fillImg.gameObject;
        select.levelnoShow = Obj("LevelNoLabel", select._loadingScreen).AddComponent<UILabel>();
        select.Unlockall_label = Obj("UnlockAllLabel");
    }

    /// <summary>"level all" and freemode: the spawn points, the vehicles, the finish and the panels.</summary>
    static void Level()
    {
        Ads();
        tuktukManage spawner = Obj("SpawnPoints").AddComponent<tuktukManage>();
        for (int n = 1; n <= 20; n++)
        {
            // Spawn points sit at (n * 100, 0, n * 10), for example Spawn3 at (300, 0, 30).
            Obj("Spawn" + n, spawner.gameObject).transform.position = new Vector3(n * 100, 0, n * 10);
        }
        for (int n = 1; n <= 4; n++)
        {
            // Four vehicles, each tagged Player with four children tagged "wheel". LevelManager
            // finds the player by tag and counts the "wheel" objects.
            GameObject vehicle = Obj("Vehicle" + n);
            vehicle.tag = "Player";
            vehicle.AddComponent<RCCCarControllerV2>();
            foreach (string wheel in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" })
            {
                Collidable(wheel, "wheel", vehicle);
            }
            // Prefab is called after the wheels exist because it removes the vehicle and all its
            // children from Engine.objects. Only an instantiated clone is then found by tag,
            // updated, or counted, which gives four wheels for one spawned vehicle.
            spawner.TukTukprefabList.Add(Engine.Prefab(vehicle));
        }
        Obj("Camera").AddComponent<RCCCarCamera>();
        Collidable("Finish", "Untagged").AddComponent<FinishPoint>();
        GameObject passenger = Collidable("Passenger", "Untagged");
        // The Animator sits on the Passenger object next to PassengersScript, so
        // GetComponent<Animator> from that script finds it.
        passenger.AddComponent<Animator>();
        passenger.AddComponent<PassengersScript>();
        // The tags "stopforSeat" and "stop" mark the two stop areas for the trigger commands.
        Collidable("SeatStop", "stopforSeat");
        Collidable("Stop", "stop");

        PauseScript pause = Obj("Pause").AddComponent<PauseScript>();
        // The pause box and its buttons start hidden, and the buttons cannot be tapped by name
        // until the box is active.
        pause.box = Obj("PauseBox", null, false);
        pause.continueButton = Obj("ContinueButton", pause.box);
        pause.retryButton = Obj("RetryButton", pause.box);
        pause.homeButton = Obj("HomeButton", pause.box);
        pause.Steer = Obj("PauseSteer", pause.box).AddComponent<UIButton>();
        pause.arrowButton = Obj("PauseArrow", pause.box).AddComponent<UIButton>();

        // The complete panel is created inactive with its three stars inactive inside it. Its
        // completeScript is not woken until LevelManager activates the panel.
        completeScript complete = Obj("Complete", null, false).AddComponent<completeScript>();
        complete.Star1 = Obj("Star1", complete.gameObject, false);
        complete.Star2 = Obj("Star2", complete.gameObject, false);
        complete.Star3 = Obj("Star3", complete.gameObject, false);
        // Claim and Continue are on inactive panels, so their UnityAdsExample components wake only
        // when their panel is shown.
        Obj("Claim", complete.gameObject).AddComponent<UnityAdsExample>();
        GameObject fail = Obj("Fail", null, false);
        fail.AddComponent<FailScript>();
        Obj("Continue", fail).AddComponent<UnityAdsExample>();

        // Awake and Start run in creation order. LevelManager is created last, so it wakes after
        // every other active behaviour in the level. Its reward label lives under the complete
        // panel.
        LevelManager manager = Obj("LevelManager").AddComponent<LevelManager>();
        manager.completePanel = complete.gameObject;
        manager.failPanel = fail;
        manager.rewardLabel = Obj("RewardLabel", complete.gameObject).AddComponent<UILabel>();
    }
}
