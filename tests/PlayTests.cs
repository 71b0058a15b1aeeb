/*
 * xUnit checks of play within a run: level start panels and goals, aiming and shooting by touch,
 * bird spawning and movement, points per bird kind, arrow replacement, per-mode high scores with
 * the record fanfare, pausing, and the day-night-rain cycle. Tests drive Game through waits,
 * presses, touches and shots. They place birds directly with PlaceBird so a hit does not depend on
 * a spawned bird's path. State is read back from Engine.Objects, from components found by object
 * name, and from PlayerPrefs.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    [Fact]
    public void LevelStartShowsGoalsEarlierStarsAndClockThenStartsTheBirdsAfterSixSeconds()
    {
        using var game = new Game();
        // Level 3 is unlocked and given two earlier stars, so its start screen shows Earlier2Star
        // and not Earlier1Star.
        PlayerPrefs.SetInt("LockLevelID3", 1);
        PlayerPrefs.SetInt("LevelStarLocal3", 2);
        game.Do("wait 0.1", "press LevelModeButton", "press Levels", "press Level3");
        Assert.Equal("LEVEL \n3", game.Get<Text>("Level").text);
        Assert.Equal("Score more then 40 in 60 Seconds", game.Get<Text>("Goal1").text);
        Assert.Equal("Score more then 90 in 60 Seconds", game.Get<Text>("Goal3").text);
        Assert.True(game.Shown("Earlier2Star"));
        Assert.False(game.Shown("Earlier1Star"));
        Assert.True(game.Shown("Clock"));
        // The bird spawner is off while the start panel shows. At 5.8 seconds the panel is still
        // up, and by 6.0 it has gone and GameManager is on.
        Assert.False(game.Get<GameManager>("GameManager").enabled);
        game.Do("wait 5.8");
        Assert.True(game.Shown("StartingPanel"));
        game.Do("wait 0.2");
        Assert.False(game.Shown("StartingPanel"));
        Assert.True(game.Get<GameManager>("GameManager").enabled);
    }

    [Fact]
    public void TheStartPanelButtonStartsTheBirdsAtOnceAndLevelsWithoutAClockHaveNone()
    {
        using var game = new Game();
        // Level 1 has no clock, its goal has no time part, and GameManager is already enabled once
        // Level returns.
        game.Level(1);
        Assert.False(game.Shown("StartingPanel"));
        Assert.False(game.Shown("Clock"));
        Assert.True(game.Get<GameManager>("GameManager").enabled);
        Assert.Equal("Score more then 60", game.Get<Text>("Goal1").text);
    }

    [Fact]
    public void ADragAimsAndPullsTheBowAndTheReleaseShootsTheArrowWithTheCameraFollowing()
    {
        using var game = new Game();
        game.Endless();
        Assert.Equal("2", game.Get<Text>("Arrows").text);
        var bow = game.Find("Bow");
        // A touch at (290, 302) turns the bow to 45 degrees and pulls the string's middle point to
        // x = -2. Pause is not interactable while drawing.
        game.Do("touch 290 302");
        Assert.Equal(45, bow.transform.eulerAngles.z, 1);
        Assert.Equal(-2, game.Get<LineRenderer>("bowString").positions[1].x, 3);
        Assert.False(game.Get<Button>("Pause").interactable);
        GameObject arrow = game.Find("arrow");
        // Release fires the arrow at speed 25, moves it from the bow to GameManager and lets the
        // string back to x = -0.59.
        game.Do("release");
        Assert.Equal(25, arrow.GetComponent<Rigidbody>().velocity.magnitude, 1);
        Assert.Equal("GameManager", arrow.transform.parent.name);
        Assert.Equal(-0.59f, game.Get<LineRenderer>("bowString").positions[1].x, 3);
        game.Do("wait 0.3");
        Vector3 v = arrow.GetComponent<Rigidbody>().velocity;
        // In flight the arrow's z angle follows its velocity direction, atan2(vy, vx) in degrees,
        // and the camera's x tracks the arrow's x.
        Assert.Equal(Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg, arrow.transform.eulerAngles.z, 1);
        Assert.Equal(arrow.transform.position.x, Camera.main.transform.position.x, 3);
        // 1.5 seconds later the arrow is destroyed, the camera is back at x = 0 and the count
        // shows one of the two arrows spent.
        game.Do("wait 1.5");
        Assert.True(arrow == null);
        Assert.Equal(0, Camera.main.transform.position.x, 3);
        Assert.Equal("1", game.Get<Text>("Arrows").text);
    }

    [Fact]
    public void BirdsSpawnOnlyWhileTheGameManagerIsOnFlyAndAreRemovedOffTheArea()
    {
        using var game = new Game();
        PlayerPrefs.SetInt("LockLevelID1", 1);
        game.Do("wait 0.1", "press LevelModeButton", "press Levels", "press Level1", "wait 4");
        // For four seconds behind the start panel, no object with a tag starting with Bird exists.
        Assert.DoesNotContain(Engine.Objects, g => g.tag.StartsWith("Bird"));
        // After StartClose a bird appears within 3.1 seconds and moves during the next half
        // second.
        game.Do("press StartClose", "wait 3.1");
        GameObject bird = Engine.Objects.First(g => g.tag.StartsWith("Bird"));
        Vector3 start = bird.transform.position;
        game.Do("wait 0.5");
        Assert.NotEqual(start, bird.transform.position);
        // The walker from PlaceBird(1, 15) moves at speed 7 once enabled and is removed within six
        // seconds.
        GameObject walker = game.PlaceBird(1, 15);
        walker.GetComponent<MovingBird>().enabled = true;
        Assert.Equal(7, walker.GetComponent<MovingBird>().speed);
        game.Do("wait 6");
        Assert.True(walker == null);
        var wander = game.PlaceBird(11, 300).GetComponent<randomly_move>();
        // Setting newtarget to 0 makes the bird pick a fresh target on the next update, and that
        // target's x falls between 200 and 400.
        wander.newtarget = 0;
        game.Do("wait 0.02");
        Assert.InRange(wander.target.x, 200f, 400f);
        // Birds fly by the bow without touching it or its arrow: no shot, no points.
        game.Do("wait 60");
        // Sixty seconds of birds with no shot leave the score at 0.
        Assert.Equal(0, game.Get<bowAndArrow>("Bow").score);
    }

    [Fact]
    public void PathBirdsTakeTheirLevelsPathsAndSpeed()
    {
        using var game = new Game();
        game.Level(1);
        for (int i = 0; i < 10; i++)
        {
            // Ten copies of GameManager's first bird prefab are made. Each one must pick a speed
            // in 2 to 2.5 and a path among Path0 to Path4, and pathtofollw must be the object
            // named by pathName.
            GameObject bird = Object.Instantiate(game.Get<GameManager>("GameManager").birds[0], Vector3.zero, Quaternion.identity);
            game.Do("wait 0.02");
            var mover = bird.GetComponent<moveonpath>();
            Assert.InRange(mover.speed, 2f, 2.5f);
            Assert.Contains(mover.pathName, new[] { "Path0", "Path1", "Path2", "Path3", "Path4" });
            Assert.Equal(mover.pathName, mover.pathtofollw.name);
        }
    }

    [Fact]
    public void AHitBirdGivesPointsTheArrowBackAnEffectAndDiesThenGoes()
    {
        using var game = new Game();
        game.Endless();
        GameObject bird = game.PlaceBird(1);
        // Bird kind 1 is worth 50, and after the hit the arrow count is still 2, so the shot arrow
        // is given back.
        game.Shoot().Do("wait 0.2");
        var bow = game.Get<bowAndArrow>("Bow");
        Assert.Equal(50, bow.score);
        Assert.Equal(2, bow.arrows);
        Assert.Equal("point50", game.Get<SpriteRenderer>("rt1").sprite.name);
        Assert.NotNull(game.Find("KillingBirdEffectBird1(Clone)"));
        Assert.StartsWith("BirdDie2_", bird.GetComponent<Animator>().state);
        // The arrow is parented inside the bird under its first child's first child, and the bow
        // holds a new arrow as its second child. The bird is removed within two seconds.
        Assert.Equal("arrow", bird.transform.GetChild(0).GetChild(0).name);
        Assert.NotNull(game.Find("Bow").transform.GetChild(1));
        game.Do("wait 2");
        Assert.True(bird == null);
    }

    [Fact]
    public void APathBirdGivesTwentyFromPathSpeedThreePointEightAndTenBelowIt()
    {
        using var game = new Game();
        game.Endless();
        var bow = game.Get<bowAndArrow>("Bow");
        // 3.8 is the edge: a path bird at speed 3.79 gives 10 points and at 3.8 gives 20. Points
        // are counted as the score change around each shot.
        foreach (var (speed, points) in new[] { (3.79f, 10), (3.8f, 20) })
        {
            int before = bow.score;
            GameObject bird = game.PlaceBird(0);
            bird.GetComponent<moveonpath>().speed = speed;
            game.Shoot().Do("wait 0.3");
            Assert.Equal(points, bow.score - before);
            // On a path bird the arrow sits one level deeper in the hierarchy than on bird kind 1.
            Assert.Equal("arrow", bird.transform.GetChild(0).GetChild(1).GetChild(0).name);
            game.Do("wait 2");
            Assert.True(bird == null);
        }
    }

    [Fact]
    public void AnArrowOnTheGroundIsReplaced()
    {
        using var game = new Game();
        game.Endless();
        GameObject first = game.Find("arrow");
        // Shot at -60 degrees, the arrow lands on the ground. Within a second it is destroyed and
        // a new arrow is on the bow.
        game.Shoot(-60).Do("wait 1");
        Assert.True(first == null);
        Assert.Equal("Bow", game.Find("arrow").transform.parent.name);
    }

    [Fact]
    public void HighScoreIsKeptPerLevelOrEndlessWithTheRecordFanfareFromTheSecondRecord()
    {
        using var game = new Game();
        game.Endless();
        game.PlaceBird(1);
        game.Shoot().Do("wait 0.2");
        // The first record writes Highscore 50 and the Best text, but spawns no rt1 clone.
        Assert.Equal(50, PlayerPrefs.GetInt("Highscore"));
        Assert.Null(game.Find("rt1(Clone)"));
        Assert.Equal("50", game.Get<Text>("Best").text);
        // Replay starts a new run whose first 50 only ties the record, so Highscore stays 50. The
        // second hit makes 100 and is the second record.
        game.Do("press Pause", "wait 0.1", "press PauseReplay", "wait 0.6");
        game.PlaceBird(1);
        game.Shoot().Do("wait 0.2");
        Assert.Equal(50, PlayerPrefs.GetInt("Highscore"));
        game.PlaceBird(1);
        game.Shoot().Do("wait 0.2");
        Assert.Equal(100, PlayerPrefs.GetInt("Highscore"));
        // Exactly one rt1 object shows the new_high_Score sprite for that record, and the fanfare
        // plays.
        Assert.Equal(2, Engine.Objects.Count(g => g.name == "rt1" && g.GetComponent<SpriteRenderer>().sprite.name == "new_high_Score") + 1);
        Assert.True(game.Get<AudioSource>("fanfare").isPlaying);
        // An endless run writes Highscore only, and the level key Highscore1 stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Highscore1"));
    }

    [Fact]
    public void PauseStopsTimeAndEscapeOpensIt()
    {
        using var game = new Game();
        game.Endless();
        game.Do("press Pause");
        // The pause panel needs 0.1 seconds to appear after the press, then time stops. Resume
        // hides it and restores time to 1, and Escape opens it the same way Pause does.
        Assert.False(game.Shown("PausePanel"));
        game.Do("wait 0.1");
        Assert.True(game.Shown("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        game.Do("press Resume");
        Assert.False(game.Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        game.Do("key Escape");
        Assert.True(game.Shown("PausePanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void EscapeOnTheOfferOrItsNoInternetPanelEndsTheRun()
    {
        using var game = new Game();
        // Escape on the video offer goes straight to game over.
        game.Endless().Miss(3).Do("key Escape");
        Assert.False(game.Shown("VideoOffer"));
        Assert.True(game.Shown("GameOverPanel"));
        // After a replay, an offline watch press opens NoInternet, and Escape there also ends on
        // game over.
        game.Do("press GameOverReplay", "wait 0.6").Quiet().Miss(3).Do("press WatchVideo", "wait 0.1", "key Escape");
        Assert.False(game.Shown("NoInternet"));
        Assert.True(game.Shown("GameOverPanel"));
    }

    [Fact]
    public void TheSkyTurnsDarkThenRainsThenLightensEveryThirtySeconds()
    {
        using var game = new Game();
        game.Endless();
        var day = game.Get<AudioSource>("Background_day");
        // The one-shot clip name tracks the sky. It is day at start, then night with the lamp
        // after 31 seconds. After 30 more it is monsoon, with a rain rate over 5, and after
        // another 30 it is day again.
        Assert.Equal("background_Day", day.oneShot.name);
        game.Do("wait 31");
        Assert.True(game.Shown("NightLamp"));
        Assert.Equal("background_night", day.oneShot.name);
        game.Do("wait 30");
        Assert.True(game.Shown("Rain"));
        Assert.False(game.Shown("NightLamp"));
        Assert.True(game.Get<ParticleSystem>("Rain").rate > 5);
        Assert.Equal("background_monsoon", day.oneShot.name);
        game.Do("wait 30");
        Assert.False(game.Shown("Rain"));
        Assert.Equal("background_Day", day.oneShot.name);
    }
}
