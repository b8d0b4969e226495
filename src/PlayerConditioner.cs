using UnityEngine;

/// <summary>
/// Sits on the Episode 1 player. It keeps the trigger the player is in and shows the button that
/// GameManager's handler for that trigger expects.
/// </summary>
public class PlayerConditioner : MonoBehaviour
{
    public static PlayerConditioner instance;

    public GameObject CollInfo;
    public GameObject BreakFastPlate;
    public GameObject Feeder;
    public GameObject BabyChild;
    public GameObject Bag;
    public GameObject ShopingBags;
    public GameObject Guitar;
    public GameObject arrow;

    void Awake()
    {
        instance = this;
    }

    void OnTriggerEnter(Collider col)
    {
        CollInfo = col.gameObject;
        Button(col).SetActive(true);
    }

    void OnTriggerExit(Collider col)
    {
        Button(col).SetActive(false);
    }

    GameObject Button(Collider col)
    {
        if (col.gameObject.name == "EnterPoint")
        {
            return GameManager.instance.DriveBtn;
        }
        if (col.gameObject.name == "CookPoint" || col.gameObject.name == "CookPoint2" || col.gameObject.name == "TaskPoint" || col.gameObject.name == "TaskPoint2")
        {
            return GameManager.instance.ActionContinueBtn;
        }
        return GameManager.instance.ActionBtn;
    }
}
