/*
 * Fills the GameManager's ParkFill image while this collider stays inside a "ParkPoint" trigger,
 * and completes the level once the image is full. Entering shows the image. Staying adds 0.25 per
 * second, so about four seconds of contact fill it. Leaving hides the image and resets it to 0.
 */
using UnityEngine;

public class CarConditioner : MonoBehaviour {

	public GameObject arrow;

	// Use this for initialization
	void Start ()
	{
				
	}


	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "ParkPoint") {
					GameManager.instance.ParkFill.gameObject.SetActive (true);

				}
	}

	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "ParkPoint") {

			GameManager.instance.ParkFill.fillAmount += 0.25f * Time.deltaTime;

			// The fill stays at 1 on later frames, so LevelCompletefunction can run on every frame
			// until contact ends.
			if(GameManager.instance.ParkFill.fillAmount >= 1.0f)
			{
				GameManager.instance.LevelCompletefunction ();
			}
		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "ParkPoint")
		{
			GameManager.instance.ParkFill.gameObject.SetActive (false);
			GameManager.instance.ParkFill.fillAmount = 0f;
		}
	}
}
