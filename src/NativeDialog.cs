/*
 * Holds the title, message and button labels for a two-button dialog; init builds an AndroidDialog
 * from them and passes on urlString.
 */
using UnityEngine;
using SA.Android.App;
using SA.IOSNative.App;

public class NativeDialog
{

    string title, message, yesButton, noButton;
    public string urlString;

    /// <summary>
    /// Defaults the button labels to "Yes" and "No".
    /// </summary>
    public NativeDialog(string title, string message)
    {
        this.title = title;
        this.message = message;
        yesButton = "Yes";
        noButton = "No";
    }

    public NativeDialog(string title, string message, string yesButtonText, string noButtonText)
    {
        this.title = title;
        this.message = message;
        this.yesButton = yesButtonText;
        this.noButton = noButtonText;
    }

    public void SetUrlString(string urlString)
    {
        this.urlString = urlString;
    }

    public void init()
    {
        AndroidDialog dialog = AndroidDialog.Create(title, message, yesButton, noButton);
        dialog.urlString = urlString;
    }
}
