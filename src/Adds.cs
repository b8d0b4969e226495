/*
 * Writes the ad setup chosen in the Inspector into PlayerPrefs and starts the ad networks. Awake
 * stores "banner", "AmazonAds" and "Show_Ads", which AddsCalling and AdmobScript read later, and
 * starts IronSource. Start runs after every Awake in the scene and then starts AppLovin,
 * AdmobScript through its instance, and Chartboost.
 */
using UnityEngine;

// this class is used to initialize  ad and determine the panel type.

public class Adds : MonoBehaviour
{
    [Header("IsSmart Banner")]
    public bool SmartBanner;
    [Header("IsTopCenter Banner")]            
    public bool TopBanner;
    [Header("AMAZON CHECK")]
    public bool IsAmazon;
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this);
		
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        //===============================APP LOVIN Ads==================================
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial(null);
        AppLovin.LoadRewardedInterstitial(null);		

		// Needs an AdmobScript whose Awake has already set instance. initAdmob may also run from
		// AdmobScript.Start, and each call replaces the interstitial.
		AdmobScript.instance.initAdmob();
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);	
	}

    void Awake()
    {
        // SmartBanner wins when both flags are ticked, so "banner" becomes 1.
        if (SmartBanner)
        {
            PlayerPrefs.SetInt("banner", 1);
        }
        else if (TopBanner)
        {
            PlayerPrefs.SetInt("banner", 2);
        }
        else
        {
            PlayerPrefs.SetInt("banner", 0);
        }

        if (IsAmazon)
        {
            PlayerPrefs.SetInt("AmazonAds", 1);
        }
        else
        {
            PlayerPrefs.SetInt("AmazonAds", 0);
        }
        //========================IRON Ads====================================
        IronSource.Agent.init(AddIds.Appkey);
        IronSource.Agent.loadInterstitial();

        // A value of 1 makes AddsCalling.Show_Ads take the rewarded path instead of the "video"
        // placement.
        PlayerPrefs.SetInt("Show_Ads",1);
    }
}
