using UnityEngine;


public class ShowGameAds : MonoBehaviour
{
	void OnGUI() {

        // Test buttons are stacked 75 pixels apart, each calling the shared ad paths.
        if (GUI.Button(new Rect(700, 150, 500, 70), "Show_Ads"))
        {
            AddsCalling.Show_Ads(); 
        }
        
        //====

        if (GUI.Button(new Rect(700, 225, 500, 70), "Show_Rewarded_Ads"))
        {
           AddsCalling.Show_Rewarded_Ads();
        }

        //=====

        if (GUI.Button(new Rect(700, 300, 500, 70), "Show_Amazon_Ads"))
        {
            AddsCalling.Amazon_Show_Ads();
        }

        if (GUI.Button(new Rect(700, 375, 500, 70), "Load_FB_Native_Scene"))
        {
            Application.LoadLevel("NativeAdScene");
			 // LoadLevel completes at the end of the frame, so the new scene is logged by name.
			 GoogleAnalytics.instance.LogScreen("NativeAdScene");

        }
    }
}
