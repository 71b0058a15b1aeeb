using System;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Persistent singleton from the Splash scene that loads and shows the interstitial and the
/// rewarded video. With no interstitial loaded, the Home screen shows ReadJson's cached full-screen
/// promo instead.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript Instance;

    public RewardBasedVideoAd rewardBasedVideo;
    InterstitialAd interstitial;
    bool rewarded;
    bool videoFailed;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        RequestInterstitial();
        RequestRewardBasedVideo();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        interstitial.LoadAd(new AdRequest());
    }

    public void RequestRewardBasedVideo()
    {
        videoFailed = false;
        rewardBasedVideo.LoadAd(new AdRequest(), "YOUR_REWARDED_VIDEO_AD_UNIT_ID");
    }

    public void ShowInterstitial()
    {
        // Bought "remove ads": no interstitial and no promo.
        if (PlayerPrefs.GetInt("ads", 0) == 1)
        {
            return;
        }
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
        else if (PlayerPrefs.GetString("HaveAd", "0") == "1")
        {
            HomeManager home = FindObjectOfType<HomeManager>();
            if (home != null)
            {
                ReadJson.Instance.ShowOfflineAds(home.adImage);
            }
        }
    }

    /// <summary>
    /// Waits for the video to load, then shows it; a failed load ends the run as a closed video does.
    /// </summary>
    public IEnumerator ShowRewardBasedVideo()
    {
        if (!rewardBasedVideo.IsLoaded())
        {
            RequestRewardBasedVideo();
        }
        while (!rewardBasedVideo.IsLoaded())
        {
            if (videoFailed)
            {
                FindObjectOfType<bowAndArrow>().closereward();
                yield break;
            }
            yield return null;
        }
        rewardBasedVideo.Show();
    }

    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        rewarded = true;
        PlayerPrefs.SetInt("watchVideoSuccess", 1);
        FindObjectOfType<bowAndArrow>().arrows = 3;
        GameObject.Find("Canvas").transform.GetChild(10).gameObject.SetActive(false);
        rotateArrow.instance.rewardviedosuccessfully();
    }

    void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        if (!rewarded)
        {
            FindObjectOfType<bowAndArrow>().closereward();
        }
        rewarded = false;
        RequestRewardBasedVideo();
    }

    void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        videoFailed = true;
    }
}
