using UnityEngine;

/*
 * This class destroys the particle effects whenever they are finished playing.
 */
public class DestroyParticles : MonoBehaviour {
	
	/* Store the particle effect being played. */
	ParticleSystem particles;

	/* Once awake, take the particle effect from the parent game object. */
	void Start() {
		// Uses the particle system on this same object; stays null if there is none.
		particles = particleSystem;
	}

	/* While the game is running, check if the particle effect is alive. If it isn't
	 * alive, destroy it's parent.
	 */
	void Update () {
		// With no particle system the object is never removed; IsAlive also counts child systems.
		if(particles != null && !particles.IsAlive()) {
			Destroy(gameObject);
		}
	}
}
