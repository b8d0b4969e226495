/*
 * Keeps one persistent Chartboost helper whose two methods cache and show an interstitial at the
 * default location. Copies created later destroy themselves in Awake.
 */
using UnityEngine;
using ChartboostSDK;

public class CB_ChartboostScript : MonoBehaviour {

	public static CB_ChartboostScript instance;

    // Use this for initialization
    void Awake()
    {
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
    void Start () 
	{
	}


	public void cacheChartboost()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	public void showInterstitial()
	{
		Chartboost.showInterstitial (CBLocation.Default);
	}

}
