/*
 * Debug OnGUI panel with one button per ad network. Each button calls the network directly or
 * through AddsCalling and AdmobScript. The last button depends on "AmazonAds": 0 offers IronSource
 * rewarded video, and any other value offers the Chartboost and AppLovin chain in
 * AddsCalling.Amazon_Show_Ads.
 */
using UnityEngine;


public class ShowIndieAds : MonoBehaviour
{
	void OnGUI() {

        // Rect takes x, y, width and height in GUI pixels. The buttons are stacked 75 apart,
        // starting at y 150.
        if (GUI.Button(new Rect(700, 150, 500, 70), "Show_Admob"))
        {
			// The bottom-left banner appears only with "POP" 1 and "adspur" 0. The interstitial is
			// tried either way.
			AddsCalling.Pannels_Banner ();
			AdmobScript.instance.showInterstitial ();
        }

        if (GUI.Button(new Rect(700, 225, 500, 70), "Show_Unity"))
        {
            UnityAdsHelper.ShowAd();
        }

        if (GUI.Button(new Rect(700, 300, 500, 70), "Show_FB_Init"))
        {
            InterstitialAdTest.instance.ShowInterstitial();
        }

        if (GUI.Button(new Rect(700, 375, 500, 70), "Show_Applovin"))
        {
            // Same AppLovin order as Amazon_Show_Ads, but nothing happens when neither ad is
            // ready.
            if (AppLovin.IsIncentInterstitialReady(null))
            {
                AppLovin.ShowRewardedInterstitial();
                AppLovin.LoadRewardedInterstitial(null);
            }
            else if (AppLovin.HasPreloadedInterstitial(null))
            {
                AppLovin.ShowInterstitial();
            }
        }

        if (GUI.Button(new Rect(700, 450, 500, 70), "Show_Banners"))
        {
			    // BannerTR replaces any AdMob banner through Hidee. The AdViewTest bottom banner
			    // is separate and shows alongside it.
			    AdmobScript.BannerTR();
                AdViewTest.instance.ShowBannerBottom();
        }

        if (GUI.Button(new Rect(700, 525, 500, 70), "Show_FbRv"))
        {
            RewardedVideoAdTest.instance.ShowRewardedVideo();
        }

        if (GUI.Button(new Rect(700, 600, 500, 70), "Load_FB_Native_Scene"))
        {
            // The AdViewTest banner is hidden before the scene changes.
            AdViewTest.instance.Hidee();
            Application.LoadLevel("NativeAdScene");
			 GoogleAnalytics.instance.LogScreen("NativeAdScene");

        }
        //===============Iron Source ========================           

        if (PlayerPrefs.GetInt("AmazonAds") == 0)
        {
            if (GUI.Button(new Rect(700, 675, 500, 70), "Show_IronSource"))
            {
                // Nothing happens when IronSource reports no rewarded video available.
                if (IronSource.Agent.isRewardedVideoAvailable())
                {
                    IronSource.Agent.showRewardedVideo();
                }
            }
        }
        else
        {
            if (GUI.Button(new Rect(700, 675, 500, 70), "Show_Cb"))
            {
                AddsCalling.Amazon_Show_Ads();
            }
        }
        
    }
}
