// Stand-ins for the store assets the game uses: the HUD navigation system, the car controller and
// its camera (RCC), and the native dialog plug-in. They keep the fields the scripts set.
using UnityEngine;

namespace SickscoreGames.HUDNavigationSystem
{
    public class HUDNavigationSystem : MonoBehaviour
    {
        public Camera PlayerCamera;
    }

    public class HUDNavigationElement : MonoBehaviour
    {
    }
}

namespace SA.Android.App
{
    public class AndroidDialog
    {
        public string urlString;

        /// <summary>
        /// Shows the dialog, which here is one printed line.
        /// </summary>
        public static AndroidDialog Create(string title, string message, string yes, string no)
        {
            Debug.Log("Dialog: " + title + " - " + message + " [" + yes + "] [" + no + "]");
            return new AndroidDialog();
        }
    }
}

// NativeDialog imports the iOS side of the plug-in and uses nothing from it.
namespace SA.IOSNative.App
{
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}
