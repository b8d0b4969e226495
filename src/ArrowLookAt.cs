using UnityEngine;

public class ArrowLookAt : MonoBehaviour {

	public Transform Target;
	public static ArrowLookAt instance;

	// Use this for initialization
	void Start () 
	{
		instance = this;
		// Target is child 1 of the level indexed by "CurentLevel", read only once at Start.
		Target = GameManager.instance.levels.GetChild (PlayerPrefs.GetInt("CurentLevel")).GetChild(1);
	}

		
	// Update is called once per frame
	void Update ()
	{
		transform.LookAt (Target);
	}
}
