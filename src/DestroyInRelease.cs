using UnityEngine;

/*
 * Once the release build is complete, this game object should be removed and it's destroyed.
 */
public class DestroyInRelease : MonoBehaviour {

	/* When waking up outside a debug build, destroy the parent object. */
	public void Awake() {
		if(!Debug.isDebugBuild)
			Destroy(gameObject);
	}
}
