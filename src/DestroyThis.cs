/*
 * Removes the GameObject it is attached to seven seconds after Start.
 */
using UnityEngine;

public class DestroyThis : MonoBehaviour
{

    void Start()
    {
        Destroy(gameObject, 7f);
    }

}
