using UnityEngine;

/*
 * Once the release build is complete, this game object should be removed and it's destroyed.
 */
public class DestroyInRelease : MonoBehaviour {

	/* When waking up, destroy the parent object. */
	public void Awake() {
		// Runs unconditionally, so the object is removed in every build.
		Destroy(gameObject);
	}
}
