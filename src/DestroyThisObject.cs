/*
 * Removes the GameObject it is attached to four seconds after Start.
 */
using UnityEngine;

public class DestroyThisObject : MonoBehaviour
{

    void Start()
    {
        Destroy(gameObject, 4f);
    }

}
