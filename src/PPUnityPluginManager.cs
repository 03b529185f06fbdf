/*
 * Holds one-shot callbacks keyed by a string id. StoreCallback replaces any earlier entry for that
 * id, and ExtractCallback removes the entry and returns it, or default(T) if none exists.
 */
using System.Collections.Generic;
using UnityEngine;

public static class PPUnityPluginManager {
	private static Dictionary<string, object> callbacks = new Dictionary<string, object>();
	public static void StoreCallback<T>(string id, T callback)
	{
		if (id == null || callback == null)
		{
			return;
		}
		callbacks[id] = callback;
	}

	public static T ExtractCallback<T>(string id)
	{
		if (id == null)
		{
			return default(T);
		}
		object callback;
		if (!callbacks.TryGetValue(id, out callback))
		{
			return default(T);
		}
		callbacks.Remove(id);

		// The cast throws if the stored callback is not a T.
		return callback == null ? default(T) : (T)callback;
	}
}
