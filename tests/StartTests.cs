using StandIn;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void SplashLoadsHomeInPortraitAndKeepsTheServices()
    {
        using var game = new Game();
        Assert.Equal("Splash", Engine.SceneName);
        game.Do("wait 0.1");
        Assert.Equal("Home", Engine.SceneName);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.Null(game.Find("SplashScreen"));
        Assert.NotNull(game.Find("Soundmanager"));
        Assert.NotNull(game.Find("ReadJson"));
        Assert.NotNull(game.Find("GoogleMobileAdsDemoScript"));
    }
}
