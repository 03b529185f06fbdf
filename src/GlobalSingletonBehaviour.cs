/*
 * Keeps one instance per subclass T that survives scene loads. Current finds an existing component
 * or creates a GameObject on first read. Once the tracked instance is destroyed, the static
 * destroyed flag makes Current return the stored reference instead of loading a replacement.
 */
using UnityEngine;

public class GlobalSingletonBehaviour<T>: MonoBehaviour where T : GlobalSingletonBehaviour<T>
{
	private static bool destroyed;
	private static T current;
	protected bool awaken;

	public static T Current
	{
		get { return current != null || destroyed ? current : Load(); }
		set { current = value; }
	}

	public bool IsInstance
	{
		get { return current == this; }
	}

	private static T Load()
	{
		var instance = (T)FindObjectOfType(typeof(T));
		if (instance == null)
		{
			var obj = new GameObject(typeof(T).Name);
			instance = obj.AddComponent<T>();
			
		}
		instance.Awake();
		return instance;
	}

	public void Awake()
	{
		if (awaken)
		{
			return;
		}
		awaken = true;
		if (current != null && current != this)
		{
			Destroy(gameObject);
			return;
		}

		// This runs only for the kept instance, because a duplicate returns above before it is
		// marked.
		DontDestroyOnLoad(gameObject);
		current = (T)this;

		DoAwake ();
	}

	public void OnDestroy()
	{
		if (current == this)
		{
			destroyed = true;
			DoDestroy ();
		}
	}

	public virtual void DoAwake()
	{
	}

	public virtual void DoDestroy()
	{
	}
}
