/*
 * Runs the home screen. Start sets first-run defaults in PlayerPrefs and syncs the sound icon with
 * the stored setting. It then starts the music, positions the bird and waterfall by screen aspect
 * ratio, and shows an interstitial only when arriving from the splash. Update turns the Escape key
 * into a priority chain over the open panels: it closes the topmost panel, or opens the exit
 * prompt when none is open. The button handlers share the PlayerPrefs keys "Sound", "From",
 * "Game_modes", "LockLevelID<n>" and "LevelID" with other scenes, so they write them before
 * starting an async scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class HomeManager : MonoBehaviour
{

    public GameObject Setting;
    public GameObject Exitpanel;
    public Sprite soundOn;
    public Sprite soundOff;
    public GameObject SoundObject;

    int i = 0;

    /// <summary>
    /// Suffix of the "Applink" PlayerPrefs key read by ClickonDownloadButton.
    /// </summary>
    int currentindex = 0;

    public Image adImage;
    public GameObject LoadingPanel;
    public GameObject LoadingPanelHome;

    public GameObject bird;
    public GameObject waterfall;
    public GameObject LevelMode;
    public GameObject LevelsPanel;
    public GameObject alertmsg;   // faild for home screen

    static OneSignal.NotificationOpened bm;

    /// <summary>
    /// Registered with OneSignal as the notification-opened callback; its body takes no action.
    /// </summary>
    static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }

    void Start()
    {
        // A scene left paused would keep animations and the WaitForSeconds coroutines here (such
        // as the settings close) from ever advancing, so time is restored first.
        if (Time.timeScale == 0f)
        {
            Time.timeScale = 1f;
        }
        // Level 1 is unlocked on every visit, so selectLevel(1) works even on a fresh install.
        PlayerPrefs.SetInt("LockLevelID" + 1, 1);
        // Only on the very first launch is sound forced on; after that, the player's stored choice
        // is kept.
        if (PlayerPrefs.GetInt("firstTime", 0) == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("firstTime", 1);
        }

        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            SoundObject.GetComponent<Image>().sprite = soundOff;
        }
        else
        {
            SoundObject.GetComponent<Image>().sprite = soundOn;
        }



        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", null).HandleNotificationOpened(HandleNotificationOpened).EndInit();
        
        

        Soundmanager.instance.BackgroundStart();
        Soundmanager.instance.Background_dayStop();

        bird.SetActive(true);
        waterfall.SetActive(true);

        int width = Screen.width;

        int height = Screen.height;


        // For example, 2340x1080 gives 2.17, so the first branch is used; 1920x1080 gives 1.78, so
        // the second is used.
        var ratio = (float)width / (float)height;

        if (ratio > 2f)
        {
            bird.GetComponent<Animator>().Play("BirdFlyAnimation V9");
            waterfall.transform.localPosition = new Vector3(11.41f, 0.624f, 3.39f);
        }
        else
        {

            bird.GetComponent<Animator>().Play("BirdAnimationHomeFly");
            waterfall.transform.localPosition = new Vector3(9.62f, 0.624f, 3.39f);
        }

        // "From" defaults to "Splash" when unset, so the first arrival shows the interstitial. The
        // line below then writes "Home", so later visits skip it unless another scene writes
        // "Splash" again.
        if (PlayerPrefs.GetString("From", "Splash").Equals("Splash"))
        {
            print("splash ma jay che-----------        show video add============>>");
            GoogleMobileAdsDemoScript.Instance.ShowInterstitial();

        }

        PlayerPrefs.SetString("From", "Home");

    }

    void Update()
    {
        // The branch order is the panel priority: the ad image, then the two loading panels
        // (Escape is ignored while they show), the alert, the levels, level mode, settings, and
        // the exit prompt.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Soundmanager.instance.Button_Clickbutton();
            // Closing the ad image restarts music only when sound is on, and replays the same
            // layout as startAnimation.
            if (adImage.gameObject.activeSelf)
            {
                adImage.gameObject.SetActive(false);
                if (PlayerPrefs.GetInt("Sound", 0) == 1)
                {
                    Soundmanager.instance.BackgroundStart();
                }

                bird.SetActive(true);
                waterfall.SetActive(true);

                int width = Screen.width;

                int height = Screen.height;


                var ratio = (float)width / (float)height;

                if (ratio > 2f)
                {
                    bird.GetComponent<Animator>().Play("BirdFlyAnimation V9");
                    waterfall.transform.localPosition = new Vector3(11.41f, 0.624f, 3.39f);
                }
                else
                {

                    bird.GetComponent<Animator>().Play("BirdAnimationHomeFly");
                    waterfall.transform.localPosition = new Vector3(9.62f, 0.624f, 3.39f);
                }



            }
            else if (LoadingPanel.activeSelf)
            {
            }
            else if (LoadingPanelHome.activeSelf)
            {

            
            }
            else if (alertmsg.activeSelf)           
            {
                alertmsg.SetActive(false);
            }
            else if (LevelsPanel.activeSelf)
            {
                // From the level list, back steps out to the level-mode panel instead of closing
                // everything.
                LevelsPanel.SetActive(false);
                LevelMode.SetActive(true);
            }
            else if (LevelMode.activeSelf)
            {
                LevelsPanel.SetActive(false);
                LevelMode.SetActive(false);
            }
            else if (Setting.activeSelf)
            {
                closeSettingPanel();
            }

            else if (Exitpanel.activeSelf)
            {
                Exitpanel.SetActive(false);

            }


            else if (!Setting.activeSelf)
            {

                // Reached only when no listed panel is open; the exit prompt's buttons lead to
                // YesButton or NoButton.
                Exitpanel.SetActive(true);

            }
        }
    }



    /// <summary>
    /// The load starts before the loading panel is shown. "Game_modes" is set to 0 here, against 1
    /// in selectLevel.
    /// </summary>
    public void Switchscene(string name)
    {
        Soundmanager.instance.Button_Clickbutton();
         SceneManager.LoadSceneAsync(name);
        LoadingPanelHome.SetActive(true);
        PlayerPrefs.SetInt("Game_modes", 0);
    }

    /// <summary>
    /// The toggle is decided by the current sprite, not by PlayerPrefs, so it depends on Start
    /// having synced the icon with "Sound".
    /// </summary>
    public void Sound()
    {
        Soundmanager.instance.Button_Clickbutton();
        if (SoundObject.GetComponent<Image>().sprite == soundOn)
        {
            PlayerPrefs.SetInt("Sound", 0);
            SoundObject.GetComponent<Image>().sprite = soundOff;
            Soundmanager.instance.BackgroundStop();
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 1);
            SoundObject.GetComponent<Image>().sprite = soundOn;
            Soundmanager.instance.BackgroundStart();
        }

    }
    public void ClickSettingButton()
    {
        Soundmanager.instance.Button_Clickbutton();
        Setting.gameObject.SetActive(true);
        Setting.GetComponent<Animator>().enabled = true;
        Setting.GetComponent<Animator>().Play("PanelOpenAnimation");
    }

    /// <summary>
    /// The close animation plays first; the coroutine below hides the panel after 0.7 seconds of
    /// scaled time, so the animation can finish.
    /// </summary>
    public void closeSettingPanel()
    {
        Soundmanager.instance.Button_Clickbutton();
        Setting.GetComponent<Animator>().Play("PanelCloseAnimation");
        StartCoroutine(closeSettingPanelienumrator());
    }
    IEnumerator closeSettingPanelienumrator()
    {
        yield return new WaitForSeconds(0.7f);
        Setting.gameObject.SetActive(false);
    }

    public void YesButton()
    {
        Soundmanager.instance.Button_Clickbutton();
        Application.Quit();
    }

    public void NoButton(GameObject offpanel)
    {
        Soundmanager.instance.Button_Clickbutton();
        offpanel.SetActive(false);
    }
    /// <summary>
    /// Acts only when the "status" pref is 1, and opens the store page after a 0.5 second delay.
    /// </summary>
    public void MoreGames()
    {
        Soundmanager.instance.Button_Clickbutton();
        if(PlayerPrefs.GetInt("status",0)==1)
        {
            StartCoroutine(openInterstial());
        }

    }
    public IEnumerator openInterstial()
    {
        yield return new WaitForSeconds(0.5f);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Brisavio+Game+Studios");
    }
    public void setFalse(GameObject obj)
    {
        obj.SetActive(false);

    }


    public void setobject(GameObject obj)
    {
        Soundmanager.instance.Button_Clickbutton();
        obj.SetActive(true);
    }


    public void ClickonDownloadButton()
    {
        adImage.gameObject.SetActive(false);
        // If no "Applink" value is stored, the string "0" is passed to OpenURL.
        Application.OpenURL(PlayerPrefs.GetString("Applink" + currentindex, "0"));
    }


    /// <summary>
    /// Repeats the aspect-ratio layout from Start, for callers that need to restore the home
    /// animation.
    /// </summary>
    public void startAnimation()
    {

        bird.SetActive(true);
        waterfall.SetActive(true);

        int width = Screen.width;

        int height = Screen.height;


        var ratio = (float)width / (float)height;

        if (ratio > 2f)
        {
            bird.GetComponent<Animator>().Play("BirdFlyAnimation V9");
            waterfall.transform.localPosition = new Vector3(11.41f, 0.624f, 3.39f);
        }
        else
        {

            bird.GetComponent<Animator>().Play("BirdAnimationHomeFly");
            waterfall.transform.localPosition = new Vector3(9.62f, 0.624f, 3.39f);
        }

    }

    /// <summary>
    /// Clears "watchVideoSuccess" before every attempt. For example, selectLevel(3) reads
    /// "LockLevelID3": 1 stores "LevelID" 3 and loads "bowandarrow", while any other value shows
    /// the alert.
    /// </summary>
    public void selectLevel(int level_no)
    {

        PlayerPrefs.SetInt("watchVideoSuccess", 0);


        Soundmanager.instance.Button_Clickbutton();
        print("level_id=====" + level_no+"----------->"+PlayerPrefs.GetInt("LockLevelID" + level_no));
        if (PlayerPrefs.GetInt("LockLevelID" + level_no, 0) == 1)
        {
            PlayerPrefs.SetInt("Game_modes", 1);
            PlayerPrefs.SetString("From", "Home");
            LoadingPanelHome.SetActive(true);
            PlayerPrefs.SetInt("LevelID", level_no);
            SceneManager.LoadSceneAsync("bowandarrow");
        }
        else
        {
            alertmsg.SetActive(true);
        }
    }

    public void openleaderboard()
    {
    }
}
