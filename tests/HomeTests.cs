/*
 * Drives the Home scene through the Game helper: each test starts a fresh game with its own data
 * folder, sends commands such as waits, button presses and key presses through Do, and then checks
 * the scene name, saved PlayerPrefs, which objects are shown, component state and the printed
 * output. Tests run one at a time, because the engine's state is static and shared between games.
 * Disposing a game fails the test if the engine recorded any errors, and then deletes the game's
 * data folder.
 */
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
    [Fact]
    public void SplashLoadsHomeInPortraitAndKeepsTheServices()
    {
        // The start runs Splash on to a started Home before the first command.
        using var game = new Game();
        Assert.Equal("Home", Engine.SceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        // The splash object is gone after the load to Home, while the three service objects from
        // Splash are still present.
        Assert.Null(game.Find("SplashScreen"));
        Assert.NotNull(game.Find("Soundmanager"));
        Assert.NotNull(game.Find("ReadJson"));
        Assert.NotNull(game.Find("GoogleMobileAdsDemoScript"));
    }

    [Fact]
    public void HomeTurnsSoundOnAtFirstRunTogglesItOpensSettingsAndQuits()
    {
        using var game = new Game();
        game.Do("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.True(game.Get<AudioSource>("Background_day_Home").isPlaying);
        Assert.Equal("YOUR_ONESIGNAL_APP_ID", OneSignal.appId);
        Assert.Equal("BirdAnimationHomeFly", game.Get<Animator>("HomeBird").state);

        game.Do("press Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("soundOff", game.Get<Image>("Sound").sprite.name);
        Assert.False(game.Get<AudioSource>("Background_day_Home").isPlaying);

        game.Do("press Settings");
        Assert.Equal("PanelOpenAnimation", game.Get<Animator>("Setting").state);
        // After SettingsClose the panel is still shown at 0.6 s and hidden by 0.8 s, so the close
        // finishes somewhere between those two times.
        game.Do("press SettingsClose", "wait 0.6");
        Assert.True(game.Shown("Setting"));
        game.Do("wait 0.2");
        Assert.False(game.Shown("Setting"));

        // Escape opens the exit panel and No closes it. A second Escape followed by Yes asks the
        // engine to quit, and the printed output then ends with the Quit line.
        game.Do("key Escape", "press No");
        Assert.False(game.Shown("Exitpanel"));
        game.Do("key Escape", "press Yes");
        Assert.True(Engine.QuitRequested);
        Assert.EndsWith("Quit\n", game.Output.ToString());
    }

    [Fact]
    public void EscapeWalksBackAlertLevelsLevelModeSettingsThenTheExitDialog()
    {
        using var game = new Game();
        // Nothing unlocks level 5 in this fresh data folder, so pressing it raises the alert
        // instead of starting the level.
        game.Do("wait 0.1", "press Settings", "press LevelModeButton", "press Levels", "press Level5");
        Assert.True(game.Shown("AlertMsg"));
        // Each Escape closes the topmost open layer in turn: the alert, then the levels panel back
        // to level mode, then level mode, then Settings, whose close is given 0.8 s. Only with
        // nothing open does Escape show the exit dialog, and a further Escape closes it.
        game.Do("key Escape");
        Assert.False(game.Shown("AlertMsg"));
        game.Do("key Escape");
        Assert.False(game.Shown("LevelsPanel"));
        Assert.True(game.Shown("LevelMode"));
        game.Do("key Escape");
        Assert.False(game.Shown("LevelMode"));
        game.Do("key Escape", "wait 0.8");
        Assert.False(game.Shown("Setting"));
        game.Do("key Escape");
        Assert.True(game.Shown("Exitpanel"));
        game.Do("key Escape");
        Assert.False(game.Shown("Exitpanel"));
    }

    [Fact]
    public void AWideScreenPlaysTheWideBirdAnimationAndMovesTheWaterfall()
    {
        // ScreenWidth is static and shared by every game, so the finally block restores 1920 for
        // the tests that follow. At 2400 wide, Home picks the wide animation and moves the
        // waterfall to x 11.41, checked to three decimals.
        Engine.ScreenWidth = 2400;
        try
        {
            using var game = new Game();
            game.Do("wait 0.1");
            Assert.Equal("BirdFlyAnimation V9", game.Get<Animator>("HomeBird").state);
            Assert.Equal(11.41f, game.Find("Waterfall").transform.localPosition.x, 3);
        }
        finally { Engine.ScreenWidth = 1920; }
    }

    [Fact]
    public void MoreGamesOpensTheDeveloperPageHalfASecondLaterOnlyWithStatusOne()
    {
        using var game = new Game();
        // With no status key saved, MoreGames opens nothing, even a second later. With status 1
        // the page opens later than 0.4 s after the press but by 0.6 s.
        game.Do("wait 0.1", "press MoreGames", "wait 1");
        Assert.DoesNotContain("OpenURL", game.Output.ToString());
        PlayerPrefs.SetInt("status", 1);
        game.Do("press MoreGames", "wait 0.4");
        Assert.DoesNotContain("OpenURL", game.Output.ToString());
        game.Do("wait 0.2");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", game.Output.ToString());
    }

    [Fact]
    public void FromSplashHomeShowsTheInterstitialOrElseTheCachedPromo()
    {
        string data;
        // The online game reads its downloads from the stubs/internet folder. Its data folder is
        // moved away before Dispose, which deletes the folder only if it exists, so the offline
        // game can start from the data the online run saved.
        using (var online = new Game(online: true))
        {
            online.Do("wait 0.5");
            Assert.Contains("Ad: interstitial shown", online.Output.ToString());
            data = online.Data + "-kept";
            Directory.Move(online.Data, data);
        }
        // Offline, no interstitial is shown and Home falls back to the cached promo. Its sprite
        // name, 800x480, is the size of the image loaded from the saved data. Pressing Download
        // hides the promo and opens its store page.
        using var offline = new Game(data: data);
        offline.Do("wait 0.1");
        Assert.DoesNotContain("Ad: interstitial shown", offline.Output.ToString());
        Assert.True(offline.Shown("AdImage"));
        Assert.Equal("800x480", offline.Get<Image>("AdImage").sprite.name);
        offline.Do("press Download");
        Assert.False(offline.Shown("AdImage"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.promo.one", offline.Output.ToString());
    }

    [Fact]
    public void LevelSelectShowsLocksAndStarsAndStartsAnUnlockedLevel()
    {
        using var game = new Game();
        // This unlocks level 2 and saves a score of 2 for level 1. Level 3 has no unlock key, so
        // it stays locked.
        PlayerPrefs.SetInt("LockLevelID2", 1);
        PlayerPrefs.SetInt("LevelStr1", 2);
        game.Do("wait 0.1", "press LevelModeButton", "press Levels");
        Transform level1 = game.Find("Level1").transform, level3 = game.Find("Level3").transform;
        // Child 2 of a level button is its lock: off for level 1 and on for the locked level 3,
        // whose image is tinted to a red of 128/255. Child 1 holds the stars, and for a score of 2
        // its child 1 is shown and its child 2 is hidden.
        Assert.False(level1.GetChild(2).gameObject.activeSelf);
        Assert.True(level3.GetChild(2).gameObject.activeSelf);
        Assert.Equal(128 / 255f, level3.GetComponent<Image>().color.r, 3);
        Assert.True(level1.GetChild(1).GetChild(1).gameObject.activeSelf);
        Assert.False(level1.GetChild(1).GetChild(2).gameObject.activeSelf);

        game.Do("press Level3");
        Assert.True(game.Shown("AlertMsg"));
        game.Do("press AlertClose", "press Level2");
        // Starting an unlocked level loads bowandarrow and saves the chosen level together with
        // Game_modes 1.
        Assert.Equal("bowandarrow", Engine.SceneName);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelID"));
        Assert.Equal(1, PlayerPrefs.GetInt("Game_modes"));
    }

    [Fact]
    public void PlayStartsEndlessMode()
    {
        using var game = new Game();
        // Game_modes is set to 1 first, so reading 0 afterwards shows that starting endless play
        // wrote the value.
        PlayerPrefs.SetInt("Game_modes", 1);
        game.Endless();
        Assert.Equal("bowandarrow", Engine.SceneName);
        Assert.Equal(0, PlayerPrefs.GetInt("Game_modes"));
        Assert.False(game.Shown("StartingPanel"));
    }
}
