/*
 * Static entry points that choose an ad network, banner or store link from PlayerPrefs flags
 * written by Adds and AdmobScript. A nonzero "adspur" stops Show_Ads and the AdMob banners.
 * "AmazonAds" 1 sends interstitial and rewarded requests to Amazon_Show_Ads, which tries
 * Chartboost first, then AppLovin rewarded, then AppLovin interstitial, and finally activates
 * objects under a scene object named "Big".
 */
using UnityEngine;
using ChartboostSDK;


//this class is used to show all types of ads i.e banner(top,bottom),mpu,interstitial,parchase etc.
public class AddsCalling : MonoBehaviour {

    //-----------Calling for Show_Ads-----------------

    public static void Show_Ads()
    {
        // A missing key reads as 0. Any nonzero value returns before both the ad and the banner
        // swap below.
        if (PlayerPrefs.GetInt("adspur") != 0)
            return;

        if(PlayerPrefs.GetInt("AmazonAds") == 0)
        {
            // "Show_Ads" 0 asks UnityAdsHelper for the "video" placement, and 1 (the value Adds
            // writes) takes the rewarded path. Any other value shows nothing.
            if (PlayerPrefs.GetInt("Show_Ads") == 0)
            {
                UnityAdsHelper.ShowAd("video");
            }
            else if (PlayerPrefs.GetInt("Show_Ads") == 1)
            {
                Show_Rewarded_Ads();
            }
        }
        else
            {
            Amazon_Show_Ads();
            }

        // This runs even when the ad went through Amazon_Show_Ads: with "banner" 1, the AdViewTest
        // banner is hidden and shown again at the top.
        if (PlayerPrefs.GetInt("banner") == 1)
        {
            AdViewTest.instance.Hidee();
            AdViewTest.instance.ShowBannerTop();
        }
    }

    public static void Show_Rewarded_Ads()
    {
        if (PlayerPrefs.GetInt("AmazonAds") == 0)
        {
            RewardedVideoAdTest.instance.ShowRewardedVideo();
        }
        else
        {
            Amazon_Show_Ads();
        }
    }

    public static void Show_Rating()
    {
        if (PlayerPrefs.GetInt("AmazonAds") == 1)
        {
            Application.OpenURL("amzn://apps/android?p=" + Application.identifier);
        }

        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        }

        GoogleAnalytics.instance.LogScreen("RU");
    }

    public static void Top_Banner()
    {
        //==================Top Banner================
        if (PlayerPrefs.GetInt("adspur") == 0)
        AdmobScript.BannerTC();
    }

    public static void Pannels_Banner()
    {

        //==================Pannels Banner================
        if (PlayerPrefs.GetInt("POP") == 1)
        {
            if (PlayerPrefs.GetInt("adspur") == 0)
            AdmobScript.BannerBL();
        }
    }

    public static void Remove_Banner()
    {
        //==================Remove Banner==============
        AdViewTest.instance.Hidee();
    }

    public static void More_Games()
    {
        //==================More Game==============
        if (PlayerPrefs.GetInt("AmazonAds") == 0)
        {
            Application.OpenURL(AddIds.MoreGamesURL);
        }
        else
        {
            // With "AmazonAds" 1, the more-games link is replaced by the store page that
            // Show_Rating opens.
            Show_Rating();
        }
    }

    //-=============================AMAZON ADS==========================
    public static void Amazon_Show_Ads()
    {
        //==================Amazon Show AD==============
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        else
        {
            // Caching starts only after a miss, so a later call can find a Chartboost ad ready.
            Chartboost.cacheInterstitial(CBLocation.Default);

            if (AppLovin.IsIncentInterstitialReady(null))
            {
                AppLovin.ShowRewardedInterstitial();
                // The rewarded ad is reloaded right after it is shown, so the next call can find
                // it ready.
                AppLovin.LoadRewardedInterstitial(null);
            }
            else if (AppLovin.HasPreloadedInterstitial(null))
            {
                AppLovin.ShowInterstitial();
            }
            else
            {
                // Reached only when no network had an ad. It activates the second child of "Big"
                // and that child's first grandchild, so both Find calls need an active object with
                // that name.
                GameObject.Find("Big").transform.GetChild(1).gameObject.SetActive(true);
                GameObject.Find("Big").transform.GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(true);
         }
        }
    }

}
