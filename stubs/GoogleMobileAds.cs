// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service that is not
// rebuilt: an ad loads when Application.internetReachability says there is a network and fails
// otherwise; each ad that comes on screen or goes prints one line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("ad: AdMob initialised for " + appId);

        /// <summary>Loads when there is a network; else prints why it failed.</summary>
        internal static bool Load(string what)
        {
            bool online = Online;
            Debug.Log("ad: " + what + (online ? " loaded" : " failed to load: " + NoNetwork));
            return online;
        }

        internal static bool Online => Application.internetReachability != NetworkReachability.NotReachable;

        internal const string NoNetwork = "no network";
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner"), MediumRectangle = new AdSize("MediumRectangle");
        readonly string name;

        AdSize(string name) => this.name = name;

        public override string ToString() => name;
    }

    public enum AdPosition
    {
        Top,
        BottomRight,
    }

    /// <summary>On screen while loaded and not hidden; Destroy takes it off for good, and it ignores later calls.</summary>
    public class BannerView
    {
        readonly string what;
        bool loaded, hidden, destroyed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => what = "banner " + adSize + " at " + position;

        public void LoadAd(AdRequest request) => Change(() => loaded = MobileAds.Load(what));

        public void Show() => Change(() => hidden = false);

        public void Hide() => Change(() => hidden = true);

        public void Destroy() => Change(() => { loaded = hidden = false; destroyed = true; });

        void Change(Action change)
        {
            if (destroyed)
                return;
            bool was = loaded && !hidden;
            change();
            if (was != (loaded && !hidden))
                Debug.Log("ad: " + what + (was ? " removed" : " shown"));
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request) => loaded = MobileAds.Load("interstitial");

        public bool IsLoaded() => loaded;

        public void Destroy() => loaded = false;

        public void Show()
        {
            if (loaded)
                Debug.Log("ad: interstitial shown");
            loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        internal static RewardBasedVideoAd instance;
        bool loaded;

        public static RewardBasedVideoAd Instance => instance ??= new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            // Loading is decided at once from the network state, and OnAdLoaded or
            // OnAdFailedToLoad fires inside this call. The plug-in, by contrast, loads over the
            // network and raises these events later.
            loaded = MobileAds.Online;
            if (loaded)
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = MobileAds.NoNetwork });
        }

        public bool IsLoaded() => loaded;

        /// <summary>Plays the loaded video to its end: opening, started, rewarded, closed.</summary>
        public void Show()
        {
            if (!loaded)
                return;
            // Opening, started, rewarded and closed all fire synchronously here, with a fixed
            // reward of 1. In the plug-in the video plays on screen and these events come later.
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            Debug.Log("ad: rewarded video shown");
            OnAdRewarded?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
