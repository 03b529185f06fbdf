// Plays the host's part: builds a small scene with the game's components and runs a few frames.
using System;
using UnityEngine;

Debug.isDebugBuild = false;
var effect = new GameObject("Effect", typeof(ParticleSystem), typeof(DestroyParticles));
new GameObject("DebugOverlay", typeof(DestroyInRelease));
new GameObject("DesktopOnly", typeof(DestroyOnAndroid));
TimeManager.Current.DefaultController.Effects.Add(new TimeControllerEffect { TimeScale = 0.5f });

string[] names = { "Effect", "DebugOverlay", "DesktopOnly", "TimeManager" };
for (int frame = 1; frame <= 3; frame++)
{
	if (frame == 2)
	{
		effect.GetComponent<ParticleSystem>().Stop();
		Console.WriteLine("The effect's particles stop");
	}
	Engine.Frame();
	Console.WriteLine("Frame " + frame + ": objects left: " + string.Join(", ", Array.FindAll(names, n => GameObject.Find(n) != null))
		+ "; time scale " + TimeManager.Current.DefaultController.TimeScale);
}
