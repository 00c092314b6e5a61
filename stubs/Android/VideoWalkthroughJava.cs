// A plain stand-in for the device's Java side (there is no Android device here), added with
// Host.AddJavaClass: Unity's player class with the current activity, and the video walkthrough
// plugin, which writes "walkthrough: <url>" to the log where the device would open the video.
using UnityEngine;

public class UnityPlayerJava
{
    public AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
}

public class VideoWalkthroughJava
{
    public void ShowWalkthrough(AndroidJavaObject activity, string url)
    {
        Debug.Log("walkthrough: " + url);
    }
}
