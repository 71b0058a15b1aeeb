/*
 * Keeps one audio player that lasts across scenes, which other code reaches through the static
 * instance. Awake keeps the first copy and destroys any later ones. Start fetches an AudioSource
 * from each of several fixed child positions and starts the home music if sound is enabled. Every
 * play method runs only when the saved "Sound" setting is 1, while the stop methods run
 * regardless, so audio can always be silenced.
 */
using UnityEngine;
public class Soundmanager : MonoBehaviour
{
    AudioSource Background_day;
    AudioSource BowDraw2;
    AudioSource BowRelease2;
    AudioSource fanfare;
    AudioSource tic_tic;
    AudioSource Background_day_Home;
    AudioSource Bird_Sound;
    AudioSource Bird_Dying_Sound;
    AudioSource waterfall;
    AudioSource Star;
    AudioSource Button_Click;


    /// <summary>
    /// Set by the first Awake to run and never cleared in this class.
    /// </summary>
    public static Soundmanager instance { get; set; }

    private void Awake()
    {
        // A second copy destroys itself, so instance stays the first one.
        if (instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
        }
    }
    void Start()
    {
        // Keeps this object, and so the instance it holds, alive when a new scene loads.
        DontDestroyOnLoad(this.gameObject);
        // Children 0 and 3 to 12 must each carry an AudioSource; children 1 and 2 are not read.
        // The fields are assigned only here, so any method called before Start has run reaches an
        // unset source.
        Background_day = transform.GetChild(0).GetComponent<AudioSource>();
        BowDraw2 = transform.GetChild(3).GetComponent<AudioSource>();
        BowRelease2 = transform.GetChild(4).GetComponent<AudioSource>();
        fanfare = transform.GetChild(5).GetComponent<AudioSource>();
        Button_Click = transform.GetChild(6).GetComponent<AudioSource>();
        tic_tic = transform.GetChild(7).GetComponent<AudioSource>();
        Background_day_Home = transform.GetChild(8).GetComponent<AudioSource>();
        Bird_Sound = transform.GetChild(9).GetComponent<AudioSource>();
        Bird_Dying_Sound = transform.GetChild(10).GetComponent<AudioSource>();
        waterfall = transform.GetChild(11).GetComponent<AudioSource>();
        Star = transform.GetChild(12).GetComponent<AudioSource>();


        // A missing "Sound" key reads as 0 and counts as muted, so the home music starts only once
        // sound has been switched on.
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            Background_day_Home.Stop();
            Background_day_Home.Play();
        }

    }
    public void Background_dayStart(AudioClip audio)
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            // PlayOneShot plays the given clip on top of whatever this source is already playing,
            // so repeated calls overlap rather than replace each other.
            Background_day.PlayOneShot(audio);
        }
    }
    public void Background_dayStop()
    {
        Background_day.Stop();
    }
    public void BackgroundStart()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            Background_day_Home.Play();
            waterfall.Play();
        }
    }

    public void BackgroundStop()
    {
        Background_day_Home.Stop();
        waterfall.Stop();
    }
    public void BowDraw2Button()
    {
        
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            BowDraw2.Play();
        }
    }
    public void BowRelease2button()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            BowRelease2.Play();
        }
    }
    public void fanfareButton()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            fanfare.Play();
        }
    }
    public void Button_Clickbutton()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            Button_Click.Play();
        }
    }
    public void Clock_ticButton()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            tic_tic.Play();
        }
    }
    public void Clock_ticButtonstop()
    {
        tic_tic.Stop();
    }
    public void Bird_Soundbutton()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            Bird_Sound.Play();
        }
    }
    public void Bird_Dying_Soundbutton()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            Bird_Dying_Sound.Play();
        }
    }
    public void Starbutton()
    {
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            Star.Play();
        }
    }
}
