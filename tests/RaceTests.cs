/*
 * Drives the SunnyBeach race scene: Race loads it and steps one frame, and Crash imitates a hit by
 * sending OnTriggerEnter to the Trigger object with another object's collider. The tests cover
 * cut-scene timing, the first crash's resume offer against the second crash's game end, high-score
 * storage, single-player and multiplayer opponents, and the return to the lobby. Multiplayer cases
 * set static fields on multiplayerScript, PhotonNetwork and OnAwakeUsePhotonView before loading
 * the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Game
{
    static void Race()
    {
        Load("SunnyBeach");
        Frame();
    }

    static void Crash(string with = "Ground") => Send("Trigger", "OnTriggerEnter", Get<Collider>(with));

    /// <summary>Races, crashes, resumes as the resume button would, and crashes again.</summary>
    public static bool TwoCrashesShowBanner()
    {
        Race();
        Crash();
        // The first crash turns Trigger off, so it is turned on again before the second crash, as
        // a resume would do.
        Find("Trigger").SetActive(true);
        Crash();
        // ShopTests call this to see whether a paid ad removal keeps the banner hidden.
        return Get<AndroidAdMobBannerInterstitial>("AdBanner").bannerShown;
    }

    /// <summary>
    /// Single throws unless exactly one active object carries OpponentDistance, so every caller
    /// also checks that only one opponent is racing.
    /// </summary>
    static GameObject Opponent() => Engine.Objects.Single(o => o.GetComponent<OpponentDistance>() != null && o.activeSelf);

    [Fact]
    public void CutScenePlaysItsSoundThenTurnsOn()
    {
        PlayerPrefs.SetFloat("sfx", 0.5f);
        // soundOff 1 mutes the cut-scene sound, while its volume still follows the saved sfx.
        PlayerPrefs.SetInt("soundOff", 1);
        Race();
        var sound = Get<AudioSource>("CutScene");
        Assert.Equal(0.5f, sound.volume);
        Assert.True(sound.mute);
        // Running 1.9 and then 0.2 seconds straddles a two-second delay before the sound starts;
        // by about four seconds IntroScene is on and CutScene is removed.
        Run(1.9f);
        Assert.False(sound.isPlaying);
        Run(0.2f);
        Assert.True(sound.isPlaying);
        Run(1.9f);
        Assert.True(Find("IntroScene").activeSelf);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "CutScene");
    }

    [Fact]
    public void CutSceneCameraTurnsOnAndAPendingSoundNeverPlays()
    {
        Load("SunnyBeach");
        // With waitsecond at 7, the sound is due after the object is removed at about six seconds,
        // and running on to 7.6 shows that it never starts.
        Get<CutScript3>("CutScene3").waitsecond = 7;
        var sound = Get<AudioSource>("CutScene3");
        Assert.False(sound.mute);
        Run(6.1f);
        Assert.True(Get<Camera>("CutCamera").enabled);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "CutScene3");
        Run(1.5f);
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void FirstCrashOffersResumeAndASecondEndsTheRun()
    {
        PlayerPrefs.SetInt("HighScore", 10);
        Race();
        // z 40.4 gives a distance of 40, which beats the saved 10 and is stored as the high score.
        Find("Player").transform.position = new Vector3(0, 0, 40.4f);
        Crash();
        var ragdoll = Find("Ragdoll(Clone)");
        Assert.Same(ragdoll.transform.GetChild(1).gameObject, Get<CarSmoothFollow>("Main Camera").target);
        Assert.NotNull(Get<CarSmoothFollow>("Main Camera").parentRigidbody1);
        Assert.True(Get<AudioSource>("Player Death").isPlaying);
        Assert.False(Find("UIObjects").activeSelf || Find("FuelLow").activeSelf || Find("Trigger").activeSelf);
        Assert.True(Find("ResumeGameAgain").activeSelf);
        Assert.Equal(40, PlayerPrefs.GetInt("HighScore"));
        Assert.False(Find("Stats").activeSelf || GameEndScript.gameEnd || Get<AndroidAdMobBannerInterstitial>("AdBanner").bannerShown);
        // Running 0.9 and then 0.2 seconds straddles a one-second wait, after which the game
        // pauses with timeScale 0.
        Run(0.9f);
        Assert.Equal(1, Time.timeScale);
        Run(0.2f);
        Assert.Equal(0, Time.timeScale);
        Assert.All(Enumerable.Range(0, 3), i => Assert.False(Find("Main Camera").transform.GetChild(i).gameObject.activeSelf));

        Find("Trigger").SetActive(true);
        // The second crash, here with Fire, ends the run instead of offering a resume again.
        Crash("Fire");
        Assert.True(Get<AndroidAdMobBannerInterstitial>("AdBanner").bannerShown);
        Assert.True(GameEndScript.gameEnd && GameData.Playerfall && Find("Stats").activeSelf);
    }

    [Fact]
    public void HighScoreKeepsTheHigherDistance()
    {
        PlayerPrefs.SetInt("HighScore", 50);
        Race();
        // 30 is lower than the saved 50 and is not stored; 60 is higher and replaces it.
        Find("Player").transform.position = new Vector3(0, 0, 30);
        Get<PauseScript>("Pause").StoreHighScore();
        Assert.Equal(50, PlayerPrefs.GetInt("HighScore"));
        Find("Player").transform.position = new Vector3(0, 0, 60);
        Get<PauseScript>("Pause").StoreHighScore();
        Assert.Equal(60, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void MultiplayerCrashReturnsToTheLobby()
    {
        multiplayerScript.MultiPlayer = true;
        Race();
        Crash();
        Assert.True(GameEndScript.anubiSoundoff && InstantiateOpponentCars.returntolobby);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Ragdoll(Clone)");
        Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void TriggerMovesOnceWhileAirborneAndReturnsAfter()
    {
        Race();
        var trigger = Find("Trigger").transform;
        // Two frames pass while airborne to show that the move to z 2 is not repeated every frame.
        Send("Trigger", "AirTime", true);
        Frame();
        Frame();
        Assert.Equal(2, trigger.localPosition.z);
        Send("Trigger", "AirTime", false);
        Frame();
        Assert.Equal(0, trigger.localPosition.z);
    }

    [Fact]
    public void SinglePlayerRacesOneRandomOpponentWithoutLobby()
    {
        Race();
        Assert.StartsWith("Opponent", Opponent().name);
        Assert.False(Find("ReturnToLobby").activeSelf || Find("MultiBg").activeSelf || Find("opponentdist").activeSelf);
    }

    [Fact]
    public void MultiplayerShowsLobbyAndReturnsToIt()
    {
        multiplayerScript.MultiPlayer = true;
        // Being connected and in a room with two players, the race waits in the lobby with no
        // single-player opponent shown.
        PhotonNetwork.connected = PhotonNetwork.inRoom = true;
        OnAwakeUsePhotonView.NumberofPlayers = 2;
        Race();
        Assert.DoesNotContain(Engine.Objects, o => o.GetComponent<OpponentDistance>() != null && o.activeSelf);
        Assert.True(Find("ReturnToLobby").activeSelf && Find("MultiBg").activeSelf && Find("opponentdist").activeSelf);
        Assert.False(Get<UISprite>("Pause").enabled || Find("HighScore").activeSelf || Find("PauseBg").activeSelf);
        var waiting = Get<WaitingforPlayer>("StaticGameObject");
        Send("StaticGameObject", "ReturntoLobby");
        Assert.False(PhotonNetwork.connected || PhotonNetwork.inRoom);
        Assert.Equal(0, OnAwakeUsePhotonView.NumberofPlayers);
        Assert.True(waiting.enabled);
        Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void OpponentLabelShowsSignedInNameAndDistanceIsRounded()
    {
        Race();
        var opponent = Opponent();
        // z 37.6 gives a rounded distance of 38.
        opponent.transform.position = new Vector3(0, 0, 37.6f);
        Frame();
        Assert.Equal(38, OpponentDistance.oponent_distance);
        Assert.Equal("", Text("OpponentName"));
        GooglePlayConnection.State = GPConnectionState.STATE_CONNECTED;
        GooglePlayManager.Instance.player.name = "Ann";
        Frame();
        Assert.Equal("Ann", Text("OpponentName"));
        // With a two-player list whose first name matches the signed-in name, the label shows the
        // other player.
        PhotonNetwork.playerList = new[] { new PhotonPlayer { name = "Ann" }, new PhotonPlayer { name = "Bo" } };
        Frame();
        Assert.Equal("Bo", Text("OpponentName"));
    }

    [Fact]
    public void MultiplayerOpponentShowsItsDistanceAndMovesTheBonusAhead()
    {
        multiplayerScript.MultiPlayer = true;
        Race();
        Find("Opponent2").SetActive(true);
        Frame();
        Assert.Equal("14", Text("opponentdist"));
        Send("Opponent2", "OnTriggerEnter", Get<Collider>("BonusTrigger"));
        Assert.Equal(600, Find("BonusTrigger").transform.position.z);
    }

    [Fact]
    public void ResetLoadsTheMainMenu()
    {
        Race();
        Send("ResetButton", "ResetCar");
        Frame();
        Assert.Equal(1, Application.loadedLevel);
    }
}
