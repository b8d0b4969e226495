using UnityEngine;

/// <summary>
/// Sits on the Episode 2 player. It keeps the object the player is touching and the objects the
/// player carries; the pram's two babies are its children 0 and 1.
/// </summary>
public class Player_Ep2_Conditioner : MonoBehaviour
{
    public GameObject colObj;
    public GameObject pram;
    public GameObject trali;
    public GameObject tray;
    public GameObject toy1;
    public GameObject toy2;

    void OnTriggerEnter(Collider col)
    {
        colObj = col.gameObject;
        Episode2_Manager.instance.ActionBtn.SetActive(true);
    }

    void OnTriggerExit(Collider col)
    {
        Episode2_Manager.instance.ActionBtn.SetActive(false);
    }
}
