using UnityEngine;

public class admobdemo : MonoBehaviour 
{	
	public GameObject ShowGameAds;
	public GameObject ShowIndieAds;



	// When using C# and an output OnGUI is required.
	// It may appear over the top of other Unity GUI elements. 
	private void OnGUI()
	{
		// Test buttons appear only in scene "Test", and the two panels are kept mutually
		// exclusive.
		if (Application.loadedLevelName == "Test")
		{
			// Rects are in screen pixels from the top-left.
			if (GUI.Button(new Rect(700, 0, 200,100), "Show_Game_Ads"))
			{
				ShowGameAds.SetActive (true);
				ShowIndieAds.SetActive (false);

			}
			//=======================
			if (GUI.Button(new Rect(950, 0, 200, 100), "Show_Indie_Ads"))
			{
				ShowIndieAds.SetActive (true);
				ShowGameAds.SetActive (false);
			}
		}
	}
}
