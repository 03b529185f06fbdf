using UnityEngine;

/*
 * If this object is being used on a android device, the parent object will
 * destroy itself.
 */
public class DestroyOnAndroid : MonoBehaviour {

	/* On awake in the Android build, the game object will destroy itself. */
	void Awake() {
#if UNITY_ANDROID
		Destroy(gameObject);
#endif
	}
}
