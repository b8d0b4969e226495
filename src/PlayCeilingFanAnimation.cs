using UnityEngine;

public class PlayCeilingFanAnimation : MonoBehaviour
{
    public bool TurnFanOn;

    void Start()
    {
        // Checked only at Start, so changing TurnFanOn later does nothing.
        if (TurnFanOn)
            GetComponent<Animation>().Play("CeilingFanRotate");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
