using UnityEngine;

public class CarMove : MonoBehaviour {

	private AudioSource audio;

	// Use this for initialization
	void Start ()
	{
		// Lives 10 seconds at 5 units per second, covering 50 units along local -z.
		Destroy (this.gameObject, 10);
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Translate (0, 0, -5 * Time.deltaTime);
	}
}
