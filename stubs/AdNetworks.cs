// Stand-ins for the other ad networks (Chartboost, AppLovin, IronSource, Unity Ads and the
// Audience Network sample scripts) and for Google Analytics. They never reach a network: an ad is
// ready once loaded, preloaded or cached and no longer once shown, and each ad shown, hidden,
// loaded or cached and each screen logged prints one line.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static bool cached;

        public static void cacheInterstitial(CBLocation location)
        {
            cached = true;
            Debug.Log("Chartboost interstitial cached");
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return cached;
        }

        public static void showInterstitial(CBLocation location)
        {
            if (!cached)
                return;
            cached = false;
            Debug.Log("Chartboost interstitial shown");
        }
    }
}

public static class AppLovin
{
    static bool interstitialReady, rewardedReady;

    /// <summary>
    /// SetSdkKey and InitializeSdk do nothing in this stub, unlike the AppLovin plugin, which uses
    /// them to set the key and start its SDK.
    /// </summary>
    public static void SetSdkKey(string key)
    {
    }

    public static void InitializeSdk()
    {
    }

    public static void PreloadInterstitial(string zoneId)
    {
        interstitialReady = true;
        Debug.Log("AppLovin interstitial preloaded");
    }

    public static bool HasPreloadedInterstitial(string zoneId)
    {
        return interstitialReady;
    }

    public static void ShowInterstitial()
    {
        if (!interstitialReady)
            return;
        interstitialReady = false;
        Debug.Log("AppLovin interstitial shown");
    }

    public static void LoadRewardedInterstitial(string zoneId)
    {
        rewardedReady = true;
        Debug.Log("AppLovin rewarded interstitial loaded");
    }

    public static bool IsIncentInterstitialReady(string zoneId)
    {
        return rewardedReady;
    }

    public static void ShowRewardedInterstitial()
    {
        if (!rewardedReady)
            return;
        rewardedReady = false;
        Debug.Log("AppLovin rewarded interstitial shown");
    }
}

public class IronSource
{
    bool rewardedReady;

    public static IronSource Agent { get; } = new IronSource();

    /// <summary>
    /// Starting the SDK loads a rewarded video.
    /// </summary>
    public void init(string appKey)
    {
        // Here init makes a rewarded video available at once, whereas the IronSource SDK reports
        // availability later through its events; so isRewardedVideoAvailable returns true straight
        // after init.
        rewardedReady = true;
        Debug.Log("IronSource rewarded video loaded");
    }

    public void loadInterstitial()
    {
        Debug.Log("IronSource interstitial loaded");
    }

    public bool isRewardedVideoAvailable()
    {
        return rewardedReady;
    }

    public void showRewardedVideo()
    {
        if (!rewardedReady)
            return;
        rewardedReady = false;
        Debug.Log("IronSource rewarded video shown");
    }
}

public static class UnityAdsHelper
{
    public static void ShowAd(string zone = null)
    {
        Debug.Log("Unity Ads shown: " + (zone ?? "default"));
    }
}

public class AdViewTest : MonoBehaviour
{
    public static AdViewTest instance;
    string showing;

    void Awake()
    {
        instance = this;
    }

    public void ShowBannerTop()
    {
        showing = "top";
        Debug.Log("Audience Network banner shown: top");
    }

    public void ShowBannerBottom()
    {
        showing = "bottom";
        Debug.Log("Audience Network banner shown: bottom");
    }

    public void Hidee()
    {
        if (showing == null)
            return;
        Debug.Log("Audience Network banner hidden: " + showing);
        showing = null;
    }
}

public class InterstitialAdTest : MonoBehaviour
{
    public static InterstitialAdTest instance;
    bool loaded;

    void Awake()
    {
        instance = this;
    }

    public void LoadInterstitial()
    {
        loaded = true;
        Debug.Log("Audience Network interstitial loaded");
    }

    public void ShowInterstitial()
    {
        if (!loaded)
            return;
        loaded = false;
        Debug.Log("Audience Network interstitial shown");
    }
}

public class RewardedVideoAdTest : MonoBehaviour
{
    public static RewardedVideoAdTest instance;
    bool loaded;

    void Awake()
    {
        instance = this;
    }

    public void LoadRewardedVideo()
    {
        loaded = true;
        Debug.Log("Audience Network rewarded video loaded");
    }

    public void ShowRewardedVideo()
    {
        if (!loaded)
            return;
        loaded = false;
        Debug.Log("Audience Network rewarded video shown");
    }
}

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void Awake()
    {
        instance = this;
    }

    public void LogScreen(string title)
    {
        Debug.Log("Analytics screen: " + title);
    }
}
