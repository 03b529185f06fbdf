using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Captures console output of the action; the old writer is restored even if it throws.
	/// </summary>
	public static string Logged(Action action)
	{
		var writer = new StringWriter();
		var console = Console.Out;
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return writer.ToString();
	}

	[Fact]
	public void DestroyParticlesRemovesItsObjectTheFrameAfterItsParticlesStop()
	{
		Engine.LoadScene();
		var effect = new GameObject("Effect", typeof(ParticleSystem), typeof(DestroyParticles));
		// An object without a ParticleSystem must survive.
		var plain = new GameObject("Plain", typeof(DestroyParticles));
		Engine.Frame();
		Assert.Same(effect, GameObject.Find("Effect"));
		effect.GetComponent<ParticleSystem>().Stop();
		// Two frames: one to see the stop, the next to remove the object.
		Engine.Frame();
		Engine.Frame();
		Assert.Null(GameObject.Find("Effect"));
		Assert.Same(plain, GameObject.Find("Plain"));
	}

	[Fact]
	public void TimeManagerProcessesEveryControllerEachFrame()
	{
		Engine.LoadScene();
		var manager = TimeManager.Current;
		Assert.NotNull(GameObject.Find("TimeManager"));
		Assert.Same(manager, TimeManager.Current);
		Assert.Same(manager.GetController(0), manager.DefaultController);
		var slow = manager.GetController(3);
		Assert.Same(slow, manager.GetController(3));
		slow.Effects.Add(new TimeControllerEffect { TimeScale = 0.5f });
		slow.Effects.Add(new TimeControllerEffect { TimeScale = 0.25f });
		Engine.Frame();
		// Effects multiply: 0.5 × 0.25 = 0.125; other controllers stay at 1.
		Assert.Equal(0.125f, slow.TimeScale);
		Assert.Equal(1f, manager.DefaultController.TimeScale);
		slow.Effects[0].TimeScale = 1;
		Engine.Frame();
		// With the first effect at 1, the product is 1 × 0.25.
		Assert.Equal(0.25f, slow.TimeScale);
	}

	[Fact]
	public void AutoSingletonKeepsOneInstanceAndReplacesALostOne()
	{
		Engine.LoadScene();
		var first = TimeManager.Current;
		new GameObject("Second").AddComponent<TimeManager>();
		Engine.Frame();
		// A second instance destroys its own object.
		Assert.Null(GameObject.Find("Second"));
		Assert.Same(first, TimeManager.Current);
		UnityEngine.Object.Destroy(first.gameObject);
		Engine.Frame();
		var next = TimeManager.Current;
		Assert.NotSame(first, next);
		Engine.LoadScene();
		// Loading a scene replaces the instance.
		Assert.NotSame(next, TimeManager.Current);
	}

	[Fact]
	public void BuildOnlyObjectsGoInReleaseAndAndroidBuilds()
	{
		Engine.LoadScene();
		Debug.isDebugBuild = true;
		new GameObject("Debug", typeof(DestroyInRelease));
		// The flag changes between creations; only the object made under a debug build stays.
		Debug.isDebugBuild = false;
		new GameObject("Release", typeof(DestroyInRelease));
		new GameObject("Android", typeof(DestroyOnAndroid));
		Engine.Frame();
		Assert.NotNull(GameObject.Find("Debug"));
		Assert.Null(GameObject.Find("Release"));
		Assert.Null(GameObject.Find("Android"));
	}
}
