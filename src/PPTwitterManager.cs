/*
 * Always reports Twitter as available, and Tweet only writes the message to Unity's log.
 */
using UnityEngine;

public static class PPTwitterManager
{
	public static bool IsTwitterSupported { get { return true; } }

	public static bool CanTweet { get { return true; } }

	public static void Tweet(string message)
	{
		Debug.Log ("Tweet: " + message);
	}
}
