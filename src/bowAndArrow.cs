/*
 * Runs one bow-and-arrow shooting scene in Unity. It aims the bow and pulls the string from touch
 * or mouse input, spawns and fires arrow prefabs, and keeps the score and arrow count. On a
 * 30-second clock it cycles the sky through dark, rain and light phases. Progress lives in
 * PlayerPrefs keys such as LevelID, Game_modes, Highscore<id> and LevelStarLocal<id>, which Awake,
 * showScore, gameover and the star methods all read and write. In level mode (Game_modes == 1),
 * Awake shows an intro panel and disables GameManager until it closes, and levels 3, 6 and 9 add a
 * 60-second countdown. When arrows run out, createArrow either offers a rewarded-video dialog with
 * a draining timer or ends the run, and gameover grades the score into zero to three stars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Sits on the bow object itself: prepareArrow rotates this transform to aim, and each new arrow is
/// parented here until it is fired. Many overlays are reached through fixed child indices of the
/// object named Canvas (2, 4, 5, 6, 7, 10), so the scene hierarchy order has to match those
/// numbers.
/// </summary>
public class bowAndArrow : MonoBehaviour
{
    /// <summary>
    /// Only game and over do work in Update's switch. In menu, Update only listens for Escape to
    /// quit, and instructions and hiscore do nothing per frame.
    /// </summary>
    public enum GameStates { menu, instructions, game, over, hiscore }
    /// <summary>
    /// Scratch values for prepareArrow's raycast: the ray from the pointer, the hit it produces,
    /// and the x and y of that hit point.
    /// </summary>
    private Ray mouseRay1;
    private RaycastHit rayHit;
    private float posX, posY;

    public GameObject bowString;

    /// <summary>
    /// The arrow currently on the bow. createArrow assigns a fresh instance, and shootArrow
    /// launches it and hands it to the camera.
    /// </summary>
    private GameObject arrow;
    public GameObject arrowPrefab;
    public GameObject gameManager;
    public GameObject risingText;
    public GameObject ScoreText;
    public GameObject newHighscoretext;
    public GameObject target;
    public AudioClip stringPull;
    public AudioClip stringRelease;
    public AudioClip arrowSwoosh;

    /// <summary>
    /// Each flag lets its sound start once per arrow, even though the pull and release code runs on
    /// many frames. createArrow resets all three to false for the next arrow.
    /// </summary>
    private bool stringPullSoundPlayed;
    private bool stringReleaseSoundPlayed;
    private bool arrowSwooshSoundPlayed;

    /// <summary>
    /// Local-space points of the string, built in Start. drawBowString reuses the top and bottom
    /// entries and replaces the middle one with stringPullout.
    /// </summary>
    private List<Vector3> bowStringPosition;
    private LineRenderer bowStringLinerenderer;
    /// <summary>
    /// Base local x for the arrow. prepareArrow places the arrow at arrowStartX - length + 0.8, so
    /// with length in 0..1 the arrow slides from x = 1.2 at no draw to x = 0.2 at full draw.
    /// </summary>
    private float arrowStartX;
    /// <summary>
    /// Middle string point at rest; shootArrow snaps stringPullout back to it after each shot.
    /// </summary>
    private Vector3 stringRestPosition = new Vector3(-0.59f, 0f, 2f);
    /// <summary>
    /// Draw strength in 0..1, set by prepareArrow. It scales both how far the string is pulled and
    /// the launch velocity in shootArrow.
    /// </summary>
    private float length;
    /// <summary>
    /// Once the current arrow has been given a Rigidbody, arrowShot stops prepareArrow from
    /// re-aiming it.
    /// </summary>
    private bool arrowShot;
    /// <summary>
    /// arrowPrepared gates the release, so lifting the finger only fires after prepareArrow has run
    /// for this arrow.
    /// </summary>
    private bool arrowPrepared;

    /// <summary>
    /// Arrows left in reserve. createArrow spends one for each arrow it puts on the bow, and
    /// setPoints gives one back for every scoring hit.
    /// </summary>
    public int arrows = 3;
    /// <summary>
    /// Lets showScore treat only the first time the stored best is passed in this run as a new
    /// record. Later frames above the best update the stored value silently.
    /// </summary>
    public bool first_time = true;

    /// <summary>
    /// Current middle point of the string, drawn by drawBowString each touch frame.
    /// </summary>
    private Vector3 stringPullout;

    public GameObject ShowVideoAddDailog;
    public Sprite point10, point20, point50;

    public Sprite new_high_Score;

    public Color color=Color.white;
    /// <summary>
    /// Set to this component in Start; other scripts reach the scene's bow through it.
    /// </summary>
    public static bowAndArrow instance { get; set; }

    public GameObject[] arrowsImg;
    /// <summary>
    /// Smoothed unscaled frame time: each Update moves it 10% of the way toward the latest unscaled
    /// delta. Starting from 0 with 0.016 s frames, it goes to 0.0016, then to 0.00304.
    /// </summary>
    private float deltaTime;

    public Button pausebtn;

    /// <summary>
    /// Made non-interactable while the string is drawn, so a drag across them cannot press them.
    /// createArrow, or a release with arrows left, turns them back on.
    /// </summary>
    public Button DeadZone1, DeadZone2;

    /// <summary>
    /// Star count (1 to 3) set by the last onestar, twostar or threestar call. It is stored under
    /// LevelStarLocal&lt;id&gt;.
    /// </summary>
    public int currentstageStar;
    /// <summary>
    /// stars_lastLevel replaces stars on level 10, which has its own clear panel.
    /// </summary>
    public GameObject stars,stars_lastLevel;

    #region Menu Canvas and Items
    //Canvases
    //To control the different states of the game - menu, game, etc
    public GameStates gameState;
    //Main menu canvas
    public Canvas menuCanvas;
    //Instructions canvas
    public Canvas instructionsCanvas;
    //Highscore canvas
    public Canvas highscoreCanvas;
    //Game canvas
    public Canvas gameCanvas;
    //Game over canvas
    public Canvas gameOverCanvas;

    //Texts
    //Displays the number of arrows left
    public Text arrowText;
    //Displays the score points
    public Text scoreText;

    /// <summary>
    /// HiscorePlayScene shows the live best during play. The levelCleared texts fill the normal and
    /// the level-10 clear panels.
    /// </summary>
    public Text HiscorePlayScene;//High score
    public Text scoreTextlevelcleared;
     public Text HiscorePlayScenelevelCleared;
     public Text HiscorePlayScenelevelClearedlastlevel;
     public Text scoreTextlevelclearedlastlevel;
    //Highscore screen texts
    //Displays the highest score
    public Text HiscoreText;
    //Displays the last game played score
    public Text GameoverscoreText;
    public Text endscoreText;
    public Text actualHighscoreText;
    public Text newHighscoreText;
    public Text newHighText;
    /// <summary>
    /// GameClearPanellastlevel is used instead of GameClearPanel when LevelID is 10.
    /// </summary>
    public GameObject PausePanel,GameOverPanel,GameClearPanel,GameClearPanellastlevel;

    /// <summary>
    /// Score for this run. setPoints is the only method that adds to it, and resetGame zeroes it.
    /// </summary>
    public int score;
    public Sprite soundOn, soundOff;

    #endregion

    /// <summary>
    /// Canvas child 10, looked up in Start. While it is active, the level countdown stops and
    /// Escape is ignored.
    /// </summary>
    private GameObject loader;

    /// <summary>
    /// Effects spawned by instiate; the bird string chooses between them.
    /// </summary>
    public GameObject KillingBirdEffect;

    public GameObject KillingBirdEffectBird1;

    public GameObject OfflineadsPanel;

    /// <summary>
    /// Flashed for 2 seconds by each star animation.
    /// </summary>
    public GameObject StarParticle;
    public GameObject star;


    #region change colors
    /// <summary>
    /// Seconds until the next sky phase starts. Update counts it down in scaled time and refills it
    /// to 30.
    /// </summary>
    public float timeLeft;

    /// <summary>
    /// Each 30-second trigger sets one of these flags. While a flag is set, Update fades the sky,
    /// and the flag clears itself when the fade reaches its target.
    /// </summary>
    public bool BackgroundDark;
    public bool Backgroundlight;
    public bool BackgroundRaining;
    public SpriteRenderer sky;

    /// <summary>
    /// Working colour channels for the three fades. The trigger sets R and B to 1 and G to 0.5, so
    /// every fade starts from its own end.
    /// </summary>
    private float alphaR = 1.0f, alphaG = 1.0f, alphaB = 1.0f;
    /// <summary>
    /// Fade speed per second: 0.5. A fade across half a channel therefore takes about one second of
    /// scaled time.
    /// </summary>
    private float life_loss;
    public GameObject Raining;

    public GameObject NightLamp;
    #endregion

    /// <summary>
    /// Ad icon images that ReadJson fills in Start when stored offline icons exist.
    /// </summary>
    public Image adImage;

    public Image adImage1;

    public Image adImage2;

    /// <summary>
    /// Counts sky phases; i % 3 picks dark, rain or light in turn.
    /// </summary>
    private int i;

    

    #region Audio

    /// <summary>
    /// Background tracks swapped at the end of each sky phase: day after light, night after dark,
    /// monsoon after rain.
    /// </summary>
    public AudioClip background_Day, background_monsoon,background_night;
    #endregion

    /// <summary>
    /// Rain particle system, fetched in Start and fetched again on every frame of the rain phase.
    /// </summary>
    private ParticleSystem ps;
    public GameObject clock;

    #region newChange

    /// <summary>
    /// Countdown in seconds for timed levels, set to 60 in Start.
    /// </summary>
    public float time;

    /// <summary>
    /// Rotated by Update during the countdown of timed levels.
    /// </summary>
    public GameObject kato;

    /// <summary>
    /// staryello is painted onto the clear panel's star images, one per earned star.
    /// </summary>
    public Sprite staryello,starwhite;
    #endregion

    public GameObject startingPanel;
    public GameObject StarOne, StarTwo, StarThree;
    /// <summary>
    /// One-shot guards so each star animation plays once per run; Start sets all three to true.
    /// </summary>
    public bool EnterSignletimeStarOne;
    public bool EnterSignletimeStarTwo;
    public bool EnterSignletimeStarThree = true;
    public GameObject StarOnePanel, StarTwoPanel, StarThreePanel;
    /// <summary>
    /// Rain emission per second. It rises by 2.5 on every frame of the rain phase, and only its
    /// initialiser sets it back, so it keeps growing across rain phases within a scene.
    /// </summary>
    private float rainEmissionRate = 5f;

    /// <summary>
    /// In level mode only, prepares the intro before the game starts. It shows the three star-goal
    /// panels, shows the clock for the timed levels, and disables GameManager until startpanelclose
    /// or closeStartingPanel turns it back on.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.GetInt("Game_modes", 0)==1) {
            StarOnePanel.SetActive(true);
            StarTwoPanel.SetActive(true);
            StarThreePanel.SetActive(true);
            // Levels 3, 6 and 9 are the timed ones, and Update runs their 60-second countdown.
            if (PlayerPrefs.GetInt("LevelID") == 3|| PlayerPrefs.GetInt("LevelID") == 6|| PlayerPrefs.GetInt("LevelID") == 9)
            {
                clock.SetActive(true);
            }
            
            startingPanel.SetActive(true);
            FindObjectOfType<GameManager>().enabled =false;
            StartCoroutine(startpanelclose());
            // Child 0/0 of the panel holds the level title. Children 0 to 2 of child 1 take the
            // three goal texts, and children 3 to 5 are badges for a stored 1, 2 or 3 stars.
            startingPanel.transform.GetChild(0).GetChild(0).GetComponent<Text>().text ="LEVEL \n" + PlayerPrefs.GetInt("LevelID");
            // Goal texts are hard-coded per LevelID. An ID outside 1 to 10 leaves the texts as
            // they are in the scene.
            if (PlayerPrefs.GetInt("LevelID") == 1)
            {
                startingPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Score more then 60";
                startingPanel.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "Score more then 80";
                startingPanel.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "Score more then 100";

            }
            else if (PlayerPrefs.GetInt("LevelID") == 2)
            {
                startingPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Score more then 80";
                startingPanel.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "Score more then 100";
                startingPanel.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "Score more then 110";
            }
            else if (PlayerPrefs.GetInt("LevelID") == 3)
            {
                startingPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Score more then 40 in 60 Seconds";
                startingPanel.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "Score more then 70 in 60 Seconds";
                startingPanel.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "Score more then 90 in 60 Seconds";
            }
            else if (PlayerPrefs.GetInt("LevelID") == 4) {
                startingPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Score more then 90";
                startingPanel.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "Score more then 140";
                startingPanel.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "Score more then 190";
            }
            else if (PlayerPrefs.GetInt("LevelID") == 5)
            {
                startingPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Score more then 120";
                startingPanel.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "Score more then 170";
                startingPanel.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "Score more then 220";
            }
            else if (PlayerPrefs.GetInt("LevelID") == 6)
            {
                startingPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Score more then 90 in 60 Seconds";
                startingPanel.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "Score more then 110 in 60 Seconds";
                startingPanel.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "Score more then 140 in 60 Seconds";
            }
            else if (PlayerPrefs.GetInt("LevelID") == 7) {
                startingPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Score more then 160";
                startingPanel.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "Score more then 220";
                startingPanel.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "Score more then 260";
            }
            else if (PlayerPrefs.GetInt("LevelID") == 8)
            {
                startingPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Score more then 190";
                startingPanel.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "Score more then 290";
                startingPanel.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "Score more then 390";
            }
            else if (PlayerPrefs.GetInt("LevelID") == 9)
            {
                startingPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Score more then 140 in 60 Seconds";
                startingPanel.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "Score more then 160 in 60 Seconds";
                startingPanel.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "Score more then 190 in 60 Seconds";
            }
            else if (PlayerPrefs.GetInt("LevelID") == 10)
            {
                startingPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "Score more then 390";
                startingPanel.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "Score more then 440";
                startingPanel.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "Score more then 490";
            }
            // LevelStarLocal<id> holds the star count from the last clear of this level. If it is
            // 0 or missing, no badge is shown.
            if (PlayerPrefs.GetInt("LevelStarLocal" + PlayerPrefs.GetInt("LevelID")) == 1)
            {
                startingPanel.transform.GetChild(1).GetChild(3).gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("LevelStarLocal" + PlayerPrefs.GetInt("LevelID")) == 2)
            {
                startingPanel.transform.GetChild(1).GetChild(4).gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("LevelStarLocal" + PlayerPrefs.GetInt("LevelID")) == 3)
            {
                startingPanel.transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Closes the intro after 6 scaled seconds. Start has already set timeScale to 1 if it was 0,
    /// so the wait can finish.
    /// </summary>
    IEnumerator startpanelclose()
    {
        yield return new WaitForSeconds(6f);
        startingPanel.SetActive(false);
        FindObjectOfType<GameManager>().enabled = true;
    }
    /// <summary>
    /// Same effect as startpanelclose, but immediate. Both re-enable GameManager, which stays off
    /// until one of them runs.
    /// </summary>
    public void closeStartingPanel()
    {
        startingPanel.SetActive(false);
        FindObjectOfType<GameManager>().enabled = true;
    }
    /// <summary>
    /// Resets per-run state, places the first arrow, builds the bow string and starts the day
    /// music. arrows is set to 3 before createArrow spends one, so the counter shows 2 with one
    /// arrow already on the bow.
    /// </summary>
    void Start()
    {
        instance = this;
        time = 60;
        arrows = 3;
        ps = Raining.GetComponent<ParticleSystem>();
        // Canvas child 10 is the loader; Update checks it when deciding whether the clock may run.
        loader = GameObject.Find("Canvas").transform.GetChild(10).gameObject;
        timeLeft = 30.0f;
        // 0.5 per second; see life_loss.
        life_loss = 1 / 2.0f;
        alphaR = 1.0f; alphaG = 1.0f; alphaB = 1.0f;
        // The rain object starts inactive, and the rain phase switches it on.
        Raining.SetActive(false);
        EnterSignletimeStarOne = true;
        EnterSignletimeStarTwo = true;
        EnterSignletimeStarThree = true;

        // starcounter is static, so it would keep its value from an earlier scene. It is set back
        // to true here, and createArrow reads it when the player runs out of arrows.
        starcounter = true;
        // When stored offline icons exist, ReadJson fills each ad image. Otherwise each image's
        // grandparent shows its child 1 and hides its child 0.
        if (PlayerPrefs.GetInt("totalcount_icon") > 0)
        {
            ReadJson.Instance.ShowOfflineiconPause(adImage);
            ReadJson.Instance.ShowOfflineiconPause(adImage1);
            ReadJson.Instance.ShowOfflineiconPause(adImage2);
        }
        else
        {
            adImage.transform.parent.parent.GetChild(1).gameObject.SetActive(true);
            adImage.transform.parent.parent.GetChild(0).gameObject.SetActive(false);

            adImage1.transform.parent.parent.GetChild(1).gameObject.SetActive(true);
            adImage1.transform.parent.parent.GetChild(0).gameObject.SetActive(false);

            adImage2.transform.parent.parent.GetChild(1).gameObject.SetActive(true);
            adImage2.transform.parent.parent.GetChild(0).gameObject.SetActive(false);
        }

        PlayerPrefs.SetString("From", "Play");
        // Switchscene_1 freezes time right after it starts a load, so the scene can open with
        // timeScale 0. This restores normal time.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        initScore();
        createArrow(true);


        // The LineRenderer is added at runtime with 3 vertices in local space, so its points turn
        // with the bow as it rotates.
        bowStringLinerenderer = bowString.AddComponent<LineRenderer>();
        bowStringLinerenderer.SetVertexCount(3);
        bowStringLinerenderer.SetWidth(0.05f, 0.05f);
        bowStringLinerenderer.useWorldSpace = false;
        bowStringLinerenderer.material = Resources.Load("Materials/bowStringMaterial") as Material;

        bowStringPosition = new List<Vector3>();
        // Top, middle and bottom points of the string; the middle one is the rest position.
        bowStringPosition.Add(new Vector3(-0.59f, 1.9f, 2f));
        bowStringPosition.Add(stringRestPosition);
        bowStringPosition.Add(new Vector3(-0.59f, -1.9f, 2f));

        bowStringLinerenderer.SetPosition(0, bowStringPosition[0]);
        bowStringLinerenderer.SetPosition(1, bowStringPosition[1]);
        bowStringLinerenderer.SetPosition(2, bowStringPosition[2]);

        arrowStartX = 0.4f;
        // The string starts drawn at its rest point.
        stringPullout = stringRestPosition;
        gameState = GameStates.game;

        // Stops any background tracks before starting the day track, which the first sky phase
        // later replaces.
        Soundmanager.instance.BackgroundStop();
        Soundmanager.instance.Background_dayStop();
        Soundmanager.instance.Background_dayStart(background_Day);
        // Starts a loop that plays the bird sound every 10 scaled seconds.
        StartCoroutine(Bird_Soundbutton());

    }
    /// <summary>
    /// Each pass waits, plays the sound and starts a fresh copy of itself. The loop therefore runs
    /// until this object's coroutines stop.
    /// </summary>
    IEnumerator Bird_Soundbutton()
    {
        yield return new WaitForSeconds(10);
        Soundmanager.instance.Bird_Soundbutton();
        StartCoroutine(Bird_Soundbutton());
    }
    /// <summary>
    /// Spawns KillingBirdEffect when bird is exactly "Bird", and KillingBirdEffectBird1 for any
    /// other string, at the given position with no rotation.
    /// </summary>
    public void instiate(Vector3 position,string bird)
    {
        if (bird== "Bird")
        {
            Instantiate(KillingBirdEffect, position, Quaternion.identity);
        }
        else
        {
            Instantiate(KillingBirdEffectBird1, position, Quaternion.identity);
        }
    }
    /// <summary>
    /// Each frame runs the state switch and then the sky cycle. In the game state, the switch
    /// handles the level countdown, the Escape key, aiming and release. The sky cycle runs after
    /// the switch in every state.
    /// </summary>
    void Update()
    {
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
        switch (gameState)
        {
            case GameStates.menu:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Application.Quit();
                }
                break;
            case GameStates.game:
                if (PlayerPrefs.GetInt("Game_modes", 0) == 1) {
                    if (PlayerPrefs.GetInt("LevelID") == 3 || PlayerPrefs.GetInt("LevelID") == 6 || PlayerPrefs.GetInt("LevelID") == 9)
                    {
                        // The countdown only advances while none of these is open: the intro, the
                        // pause panel, the clear panel, the video dialog, Canvas children 6, 7, 2
                        // and 4, or the loader.
                        if (!startingPanel.activeSelf && !PausePanel.activeSelf && !GameClearPanel.activeSelf && !ShowVideoAddDailog.activeSelf && !GameObject.Find("Canvas").transform.GetChild(6).gameObject.activeSelf && !GameObject.Find("Canvas").transform.GetChild(7).gameObject.activeSelf && !GameObject.Find("Canvas").transform.GetChild(2).gameObject.activeSelf && !GameObject.Find("Canvas").transform.GetChild(4).gameObject.activeSelf && !loader.activeSelf)
                        {
                            time -= Time.deltaTime;
                        
                            // FloorToInt ends the level as soon as less than one second remains;
                            // for example, time 0.7 floors to 0. gameover sets the over state
                            // itself, and from the next frame the over branch keeps GameManager
                            // disabled.
                            if (Mathf.FloorToInt(time) <= 0)
                            {
                                time = 0;
                                gameover();
                                gameState = GameStates.over;
                            }
                            // Rotates kato by -6.25 degrees per scaled second, which is 375
                            // degrees over a full 60-second countdown.
                            kato.transform.Rotate(new Vector3(0, 0,-6.25f ) * Time.deltaTime);
                            // The clock text shows whole seconds left.
                            clock.transform.GetChild(1).GetComponent<Text>().text = Mathf.FloorToInt(time) + "";
                            // In the last 10 shown seconds, the clock's Animator is switched on.
                            if (Mathf.FloorToInt(time) <= 10)
                            {
                                clock.GetComponent<Animator>().enabled = true;
                            }
                        }
                    }
                }
               
                showArrows();
                showScore();
                // Escape with no touches acts as a back key. It does nothing on the intro, on
                // Canvas child 4 or while the loader shows. On Canvas child 5, 6 or 7 it ends the
                // run and closes that overlay and the pause panel. Otherwise it freezes time and
                // opens the pause panel unless that panel is already open.
                if (Input.GetKeyDown(KeyCode.Escape) && Input.touchCount == 0)
                {
                    if (startingPanel.activeSelf)
                    {
                        
                    }
                    else if (GameObject.Find("Canvas").transform.GetChild(5).gameObject.activeSelf)
                    {
                        gameover();
                        GameObject.Find("Canvas").transform.GetChild(5).gameObject.SetActive(false);
                        PausePanel.gameObject.SetActive(false);
                    }
                    else if (GameObject.Find("Canvas").transform.GetChild(6).gameObject.activeSelf)
                    {
                        gameover();
                        PausePanel.gameObject.SetActive(false);
                        GameObject.Find("Canvas").transform.GetChild(6).gameObject.SetActive(false);
                    }
                    else if (GameObject.Find("Canvas").transform.GetChild(7).gameObject.activeSelf)
                    {
                        gameover();
                        PausePanel.gameObject.SetActive(false);
                        GameObject.Find("Canvas").transform.GetChild(7).gameObject.SetActive(false);
                    }
                    else if (GameObject.Find("Canvas").transform.GetChild(4).gameObject.activeSelf || loader.activeSelf)
                    {
                    }
                    else if (!PausePanel.gameObject.activeSelf)
                    {
                        Time.timeScale = 0;
                        PausePanel.gameObject.SetActive(true);
                    }

                }
                if (Input.touchCount == 1)
                {

                }
                else
                {
                    // Without exactly one touch the bow is not aimed and its string not redrawn;
                    // the sky cycle below still advances.
                    break;
                }
                // Aiming needs the button held, no selected UI element (so presses on buttons do
                // not draw the bow), and some object tagged Player in the scene.
                if (Input.GetMouseButton(0) && !EventSystem.current.currentSelectedGameObject && GameObject.FindGameObjectWithTag("Player"))
                {
                    // Locks the pause and DeadZone buttons while drawing.
                    pausebtn.interactable = false;
                    DeadZone1.interactable = false;
                    DeadZone2.interactable = false;
                    if (!stringPullSoundPlayed)
                    {
                        Soundmanager.instance.BowDraw2Button();
                        stringPullSoundPlayed = true;
                    }
                    // prepareArrow runs on every held frame, so the aim follows the finger until
                    // release.
                    prepareArrow();
                }
                // Release fires only if prepareArrow has run since the last shot, because
                // shootArrow clears arrowPrepared.
                if (Input.GetMouseButtonUp(0) && arrowPrepared )
                {

                    if (GameObject.FindGameObjectWithTag("Player"))
                    {
                        if (!stringReleaseSoundPlayed)
                        {
                            Soundmanager.instance.BowRelease2button();
                            stringReleaseSoundPlayed = true;
                        }
                        if (!arrowSwooshSoundPlayed)
                        {
                            arrowSwooshSoundPlayed = true;
                        }
                        shootArrow();
                    }
                    // The buttons are unlocked on release only while arrows remain. With none
                    // left, they stay locked until createArrow runs.
                    if (arrows > 0 )
                    {
                        
                        print("arrow================>" + arrows);
                        pausebtn.interactable = true;
                        DeadZone1.interactable = true;
                        DeadZone2.interactable = true;
                    }
                }
                // Redrawn on every touch frame, so the string follows stringPullout while pulling
                // and shows the snap back after a shot.
                drawBowString();
                break;
            case GameStates.instructions:
                break;
            case GameStates.over:
                // Keeps GameManager disabled on every frame while over.
                FindObjectOfType<GameManager>().enabled = false;
                break;
            case GameStates.hiscore:
                break;
            default:
                break;
        }

        #region
        // Uses scaled time, so the sky cycle stops while timeScale is 0.
        timeLeft -= Time.deltaTime;
        // Fires on the first frame where timeLeft is under 0.05, even after a long frame; timeLeft
        // then restarts at 30, so a new sky phase begins about every 30 s.
        if (timeLeft < 0.05f)
        {

            timeLeft = 30;

            // G starts at 0.5 because the light phase fades grey up from 0.5 to 1, while the dark
            // and rain phases fade R or B down from 1 to 0.5.
            alphaB = 1;
            alphaG = 0.5f;
            alphaR = 1;


            // With i = 0 the phase is dark, 1 is rain, 2 is light and 3 is dark again. One full
            // cycle therefore takes 90 seconds of play.
            if (i % 3 == 0)
            {
                BackgroundDark = true;

            }
            else if (i % 3 == 1)
            {
                BackgroundRaining = true;

            }
            else if (i % 3 == 2)
            {
                Backgroundlight = true;
            }
            i++;
        }
        // Light phase: greys the sky up from 0.5 to white in about a second. It then turns off the
        // rain and the lamp and switches back to day music.
        if (Backgroundlight)
        {
            alphaG += Time.deltaTime * (life_loss);
            sky.material.color = new Color(alphaG, alphaG, alphaG, color.a);
            if (alphaG >= 1)
            {

                Raining.SetActive(false);
                NightLamp.SetActive(false);
                Backgroundlight = false;
                Soundmanager.instance.Background_dayStop();
                Soundmanager.instance.Background_dayStart(background_Day);

            }

        }
        // Dark phase: lowers red and green together to 0.5 while blue stays at color.b, which
        // tints the sky. At the end it switches on NightLamp and the night track.
        if (BackgroundDark)
        {
            alphaR -= Time.deltaTime * (life_loss);
            sky.material.color = new Color(alphaR, alphaR, color.b, color.a);
            if (alphaR <= 0.5)
            {


                Raining.SetActive(false);
                NightLamp.SetActive(true);
                BackgroundDark = false;
                Soundmanager.instance.Background_dayStop();
                Soundmanager.instance.Background_dayStart(background_night);

            }

        }
        // Rain phase: greys the sky down to 0.5, switches Raining on and raises its emission on
        // every frame. The rain keeps falling after the fade and is switched off by the next light
        // or dark phase.
        if (BackgroundRaining)
        {
            alphaB -= Time.deltaTime * (life_loss);
            sky.material.color = new Color(alphaB, alphaB, alphaB, color.a);
            ps = Raining.GetComponent<ParticleSystem>();
            ParticleSystem.EmissionModule em = ps.emission;
            rainEmissionRate += 2.5f;
            em.rateOverTime = rainEmissionRate;

            Raining.SetActive(true);
            if (alphaB <= 0.5)
            {
                NightLamp.SetActive(false);
                BackgroundRaining = false;
                Soundmanager.instance.Background_dayStop();
                Soundmanager.instance.Background_dayStart(background_monsoon);
            }

        }

        #endregion
    }
    /// <summary>
    /// Restores 3 arrows and a zero score. A new arrow is made only if no object named arrow
    /// exists; then createArrow spends one and the counter reads 2, otherwise it stays at 3.
    /// </summary>
    public void resetGame()
    {
        arrows = 3;
        score = 0;
        if (GameObject.Find("arrow") == null)
        {
            createArrow(true);
        }
    }

    /// <summary>
    /// Creates the Score key with 0 the first time; an existing value is kept.
    /// </summary>
    public void initScore()
    {
        if (!PlayerPrefs.HasKey("Score"))
        {
            PlayerPrefs.SetInt("Score", 0);
        }
    }

    /// <summary>
    /// Records a one-star clear. LevelStarLocal&lt;id&gt; always takes this run's count, and
    /// LockLevelID&lt;id+1&gt; is set to 1. LevelStr&lt;id&gt; is raised only if it was lower, so a
    /// stored 3 stays 3 after a one-star run. The method then paints the first star yellow and
    /// opens the clear panel.
    /// </summary>
    public void onestar()
    {

        currentstageStar = 1;
        PlayerPrefs.SetInt("LevelStarLocal" + PlayerPrefs.GetInt("LevelID"), currentstageStar);
        PlayerPrefs.SetInt("LockLevelID" + (PlayerPrefs.GetInt("LevelID") + 1), 1);
        if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) < currentstageStar)
        {
            PlayerPrefs.SetInt("LevelStr" + PlayerPrefs.GetInt("LevelID"), 1);
        }
        if (PlayerPrefs.GetInt("LevelID") == 10)
        {
            stars_lastLevel.transform.GetChild(0).GetComponent<Image>().sprite = staryello;
        }
        else
        {
            stars.transform.GetChild(0).GetComponent<Image>().sprite = staryello;

        }
        showlevelCleard();


    }
    /// <summary>
    /// Same steps as onestar with a count of 2 and two yellow stars.
    /// </summary>
    public void twostar()
    {
        currentstageStar = 2;
        PlayerPrefs.SetInt("LevelStarLocal" + PlayerPrefs.GetInt("LevelID"), currentstageStar);
        PlayerPrefs.SetInt("LockLevelID" + (PlayerPrefs.GetInt("LevelID") + 1), 1);
        if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) < currentstageStar)
        {
            PlayerPrefs.SetInt("LevelStr" + PlayerPrefs.GetInt("LevelID"), 2);
        }
        if (PlayerPrefs.GetInt("LevelID") == 10)
        {
            stars_lastLevel.transform.GetChild(0).GetComponent<Image>().sprite = staryello;
            stars_lastLevel.transform.GetChild(1).GetComponent<Image>().sprite = staryello;
        }
        else
        {
            stars.transform.GetChild(0).GetComponent<Image>().sprite = staryello;
            stars.transform.GetChild(1).GetComponent<Image>().sprite = staryello;

        }
        showlevelCleard();

    }
    /// <summary>
    /// Same steps as onestar with a count of 3 and all three stars yellow.
    /// </summary>
    public void threestar()
    {
        currentstageStar = 3;
        PlayerPrefs.SetInt("LevelStarLocal" + PlayerPrefs.GetInt("LevelID"), currentstageStar);
        PlayerPrefs.SetInt("LockLevelID" + (PlayerPrefs.GetInt("LevelID") + 1), 1);
        if (PlayerPrefs.GetInt("LevelStr" + PlayerPrefs.GetInt("LevelID")) < currentstageStar)
        {
            PlayerPrefs.SetInt("LevelStr" + PlayerPrefs.GetInt("LevelID"), 3);
        }
        if (PlayerPrefs.GetInt("LevelID") == 10)
        {
            stars_lastLevel.transform.GetChild(0).GetComponent<Image>().sprite = staryello;
            stars_lastLevel.transform.GetChild(1).GetComponent<Image>().sprite = staryello;
            stars_lastLevel.transform.GetChild(2).GetComponent<Image>().sprite = staryello;
        }
        else
        {
            stars.transform.GetChild(0).GetComponent<Image>().sprite = staryello;
            stars.transform.GetChild(1).GetComponent<Image>().sprite = staryello;
            stars.transform.GetChild(2).GetComponent<Image>().sprite = staryello;

        }
        showlevelCleard();
    }
    /// <summary>
    /// Freezes time, hides the video dialog, and fills either the level-10 panel or the normal
    /// clear panel with the stored per-level best and this run's score.
    /// </summary>
    public void showlevelCleard()
    {
        Time.timeScale = 0;
        ShowVideoAddDailog.SetActive(false);
        if (PlayerPrefs.GetInt("LevelID") == 10)
        {
            GameClearPanellastlevel.SetActive(true);
            HiscorePlayScenelevelClearedlastlevel.text = "Best Score : " + PlayerPrefs.GetInt("Highscore" + PlayerPrefs.GetInt("LevelID"), 0).ToString();
            scoreTextlevelclearedlastlevel.text = "Score : " + score.ToString();
        }
        else
        {
            GameClearPanel.SetActive(true);
            HiscorePlayScenelevelCleared.text = "Best Score : " + PlayerPrefs.GetInt("Highscore" + PlayerPrefs.GetInt("LevelID"), 0).ToString();
            scoreTextlevelcleared.text = "Score : " + score.ToString();
        }
        // Stopping by name works here because StartTimer is only ever started by name.
        StopCoroutine("StartTimer");
    }
    /// <summary>
    /// Called on every frame of the game state. It shows the score, keeps the stored best in step
    /// with it, and in level mode starts star animations as thresholds are crossed.
    /// </summary>
    public void showScore()
    {
        scoreText.text = score.ToString();


        // Level mode keys the best and the first-play flag by level (Highscore<id>,
        // PlayFirstTime<id>). Endless mode uses the plain Highscore and PlayFirstTime keys.
        if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
        {
            if (PlayerPrefs.GetInt("Highscore" +PlayerPrefs.GetInt("LevelID"),0)<score)
            {
                // The first time the best is passed in a run, the new-best popup and fanfare play.
                // The exception is when the key's PlayFirstTime is still 0: then that flag is only
                // set to 1, so a first-ever score does not count as a record.
                if (first_time)
                {
                    first_time = false;
                    if (PlayerPrefs.GetInt("PlayFirstTime"+ PlayerPrefs.GetInt("LevelID")) == 0)
                    {
                            print("new highscore---------------------if------------------->" + PlayerPrefs.GetInt("PlayFirstTime" + PlayerPrefs.GetInt("LevelID"), 0));
                        PlayerPrefs.SetInt("PlayFirstTime"+ PlayerPrefs.GetInt("LevelID"), 1);
                    }
                    else
                    {

                            print("new highscore-----------------else------------->" + PlayerPrefs.GetInt("PlayFirstTime" + PlayerPrefs.GetInt("LevelID"), 0));

                            GameObject go = Instantiate(newHighscoretext, new Vector3(0, 0, -5), Quaternion.identity);
                        Soundmanager.instance.fanfareButton();
                        go.transform.position = new Vector3(0, 0, 0);
                        go.transform.name = "rt1";
                    }
                }
                // Written on every frame the score is above the stored best, so the key is current
                // by the time gameover or the panels read it.
                PlayerPrefs.SetInt("Highscore"+ PlayerPrefs.GetInt("LevelID"), score);
                    print("high" + PlayerPrefs.GetInt("Highscore" + PlayerPrefs.GetInt("LevelID"), 0));
            }
                HiscorePlayScene.text = PlayerPrefs.GetInt("Highscore" + PlayerPrefs.GetInt("LevelID"), 0).ToString();

        }

        else
        {
            if (PlayerPrefs.GetInt("Highscore", 0) < score)
            {
                if (first_time)
                {
                    first_time = false;
                    if (PlayerPrefs.GetInt("PlayFirstTime", 0) == 0)
                    {
                        PlayerPrefs.SetInt("PlayFirstTime", 1);
                    }
                    else
                    {
                        GameObject go = Instantiate(newHighscoretext, new Vector3(0, 0, -5), Quaternion.identity);
                        Soundmanager.instance.fanfareButton();
                        go.transform.position = new Vector3(0, 0, 0);
                        go.transform.name = "rt1";
                    }
                }

                PlayerPrefs.SetInt("Highscore", score);
                print("high" + PlayerPrefs.GetInt("Highscore", 0));
            }
            HiscorePlayScene.text = PlayerPrefs.GetInt("Highscore", 0).ToString();
        }
        // Star thresholds per level. Calling all three checks is harmless because each animation
        // guards itself. For example, on level 1 a score of 95 starts one and two stars but not
        // three.
        if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
        {
            if (PlayerPrefs.GetInt("LevelID") == 1)
            {
                if (score >= 70)
                    onestaranimation();
                if (score >= 90)
                    twostaranimation();
                if (score >= 110)
                    threestaranimation();

            }
            else if (PlayerPrefs.GetInt("LevelID") == 2)
            {
                if (score >= 90)
                    onestaranimation();
                if (score >= 110)
                    twostaranimation();
                if (score >= 130)
                    threestaranimation();
            }
            else if (PlayerPrefs.GetInt("LevelID") == 3)
            {
                if (score >= 50)
                    onestaranimation();
                if (score >= 80)
                    twostaranimation();
                if (score >= 100)
                    threestaranimation();
            }
            else if (PlayerPrefs.GetInt("LevelID") == 4)
            {
                if (score >= 100)
                    onestaranimation();
                if (score >= 150)
                    twostaranimation();
                if (score >= 200)
                    threestaranimation();
            }
            else if (PlayerPrefs.GetInt("LevelID") == 5)
            {
                
                    if (score >= 130)
                        onestaranimation();
                    if (score >= 180)
                        twostaranimation();
                    if (score >= 230)
                        threestaranimation();
                
            }
            else if (PlayerPrefs.GetInt("LevelID") == 6)
            {
                
                    if (score >= 100)
                        onestaranimation();
                    if (score >= 120)
                        twostaranimation();
                    if (score >= 150)
                        threestaranimation();

            }
            else if (PlayerPrefs.GetInt("LevelID") == 7)
            {
                
                    if (score >= 170)
                        onestaranimation();
                    if (score >= 230)
                        twostaranimation();
                    if (score >= 270)
                        threestaranimation();
                
            }
            else if (PlayerPrefs.GetInt("LevelID") == 8)
            {
                
                    if (score >= 200)
                        onestaranimation();
                    if (score >= 300)
                        twostaranimation();
                    if (score >= 400)
                        threestaranimation();

            }
            else if (PlayerPrefs.GetInt("LevelID") == 9)
            {
                
                    if (score >= 150)
                        onestaranimation();
                    if (score >= 170)
                        twostaranimation();
                    if (score >= 200)
                        threestaranimation();

            }
            else if (PlayerPrefs.GetInt("LevelID") == 10)
            {
                
                    if (score >= 400)
                        onestaranimation();
                    if (score >= 450)
                        twostaranimation();
                    if (score >= 500)
                        threestaranimation();

            }
        }

    }

    #region Animation
    /// <summary>
    /// Static, so it outlives this component. Start resets it to true, and the first star of the
    /// run clears it.
    /// </summary>
    public static bool starcounter;
    /// <summary>
    /// Shows the first star once per run, flashes StarParticle for 2 seconds and plays the star
    /// sound. Only this animation clears starcounter; since every level's one-star threshold is the
    /// lowest, it always fires first or in the same frame as the others.
    /// </summary>
    public void onestaranimation()
    {
        if (EnterSignletimeStarOne)
        {
            starcounter = false;
            EnterSignletimeStarOne = false;
            StarParticle.SetActive(true);
            StarOne.gameObject.SetActive(true);
            StartCoroutine(closestartParticle(2, StarParticle));
        }
    }
    /// <summary>
    /// Same as onestaranimation for the second star, without touching starcounter.
    /// </summary>
    public void twostaranimation()
    {
        if (EnterSignletimeStarTwo)
        {
            EnterSignletimeStarTwo = false;
            StarParticle.SetActive(true);
            StarTwo.gameObject.SetActive(true);
            StartCoroutine(closestartParticle(2, StarParticle));
        }
    }
    /// <summary>
    /// Same as onestaranimation for the third star, without touching starcounter.
    /// </summary>
    public void threestaranimation()
    {
        if (EnterSignletimeStarThree)
        {
            EnterSignletimeStarThree = false;
            StarParticle.SetActive(true);
            StarThree.gameObject.SetActive(true);
            StartCoroutine(closestartParticle(2, StarParticle));
        }
    }
   
    /// <summary>
    /// Plays the star sound at once and hides the given object after t scaled seconds. If calls
    /// overlap, each one hides the object when its own wait ends.
    /// </summary>
    IEnumerator closestartParticle(int t, GameObject game)
    {
        Soundmanager.instance.Starbutton();
        yield return new WaitForSeconds(t);
        game.SetActive(false);
    }
    #endregion
    /// <summary>
    /// Level mode reads Highscore&lt;LevelID&gt; and endless mode reads Highscore, with 0 if the
    /// key is missing.
    /// </summary>
    public void HighScore()
    {
        HiscoreText.text = "Best Score : " + PlayerPrefs.GetInt(PlayerPrefs.GetInt("Game_modes", 0) == 1 ? "Highscore" + PlayerPrefs.GetInt("LevelID") : "Highscore", 0).ToString();
    }
    public void showArrows()
    {
        arrowText.text = arrows.ToString();
    }
    public void pauseButtonDown()
    {

    }

    #region Interstial

    /// <summary>
    /// If child 0 of OfflineadsPanel is showing, opens the stored link Applink&lt;App_ID_icon&gt;,
    /// falling back to the string "0". Otherwise it opens a fixed store page.
    /// </summary>
    public void ClickonDownloadButtonPause()
    {

        if (OfflineadsPanel.transform.GetChild(0).gameObject.activeSelf)
        {
            print("OfflineadsPanel.transform------------------------------------>" + PlayerPrefs.GetInt("App_ID_icon", 0));
            Application.OpenURL(PlayerPrefs.GetString("Applink" + PlayerPrefs.GetInt("App_ID_icon", 0), "0"));
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.otherapp");
        }


    }

    #endregion

    /// <summary>
    /// Plays the click sound, then pauses after a short delay in PauseGame.
    /// </summary>
    public void pauseGame()
    {

        Soundmanager.instance.Button_Clickbutton();

        StartCoroutine(PauseGame());
    }


    /// <summary>
    /// The 0.1-second wait is in scaled time. A call made while time is already frozen waits until
    /// time resumes.
    /// </summary>
    IEnumerator PauseGame()
    {
        yield return new WaitForSeconds(.1f);
        Time.timeScale = 0;
        PausePanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Restores normal time and hides the pause panel if it is open.
    /// </summary>
    public void resumeGame()
    {
        Soundmanager.instance.Button_Clickbutton();
        Time.timeScale = 1;
        if (PausePanel.activeSelf)

            PausePanel.gameObject.SetActive(false);

    }

    /// <summary>
    /// Resets the camera, the per-arrow sound flags and the button locks. It then either puts a new
    /// arrow on the bow or handles running out of arrows.
    /// </summary>
    public void createArrow(bool hitTarget)
    {
        Camera.main.GetComponent<camMovement>().resetCamera();
        stringPullSoundPlayed = false;
        stringReleaseSoundPlayed = false;
        arrowSwooshSoundPlayed = false;
        pausebtn.interactable = true;
        DeadZone1.interactable = true;
        DeadZone2.interactable = true;
        if (arrows > 0)
        {
            transform.localRotation = Quaternion.identity;

            // A new arrow is made only when the bow has exactly one child. Once an arrow is
            // parented here the count is higher, so a repeated call neither stacks arrows nor
            // spends one.
            if (gameObject.transform.childCount == 1)
            {
                arrow = Instantiate(arrowPrefab, Vector3.zero, Quaternion.identity);
                arrow.name = "arrow";
                arrow.transform.localScale = transform.localScale;
                // Placed 0.95 units along x from the bow, then parented to it, so it turns with
                // the bow while aiming.
                arrow.transform.localPosition = transform.position + new Vector3(0.95f, 0, 0);
                arrow.transform.localRotation = transform.localRotation;
                arrow.transform.parent = transform;
                // Child 1 of the arrow stays hidden until shootArrow enables it.
                arrow.transform.GetChild(1).gameObject.SetActive(false);
                arrow.GetComponent<rotateArrow>().setBow(gameObject);
                arrowShot = false;
                arrowPrepared = false;
                arrows--;
            }

        }
        else
        {
            // Out of arrows in level mode: while no star has been earned (starcounter still true),
            // the rewarded-video dialog is offered. After any star, the run is scored by gameover.
            if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
            {
                if (starcounter)
                {
                    print("create arrow======if======>" + PlayerPrefs.GetInt("watchVideoSuccess"));
                    // Started by name so that StopCoroutine("StartTimer") elsewhere can cancel it.
                    // Time is set to 1 so the timer and the five-second delay can advance.
                    StartCoroutine("StartTimer");
                    ShowVideoAddDailog.SetActive(true);
                    StartCoroutine(nothanksdialouge());
                    Time.timeScale = 1;
                    PausePanel.gameObject.SetActive(false);
                }
                else
                {
                    print("create arrow===== else=======>" + PlayerPrefs.GetInt("watchVideoSuccess"));
                    if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
                    {
                        gameover();
                        gameState = GameStates.over;
                    }
                    else
                    {
                        shownothanks();
                    }
                }
            }
            else
            {
                // In endless mode, the video is offered only while watchVideoSuccess is 0.
                // Switchscene and nextscene reset that key to 0.
                if (PlayerPrefs.GetInt("watchVideoSuccess", 0) == 0)
                {
                    print("create arrow======if======>" + PlayerPrefs.GetInt("watchVideoSuccess"));
                    StartCoroutine("StartTimer");
                    ShowVideoAddDailog.SetActive(true);
                    StartCoroutine(nothanksdialouge());
                    Time.timeScale = 1;
                    PausePanel.gameObject.SetActive(false);
                }
                else
                {
                    if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
                    {
                        gameover();
                        gameState = GameStates.over;
                    }
                    else
                    {
                        shownothanks();
                    }

                }
            }
        }
    }
    /// <summary>
    /// After 5 scaled seconds, reveals child 0/4 of the video dialog.
    /// </summary>
    IEnumerator nothanksdialouge()
    {
        yield return new WaitForSeconds(5f);
        ShowVideoAddDailog.transform.GetChild(0).GetChild(4).gameObject.SetActive(true);
    }
    /// <summary>
    /// The player chose the video. The tick sound and the dialog timer stop, the loader shows, and
    /// connectivity is checked before the reward video is requested.
    /// </summary>
    public void showVideoAdd()
    {
        Soundmanager.instance.Button_Clickbutton();
        Soundmanager.instance.Clock_ticButtonstop();
        print("shoevideoadd=================================>");
        ShowVideoAddDailog.SetActive(false);
        StopCoroutine("StartTimer");
        loader.SetActive(true);

        StartCoroutine(checkInternetConnection());
    }

    /// <summary>
    /// Uses a web request to a fixed address as a connectivity test. Any error shows Canvas child 6
    /// and hides the loader; success hands off to GoogleMobileAdsDemoScript.ShowRewardBasedVideo.
    /// </summary>
    public IEnumerator checkInternetConnection()
    {
        WWW www = new WWW("http://www.google.com");
        yield return www;
        if (www.error != null)
        {

            GameObject.Find("Canvas").transform.GetChild(6).gameObject.SetActive(true);
            loader.SetActive(false);
        }
        else
        {
            StartCoroutine(GoogleMobileAdsDemoScript.Instance.ShowRewardBasedVideo());
        }
    }
    /// <summary>
    /// Sets the over state and stops the tick sound. In level mode it grades the score into the
    /// current level's bands: below the first band it shows the game-over panel, otherwise it calls
    /// onestar, twostar or threestar. For example, level 4 with 160 points falls in 150 to 199 and
    /// gets two stars. Endless mode always shows game over, and a level-mode LevelID outside 1 to
    /// 10 shows nothing.
    /// </summary>
    public void gameover()
    {

        gameState = GameStates.over;
        Soundmanager.instance.Clock_ticButtonstop();


        if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
        {
            if (PlayerPrefs.GetInt("LevelID") == 1)
            {
                if (score < 70)
                {
                    print("gameover========>");
                    shownothanks();
                }
                else if (score < 90 && score >= 70)
                {
                    onestar();
                }
                else if (score < 110 && score >= 90)
                {
                    twostar();
                }
                else if (score >= 110)
                {
                    threestar();
                }
            }
            else if (PlayerPrefs.GetInt("LevelID") == 2)
            {
                if (score < 90)
                {
                    shownothanks();
                    print("gameover========>");

                }
                else if (score < 110 && score >= 90)
                {
                    onestar();
                }
                else if (score < 130 && score >= 110)
                {
                    twostar();

                }
                else if (score >= 130)
                {
                    threestar();
                }
            }
            else if (PlayerPrefs.GetInt("LevelID") == 3)
            {
                if (score < 50)
                {
                    shownothanks();
                    print("gameover========>");

                }
                else if (score < 80 && score >= 50)
                {
                    onestar();
                }
                else if (score < 100 && score >= 80)
                {
                    twostar();

                }
                else if (score >= 100)
                {
                    threestar();
                }
            }
            else if (PlayerPrefs.GetInt("LevelID") == 4)
            {
                if (score < 100)
                {
                    shownothanks();
                    print("gameover========>");
                }
                else if (score < 150 && score >= 100)
                {
                    onestar();
                }
                else if (score < 200 && score >= 150)
                {
                    twostar();

                }
                else if (score >= 200)
                {
                    threestar();
                }
            }
            else if (PlayerPrefs.GetInt("LevelID") == 5)
            {
                if (score < 130)
                {
                    shownothanks();
                    print("gameover========>");

                }
                else if (score < 180 && score >= 130)
                {
                    onestar();
                }
                else if (score < 230 && score >= 180)
                {
                    twostar();

                }
                else if (score >= 230)
                {
                    threestar();
                }
            }
            else if (PlayerPrefs.GetInt("LevelID") == 6)
            {
                if (score < 100)
                {
                    shownothanks();
                    print("gameover========>");

                }
                else if (score < 120 && score >= 100)
                {
                    onestar();
                }
                else if (score < 150 && score >= 120)
                {
                    twostar();

                }
                else if (score >= 150)
                {
                    threestar();
                }
            }
            else if (PlayerPrefs.GetInt("LevelID") == 7)
            {
                if (score < 170)
                {
                    shownothanks();
                    print("gameover========>");

                }
                else if (score < 230 && score >= 170)
                {
                    onestar();
                }
                else if (score < 270 && score >= 230)
                {
                    twostar();

                }
                else if (score >= 270)
                {
                    threestar();
                }
            }
            else if (PlayerPrefs.GetInt("LevelID") == 8)
            {
                if (score < 200)
                {
                    shownothanks();
                    print("gameover========>");
                }
                else if (score < 300 && score >= 200)
                {
                    onestar();
                }
                else if (score < 400 && score >= 300)
                {
                    twostar();

                }
                else if (score >= 400)
                {
                    threestar();
                }
            }
            else if (PlayerPrefs.GetInt("LevelID") == 9)
            {
                if (score < 150)
                {
                    shownothanks();
                    print("gameover========>");

                }
                else if (score < 170 && score >= 150)
                {
                    onestar();
                }
                else if (score < 200 && score >= 170)
                {
                    twostar();

                }
                else if (score >= 200)
                {
                    threestar();
                }
            }
            else if (PlayerPrefs.GetInt("LevelID") == 10)
            {
                if (score < 400)
                {
                    shownothanks();
                    print("gameover========>");

                }
                else if (score < 450 && score >= 400)
                {
                    onestar();
                }
                else if (score < 500 && score >= 450)
                {
                    twostar();

                }
                else if (score >= 500)
                {
                    threestar();
                }
            }
        }
        else
        {
            shownothanks();
        }


    }
    /// <summary>
    /// Ends the run on screen: plays the click sound, stops the tick, freezes time, hides the video
    /// dialog, fills the game-over panel with the mode's best and this score, and stops the dialog
    /// timer.
    /// </summary>
    public void shownothanks()
    {
        Soundmanager.instance.Button_Clickbutton();
        Soundmanager.instance.Clock_ticButtonstop();
        Time.timeScale = 0f;

        ShowVideoAddDailog.SetActive(false);
        GameOverPanel.SetActive(true);
        HiscoreText.text = "Best Score : " + PlayerPrefs.GetInt(PlayerPrefs.GetInt("Game_modes", 0) == 1 ? "Highscore" + PlayerPrefs.GetInt("LevelID") : "Highscore", 0).ToString();
        GameoverscoreText.text = "Score : " + score.ToString();
        StopCoroutine("StartTimer");

    }
    /// <summary>
    /// Shows the game-over panel and sets the over state, without freezing time or stopping sounds.
    /// </summary>
    public void closereward()
    {
        gameState = GameStates.over;
        GameOverPanel.SetActive(true);
        HiscoreText.text = "Best Score : " + PlayerPrefs.GetInt(PlayerPrefs.GetInt("Game_modes", 0) == 1 ? "Highscore" + PlayerPrefs.GetInt("LevelID") : "Highscore", 0).ToString();
        GameoverscoreText.text = "Score : " + score.ToString();

    }
    /// <summary>
    /// Hides the given object; the parameter lets a UI event pass any GameObject.
    /// </summary>
    public void setfalse(GameObject gm)
    {
        gm.SetActive(false);
    }
    /// <summary>
    /// After half a scaled second, shows game over if a video was already watched. Otherwise it
    /// offers the video dialog when a reward video is loaded, or requests one while the device
    /// reports a network. With no network it goes straight to the game-over panel.
    /// </summary>
    IEnumerator gameOverdailog()
    {
        yield return new WaitForSeconds(.5f);
        if (PlayerPrefs.GetInt("watchVideoSuccess", 0) == 1)
        {
            GameOverPanel.SetActive(true);
            HiscoreText.text = "Best Score : " + PlayerPrefs.GetInt(PlayerPrefs.GetInt("Game_modes", 0) == 1 ? "Highscore" + PlayerPrefs.GetInt("LevelID") : "Highscore", 0).ToString();
            GameoverscoreText.text = "Score : " + score.ToString();
        }
        else
        {
            if (GoogleMobileAdsDemoScript.Instance.rewardBasedVideo.IsLoaded())
            {
                PlayerPrefs.SetInt("OnlyOnceTimeCall", 0);
                ShowVideoAddDailog.SetActive(true);


                StartCoroutine("StartTimer");
            }
            else if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                PlayerPrefs.GetInt("OnlyOnceTimeCall", 0);
                print("CheckInternet on--------------------------------------------");

                GoogleMobileAdsDemoScript.Instance.RequestRewardBasedVideo();
                ShowVideoAddDailog.SetActive(true);


                StartCoroutine("StartTimer");
            }
            else
            {
                GameOverPanel.SetActive(true);
                HiscoreText.text = "Best Score : " + PlayerPrefs.GetInt("Highscore", 0).ToString();
                GameoverscoreText.text = "Score : " + score.ToString();
            }

            print("gameover");
        }
    }

    /// <summary>
    /// Plays the tick sound, then drains the dialog's fill image by 0.0018 per wait of 0.01 seconds
    /// and shows game over when it is empty. A wait ends on a frame, so at 60 fps each step takes
    /// one frame: a full fill of 1 needs about 556 steps, roughly 9.3 seconds.
    /// </summary>
    IEnumerator StartTimer()
    {
        Soundmanager.instance.Clock_ticButton();
        while (ShowVideoAddDailog.transform.GetChild(0).GetChild(2).GetComponent<Image>().fillAmount > 0.0f)
        {
            yield return new WaitForSeconds(0.01f);
            ShowVideoAddDailog.transform.GetChild(0).GetChild(2).GetComponent<Image>().fillAmount -= 0.0018f;

        }
        shownothanks();
    }


    

    #region shooting
    /// <summary>
    /// Launches only once per arrow, since adding the Rigidbody marks it as fired. The velocity
    /// change is 25 × length along the bow's facing, so a full draw gives 25 units per second and a
    /// half draw 12.5. The arrow is then reparented to gameManager so it stops following the bow.
    /// </summary>
    public void shootArrow()
    {
        if (arrow.GetComponent<Rigidbody>() == null)
        {
            arrowShot = true;
            arrow.AddComponent<Rigidbody>();
            arrow.GetComponent<Rigidbody>().AddForce(Quaternion.Euler(transform.rotation.eulerAngles) * new Vector3(25f * length, 0, 0), ForceMode.VelocityChange);
            arrow.transform.parent = gameManager.transform;
            arrow.transform.GetChild(1).gameObject.SetActive(true);
        }
        arrowPrepared = false;
        // Snaps the string back, clears the release gate, and points the camera at the flying
        // arrow.
        stringPullout = stringRestPosition;
        Camera.main.GetComponent<camMovement>().resetCamera();
        Camera.main.GetComponent<camMovement>().setArrow(arrow);

    }
    /// <summary>
    /// Raycasts up to 1000 units from the pointer. If it hits and the arrow is not yet fired, the
    /// bow turns to point away from the hit point, opposite the drag. For example, a hit 0.1 to the
    /// left of the bow at the same height gives dir (0.1, 0), angle 0 and length 0.5; a hit 0.2 or
    /// more away gives full draw.
    /// </summary>
    public void prepareArrow()
    {
        mouseRay1 = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(mouseRay1, out rayHit, 1000f) && !arrowShot)
        {

            posX = rayHit.point.x;
            posY = rayHit.point.y;

            Vector2 dir = new Vector2(transform.position.x - posX, transform.position.y - posY);
            float angle = (Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
            transform.eulerAngles = new Vector3(0f, 0f, angle);

            length = dir.magnitude * 5f;
            length = Mathf.Clamp(length, 0, 1);

            // The middle string point moves from x = -1 at no draw to -2 at full draw. Even at
            // length 0 it sits left of the rest x of -0.59.
            stringPullout = new Vector3(-(1 + length), 0, 2f);

            Vector3 newArrowPosition = arrow.transform.localPosition;
            newArrowPosition.x = arrowStartX - length + 0.8f;
            arrow.transform.localPosition = newArrowPosition;
        }
        // Set even when the ray misses, so a release still fires at the last aimed length.
        arrowPrepared = true;

    }

    /// <summary>
    /// Fetches the LineRenderer again and redraws the string through stringPullout between the
    /// fixed top and bottom points.
    /// </summary>
    public void drawBowString()
    {
        bowStringLinerenderer = bowString.GetComponent<LineRenderer>();
        bowStringLinerenderer.SetPosition(0, bowStringPosition[0]);
        bowStringLinerenderer.SetPosition(1, stringPullout);
        bowStringLinerenderer.SetPosition(2, bowStringPosition[2]);

    }
    #endregion

    /// <summary>
    /// Adds the points and gives back one arrow for the hit. It then spawns ScoreText half a unit
    /// above the hit: 50 and 20 have their own sprites, and any other value shows point10.
    /// </summary>
    public void setPoints(int points, Vector3 position)
    {
        score += points;
        arrows++;

        GameObject go = Instantiate(ScoreText, new Vector3(0, 0, -5), Quaternion.identity);
        go.transform.position = new Vector3(position.x, position.y + 0.5f, position.z);
        go.transform.name = "rt1";
        if (points == 50)
        {
            go.GetComponent<SpriteRenderer>().sprite = point50;
        }
        else if (points == 20)
        {
            go.GetComponent<SpriteRenderer>().sprite = point20;
        }
        else
        {
            go.GetComponent<SpriteRenderer>().sprite = point10;
        }
    }

    #region Menu and Canvas
    /// <summary>
    /// These menu methods switch Canvas.enabled and leave the canvas objects active.
    /// </summary>
    public void showInstructions()
    {
        menuCanvas.enabled = false;
        instructionsCanvas.enabled = true;

    }
    public void hideInstructions()
    {
        menuCanvas.enabled = true;
        instructionsCanvas.enabled = false;

    }
    /// <summary>
    /// Compares against the Score key, which is kept apart from the Highscore keys that showScore
    /// maintains.
    /// </summary>
    public void showHighscore()
    {
        menuCanvas.enabled = false;
        highscoreCanvas.enabled = true;
        actualHighscoreText.text = "Actual Hiscore: " + PlayerPrefs.GetInt("Score") + " points";
        newHighscoreText.text = "Your Score: " + score + " points";
        if (score > PlayerPrefs.GetInt("Score"))
        {
            newHighText.enabled = true;
        }
        else
        {
            newHighText.enabled = false;
        }
    }
    /// <summary>
    /// Saves score under Score only if it is higher, then resets for another run.
    /// </summary>
    public void hideHighScore()
    {
        menuCanvas.enabled = true;
        highscoreCanvas.enabled = false;
        if (score > PlayerPrefs.GetInt("Score"))
        {
            PlayerPrefs.SetInt("Score", score);
        }
        resetGame();
    }
    /// <summary>
    /// Goes to the high-score screen only for a new best under Score. Otherwise it returns to the
    /// menu and resets.
    /// </summary>
    public void checkHighScore()
    {
        gameOverCanvas.enabled = false;
        if (score > PlayerPrefs.GetInt("Score"))
        {
            showHighscore();
        }
        else
        {
            menuCanvas.enabled = true;
            resetGame();
        }
    }
    public void showMenu()
    {
        menuCanvas.enabled = true;
        gameState = GameStates.menu;
        resetGame();
    }

    /// <summary>
    /// Unfreezes time so the coroutine's scaled wait can run, shows the loader, and clears the
    /// per-run video keys. It advances App_ID_icon and wraps it to 0 on reaching totalcount_icon,
    /// so with 3 icons it cycles 0, 1, 2, 0. With totalcount_icon 0, the value only grows.
    /// </summary>
    public void Switchscene(string name)
    {
        Time.timeScale = 1;

        loader.SetActive(true);
        print("Loader...........");
        Soundmanager.instance.Button_Clickbutton();
        PlayerPrefs.SetInt("OnlyOnceTimeCall", 0);
        PlayerPrefs.SetInt("watchVideoSuccess", 0);
        PlayerPrefs.SetInt("App_ID_icon", PlayerPrefs.GetInt("App_ID_icon") + 1);
        if (PlayerPrefs.GetInt("App_ID_icon", 0) == PlayerPrefs.GetInt("totalcount_icon", 0))
        {
            PlayerPrefs.SetInt("App_ID_icon", 0);
        }

        StartCoroutine(Switchscene_1(name));
    }

    /// <summary>
    /// Same steps as Switchscene, plus LevelID + 1, so the loaded scene's Awake sets up the
    /// following level.
    /// </summary>
    public void nextscene(string name)
    {
        loader.SetActive(true);
        Time.timeScale = 1;

        Soundmanager.instance.Button_Clickbutton();
        PlayerPrefs.SetInt("OnlyOnceTimeCall", 0);
        PlayerPrefs.SetInt("watchVideoSuccess", 0);
        PlayerPrefs.SetInt("App_ID_icon", PlayerPrefs.GetInt("App_ID_icon") + 1);
        if (PlayerPrefs.GetInt("App_ID_icon", 0) == PlayerPrefs.GetInt("totalcount_icon", 0))
        {
            PlayerPrefs.SetInt("App_ID_icon", 0);
        }
        PlayerPrefs.SetInt("LevelID", PlayerPrefs.GetInt("LevelID") + 1);

        StartCoroutine(Switchscene_1(name));
    }
    /// <summary>
    /// Waits half a scaled second, starts the async load, asks for an interstitial and then freezes
    /// time. Start in this script restores timeScale 1 when it finds it at 0.
    /// </summary>
    IEnumerator Switchscene_1(string name)
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadSceneAsync(name);
        GoogleMobileAdsDemoScript.Instance.ShowInterstitial();
        Time.timeScale = 0;
    }

    /// <summary>
    /// Plays the click sound and unfreezes time so the scaled wait in openInterstial can finish.
    /// </summary>
    public void rateapp()
    {
        Soundmanager.instance.Button_Clickbutton();
        Time.timeScale = 1;
        StartCoroutine(openInterstial());
    }
    /// <summary>
    /// After 0.5 seconds, opens the store page for this app's identifier, then freezes time.
    /// </summary>
    public IEnumerator openInterstial()
    {
        yield return new WaitForSeconds(0.5f);

        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        Time.timeScale = 0;
    }
    #endregion
}
