// Stand-in for Unity: components, the scripts' MonoBehaviour and the ParticleSystem.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal bool started;

		public GameObject gameObject { get; internal set; }

		/* Null where the object has no particle system. */
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		/* Runs the routine up to its first yield; the engine resumes it once a frame. */
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				Engine.coroutines.Add(new Engine.Coroutine { owner = this, routine = routine });
			}
		}
	}

	public class ParticleSystem : Component
	{
		bool stopped;

		/* Alive until it is stopped. */
		public bool IsAlive()
		{
			return !stopped;
		}

		public void Stop()
		{
			stopped = true;
		}
	}

	public static class Debug
	{
		/* Set by the host: true in the editor and in development builds. */
		public static bool isDebugBuild;

		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			System.Console.WriteLine("Error: " + message);
		}
	}
}
