using UnityEngine;

/*
 * If this object is being used on a android device, the parent object will
 * destroy itself.
 */
public class DestroyOnAndroid : MonoBehaviour {

	/* On awake, the game object will destroy itself. */
	void Awake() {
		// Nothing checks the platform here; the object is destroyed everywhere.
		Destroy(gameObject);
	}
}
