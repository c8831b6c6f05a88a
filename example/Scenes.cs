// The engine's host part: builds each level's objects, named as the scripts look them up, with the
// fields that the engine's inspector would set, and boots the game.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every builder runs inside Engine.Load, which holds back Awake until the whole level exists, so
/// the fields that Add's callbacks set are in place before any script wakes.
/// </summary>
public static class Scenes
{
    /// <summary>The fixed frame time that the game is stepped at.</summary>
    public const float Frame = 0.05f;

    /// <summary>The levels by build index, built once.</summary>
    public static readonly List<(string name, Action build)> Levels = new List<(string, Action)>
    {
        ("Splash", Splash), ("MainMenu", MainMenu),
        ("ScorchedSahara", Race), ("TropicalRainForest", Race), ("SunnyBeach", Race), ("FrostyHill", Race), ("SlimySewer", Race),
    };

    public static void Boot()
    {
        Engine.Levels = Levels;
        Engine.Load(0);
    }

    public static void Run(float seconds)
    {
        // Steps whole frames, rounded to the nearest count: 2.5 seconds gives 50 steps, and the
        // half-frame margin keeps float drift in t from adding a 51st. Anything under 0.025
        // seconds gives no step.
        for (float t = 0; t < seconds - Frame / 2; t += Frame) Engine.Step(Frame);
    }

    /// <summary>
    /// Parents before placing, so x and z are relative to the parent, and y is always 0.
    /// Deactivating here keeps the object and its children out of GameObject.Find and the frame
    /// loop.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float z = 0)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, 0, z);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The callback runs right after AddComponent; outside a level load, Awake would already have
    /// run by then and would have seen the fields unset.
    /// </summary>
    static T Add<T>(GameObject holder, Action<T> set = null) where T : Component
    {
        var component = holder.AddComponent<T>();
        set?.Invoke(component);
        return component;
    }

    static UILabel Label(GameObject holder, string text) => Add<UILabel>(holder, l => l.text = text);

    static void Splash()
    {
        var camera = Make("SplashCamera", tag: "MainCamera");
        Add<Camera>(camera);
        Add<SwitchMainMenu>(Make("Splash"), s => { s.timer = 8; s.camera = camera; });
        Add<andriodvideo>(Make("IntroVideo"));
    }

    static void MainMenu()
    {
        var cam = Make("Main Camera", tag: "MainCamera");
        Add<Camera>(cam);
        Add<Animator>(cam);
        Add<OrbitScript>(cam);
        Add<AudioSource>(Make("BackGroundMusic"));
        var environment = Make("Environment");
        var adds = Add<AndroidAdMobBannerInterstitial>(Make("AdBanner", tag: "Add"));
        var loadingScreen = Make("LoadingScreen", active: false);
        var menu = Make("Menu");
        var coins = Label(Make("TotalCoinsLabel", menu), "0");

        var buttonsPanel = Make("Buttons", menu, x: 640);
        // Each button gets a child named after it plus Highlight, and a 190 by 190 collider; the
        // scripts are given the colliders, not the objects.
        GameObject Button(string name)
        {
            var button = Make(name, buttonsPanel);
            Make(name + "Highlight", button);
            Add<BoxCollider>(button, c => c.size = new Vector3(190, 190, 0));
            return button;
        }
        var play = Button("play");
        var garage = Button("garage");
        var settings = Button("settings");
        // Play starts with its collider off. The buttons array keeps the order play, garage,
        // settings, and PlayButtonEnable's three fields are filled from it in that order.
        play.GetComponent<BoxCollider>().enabled = false;
        var buttons = new[] { play, garage, settings }.Select(b => b.GetComponent<BoxCollider>()).ToArray();

        // Of these panels, only SharePanel and SettingsPanel start active.
        var modePanel = Make("ModePanel", menu, false);
        var locationPanel = Make("LocationPanel", menu, false);
        var unlockPanel = Make("UnlockPanel", menu, false);
        var locationUnlockPanel = Make("LocationUnlockPanel", menu, false);
        var sharePanel = Make("SharePanel", menu);
        var settingsPanel = Make("SettingsPanel", menu);
        var creditsPanel = Make("CreditsPanel", menu, false);
        var noCoinsPanel = Make("NoCoinsPanel", menu, false);
        var noUpgradePanel = Make("NoUpgardepanel", menu, false);
        // Builds NameSlider with a UISlider at the given start value and Needle and Bar children,
        // and ties all three to a VolumeSfx on the same object.
        UISlider Slider(string name, float value)
        {
            var holder = Make(name + "Slider", settingsPanel);
            var slider = Add<UISlider>(holder, s => s.value = value);
            var needle = Make(name + "Needle", holder);
            var bar = Make(name + "Bar", holder);
            Add<VolumeSfx>(holder, v => { v.music = slider; v.needle = needle; v.Slider = bar; });
            return slider;
        }
        var volume = Slider("Volume", 0.8f);
        var sfx = Slider("SFX", 0.6f);
        var scrollView = Add<UIPanel>(Make("CarScrollView", menu, x: 335), p => p.clipOffset = new Vector2(-347, 0));

        Add<PlayButtonEnable>(buttonsPanel, p => { p.Play = buttons[0]; p.garage = buttons[1]; p.settings = buttons[2]; p.modepanel = modePanel; });
        Add<UISettigs>(menu, u =>
        {
            u.buttons = buttons; u.maincam = cam; u.play = play; u.garage = garage; u.settings = settings;
            u.CreditsPanel = creditsPanel; u.SettingsPanel = settingsPanel; u.SharePanel = sharePanel; u.UnlockPanel = unlockPanel;
            u.locationPanel = locationPanel; u.ModePanel = modePanel; u.ScrollviewPanel = scrollView;
            u.VolumeSlider = volume; u.SFXSlider = sfx; u.NoCoinsPanel = noCoinsPanel; u.NoUpgardepanel = noUpgradePanel;
        });

        // ToArray forces each car to be built and made a prefab here. Prefab takes it out of the
        // scene, so the cars exist only as templates for the spawner, unseen by Find and the frame
        // loop.
        var cars = Enumerable.Range(1, 12).Select(i =>
        {
            var car = Make("Car" + i, tag: "Player");
            Engine.Prefab(car);
            return car;
        }).ToArray();
        Add<Instantiateingcars>(Make("CarSpawner"), s => { s.Cars = cars; s.ScrollviewPanel = scrollView; });

        var garagePanel = Make("GaragePanel", menu);
        // Eleven names cover cars 2 to 12: car 1 gets no name object, and car i takes carNames[i -
        // 2].
        string[] carNames = { "Scooter", "Boxy4x4", "CapFoot", "BoxyTractor", "BoxyBike", "DuneRacer", "Pickup6x6", "Boxmmer", "BoxCrawler", "ATV", "HeavyCrawler" };
        string[] parts = { "Engine", "Tires", "Battery", "Chasis", "Suspension" };
        var upgrades = new List<upgradingCoins>();
        for (int i = 1; i <= 12; i++)
        {
            int car = i;
            if (car > 1) Make(carNames[car - 2], garagePanel);
            foreach (var part in parts)
            {
                var partPanel = Make(part + car, garagePanel);
                // The child order fixes GetChild(3) as the Level child, which gets the part's
                // UISlider at 0.
                foreach (var child in new[] { "Icon", "Name", "Button", "Level" }) Make(part + child, partPanel);
                Add<UISlider>(partPanel.transform.GetChild(3).gameObject, s => s.value = 0);
            }
            // One coin label per part, named like EngineCoinsLabel3, in the parts order that the
            // coin costs follow.
            var labels = parts.Select(part => Label(Make(part + "CoinsLabel" + car, garagePanel), "")).ToArray();
            upgrades.Add(Add<upgradingCoins>(Make("CarUpgrade" + car, garagePanel), u =>
            {
                u.VechilePropertylabel = labels;
                // Costs scale with the car number in parts order: car 3 costs 1500 for Engine,
                // 1200 for Tires, 900 for Battery, 1050 for Chasis and 1350 for Suspension.
                u.VechilePropertyCoins = new[] { 500 * car, 400 * car, 300 * car, 350 * car, 450 * car };
            }));
        }

        string[] places = { "Scorched Sahara", "Tropical RainForest", "SunnyBeach", "Frosty Hill", "Slimy Sewer" };
        // Only the first place starts tagged unlocked.
        var locations = places.Select((place, i) => Make(place, locationPanel, tag: i == 0 ? "unlocked" : "Untagged")).ToArray();
        // Six colliders: one per location, then the back button's last.
        var locationButtons = locations.Append(Make("Back_LocationPanel", locationPanel)).Select(l => Add<BoxCollider>(l)).ToArray();
        // The first location is left out, so the script holds the four locked ones, along with all
        // twelve cars' upgrade scripts.
        Add<UnlockImageScript>(Make("GarageScript", garagePanel), u => { u.locations = locations.Skip(1).ToArray(); u.carupgradecoins = upgrades.ToArray(); });
        // Prices follow the order of places; the first, already unlocked, costs 0.
        int[] prices = { 0, 25000, 32000, 38000, 40000 };
        for (int i = 0; i < locations.Length; i++)
        {
            var location = locations[i];
            var price = Make("Price", location);
            Label(price, prices[i].ToString());
            // Location i loads level i + 2, so places must stay in the same order as the race
            // levels: Scorched Sahara loads ScorchedSahara, level 2.
            var sceneName = Levels[i + 2].name;
            Add<LocationUnlocking>(location, l =>
            {
                // Locked and Unlocked children are made inside the callback, one pair per
                // location.
                l.LocationUnlockPanel = locationUnlockPanel; l.loclockedImage = Make("Locked", location); l.locUnlockImage = Make("Unlocked", location);
                l.NoCoinsPanel = noCoinsPanel; l.locationpricelabel = price; l.SharePanel = sharePanel; l.MainUiRoot = menu;
                l.LoadSceneUiroot = loadingScreen; l.Environment = environment; l.MainCamera = cam; l.adds = adds;
                l.buttons = locationButtons; l.TotalcoinsLabel = coins; l.LoadSceneName = sceneName;
            });
        }

        var shop = Make("Shop", menu);
        UILabel Price(string name) => Label(Make(name, shop), "");
        Add<Inapppurchases>(shop, s =>
        {
            s.price_5 = Price("Price5"); s.price_10 = Price("Price10"); s.price_25 = Price("Price25"); s.price_40 = Price("Price40");
            s.price_75 = Price("Price75"); s.price_150 = Price("Price150"); s.price_500 = Price("Price500");
        });
        Add<removeadd>(Make("RemoveAds", menu));

        var swipe = Make("Swipe", menu);
        var zoom = Make("Zoom", menu, false);
        // Both objects carry a ZoomAndswipe that refers to both. Only the swipe one gets a timer,
        // and the zoom object starts inactive.
        Add<ZoomAndswipe>(swipe, z => { z.timer = 5; z.zoom = zoom; z.swipe = swipe; });
        Add<ZoomAndswipe>(zoom, z => { z.zoom = zoom; z.swipe = swipe; });
    }

    static void Race()
    {
        var cam = Make("Main Camera", tag: "MainCamera");
        Add<Camera>(cam);
        foreach (var child in new[] { "EngineSound", "WindSound", "RaceMusic" }) Add<AudioSource>(Make(child, cam));
        Add<BoxCollider>(Make("Ground", tag: "Ground"));
        Add<BoxCollider>(Make("Fire", tag: "particle"));
        // The bonus trigger lies 100 units along z; the player starts at 12 and the opponents at
        // 14.
        Add<BoxCollider>(Make("BonusTrigger", tag: "BonusTrigger", z: 100));
        Add<AndroidAdMobBannerInterstitial>(Make("AdBanner", tag: "Add"));
        Add<Accel>(Make("accel"));
        var pause = Make("Pause");
        Add<UISprite>(pause);
        Add<PauseScript>(pause);
        Add<AudioSource>(Make("Player Death"));
        Make("UIObjects");
        Make("FuelLow");
        Make("ResumeGameAgain");
        var stats = Make("Stats", active: false);

        var ragdoll = Make("Ragdoll");
        Make("Pelvis", ragdoll);
        Add<Rigidbody>(Make("Spine", ragdoll));
        // Pelvis and Spine are made before Prefab, so the whole ragdoll tree leaves the scene;
        // GameData keeps it as a template.
        Engine.Prefab(ragdoll);
        var player = Make("Player", tag: "Player", z: 12);
        Add<GameData>(player, g => { g.Ragdoll = ragdoll; g.stats = stats; });
        var trigger = Make("Trigger", player);
        Add<BoxCollider>(trigger);
        Add<GameEndScript>(trigger, g => g.puffyposition = 2);
        Add<CarSmoothFollow>(cam, f => f.target = player);

        var opponentName = Label(Make("OpponentName"), "");
        var opponents = Enumerable.Range(1, 3).Select(i =>
        {
            // Three opponents start inactive side by side at x 3, 6 and 9, each with its own
            // camera and collider, and all three share one OpponentName label.
            var opponent = Make("Opponent" + i, active: false, x: 3 * i, z: 14);
            var opponentCamera = Add<Camera>(Make("OpponentCamera", opponent));
            Add<BoxCollider>(opponent);
            Add<OpponentDistance>(opponent, d => d.PlayerName = opponentName);
            Add<Opponent_Bot_Bonus>(opponent, b => b.mainCam = opponentCamera);
            return opponent;
        }).ToArray();
        var opponentDistance = Make("opponentdist");
        Label(opponentDistance, "");
        var lobbyButton = Make("ReturnToLobby");
        var multiBackground = Make("MultiBg");
        var highScore = Make("HighScore");
        var pauseBackground = Make("PauseBg");
        var statics = Make("StaticGameObject");
        Add<InstantiateOpponentCars>(statics, s =>
        {
            s.OpponentCars = opponents; s.returntolobbybutton = lobbyButton; s.multibg = multiBackground; s.opponentdist = opponentDistance;
            s.pause = pause; s.highscore = highScore; s.pausebg = pauseBackground;
        });
        Add<DistancebetweenPlayers>(statics);
        // Disabled, so the frame loop never starts or updates it until something sets enabled.
        Add<WaitingforPlayer>(statics, w => w.enabled = false);

        var intro = Make("IntroScene", active: false);
        var cutCamera = Make("CutCamera");
        // The cut-scene camera starts disabled. The second cut script is pointed at this camera's
        // object rather than at IntroScene.
        Add<Camera>(cutCamera, c => c.enabled = false);
        var cutScene = Make("CutScene");
        Add<AudioSource>(cutScene);
        Add<CutScript>(cutScene, c => { c.cutScene = intro; c.timer = 4; c.waitsecond = 2; });
        var cutScene3 = Make("CutScene3");
        Add<AudioSource>(cutScene3);
        Add<CutScript3>(cutScene3, c => { c.cutScene = cutCamera; c.timer = 6; c.waitsecond = 3; });
        Add<Reset>(Make("ResetButton"));
    }
}
