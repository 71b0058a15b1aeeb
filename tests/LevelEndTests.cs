/*
 * xUnit checks of how a run ends: stars lit during play, score-band grading into the clear or
 * game-over panel, the last level's own panel, timed levels, the rewarded-video offer when arrows
 * run out, and the buttons that leave a finished run. Each test builds a Game and drives it with
 * scripted waits, presses and shots through Do. It then reads back shown objects, UI text,
 * PlayerPrefs keys and Time.timeScale. Several tests set bowAndArrow.score and call gameover
 * directly, which grades a chosen score without playing for it.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEndTests
{
    [Fact]
    public void StarsLightUpDuringPlayAndRunningOutGradesClearsAndUnlocksTheNextLevel()
    {
        using var game = new Game();
        game.Level(1);
        game.PlaceBird(1);
        game.Shoot().Do("wait 0.3");
        // After one bird, worth 50 points, no star is lit. After the second the total is 100, and
        // StarOne and StarTwo light while StarThree stays off. This matches the 70 and 90 band
        // edges checked in the next test.
        Assert.False(game.Shown("StarOne"));
        game.PlaceBird(1);
        game.Shoot().Do("wait 0.3");
        Assert.True(game.Shown("StarOne"));
        Assert.True(game.Shown("StarTwo"));
        Assert.False(game.Shown("StarThree"));
        // The star particle shows while stars light and is gone two seconds later.
        Assert.True(game.Shown("StarParticle"));
        game.Do("wait 2");
        Assert.False(game.Shown("StarParticle"));
        // Missing all three arrows ends the run and grades its 100 points. That is two stars, so
        // the clear panel opens rather than the video offer.
        game.Miss(3);
        Assert.True(game.Shown("GameClearPanel"));
        Assert.Equal("Score : 100", game.Get<Text>("ClearScore").text);
        Assert.Equal("Best Score : 100", game.Get<Text>("ClearBest").text);
        Transform stars = game.Find("ClearStars").transform;
        // Children 1 and 2 of ClearStars are read as the second and third stars: with two stars
        // the second is yellow and the third white.
        Assert.Equal("staryello", stars.GetChild(1).GetComponent<Image>().sprite.name);
        Assert.Equal("starwhite", stars.GetChild(2).GetComponent<Image>().sprite.name);
        // LevelStarLocal1 holds this run's stars and LevelStr1 the level's best. LockLevelID2 set
        // to 1 unlocks level 2, and time is frozen on the panel.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelStarLocal1"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelStr1"));
        Assert.Equal(1, PlayerPrefs.GetInt("LockLevelID2"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void GradingAtEachBandsEdgeStoresThisRunsStarsAndOnlyRaisesTheBest()
    {
        using var game = new Game();
        game.Level(1);
        var bow = game.Get<bowAndArrow>("Bow");
        // The pairs sit on both sides of each band edge: 69 gives none, 70 and 89 one, 90 and 109
        // two, and 110 three. The final 70 runs after the 3-star run to check that the best does
        // not drop.
        foreach (var (score, stars) in new[] { (69, 0), (70, 1), (89, 1), (90, 2), (109, 2), (110, 3), (70, 1) })
        {
            // This is cleared each pass so the assert reads what this gameover call stored, not a
            // value left by the pass before.
            PlayerPrefs.SetInt("LevelStarLocal1", 0);
            // Both panels are hidden first, so activeSelf shows which one this call opened.
            bow.GameClearPanel.SetActive(false);
            bow.GameOverPanel.SetActive(false);
            bow.score = score;
            bow.gameover();
            Assert.Equal(stars, PlayerPrefs.GetInt("LevelStarLocal1"));
            Assert.Equal(stars > 0, bow.GameClearPanel.activeSelf);
            Assert.Equal(stars == 0, bow.GameOverPanel.activeSelf);
        }
        // The best stays at 3 from the 110 run, even though the final 70 stored 1 as that run's
        // stars.
        Assert.Equal(3, PlayerPrefs.GetInt("LevelStr1"));
    }

    [Fact]
    public void TheLastLevelClearsOnItsOwnPanel()
    {
        using var game = new Game();
        game.Level(10);
        var bow = game.Get<bowAndArrow>("Bow");
        bow.score = 450;
        bow.gameover();
        // Level 10 clears on GameClearPanellastlevel instead of GameClearPanel, and still sets
        // LockLevelID11.
        Assert.True(game.Shown("GameClearPanellastlevel"));
        Assert.False(game.Shown("GameClearPanel"));
        Assert.Equal("staryello", game.Find("LastStars").transform.GetChild(1).GetComponent<Image>().sprite.name);
        Assert.Equal("Score : 450", game.Get<Text>("LastScore").text);
        Assert.Equal(1, PlayerPrefs.GetInt("LockLevelID11"));
    }

    [Fact]
    public void ATimedLevelEndsWhenItsClockRunsOutAndTheClockWaitsWhilePaused()
    {
        using var game = new Game();
        game.Level(3);
        // Level 3 runs on a clock. After 20 seconds the Pause press gets 0.1 seconds to take
        // effect, and the clock then reads 39.
        game.Do("wait 20", "press Pause", "wait 0.1");
        Assert.Equal("39", game.Get<Text>("Time").text);
        game.Do("wait 5");
        // Five paused seconds leave it at 39, so the clock only counts while time runs.
        Assert.Equal("39", game.Get<Text>("Time").text);
        game.Do("press Resume", "wait 29");
        // 29 running seconds after Resume take it from 39 to 10, and the clock animator is on at
        // that point.
        Assert.Equal("10", game.Get<Text>("Time").text);
        Assert.True(game.Get<Animator>("Clock").enabled);
        Assert.False(game.Shown("GameOverPanel"));
        // Ten more seconds reach 0 and end the level on the game-over panel.
        game.Do("wait 10");
        Assert.True(game.Shown("GameOverPanel"));
        Assert.Equal("0", game.Get<Text>("Time").text);
    }

    [Fact]
    public void OutOfArrowsTheVideoOfferCountsDownAndNoThanksComesAfterFiveSeconds()
    {
        using var game = new Game();
        // The stored endless best is 70, so the game-over panel later shows 70 although this run
        // scored nothing.
        PlayerPrefs.SetInt("Highscore", 70);
        game.Endless().Miss(3);
        Assert.True(game.Shown("VideoOffer"));
        Assert.True(game.Get<AudioSource>("tic_tic").isPlaying);
        // Right after running out, the countdown fill has already dropped below 1 and ticking
        // plays. NoThanks stays hidden until five seconds have passed.
        Assert.False(game.Shown("NoThanks"));
        float fill = game.Get<Image>("Countdown").fillAmount;
        Assert.True(fill < 1);
        game.Do("wait 5");
        Assert.True(game.Get<Image>("Countdown").fillAmount < fill);
        Assert.True(game.Shown("NoThanks"));
        game.Do("press NoThanks");
        // Declining closes the offer, shows game over, stops the ticking and freezes time.
        Assert.False(game.Shown("VideoOffer"));
        Assert.True(game.Shown("GameOverPanel"));
        Assert.Equal("Best Score : 70", game.Get<Text>("GameOverBest").text);
        Assert.False(game.Get<AudioSource>("tic_tic").isPlaying);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void WatchingNeedsTheInternetElseTheNoInternetPanelShows()
    {
        using var game = new Game();
        // Offline, the watch press opens NoInternet in place of the offer and the loader. Its Ok
        // button leads on to game over.
        game.Endless().Miss(3).Do("press WatchVideo", "wait 0.1");
        Assert.True(game.Shown("NoInternet"));
        Assert.False(game.Shown("Loader"));
        Assert.False(game.Shown("VideoOffer"));
        game.Do("press NoInternetOk");
        Assert.True(game.Shown("GameOverPanel"));
    }

    [Fact]
    public void ARewardedVideoGivesTheArrowsBackAndPlayGoesOn()
    {
        // With online set, the rewarded video plays. It sets watchVideoSuccess to 1, brings the
        // arrow count back to 2 and puts a fresh arrow on the bow.
        using var game = new Game(online: true);
        game.Endless().Miss(3).Do("press WatchVideo", "wait 0.1");
        Assert.Contains("Ad: rewarded video shown", game.Output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("watchVideoSuccess"));
        Assert.False(game.Shown("Loader"));
        Assert.False(game.Shown("GameOverPanel"));
        Assert.Equal("2", game.Get<Text>("Arrows").text);
        Assert.Equal("Bow", game.Find("arrow").transform.parent.name);
        // Out again after a watched video: no second offer.
        game.Do("wait 4").Miss(3);
        Assert.False(game.Shown("VideoOffer"));
        Assert.True(game.Shown("GameOverPanel"));
    }

    [Fact]
    public void AVideoThatCannotBeShownEndsTheRunOnTheGameOverPanel()
    {
        using var game = new Game();
        game.Endless().Miss(3);
        // The internet is reachable only for the press itself, so the button sees it. It is
        // removed again before the next frame runs, and the run ends on game over with time still
        // at 1.
        Engine.InternetFolder = Game.Internet;
        Engine.Press(game.Find("WatchVideo"));
        Engine.InternetFolder = null;
        game.Do("wait 0.1");
        Assert.True(game.Shown("GameOverPanel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void InLevelModeRunningOutOffersTheVideoOnlyBeforeTheFirstStar()
    {
        using var game = new Game();
        // Level 1 with no points has no star, so running out offers the video. Left alone, the
        // offer gives way to game over within 12 seconds.
        game.Level(1).Miss(3);
        Assert.True(game.Shown("VideoOffer"));
        Assert.False(game.Shown("GameOverPanel"));
        game.Do("wait 12");
        Assert.True(game.Shown("GameOverPanel"));
    }

    [Fact]
    public void HomeReplayAndNextResetTheVideoStepTheIconAndShowTheInterstitial()
    {
        using var game = new Game(online: true);
        game.Do("wait 0.5");
        // Half a second online fetches the promo data, and totalcount_icon 2 means two icons are
        // stored.
        Assert.Equal(2, PlayerPrefs.GetInt("totalcount_icon"));
        game.Level(1);
        // watchVideoSuccess is set by hand so Next can be seen to reset it. The gameover with 100
        // points clears level 1, which makes Next available.
        PlayerPrefs.SetInt("watchVideoSuccess", 1);
        var bow = game.Get<bowAndArrow>("Bow");
        bow.score = 100;
        bow.gameover();
        game.Do("press Next");
        // Next shows the loader at once, resets watchVideoSuccess, steps App_ID_icon from 0 to 1
        // and moves LevelID to 2. The level text follows after the load.
        Assert.True(game.Shown("Loader"));
        Assert.Equal(0, PlayerPrefs.GetInt("watchVideoSuccess"));
        Assert.Equal(1, PlayerPrefs.GetInt("App_ID_icon"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelID"));
        game.Do("wait 0.5");
        Assert.Equal("LEVEL \n2", game.Get<Text>("Level").text);
        // Two interstitials have printed by this point.
        Assert.Equal(2, game.Printed("Ad: interstitial shown"));
        // StartClose dismisses level 2's start panel so Pause can be pressed. PauseHome loads Home
        // with time back at 1, and App_ID_icon steps on from 1, wrapping to 0 against the two
        // stored icons.
        game.Do("press StartClose", "press Pause", "wait 0.1", "press PauseHome", "wait 0.5");
        Assert.Equal("Home", Engine.SceneName);
        Assert.Equal(0, PlayerPrefs.GetInt("App_ID_icon"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RateOpensTheStorePageHalfASecondLaterAndFreezesTime()
    {
        using var game = new Game();
        game.Endless().Do("press Pause", "wait 0.1", "press Rate");
        // Right after Rate, time runs at 1 although the pause panel had stopped it. The store page
        // opens half a second later, and only then does time freeze.
        Assert.Equal(1, Time.timeScale);
        game.Do("wait 0.5");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.birdhunt.bowandarrow", game.Output.ToString());
        Assert.Equal(0, Time.timeScale);
    }
}
