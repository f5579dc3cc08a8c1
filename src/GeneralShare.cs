/*
 * Builds an Android SEND intent, either for plain text or for a PNG file plus text, wraps it in a
 * system chooser titled Share and starts that from the Unity player's current activity. SendIntent
 * and StartChooser hold the steps both share methods have in common, and each joins text and url
 * with one space.
 */
using UnityEngine;

/// <summary>
/// Shares through Android's ACTION_SEND chooser on the current activity.
/// </summary>
public class GeneralShare
{
    public void shareText(string text, string url)
    {
        AndroidJavaObject intent = SendIntent("text/plain");
        intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", text + " " + url);
        StartChooser(intent);
    }

    public void ShareAndroidsavedImage(string path, string text, string url)
    {
        AndroidJavaClass classUri = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject intent = SendIntent("image/png");
        intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.STREAM", classUri.CallStatic<AndroidJavaObject>("parse", "file://" + path));
        intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", text + " " + url);
        StartChooser(intent);
    }

    AndroidJavaObject SendIntent(string type)
    {
        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
        intent.Call<AndroidJavaObject>("setAction", "android.intent.action.SEND");
        intent.Call<AndroidJavaObject>("setType", type);
        return intent;
    }

    void StartChooser(AndroidJavaObject intent)
    {
        AndroidJavaClass classIntent = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject chooser = classIntent.CallStatic<AndroidJavaObject>("createChooser", intent, "Share");
        AndroidJavaClass classPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // currentActivity is a static field of UnityPlayer; calling startActivity on it opens the
        // chooser over the game.
        classPlayer.GetStatic<AndroidJavaObject>("currentActivity").Call("startActivity", chooser);
    }
}
