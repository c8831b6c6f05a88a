/*
 * Drives the boot sequence through the Game base class: Scenes.Boot starts it, then Run and Frame
 * advance simulated time. The tests check the splash's additive hand-off to the menu, the intro
 * video playing once per session, and the swipe hint giving way to the zoom hint.
 */
using UnityEngine;
using Xunit;

public class BootTests : Game
{
    [Fact]
    public void SplashOpensTheMainMenuAdditivelyAfterTwoSecondsAndStartsBilling()
    {
        Scenes.Boot();
        // Running 1.9 and then 0.2 seconds straddles the two-second splash delay, so level 0 must
        // still be loaded before the step and level 1 after it.
        Run(1.9f);
        Assert.Equal(0, Application.loadedLevel);
        Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Find("Splash").activeSelf);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "SplashCamera");
        Assert.NotNull(GameObject.Find("Menu"));
        Assert.True(Inapppurchases.isInited);
    }

    [Fact]
    public void IntroVideoPlaysOncePerAppSession()
    {
        Scenes.Boot();
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Contains("video: CARD_BOARD_CAR_RACING_VIDEO.mp4 plays full screen (CancelOnInput)", log.ToString());
        Assert.False(Find("IntroVideo").activeSelf);
        Load("Splash");
        // Reloading Splash in the same session must leave only one video line in the log, and
        // IntroVideo then stays active.
        Assert.Single(log.ToString().Split('\n'), l => l.StartsWith("video:"));
        Assert.True(Find("IntroVideo").activeSelf);
    }

    [Fact]
    public void SwipeHintHandsOverToZoomHintOncePerAppSession()
    {
        Load("MainMenu");
        Run(4.9f);
        Assert.True(Find("Swipe").activeSelf);
        while (Find("Swipe").activeSelf) Frame();
        Assert.InRange(Time.time, 5, 5.1f);
        Assert.True(Find("Zoom").activeSelf);
        Frame();
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Swipe");
        Run(3);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Zoom");
        Load("MainMenu");
        Frame();
        Assert.False(Find("Swipe").activeSelf);
        Assert.False(Find("Zoom").activeSelf);
    }
}
