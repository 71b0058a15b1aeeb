// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): an ad service these machines
// lack. Ads load only while the internet is reachable; a shown rewarded video raises its reward,
// then its close. Written from the game's ad script, not the SDK's code.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs { }

    static class Network
    {
        internal static bool Up => Application.internetReachability != NetworkReachability.NotReachable;
    }

    public class InterstitialAd
    {
        bool loaded;
        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => loaded = Network.Up;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            StandIn.Engine.Log("Ad: interstitial shown");
        }
    }

    public class RewardBasedVideoAd
    {
        bool loaded;
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = Network.Up;
            if (!loaded) OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            StandIn.Engine.Log("Ad: rewarded video shown");
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
