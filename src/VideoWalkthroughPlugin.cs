/*
 * Calls the static ShowWalkthrough method of an Android Java plugin class, passing Unity's current
 * activity and the URL; any exception is logged rather than thrown to the caller.
 */
using UnityEngine;

public class VideoWalkthroughPlugin
{
	public static void Show(string url)
	{
		try
		{
			using AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			using AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");

			using AndroidJavaClass pluginClass = new AndroidJavaClass("com.cysario.walkthrough.VideoWalkthroughPlugin");
			pluginClass.CallStatic("ShowWalkthrough", activity, url);
		}
		catch (System.Exception e)
		{
			Debug.LogError(e);
		}
	}
}
