using UnityEngine;
using Xunit;

public class BootTests : Game
{
    [Fact]
    public void SplashOpensTheMainMenuAdditivelyAfterTwoSeconds()
    {
        Scenes.Boot();
        Run(1.9f);
        Assert.Equal(0, Application.loadedLevel);
        Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Find("Splash").activeSelf);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "SplashCamera");
        Assert.NotNull(GameObject.Find("Menu"));
    }
}
