// The host's part of the game: builds the Splash, Home and bowandarrow scenes in code, with just
// the objects the scripts look up (named, tagged and ordered as they index them), blank art and
// sound, and each Button wired to the handler the scene's OnClick calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Names must match exactly, case included: bowandarrow builds the play scene through Play, and
    /// any other unknown name throws ArgumentException.
    /// </summary>
    public static void Build(string name)
    {
        if (name == "Splash") Splash();
        else if (name == "Home") Home();
        else if (name == "bowandarrow") Play();
        else throw new ArgumentException("No scene named " + name);
    }

    /// <summary>
    /// After parenting, the local position is set to zero, so a new child sits on its parent's
    /// origin. The active flag is set last. Objects made with active false stay hidden until a
    /// script shows them, and the press command cannot reach buttons inside them.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The world position is set after Obj, replacing its zeroed local one, so coordinates given
    /// here are world coordinates even for children such as the path points and arrowHead.
    /// </summary>
    static GameObject At(string name, float x, float y, float z, Transform parent = null)
    {
        GameObject go = Obj(name, parent);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Only the name is filled in, and that name is what Show prints after sprite= or playing=.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };
    static AudioClip Sound(string name) => new AudioClip { name = name };

    static Text Label(string name, Transform parent) => Obj(name, parent).AddComponent<Text>();

    static Image Picture(string name, Transform parent, bool active = true) => Obj(name, parent, active).AddComponent<Image>();

    /// <summary>
    /// Each button gets an Image on the same object. Its actions are added as persistent listeners
    /// in argument order. With no actions, as for the DeadZone buttons, pressing does nothing.
    /// </summary>
    static Button Press(string name, Transform parent, params Action[] onClick)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        var button = go.AddComponent<Button>();
        foreach (Action call in onClick) button.onClick.AddPersistentListener(call);
        return button;
    }

    /// <summary>
    /// Boxes are not triggers by default; only the birds pass true.
    /// </summary>
    static Collider Box(GameObject go, Vector3 size, bool trigger = false)
    {
        var box = go.AddComponent<Collider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Gives count zero vectors, so Points(3) is a list of three (0, 0, 0) entries; these fill the
    /// movers' waypoints lists.
    /// </summary>
    static List<Vector3> Points(int count) => new List<Vector3>(new Vector3[count]);

    static void Splash()
    {
        GameObject sound = Obj("Soundmanager");
        string[] sources = { "Background_day", "Source1", "Source2", "BowDraw2", "BowRelease2", "fanfare", "Button_Click",
            "tic_tic", "Background_day_Home", "Bird_Sound", "Bird_Dying_Sound", "waterfall", "Star" };
        // Each child is named after its clip, with one AudioSource per name, and all of them exist
        // under Soundmanager before that component is added.
        foreach (string source in sources) Obj(source, sound.transform).AddComponent<AudioSource>().clip = Sound(source);
        sound.AddComponent<Soundmanager>();
        Obj("ReadJson").AddComponent<ReadJson>();
        Obj("GoogleMobileAdsDemoScript").AddComponent<GoogleMobileAdsDemoScript>();
        GameObject splash = Obj("SplashScreen");
        // The Logo picture is a child of SplashScreen and is handed to it as its image; potrait
        // sits on the same object.
        splash.AddComponent<SplashScreen>().image = Picture("Logo", splash.transform);
        splash.AddComponent<potrait>();
    }

    static void Home()
    {
        // Every panel HomeManager opens is created inactive under HomeCanvas; the Sound button's
        // object is kept as SoundObject.
        var home = Obj("HomeManager").AddComponent<HomeManager>();
        var purchaser = Obj("Purchaser").AddComponent<Purchaser>();
        Transform canvas = Obj("HomeCanvas").transform;
        home.soundOn = Art("soundOn");
        home.soundOff = Art("soundOff");
        home.bird = Obj("HomeBird");
        home.bird.AddComponent<Animator>();
        home.waterfall = Obj("Waterfall");
        home.LevelMode = Obj("LevelMode", canvas, false);
        home.LevelsPanel = Obj("LevelsPanel", canvas, false);
        home.Setting = Obj("Setting", canvas, false);
        home.Setting.AddComponent<Animator>();
        home.Exitpanel = Obj("Exitpanel", canvas, false);
        home.alertmsg = Obj("AlertMsg", canvas, false);
        home.adImage = Picture("AdImage", canvas, false);
        home.LoadingPanel = Obj("LoadingPanel", canvas, false);
        home.LoadingPanelHome = Obj("LoadingPanelHome", canvas, false);

        // Handlers that take an argument are wrapped in lambdas; for example, PlayEndless calls
        // Switchscene with bowandarrow.
        Press("PlayEndless", canvas, () => home.Switchscene("bowandarrow"));
        Press("LevelModeButton", canvas, () => home.setobject(home.LevelMode));
        home.SoundObject = Press("Sound", canvas, home.Sound).gameObject;
        Press("Settings", canvas, home.ClickSettingButton);
        Press("MoreGames", canvas, home.MoreGames);
        Press("Leaderboard", canvas, home.openleaderboard);
        Press("RemoveAds", canvas, purchaser.BuyNonConsumable);
        // Levels lives inside LevelMode, so it can only be pressed once LevelModeButton has shown
        // that panel.
        Press("Levels", home.LevelMode.transform, () => home.setobject(home.LevelsPanel));
        Press("SettingsClose", home.Setting.transform, home.closeSettingPanel);
        Press("Yes", home.Exitpanel.transform, home.YesButton);
        Press("No", home.Exitpanel.transform, () => home.NoButton(home.Exitpanel));
        Press("AlertClose", home.alertmsg.transform, () => home.setFalse(home.alertmsg));
        Press("Download", home.adImage.transform, home.ClickonDownloadButton);
        Press("Close", home.adImage.transform, home.startAnimation);

        // levelSelect reads level i at child 0's child i: stars at its child 1, the lock at child 2.
        home.LevelsPanel.AddComponent<levelSelect>();
        Transform grid = Obj("Grid", home.LevelsPanel.transform).transform;
        // Level buttons 1 to 10 go inside Grid, which is the LevelsPanel's first child.
        for (int i = 1; i <= 10; i++)
        {
            // Each lambda needs its own copy: a for loop shares i across iterations, so capturing
            // i would make every button call selectLevel(11).
            int level = i;
            Transform button = Press("Level" + i, grid, () => home.selectLevel(level)).transform;
            // The Number label is child 0 of each level button, ahead of Stars and Lock.
            Label("Number", button).text = i.ToString();
            Transform stars = Obj("Stars", button).transform;
            // The three stars start hidden, while the lock starts shown.
            for (int s = 1; s <= 3; s++) Picture("Star" + s, stars, false);
            Obj("Lock", button);
        }
    }

    static void Play()
    {
        // The camera starts at z -10; camMovement keeps this position for its reset.
        GameObject camera = At("Main Camera", 0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<camMovement>();
        // A 1000 by 1000 box at z 10, on the far side of the scene from the camera.
        Box(At("Background", 0, 0, 10), new Vector3(1000, 1000, 1));
        // The ground and walls: arrows that reach them are replaced, birds that reach them are removed.
        foreach (var (x, y, w, h) in new[] { (0f, -15f, 100f, 10.5f), (-25f, 0f, 10.5f, 100f), (25f, 0f, 10.5f, 100f), (0f, 15f, 100f, 10.5f) })
        {
            GameObject wall = At("Cube", x, y, 0);
            Box(wall, new Vector3(w, h, 1000));
            wall.AddComponent<ResetBirds>();
        }

        // The bow is tagged Player at (-6, -2, -3); every bird and path also uses z -3.
        GameObject bowObject = At("Bow", -6, -2, -3);
        bowObject.tag = "Player";
        var bow = bowObject.AddComponent<bowAndArrow>();
        bow.bowString = Obj("bowString", bowObject.transform);
        bow.sky = At("Sky", 0, 0, 5).AddComponent<SpriteRenderer>();
        bow.Raining = Obj("Rain");
        bow.Raining.AddComponent<ParticleSystem>();
        bow.NightLamp = Obj("NightLamp", null, false);
        bow.background_Day = Sound("background_Day");
        bow.background_monsoon = Sound("background_monsoon");
        bow.background_night = Sound("background_night");
        bow.point10 = Art("point10");
        bow.point20 = Art("point20");
        bow.point50 = Art("point50");
        bow.staryello = Art("staryello");

        // The paths are built before the birds because PathBird needs them. The bird list is
        // PathBird followed by the eleven Bird1s, twelve prefabs in all. GameManager picks one
        // with Random.Range(0, 12), so a spawn is the PathBird about one time in twelve. Bird1s
        // yields lazily, so its birds are made when ToArray runs, before the arrow.
        GameObject[] paths = Paths();
        bow.gameManager = Obj("GameManager");
        bow.gameManager.AddComponent<GameManager>().birds = new[] { PathBird(paths) }.Concat(Bird1s()).ToArray();
        bow.arrowPrefab = Arrow();
        bow.ScoreText = Engine.Prefab(Obj("ScorePoint"));
        bow.ScoreText.AddComponent<SpriteRenderer>();
        bow.ScoreText.AddComponent<ScorePointDisplayer>().waypoints = Points(2);
        bow.newHighscoretext = Engine.Prefab(Obj("NewHighscore"));
        bow.newHighscoretext.AddComponent<SpriteRenderer>().sprite = Art("new_high_Score");
        bow.KillingBirdEffect = Engine.Prefab(Obj("KillingBirdEffect"));
        bow.KillingBirdEffectBird1 = Engine.Prefab(Obj("KillingBirdEffectBird1"));
        // Both kill effects share the BloodParticle tag.
        bow.KillingBirdEffect.tag = bow.KillingBirdEffectBird1.tag = "BloodParticle";

        // Canvas children in the order bowAndArrow indexes them: 6 the no-internet panel, 10 the loader.
        Transform canvas = Obj("Canvas").transform;
        // GameUI is child 0, and the panels follow in creation order: PausePanel 1 through
        // VideoOffer 5, NoInternet 6, VideoUnavailable 7, StartingPanel 8, Effects 9 and Loader
        // 10. GoogleMobileAdsDemoScript hides child 10 after a reward, so a child inserted before
        // Loader moves that index.
        Transform ui = Obj("GameUI", canvas).transform;
        bow.PausePanel = Obj("PausePanel", canvas, false);
        bow.GameClearPanellastlevel = Obj("GameClearPanellastlevel", canvas, false);
        bow.GameClearPanel = Obj("GameClearPanel", canvas, false);
        bow.GameOverPanel = Obj("GameOverPanel", canvas, false);
        bow.ShowVideoAddDailog = Obj("VideoOffer", canvas, false);
        GameObject noInternet = Obj("NoInternet", canvas, false);
        Obj("VideoUnavailable", canvas, false);
        bow.startingPanel = Obj("StartingPanel", canvas, false);
        // Effects is created inline here to hold slot 9; the StarParticle inside it starts hidden
        // while Effects itself is active.
        bow.StarParticle = Obj("StarParticle", Obj("Effects", canvas).transform, false);
        Obj("Loader", canvas, false);

        bow.scoreText = Label("Score", ui);
        bow.arrowText = Label("Arrows", ui);
        bow.HiscorePlayScene = Label("Best", ui);
        bow.pausebtn = Press("Pause", ui, bow.pauseGame);
        // The dead zones are buttons with no listeners.
        bow.DeadZone1 = Press("DeadZone1", ui);
        bow.DeadZone2 = Press("DeadZone2", ui);
        bow.StarOnePanel = Obj("StarOnePanel", ui, false);
        bow.StarTwoPanel = Obj("StarTwoPanel", ui, false);
        bow.StarThreePanel = Obj("StarThreePanel", ui, false);
        // Each star sits inside its own panel, and both the star and the panel start hidden.
        bow.StarOne = Obj("StarOne", bow.StarOnePanel.transform, false);
        bow.StarTwo = Obj("StarTwo", bow.StarTwoPanel.transform, false);
        bow.StarThree = Obj("StarThree", bow.StarThreePanel.transform, false);
        bow.clock = Obj("Clock", ui, false);
        // The clock's Animator starts disabled, and its Hand child becomes kato.
        bow.clock.AddComponent<Animator>().enabled = false;
        bow.kato = Obj("Hand", bow.clock.transform);
        Label("Time", bow.clock.transform);

        Transform pause = bow.PausePanel.transform;
        Press("Resume", pause, bow.resumeGame);
        Exits("Pause", pause, bow);
        Press("Rate", pause, bow.rateapp);
        Press("Menu", pause, bow.showMenu);
        Press("PauseAd", pause, bow.ClickonDownloadButtonPause);
        // Icons hands back the promo icon and, through out, the panel that becomes
        // OfflineadsPanel; the other panels discard theirs.
        bow.adImage = Icons("PauseAds", pause, out bow.OfflineadsPanel);

        Transform clear = bow.GameClearPanel.transform;
        // The cleared panel's three stars start active, with the white star art.
        bow.stars = Stars("ClearStars", clear);
        bow.scoreTextlevelcleared = Label("ClearScore", clear);
        bow.HiscorePlayScenelevelCleared = Label("ClearBest", clear);
        Exits("Clear", clear, bow);
        // Next loads the play scene again through nextscene rather than Switchscene.
        Press("Next", clear, () => bow.nextscene("bowandarrow"));
        bow.adImage2 = Icons("ClearAds", clear, out _);

        Transform last = bow.GameClearPanellastlevel.transform;
        bow.stars_lastLevel = Stars("LastStars", last);
        bow.scoreTextlevelclearedlastlevel = Label("LastScore", last);
        bow.HiscorePlayScenelevelClearedlastlevel = Label("LastBest", last);
        Exits("Last", last, bow);

        Transform over = bow.GameOverPanel.transform;
        bow.GameoverscoreText = Label("GameOverScore", over);
        bow.HiscoreText = Label("GameOverBest", over);
        Exits("GameOver", over, bow);
        bow.adImage1 = Icons("GameOverAds", over, out _);

        // The offer's dialog: the countdown fill at child 2, "no thanks" at child 4.
        Transform dialog = Obj("Dialog", bow.ShowVideoAddDailog.transform).transform;
        Label("Title", dialog).text = "Out of arrows! Watch a video for 3 more?";
        Press("WatchVideo", dialog, bow.showVideoAdd);
        Picture("Countdown", dialog);
        Label("Message", dialog);
        // NoThanks starts hidden inside a shown dialog, so it cannot be pressed until a script
        // turns it on. The order Title, WatchVideo, Countdown, Message, NoThanks gives the child
        // indices 0 to 4.
        Press("NoThanks", dialog, bow.shownothanks).gameObject.SetActive(false);
        // The OK button runs two listeners in order: it hides the NoInternet panel, then calls
        // shownothanks.
        Press("NoInternetOk", noInternet.transform, () => bow.setfalse(noInternet), bow.shownothanks);

        // The start panel: child 0 holds the level text, child 1 the three goals and the earlier stars.
        Transform start = bow.startingPanel.transform;
        // Level sits inside Header, so it is the first child of child 0.
        Label("Level", Obj("Header", start).transform);
        Transform goals = Obj("Goals", start).transform;
        // Goal1 to Goal3 take children 0 to 2 of Goals, and the three hidden Earlier stars take 3
        // to 5; StartClose is the start panel's child 2.
        for (int i = 1; i <= 3; i++) Label("Goal" + i, goals);
        for (int i = 1; i <= 3; i++) Obj("Earlier" + i + "Star", goals, false);
        Press("StartClose", start, bow.closeStartingPanel);

        // The older menu flow on its own canvases.
        bow.menuCanvas = Obj("MenuCanvas").AddComponent<Canvas>();
        bow.instructionsCanvas = Obj("InstructionsCanvas").AddComponent<Canvas>();
        bow.highscoreCanvas = Obj("HighscoreCanvas").AddComponent<Canvas>();
        bow.gameOverCanvas = Obj("GameOverCanvas").AddComponent<Canvas>();
        // These canvases are turned off through Canvas.enabled, not SetActive. Their objects stay
        // active in the hierarchy, and Show lists each one as (hidden).
        foreach (Canvas c in new[] { bow.menuCanvas, bow.instructionsCanvas, bow.highscoreCanvas, bow.gameOverCanvas }) c.enabled = false;
        Press("Instructions", bow.menuCanvas.transform, bow.showInstructions);
        Press("Highscores", bow.menuCanvas.transform, bow.showHighscore);
        Press("InstructionsBack", bow.instructionsCanvas.transform, bow.hideInstructions);
        Press("HighscoreBack", bow.highscoreCanvas.transform, bow.hideHighScore);
        bow.actualHighscoreText = Label("ActualHighscore", bow.highscoreCanvas.transform);
        bow.newHighscoreText = Label("YourScore", bow.highscoreCanvas.transform);
        bow.newHighText = Label("NewHigh", bow.highscoreCanvas.transform);
        Press("CheckHighscore", bow.gameOverCanvas.transform, bow.checkHighScore);
        Press("ShowBest", bow.gameOverCanvas.transform, bow.HighScore);
    }

    // A panel's ways out of the run: home and replay.
    static void Exits(string prefix, Transform panel, bowAndArrow bow)
    {
        // The prefix keeps the names apart, such as PauseHome and GameOverReplay, because the
        // press command takes the first active object with a given name.
        Press(prefix + "Home", panel, () => bow.Switchscene("Home"));
        Press(prefix + "Replay", panel, () => bow.Switchscene("bowandarrow"));
    }

    static GameObject Stars(string name, Transform parent)
    {
        GameObject stars = Obj(name, parent);
        // Three active pictures, Star1 to Star3, each with starwhite art.
        for (int i = 1; i <= 3; i++) Picture("Star" + i, stars.transform).sprite = Art("starwhite");
        return stars;
    }

    // A promo panel: child 0 holds the icon, child 1 is the fallback shown when there is none.
    static Image Icons(string name, Transform parent, out GameObject panel)
    {
        panel = Obj(name, parent);
        // The returned Image is the icon inside IconHolder. The holder, the icon and the fallback
        // all start hidden.
        Image icon = Picture("Icon", Obj("IconHolder", panel.transform, false).transform, false);
        Obj("Fallback", panel.transform, false);
        return icon;
    }

    // Eleven paths across the screen, each ending in a wall; getpath starts a bird at a path's own position.
    // Like the game's own movers, they cross the bow's side well above the bow and its arrow.
    static GameObject[] Paths()
    {
        var paths = new GameObject[11];
        for (int i = 0; i < paths.Length; i++)
        {
            // Paths start at x 12 and stack from y 0.5 upward in steps of 0.3, so Path3 starts at
            // y 1.4 and Path10 at y 3.5.
            float y = 0.5f + i * 0.3f;
            GameObject path = At("Path" + i, 12, y, -3);
            // Paths 0 to 7 wave left and end at x -22, inside the left wall, which spans -30.25 to
            // -19.75. Paths 8 to 10 climb to y 12, inside the top wall, which spans 9.75 to 20.25.
            var points = i < 8
                ? new[] { new Vector3(6, y + 1, -3), new Vector3(0, y - 1, -3), new Vector3(-6, y + 1, -3), new Vector3(-22, y, -3) }
                : new[] { new Vector3(5, y - 2, -3), new Vector3(-2, y + 2, -3), new Vector3(-4, 12, -3) };
            // Each point becomes a child named Point0, Point1 and so on, in travel order.
            for (int p = 0; p < points.Length; p++) At("Point" + p, points[p].x, points[p].y, points[p].z, path.transform);
            var editor = path.AddComponent<editorpath>();
            // editorpath's non-public OnDrawGizmos is called once by reflection, after the Point
            // children exist. If the method were absent, GetMethod would return null and Invoke
            // would throw.
            typeof(editorpath).GetMethod("OnDrawGizmos", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, null);
            paths[i] = path;
        }
        return paths;
    }

    // The parts every bird has: the hit code turns off these movers and may start a fall.
    static GameObject Bird(GameObject bird, string tag)
    {
        // All three movers start disabled. Bird1s then turns on just one, while the PathBird's
        // child keeps all of them off.
        bird.tag = tag;
        bird.AddComponent<MovingBird>().waypoints = Points(6);
        bird.AddComponent<RandomGeneration>().waypoints = Points(2);
        bird.AddComponent<Followpath>().waypoints = Points(3);
        foreach (Behaviour mover in new Behaviour[] { bird.GetComponent<MovingBird>(), bird.GetComponent<RandomGeneration>(), bird.GetComponent<Followpath>() })
            mover.enabled = false;
        // Both death movers start off: BirdDie with 11 waypoints and BirdDie2 with 2.
        var die = bird.AddComponent<BirdDie>();
        die.waypoints = Points(11);
        die.enabled = false;
        var die2 = bird.AddComponent<BirdDie2>();
        die2.waypoints = Points(2);
        die2.enabled = false;
        bird.AddComponent<FreezBird>();
        bird.AddComponent<Animator>();
        // The bird's box is a trigger, unlike the arrow's and the walls', and its Rigidbody has
        // gravity turned off.
        Box(bird, new Vector3(1, 0.8f, 1), true);
        bird.AddComponent<Rigidbody>().useGravity = false;
        // Body and ArrowSlot are children 0 and 1.
        Obj("Body", bird.transform);
        Obj("ArrowSlot", bird.transform);
        return bird;
    }

    static GameObject PathBird(GameObject[] paths)
    {
        // The path parent at (14, 0, -3) carries getpath and moveonpath, and the bird hangs under
        // it, so FreezBird removes the whole PathBird after its two-second wait.
        GameObject parent = At("PathBird", 14, 0, -3);
        parent.AddComponent<getpath>().allpath = paths;
        parent.AddComponent<moveonpath>();
        Bird(Obj("Bird", parent.transform), "Bird");
        return Engine.Prefab(parent);
    }

    // Bird1 birds, each flying with one of the movers from a start just off its path.
    static IEnumerable<GameObject> Bird1s()
    {
        // Each entry gives the bird's mover, which is either one Bird already added or a new
        // component, along with its waypoint count and start position; randomly_move gets 0
        // points.
        var movers = new (Func<GameObject, Behaviour> mover, int points, float x, float y)[]
        {
            (b => b.GetComponent<MovingBird>(), 6, 14, 2), (b => b.GetComponent<RandomGeneration>(), 2, 13, 3),
            (b => b.AddComponent<RandomGeneration1>(), 2, -14, 3), (b => b.GetComponent<Followpath>(), 3, 11, -4),
            (b => b.AddComponent<Followpath1>(), 3, -11, 3), (b => b.AddComponent<BirdPathLookrotate>(), 3, 0, -8),
            (b => b.AddComponent<BirdPathLookrotare2>(), 2, 5.5f, -8), (b => b.AddComponent<BirdPathLookrotare3>(), 2, -1, -8),
            (b => b.AddComponent<BirdPathLookrotare4>(), 2, 6, 8), (b => b.AddComponent<BirdPathLookrotate5>(), 2, -3, 8),
            (b => b.AddComponent<randomly_move>(), 0, 0, 8),
        };
        foreach (var (mover, points, x, y) in movers)
        {
            // Every Bird1 keeps the three movers Bird added, and only the chosen mover is enabled.
            // Names come out like "Bird1 MovingBird" or "Bird1 Followpath1".
            GameObject bird = Bird(At("Bird1", x, y, -3), "Bird1");
            Behaviour behaviour = mover(bird);
            behaviour.enabled = true;
            bird.name = "Bird1 " + behaviour.GetType().Name;
            // waypoints is set by reflection on whichever mover has a public field of that name;
            // the ?. skips movers without one.
            behaviour.GetType().GetField("waypoints")?.SetValue(behaviour, Points(points));
            if (behaviour is randomly_move wander)
            {
                // Only the wandering bird gets a newtarget of 2, a NavMeshAgent and a
                // RotateRoundScript.
                wander.newtarget = 2;
                bird.AddComponent<NavMeshAgent>();
                bird.AddComponent<RotateRoundScript>();
            }
            yield return Engine.Prefab(bird);
        }
    }

    static GameObject Arrow()
    {
        GameObject arrow = Obj("arrow");
        var rotate = arrow.AddComponent<rotateArrow>();
        // arrowHead is placed at world (0.5, 0, 0) and Trail is the arrow's second child. The
        // arrow's own box is 1 by 0.2 by 1 and is not a trigger.
        rotate.arrowHead = At("arrowHead", 0.5f, 0, 0, arrow.transform);
        Obj("Trail", arrow.transform);
        Box(arrow, new Vector3(1, 0.2f, 1));
        return Engine.Prefab(arrow);
    }
}
