/*
 * Wraps the Google Mobile Ads SDK in a singleton that persists across scenes, with static banner,
 * interstitial and rewarded-video handles. Awake keeps the first instance and destroys later
 * copies; Start loads an interstitial and clears "PAK". "PAK" in PlayerPrefs records whether
 * bannerView holds a shown banner. Each BannerXX call hides and destroys the old banner through
 * Hidee, builds a new view at its position and sets "PAK" to 1; Hidee sets it back to 0.
 * showInterstitial falls back to RewardedVideoAdTest, and ShowRewardBasedVideo falls back to
 * showInterstitial.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class AdmobScript : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake. Adds and the debug panels reach the instance methods through it.
	/// </summary>
	public static AdmobScript instance;
	/// <summary>
	/// Shared by every Init and Banner method, so only one AdMob banner is tracked at a time. Hidee
	/// sets it to null.
	/// </summary>
	public static BannerView bannerView;
	public static InterstitialAd interstitial;
	public static RewardBasedVideoAd reward;


	// Use this for initialization
	void Awake()
	{
		// A copy that arrives with a later scene destroys its whole GameObject at once. Only the
		// first copy runs Start and owns the static handles.
		if (instance)
		{
			DestroyImmediate(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}       
	}

	void Start()
	{
		
		initAdmob();
        // PlayerPrefs outlives the session, so a 1 left from the last run would make Hidee act on
        // a bannerView that does not exist yet. Resetting to 0 prevents that.
        PlayerPrefs.SetInt("PAK", 0);
	}

	public void initAdmob()
	{
		// Only the SDK's shared rewarded-video object is stored here. RequestRewardBasedVideo
		// loads it.
		reward = RewardBasedVideoAd.Instance;
		RequestInterstitial();
	}

	public void showInterstitial()
	{
        // After a successful show, a new interstitial is requested and the other helpers reload
        // theirs, so the next call has something ready.
        if (interstitial.IsLoaded())
        {

			interstitial.Show ();
			RequestInterstitial ();

			InterstitialAdTest.instance.LoadInterstitial();
			RewardedVideoAdTest.instance.LoadRewardedVideo();
        }
        else if(!interstitial.IsLoaded() &&  PlayerPrefs.GetInt("POP") == 1)
		{
			 RewardedVideoAdTest.instance.ShowRewardedVideo();
		}
    }

	//Bannners 
	public static void InitBannerTopLeft()
	{
		// Assigns a new view over bannerView without releasing the old one. The BannerTL wrapper
		// calls Hidee before this.
		String adsIds = AddIds.AdmobBannerId;
       bannerView = new BannerView(adsIds, AdSize.MediumRectangle, AdPosition.TopLeft);            
        
		AdRequest request = new AdRequest.Builder().Build();		
		bannerView.LoadAd(request);
		bannerView.Show ();
	}

    public static void InitBannerTopRight()
    {
        String adsIds = AddIds.AdmobBannerId;
        bannerView = new BannerView(adsIds, AdSize.SmartBanner, AdPosition.TopRight);
        
        AdRequest request = new AdRequest.Builder().Build();		
		bannerView.LoadAd(request);
		bannerView.Show ();
    }


    /// <summary>
    /// "banner" 1 builds a smart view and 2 a standard one, as does any other value when no view
    /// is left. Other values reuse the previous bannerView.
    /// </summary>
    public static void InitBannerTopCenter()
    {
        String adsIds = AddIds.AdmobBannerId;
        if(PlayerPrefs.GetInt("banner") == 1)
        {
            bannerView = new BannerView(adsIds, AdSize.SmartBanner, AdPosition.Top);
        }
        else if (PlayerPrefs.GetInt("banner") == 2 || bannerView == null)
        {
            bannerView = new BannerView(adsIds, AdSize.Banner, AdPosition.Top);
        }

        AdRequest request = new AdRequest.Builder().Build();		
		bannerView.LoadAd(request);
		bannerView.Show ();

	}
   
	public static void InitBannerBottomLeft()
	{
		String adsIds =AddIds.AdmobBannerId;
        // Uses a pixel position instead of an AdPosition: x is 5 and y is a thirteenth of the
        // screen height. For example, a height of 1920 gives y 147 after integer division.
        bannerView = new BannerView(adsIds, AdSize.MediumRectangle, 5, Screen.height / 13);

        AdRequest request = new AdRequest.Builder().Build();		
		bannerView.LoadAd(request);
		bannerView.Show ();
	}

    public static void InitBannerBottomRight()
    {
        String adsIds =  AddIds.AdmobBannerId;
        bannerView = new BannerView(adsIds, AdSize.SmartBanner, AdPosition.BottomRight);
       
        AdRequest request = new AdRequest.Builder().Build();		
		bannerView.LoadAd(request);
		bannerView.Show ();
    }

    public static void InitBannerBottomCenter()
    {
		String adsIds =  AddIds.AdmobBannerId;
        bannerView = new BannerView(adsIds, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();		
		bannerView.LoadAd(request);
		bannerView.Show ();

	}


    //=============================BANNERS CALLING ON PPS =============================

    public static void BannerTL()
    {
        //=====left
        if (PlayerPrefs.GetInt("PAK") == 1)
        {
            // Hides and destroys the current banner before the new view replaces the static
            // reference.
            Hidee();
            PlayerPrefs.SetInt("PAK", 1);
        }
        InitBannerTopLeft();
        // Set after the new view is shown, so the next BannerXX or Hidee call knows there is a
        // banner to destroy.
        PlayerPrefs.SetInt("PAK", 1);
    }

    public static void BannerTR()
    {
        //=====right
        if (PlayerPrefs.GetInt("PAK") == 1)
        {
            Hidee();
            PlayerPrefs.SetInt("PAK", 1);
        }
        InitBannerTopRight();
        PlayerPrefs.SetInt("PAK", 1);
    }

    /// <summary>
    /// AddsCalling.Top_Banner uses this method. The size depends on "banner" through
    /// InitBannerTopCenter.
    /// </summary>
    public static void BannerTC()
    {
        //======ctntr
        if (PlayerPrefs.GetInt("PAK") == 1)
        {
            Hidee();
            PlayerPrefs.SetInt("PAK", 1);
        }
        InitBannerTopCenter();
        PlayerPrefs.SetInt("PAK", 1);
    }

    /// <summary>
    /// AddsCalling.Pannels_Banner uses this bottom-left variant.
    /// </summary>
    public static void BannerBL()
    {
        //=====left
        if (PlayerPrefs.GetInt("PAK") == 1)
        {
            Hidee();
            PlayerPrefs.SetInt("PAK", 1);
        }
        InitBannerBottomLeft();
        PlayerPrefs.SetInt("PAK", 1);
    }

    public static void BannerBR()
    {
        //=====right
        if (PlayerPrefs.GetInt("PAK") == 1)
        {
            Hidee();
            PlayerPrefs.SetInt("PAK", 1);
        }
        InitBannerBottomRight();
        PlayerPrefs.SetInt("PAK", 1);
    }

    public static void BannerBC()
    {
        //=====ctntr
        if (PlayerPrefs.GetInt("PAK") == 1)
        {
            Hidee();
            PlayerPrefs.SetInt("PAK", 1);
        }
        InitBannerBottomCenter();
        PlayerPrefs.SetInt("PAK", 1);
    }

    /// <summary>
    /// Guarded by "PAK", so repeated calls hide and destroy only once and leave bannerView alone
    /// when no banner was shown.
    /// </summary>
    public static void Hidee()
    {
        if (PlayerPrefs.GetInt("PAK") == 1)
        {
            bannerView.Hide();
            bannerView.Destroy();
            bannerView = null;
            PlayerPrefs.SetInt("PAK", 0);
        }
    }

    //================================REQUEST======================================
    //Interstitial
    public void RequestInterstitial()
	{
		// Each call builds a new InterstitialAd, starts its load and attaches handlers, replacing
		// the static reference. It runs from initAdmob and after every shown interstitial.
		string adUnitId = AddIds.AdmobInterstitialId;

        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);

		// Create an ad request.
		AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        interstitial.LoadAd(request);

        // The five handlers attached here only write to the log.
        interstitial.OnAdClosed += _interstitial_OnAdClosed;
       
        interstitial.OnAdFailedToLoad += _interstitial_OnAdFailedToLoad;
        
        interstitial.OnAdLeavingApplication += _interstitial_OnAdLeavingApplication;
        
        interstitial.OnAdLoaded += _interstitial_OnAdLoaded;
       
        interstitial.OnAdOpening += _interstitial_OnAdOpening;
    
    }

	//reward base video 

	public void RequestRewardBasedVideo()
	{
		string adUnitId = "YOUR_ADMOB_REWARDED_AD_UNIT_ID";

		// Uses createAdRequest. The banner and interstitial requests build plain requests instead.
		reward.LoadAd(createAdRequest(), adUnitId);
	}

	public void ShowRewardBasedVideo()
	{
        // After a show, the next video is requested at once. With none loaded, the call passes to
        // showInterstitial and its own fallback.
        if (reward.IsLoaded())
        {               
			reward.Show ();
			RequestRewardBasedVideo ();
		} 
		else 
		{
			showInterstitial();
		}
	}

	/// <summary>
	/// Marks the simulator and one listed device as test devices, and adds a keyword, targeting
	/// fields, a child-directed flag and a background colour extra.
	/// </summary>
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
				.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("YOUR_TEST_DEVICE_ID")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}

	#region BANNER callback handlers

	/// <summary>
	/// Each banner handler below only prints which event arrived.
	/// </summary>
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "+ args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}

		#endregion//<--- BANNER callback handlers

	#region INTERSTITIAL callback handlers

	/// <summary>
	/// Subscribed in RequestInterstitial. Each handler logs the runtime type name and the event.
	/// </summary>
	void _interstitial_OnAdOpening(object sender, EventArgs e)
	{
		Debug.Log(GetType().ToString() + "- OnAdOpening() was fired ");
	}

	void _interstitial_OnAdLoaded(object sender, EventArgs e)
	{
		Debug.Log(GetType().ToString() + "- OnAdLoaded() was fired ");
	}

	void _interstitial_OnAdLeavingApplication(object sender, EventArgs e)
	{
		Debug.Log(GetType().ToString() + "- OnAdLeavingApplication() was fired ");	  
	}

	void _interstitial_OnAdClosed(object sender, EventArgs e)
	{
		Debug.Log(GetType().ToString() + "- OnCloseAd() was fired ");
	}

	void _interstitial_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
	{
		Debug.Log(GetType().ToString() + "- OnAdFailedToLoad() was fired ");	   	 
	}

	#endregion//<--- INTERSTITIAL callback handlers
}
