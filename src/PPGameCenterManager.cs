/*
 * Reports scores and achievements only by writing them to Unity's log, and IsAuthenticated always
 * returns true. Instance creates a persistent GameObject on first use. Start destroys any copy
 * that is not that instance, marks it initialized, replays the queued reports in order and then
 * invokes Initialized once. Until Start has run, reports are queued; after that, achievements are
 * kept in memory for RequestAchievments.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PPGameCenterManager : MonoBehaviour
{
	private static PPGameCenterManager instance;
	private bool isInstance;
	private bool isInitialized;
	private Queue<Report> reports = new Queue<Report>();
	/// <summary>
	/// Achievement ids in report order, duplicates included.
	/// </summary>
	private List<string> achievments = new List<string>();
	public System.Action Initialized;
	public static PPGameCenterManager Instance
	{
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
		// The constructor adds the component, so its Awake runs before Init; Start comes later,
		// after the static instance field has been assigned.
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
		if (this != instance)
		{
			Destroy (gameObject);
			return;
		}
		isInitialized = true;
		// Reports made before Start are sent now, before the handlers run.
		while (reports.Count > 0) {
			var report = reports.Dequeue ();
			if (report.Type == 0) {
				ReportScore (report.Id, report.Value);
			} else {
				ReportAchievment (report.Id, false);
			}
		}
		if (Initialized != null) {
			Initialized ();
			// Cleared after the call so that the handlers run only once.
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
		// Calls made before Start has run are queued until Start.
		if (isInitialized)
		{
			Debug.Log ("Game Center Score @ " + leaderboard + ": " + value);
		}
		else
		{
			reports.Enqueue (new Report { Type = 0, Id = leaderboard, Value = value });
		}
	}

	public void ReportAchievment(string achievment, bool hidden)
	{
		if (isInitialized)
		{
			Debug.Log ("Game Center Achievment: " + achievment);
			achievments.Add (achievment);
		}
		else
		{
			reports.Enqueue (new Report { Type = 1, Id = achievment });
		}
	}

	public void RequestAchievments(Action<string[]> callback)
	{
		// Runs synchronously and passes a copy, so later reports don't change the array the
		// callback received.
		callback (achievments.ToArray ());
	}
	private struct Report
	{
		public int Type;
		public string Id;
		public long Value;
	}
}
