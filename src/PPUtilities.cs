/*
 * Asks an Android Java class to open the URL and returns its boolean result.
 */
using UnityEngine;

public static class PPUtilities
{
	public static bool OpenUrl(string url)
	{
		using (var utilities = new AndroidJavaClass ("com.belsafen.tech.util.Utilities")) {
			return utilities.CallStatic<bool> ("openUrl", url);
		}
	}
}
