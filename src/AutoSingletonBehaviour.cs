/*
 * Keeps one instance per subclass T in a static slot that Current fills on first read, by finding
 * an existing component or creating a GameObject for it. Awake keeps the first instance and
 * destroys duplicates, and OnDestroy empties the slot so the next read loads again.
 */
using UnityEngine;

public class AutoSingletonBehaviour<T>: MonoBehaviour where T : AutoSingletonBehaviour<T>
{
	private static T current;
	protected bool awaken;

	public static T Current
	{
		get { return current != null ? current : Load(); }
		set { current = value; }
	}

	private static T Load()
	{
		var instance = (T)FindObjectOfType(typeof(T));
		if (instance == null)
		{
			var obj = new GameObject(typeof(T).Name);
			instance = obj.AddComponent<T>();

		}
		// Called explicitly so current is set even if Unity has not run Awake yet; the awaken flag
		// turns a second call into a no-op.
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

		current = (T)this;

		DoAwake ();
	}

	public void OnDestroy()
	{
		if (current == this)
		{
			current = null;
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
