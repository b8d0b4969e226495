/*
 * Runs the ad code through the Play harness and checks it by the lines the ad network classes
 * print and by the PlayerPrefs values left behind. Most tests start the Test scene, then call the
 * static AddsCalling and AdmobScript entry points or click the scene's buttons, and look for
 * expected lines in Printed. Forget is called between phases so that later checks, and above all
 * the exact Equal checks on Printed, see only output from after it. The prefs AmazonAds, Show_Ads,
 * adspur, POP and banner are flipped by the tests to steer which network path a call takes.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests : Play
{
    /// <summary>
    /// Each row gives SmartBanner, TopBanner and IsAmazon and the expected banner and AmazonAds
    /// prefs: smart and top together store 1, top alone stores 2 and neither stores 0, while
    /// AmazonAds stores 1 only for the row with IsAmazon set.
    /// </summary>
    [Theory]
    [InlineData(true, true, false, 1, 0)]
    [InlineData(false, true, true, 2, 1)]
    [InlineData(false, false, false, 0, 0)]
    public void StartUpStoresTheBannerKindAndAmazonFlagAndStartsTheNetworks(bool smart, bool top, bool amazon, int banner, int amazonAds)
    {
        Adds adds = Scenes.Ads();
        adds.SmartBanner = smart;
        adds.TopBanner = top;
        adds.IsAmazon = amazon;
        // The builder is set before LoadScene so that the load builds the scene with the Adds
        // settings made above; Run(0.1f) then gives the new scene time to start and preload every
        // network before the prefs are read.
        Host.SceneBuilder = Scenes.Build;
        SceneManager.LoadScene("Test");
        Host.Run(0.1f);
        Assert.Equal(banner, Pref("banner"));
        Assert.Equal(amazonAds, Pref("AmazonAds"));
        Assert.Equal(1, Pref("Show_Ads"));
        Assert.Equal(0, Pref("PAK"));
        foreach (string line in new[] { "IronSource rewarded video loaded", "AppLovin interstitial preloaded", "AppLovin rewarded interstitial loaded", "Chartboost interstitial cached", "AdMob interstitial loaded", "OnAdLoaded() was fired" })
        {
            Assert.Contains(line, Printed);
        }
        // kept is the flag DontDestroyOnLoad sets on a root object, so the Ads object must have
        // asked to survive scene loads.
        Assert.True(Find("Ads").kept);
    }

    [Fact]
    public void FullScreenAdFollowsTheAdModeAndAdspur()
    {
        Start("Test");
        // The rewarded video is loaded first so that a rewarded video shown line can appear on the
        // next call.
        RewardedVideoAdTest.instance.LoadRewardedVideo();
        AddsCalling.Show_Ads();
        Assert.Contains("Audience Network rewarded video shown", Printed);
        Assert.Contains("Audience Network banner shown: top", Printed);
        // Contains checks the whole of Printed, so each step only proves that its new line
        // appeared: Show_Ads 0 sends the call to the video path, and AmazonAds 1 then sends it to
        // the Chartboost interstitial.
        PlayerPrefs.SetInt("Show_Ads", 0);
        AddsCalling.Show_Ads();
        Assert.Contains("Unity Ads shown: video", Printed);
        PlayerPrefs.SetInt("AmazonAds", 1);
        AddsCalling.Show_Ads();
        Assert.Contains("Chartboost interstitial shown", Printed);

        Forget();
        // With adspur and POP both 1, none of the three calls is expected to print anything at
        // all.
        PlayerPrefs.SetInt("adspur", 1);
        PlayerPrefs.SetInt("POP", 1);
        AddsCalling.Show_Ads();
        AddsCalling.Top_Banner();
        AddsCalling.Pannels_Banner();
        Assert.Equal("", Printed);
    }

    [Fact]
    public void RewardedAdUsesAudienceNetworkOrTheAmazonChain()
    {
        Start("Test");
        RewardedVideoAdTest.instance.LoadRewardedVideo();
        AddsCalling.Show_Rewarded_Ads();
        Assert.Contains("Audience Network rewarded video shown", Printed);
        // With AmazonAds 1 the rewarded call takes the same fallback chain as Amazon_Show_Ads.
        PlayerPrefs.SetInt("AmazonAds", 1);
        AddsCalling.Show_Rewarded_Ads();
        Assert.Contains("Chartboost interstitial shown", Printed);
    }

    [Fact]
    public void AmazonChainFallsBackFromChartboostToAppLovinToTheBigPanel()
    {
        Start("Test");
        // First call uses the cached Chartboost interstitial; the second finds it spent, recaches
        // it and falls back to the AppLovin rewarded interstitial, which reloads at once, as the
        // two adjacent lines show.
        AddsCalling.Amazon_Show_Ads();
        Assert.Contains("Chartboost interstitial shown", Printed);
        Forget();
        AddsCalling.Amazon_Show_Ads();
        Assert.Contains("Chartboost interstitial cached", Printed);
        Assert.Contains("AppLovin rewarded interstitial shown\nAppLovin rewarded interstitial loaded", Printed);
        // Using up both earlier choices by hand makes the third call fall through to the plain
        // AppLovin interstitial, and doing so again makes the fourth reach the last fallback,
        // child 1 of the Big object.
        Chartboost.showInterstitial(CBLocation.Default);
        AppLovin.ShowRewardedInterstitial();
        AddsCalling.Amazon_Show_Ads();
        Assert.Contains("AppLovin interstitial shown", Printed);
        Chartboost.showInterstitial(CBLocation.Default);
        AppLovin.ShowRewardedInterstitial();
        Transform panel = Find("Big").transform.GetChild(1);
        Assert.False(panel.gameObject.activeSelf);
        AddsCalling.Amazon_Show_Ads();
        Assert.True(panel.gameObject.activeSelf);
        Assert.True(panel.GetChild(0).GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void RateAndMoreGamesOpenTheStoreOfTheBuild()
    {
        Start("Test");
        // Both store pages are built from Application.identifier; with AmazonAds 1 More_Games
        // opens a different store link and no Play store line is printed.
        AddsCalling.Show_Rating();
        AddsCalling.More_Games();
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=" + Application.identifier, Printed);
        Assert.Contains("Analytics screen: RU", Printed);
        Assert.Contains("Open URL: " + AddIds.MoreGamesURL, Printed);
        Forget();
        PlayerPrefs.SetInt("AmazonAds", 1);
        AddsCalling.More_Games();
        Assert.Contains("Open URL: amzn://apps/android?p=" + Application.identifier, Printed);
        Assert.DoesNotContain("play.google.com", Printed);
    }

    [Fact]
    public void BannersReplaceEachOtherAndHideOnce()
    {
        Start("Test");
        PlayerPrefs.SetInt("banner", 0);
        // The view is cleared so the first Top_Banner starts with no banner; the banner pref then
        // picks the size, 0 giving Banner and 1 giving SmartBanner.
        AdmobScript.bannerView = null;
        AddsCalling.Top_Banner();
        Assert.Contains("AdMob banner shown: Banner at Top", Printed);
        PlayerPrefs.SetInt("banner", 1);
        AddsCalling.Top_Banner();
        Assert.Contains("AdMob banner shown: SmartBanner at Top", Printed);
        // PAK is 1 while a banner is up and goes back to 0 once Hidee destroys it further down.
        Assert.Equal(1, Pref("PAK"));
        // Without POP the panel banner shows nothing; with POP 1 it hides and destroys the top
        // banner first, then shows a MediumRectangle at x 5 and y Screen.height / 13.
        AddsCalling.Pannels_Banner();
        Assert.DoesNotContain("MediumRectangle", Printed);
        PlayerPrefs.SetInt("POP", 1);
        AddsCalling.Pannels_Banner();
        Assert.Contains("AdMob banner hidden: SmartBanner at Top\nAdMob banner destroyed: SmartBanner at Top", Printed);
        Assert.Contains("AdMob banner shown: MediumRectangle at 5, " + Screen.height / 13, Printed);
        // Each corner call hides the banner left by the one before: BannerTL's MediumRectangle at
        // TopLeft is hidden by BannerTR, and so on, leaving BannerBC's SmartBanner at Bottom.
        AdmobScript.BannerTL();
        AdmobScript.BannerTR();
        AdmobScript.BannerBR();
        AdmobScript.BannerBC();
        Assert.Contains("AdMob banner hidden: MediumRectangle at TopLeft", Printed);
        Assert.Contains("AdMob banner hidden: SmartBanner at TopRight", Printed);
        Assert.Contains("AdMob banner hidden: SmartBanner at BottomRight", Printed);
        Forget();
        // The exact Equal proves the second Hidee prints nothing, so a banner is hidden and
        // destroyed only once.
        AdmobScript.Hidee();
        AdmobScript.Hidee();
        Assert.Equal("AdMob banner hidden: SmartBanner at Bottom\nAdMob banner destroyed: SmartBanner at Bottom\n", Printed);
        Assert.Equal(0, Pref("PAK"));
        AdViewTest.instance.ShowBannerBottom();
        AddsCalling.Remove_Banner();
        Assert.Contains("Audience Network banner hidden: bottom", Printed);
    }

    [Fact]
    public void AdmobInterstitialAndRewardedVideo()
    {
        Start("Test");
        // Closing the interstitial loads a new rewarded video at once, but the interstitial itself
        // only reports loaded again after the next frame.
        AdmobScript.instance.showInterstitial();
        Assert.Contains("AdMob interstitial shown", Printed);
        Assert.Contains("OnCloseAd() was fired", Printed);
        Assert.Contains("Audience Network rewarded video loaded", Printed);
        Assert.False(AdmobScript.interstitial.IsLoaded());
        Host.Frame();
        Assert.True(AdmobScript.interstitial.IsLoaded());

        AdmobScript.instance.RequestRewardBasedVideo();
        Host.Frame();
        Forget();
        // The first call shows the loaded rewarded video; the second has none ready and falls back
        // to the interstitial.
        AdmobScript.instance.ShowRewardBasedVideo();
        Assert.Equal("AdMob rewarded video shown\n", Printed);
        AdmobScript.instance.ShowRewardBasedVideo();
        Assert.Contains("AdMob interstitial shown", Printed);

        Forget();
        PlayerPrefs.SetInt("POP", 1);
        // With POP 1 showInterstitial shows the rewarded video loaded by the close callback
        // instead.
        AdmobScript.instance.showInterstitial();
        Assert.Equal("Audience Network rewarded video shown\n", Printed);
    }

    [Fact]
    public void ChartboostHelperCachesShowsAndKeepsOneCopy()
    {
        Start("Test");
        // The exact Equal shows the second call prints nothing because nothing is cached, and only
        // cacheChartboost makes the third call show again.
        CB_ChartboostScript.instance.showInterstitial();
        CB_ChartboostScript.instance.showInterstitial();
        CB_ChartboostScript.instance.cacheChartboost();
        CB_ChartboostScript.instance.showInterstitial();
        Assert.Equal("Chartboost interstitial shown\nChartboost interstitial cached\nChartboost interstitial shown\n", Printed);
        // A second helper is destroyed within one frame while the first instance lives on; the
        // implicit bool of a destroyed object is false.
        GameObject copy = new GameObject("SecondAds");
        copy.AddComponent<CB_ChartboostScript>();
        Host.Frame();
        Assert.False(copy);
        Assert.True(CB_ChartboostScript.instance);
    }

    [Fact]
    public void TestSceneButtonsRunTheAdPaths()
    {
        Start("Test");
        // Show_Game_Ads and Show_Indie_Ads turn their own panel on and the other off.
        Do("click Show_Game_Ads");
        Assert.True(On("ShowGameAds"));
        Assert.False(On("ShowIndieAds"));
        Do("click Show_Amazon_Ads", "click Show_Indie_Ads");
        Assert.Contains("Chartboost interstitial shown", Printed);
        Assert.True(On("ShowIndieAds"));
        Assert.False(On("ShowGameAds"));
        Do("click Show_Banners", "click Show_Applovin", "click Show_IronSource", "click Show_FbRv", "click Show_Unity");
        foreach (string line in new[] { "AdMob banner shown: SmartBanner at TopRight", "Audience Network banner shown: bottom", "AppLovin rewarded interstitial shown", "IronSource rewarded video shown", "Unity Ads shown: default" })
        {
            Assert.Contains(line, Printed);
        }
        Forget();
        // With AmazonAds set, these buttons are expected to cache a Chartboost interstitial.
        Do("set AmazonAds 1", "click Show_IronSource", "click Show_Cb");
        Assert.Contains("Chartboost interstitial cached", Printed);
        // Loading the native ad scene hides the bottom banner, logs the scene to analytics and
        // makes it the active scene.
        Do("click Load_FB_Native_Scene");
        Assert.Contains("Audience Network banner hidden: bottom", Printed);
        Assert.Contains("Analytics screen: NativeAdScene", Printed);
        Assert.Equal("NativeAdScene", SceneManager.GetActiveScene().name);
        Forget();
        // In NativeAdScene the same click is expected to print nothing containing "Ads".
        Do("click Show_Game_Ads");
        Assert.DoesNotContain("Ads", Printed);
    }
}
