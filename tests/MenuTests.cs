/*
 * Exercises the main menu scene with the Game base class helpers: a test saves PlayerPrefs, loads
 * MainMenu, then sends button messages by object name and steps frames or simulated seconds.
 * Assertions read back panels' active flags, collider sizes and centers, tab positions, slider
 * values and the prefs the menu writes. Timing checks use two Run calls that straddle a delay, so
 * the old state must hold before it and the new state after. Some tests set static fields such as
 * multiplayerScript.MultiPlayer or Time.timeScale before loading, to see the menu use or reset
 * them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Loads the menu and steps one frame before the caller asserts.
    /// </summary>
    static void Menu()
    {
        Load("MainMenu");
        Frame();
    }

    static BoxCollider Collider(string name) => Get<BoxCollider>(name);
    /// <summary>
    /// Tab position is the x of the button's first child, which the settings and garage tests
    /// compare with fixed values.
    /// </summary>
    static float TabX(string name) => Find(name).transform.GetChild(0).localPosition.x;

    [Fact]
    public void MenuOpensWithSavedState()
    {
        PlayerPrefs.SetFloat("Scrollview", 100);
        PlayerPrefs.SetFloat("Offset", -50);
        // saveVolume 1 makes the menu use the saved volume and sfx;
        // FirstLaunchWritesSliderDefaultsAndDefaultScroll shows the defaults used without it.
        PlayerPrefs.SetInt("saveVolume", 1);
        PlayerPrefs.SetFloat("volume", 0.3f);
        PlayerPrefs.SetFloat("sfx", 0.4f);
        PlayerPrefs.SetInt("coins", 1234);
        Menu();
        Assert.Contains("analytics: view Home Screen", log.ToString());
        Assert.Equal(100, Find("CarScrollView").transform.localPosition.x);
        Assert.Equal(-50, Get<UIPanel>("CarScrollView").clipOffset.x);
        Assert.Equal(0.3f, Get<UISlider>("VolumeSlider").value);
        Assert.Equal(0.4f, Get<UISlider>("SFXSlider").value);
        Assert.Equal(0.3f, Get<AudioSource>("BackGroundMusic").volume);
        Assert.Equal("1234", Text("TotalCoinsLabel"));
    }

    [Fact]
    public void FirstLaunchWritesSliderDefaultsAndDefaultScroll()
    {
        // Nothing is saved before this load, so each value asserted below comes from the menu's
        // own defaults.
        Menu();
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("volume"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("sfx"));
        Assert.Equal(0.8f, Get<AudioSource>("BackGroundMusic").volume);
        Assert.Equal(335, Find("CarScrollView").transform.localPosition.x);
        Assert.Equal(-347, Get<UIPanel>("CarScrollView").clipOffset.x);
    }

    [Fact]
    public void SettingsOpenAndContinueSavesVolume()
    {
        Menu();
        Send("Menu", "setting");
        Assert.False(Get<OrbitScript>("Main Camera").enabled);
        Assert.All(new[] { "play", "garage", "settings" }, b => Assert.False(Collider(b).enabled));
        Assert.False(Find("LocationPanel").activeSelf);
        Assert.False(Find("SharePanel").activeSelf);
        // One tuple comparison checks all three tab positions together.
        Assert.Equal((20f, 100f, 81f), (TabX("play"), TabX("garage"), TabX("settings")));
        var animator = Get<Animator>("Main Camera");
        Assert.True(animator.enabled && animator.GetBool("forward") && !animator.GetBool("reverse"));

        Get<UISlider>("VolumeSlider").value = 0.2f;
        Get<UISlider>("SFXSlider").value = 0.9f;
        Send("Menu", "Continue");
        Assert.Equal(1, PlayerPrefs.GetInt("saveVolume"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("volume"));
        Assert.Equal(0.9f, PlayerPrefs.GetFloat("sfx"));
        Assert.Equal(0.2f, Get<AudioSource>("BackGroundMusic").volume);
        Assert.True(animator.GetBool("reverse") && !animator.GetBool("forward"));
        // Running 1.4 and then 0.2 seconds straddles a delay of about 1.5 seconds, after which
        // orbit control returns and the animator stops.
        Run(1.4f);
        Assert.False(Get<OrbitScript>("Main Camera").enabled);
        Run(0.2f);
        Assert.True(Get<OrbitScript>("Main Camera").enabled);
        Assert.False(animator.enabled);
    }

    [Fact]
    public void CreditsPanelOpensAndCloses()
    {
        Menu();
        Send("Menu", "Credits");
        Assert.True(Find("CreditsPanel").activeSelf);
        Assert.False(Find("SettingsPanel").activeSelf);
        Send("Menu", "OkCreditsPanel");
        Assert.False(Find("CreditsPanel").activeSelf);
        Assert.True(Find("SettingsPanel").activeSelf);
    }

    [Fact]
    public void PlayOpensModePanelAndSinglePlayerOpensLocations()
    {
        // MultiPlayer is set first so that the SinglePlayer click has a flag to clear.
        multiplayerScript.MultiPlayer = true;
        Menu();
        Send("Menu", "Playsprite");
        // Pressing play saves the current scroll position and clip offset, here the first-launch
        // defaults 335 and -347.
        Assert.Equal(335, PlayerPrefs.GetFloat("Scrollview"));
        Assert.Equal(-347, PlayerPrefs.GetFloat("Offset"));
        Assert.True(Find("ModePanel").activeSelf);
        Send("Menu", "SinglePlayer");
        Assert.False(multiplayerScript.MultiPlayer);
        Assert.Contains("analytics: event Single Player Button Clicked", log.ToString());
        Assert.True(Find("LocationPanel").activeSelf);
        Assert.False(Collider("play").enabled);
        Assert.Equal(0, Collider("play").size.x);
    }

    [Fact]
    public void LockedCarOpensUnlockPanelUntilItIsUnlocked()
    {
        // CarIndex 3 selects the fourth car, so the unlock key checked is Car4UnLocked, one more
        // than the index.
        PlayerPrefs.SetInt("CarIndex", 3);
        Menu();
        Send("Menu", "SinglePlayer");
        Assert.True(Find("UnlockPanel").activeSelf);
        Assert.False(Find("LocationPanel").activeSelf);
        PlayerPrefs.SetInt("Car4UnLocked", 1);
        Send("Menu", "PlayCar");
        Assert.True(Find("LocationPanel").activeSelf);
    }

    [Fact]
    public void GarageBackDoneOkAndQuitRestoreTheMenu()
    {
        Menu();
        Send("Menu", "SinglePlayer");
        Send("Menu", "garagesprite");
        Assert.False(Find("LocationPanel").activeSelf);
        // The garage closes the location panel and widens the play collider back to 190; Done then
        // turns the three buttons' colliders back on.
        Assert.Equal(190, Collider("play").size.x);
        Assert.All(new[] { "play", "garage", "settings" }, b => Assert.False(Collider(b).enabled));
        Assert.Equal(63, TabX("garage"));
        Send("Menu", "Done");
        Assert.All(new[] { "play", "garage", "settings" }, b => Assert.True(Collider(b).enabled));

        Send("Menu", "SinglePlayer");
        Send("Menu", "BackinLocation");
        Assert.False(Find("LocationPanel").activeSelf);
        Assert.Equal(190, Collider("play").size.x);

        Send("Menu", "SinglePlayer");
        Send("Tropical RainForest", "locationUnlock");
        // NoCoinsPanel is opened by hand and a collider center is moved off zero so that
        // OkButton's reset of both can be seen.
        Find("NoCoinsPanel").SetActive(true);
        Collider("settings").center = new Vector3(5, 5, 5);
        Send("Menu", "OkButton");
        Assert.False(Find("NoCoinsPanel").activeSelf);
        Assert.True(Find("SharePanel").activeSelf);
        Assert.Equal(0, Collider("settings").center.x);
        Assert.Equal(0, Collider("Slimy Sewer").center.x);

        Send("Menu", "Quit");
        // Menu is captured before the frame so NotSame can show the level was loaded again with
        // new objects.
        var menu = Find("Menu");
        Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotSame(menu, Find("Menu"));
    }

    [Fact]
    public void VolumeDialFollowsItsSlider()
    {
        Menu();
        Get<UISlider>("VolumeSlider").value = 0.5f;
        Frame();
        Assert.Equal(0.5f, Find("VolumeBar").transform.localScale.x);
        // Expected angle: 0.5 × 57.29578 × 1.75 ≈ 50.134, negated to about -50.134 and compared to
        // three decimal places.
        Assert.Equal(-(0.5f * 57.29578f * 1.75f), Find("VolumeNeedle").transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void PlayButtonTurnsOnOnlyWithinReachAndModePanelTurnsOnGarageAndSettings()
    {
        Load("MainMenu");
        // x 701 lies just past the reach that enables play and 700 lies within it; garage is
        // turned off by hand to show ModePanel turning it back on.
        Find("Buttons").transform.localPosition = new Vector3(701, 0, 0);
        Collider("garage").enabled = false;
        Frame();
        Assert.False(Collider("play").enabled);
        Assert.False(Collider("garage").enabled);
        Find("Buttons").transform.localPosition = new Vector3(700, 0, 0);
        Find("ModePanel").SetActive(true);
        Frame();
        Assert.True(Collider("play").enabled);
        Assert.True(Collider("garage").enabled);
    }

    [Fact]
    public void SavedCarIsSpawnedAndChoosingACarReplacesIt()
    {
        // Saved Cars 3 spawns Car4, one past the saved value; CarInstaniate with 5 then spawns
        // Car6 and saves 5 in all three places.
        PlayerPrefs.SetInt("Cars", 3);
        Menu();
        Assert.Equal("Car4(Clone)", GameObject.FindGameObjectWithTag("Player").name);
        Send("CarSpawner", "CarInstaniate", 5);
        Frame();
        // Single proves the earlier car was removed, not only joined by the new one.
        Assert.Equal("Car6(Clone)", Assert.Single(Engine.Objects, o => o.tag == "Player").name);
        Assert.Equal((5, 5, 5), (PlayerPrefs.GetInt("Cars"), PlayerPrefs.GetInt("CarIndex"), Instantiateingcars.CarIndex));
    }

    [Fact]
    public void GarageShowsSavedUnlocksAndUpgrades()
    {
        // timeScale 0 and playerdie 3 are set to values other than the defaults so that the load's
        // reset to 1 and 0 can be seen.
        Time.timeScale = 0;
        GameEndScript.playerdie = 3;
        // Location3Uncloked unlocks only the second of the four garage location entries.
        PlayerPrefs.SetInt("Location3Uncloked", 1);
        PlayerPrefs.SetInt("Car2UnLocked", 1);
        PlayerPrefs.SetFloat("EngineSlide2", 0.5f);
        PlayerPrefs.SetInt("secondCarUpgradecoins0", 777);
        Load("MainMenu");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, GameEndScript.playerdie);
        Assert.Equal(new[] { "Untagged", "unlocked", "Untagged", "Untagged" }, Get<UnlockImageScript>("GarageScript").locations.Select(l => l.tag));
        Assert.Equal(("unlocked", "unlocked", "Untagged"), (Find("Engine2").tag, Find("Scooter").tag, Find("Boxy4x4").tag));
        Assert.Equal("1000", Text("EngineCoinsLabel2"));
        Frame();
        Assert.Equal(0.5f, Find("Engine2").transform.GetChild(3).GetComponent<UISlider>().value);
        // Running 0.9 and then 0.2 seconds straddles a one-second delay before the saved upgrade
        // price 777 replaces the 1000 shown at load.
        Run(0.9f);
        Assert.Equal("1000", Text("EngineCoinsLabel2"));
        Run(0.2f);
        Assert.Equal("777", Text("EngineCoinsLabel2"));
    }
}
