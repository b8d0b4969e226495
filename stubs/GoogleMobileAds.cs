// Stand-in for the Google Mobile Ads (AdMob) plug-in. It never reaches a network: it keeps the
// state the calls imply, finishes a load in the next frame and prints a line for each ad loaded,
// shown, hidden or destroyed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Every builder call here drops its argument and Build gives an empty request, whereas the
    /// real builder carries test devices, keywords, targeting and extras into the request.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomRight
    }

    public enum Gender
    {
        Male
    }

    public class AdSize
    {
        readonly string size;

        AdSize(string size)
        {
            this.size = size;
        }

        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
        public static readonly AdSize MediumRectangle = new AdSize("MediumRectangle");

        public override string ToString()
        {
            return size;
        }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { return this; }
            public Builder AddExtra(string key, string value) { return this; }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class BannerView
    {
        readonly string place;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            place = adSize + " at " + position;
        }

        public BannerView(string adUnitId, AdSize adSize, int x, int y)
        {
            place = adSize + " at " + x + ", " + y;
        }

        /// <summary>
        /// Loads at once, with no network, no events and no way to fail, while the real banner
        /// loads in the background.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob banner loaded: " + place);
        }

        public void Show()
        {
            Debug.Log("AdMob banner shown: " + place);
        }

        public void Hide()
        {
            Debug.Log("AdMob banner hidden: " + place);
        }

        public void Destroy()
        {
            Debug.Log("AdMob banner destroyed: " + place);
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId)
        {
        }

        /// <summary>
        /// The load finishes in the next frame, and fails with no connection.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Host.Later(() =>
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    if (OnAdFailedToLoad != null)
                        OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "Network Error" });
                    return;
                }
                loaded = true;
                Debug.Log("AdMob interstitial loaded");
                if (OnAdLoaded != null)
                    OnAdLoaded(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// Opens the ad, the player leaves the app from it and closes it.
        /// </summary>
        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Debug.Log("AdMob interstitial shown");
            if (OnAdOpening != null)
                OnAdOpening(this, EventArgs.Empty);
            if (OnAdLeavingApplication != null)
                OnAdLeavingApplication(this, EventArgs.Empty);
            if (OnAdClosed != null)
                OnAdClosed(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        bool loaded;

        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        /// <summary>
        /// No events here: a load that finds no connection just leaves IsLoaded false, and Show
        /// grants no reward, while the real class reports loads, failures and rewards through
        /// events.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            Host.Later(() =>
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                    return;
                loaded = true;
                Debug.Log("AdMob rewarded video loaded");
            });
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Debug.Log("AdMob rewarded video shown");
        }
    }
}
