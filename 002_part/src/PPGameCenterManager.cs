using UnityEngine;
using System;
using System.Collections.Generic;

public class PPGameCenterManager : MonoBehaviour
{
	private static PPGameCenterManager instance;
	private bool isInstance;
	private bool isInitialized;
	private Queue<Report> reports;
	public System.Action Initialized;
	public static PPGameCenterManager Instance
	{
		// First access builds a persistent object, but its Start runs on a later frame, so
		// IsInitialized stays false until then.
		get { return instance != null ? instance : CreateInstance(); }
	}

	public static bool IsAuthenticated
	{
		get
		{
			return true;
		}
	}
	public bool IsInitialized { get { return isInitialized; } }

	private static PPGameCenterManager CreateInstance()
	{
		var gObj = new GameObject ("PPGameCenterManager", typeof(PPGameCenterManager));
		DontDestroyOnLoad (gObj);
		var instance = gObj.GetComponent<PPGameCenterManager> ();
		instance.Init ();
		return PPGameCenterManager.instance = instance;
	}

	private void Init()
	{
		isInstance = true;
	}

	private void Start()
	{
		// Only the object built by CreateInstance survives; any other copy, such as one placed in
		// a scene, removes itself.
		if (this != instance)
		{
			Destroy (gameObject);
			return;
		}
		isInitialized = true;
		// Handlers run once, then the field is cleared.
		if (Initialized != null) {
			Initialized ();
			Initialized = null;
		}
	}
	private void OnDestroy()
	{
		if (!isInstance)
		{
			return;
		}
	}

	public void ReportScore(string leaderboard, long value)
	{
		// Calls made before Start has run are dropped, not queued.
		if (isInitialized)
		{
			Debug.Log ("Game Center Score @ " + leaderboard + ": " + value);
		}
	}

	public void ReportAchievment(string achievment, bool hidden)
	{
		if (isInitialized)
		{
			Debug.Log ("Game Center Achievment: " + achievment);
		} 
	}

	public void RequestAchievments(Action<string[]> callback)
	{
	}
	private struct Report
	{
		public int Type;
		public string Id;
		public long Value;
	}
}
