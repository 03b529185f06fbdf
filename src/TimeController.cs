using System.Collections.Generic;

/*
 * This class is a time control of the game: the effects active on it make its time scale.
 */
public class TimeController {
	/* The effects active on this controller. */
	public List<TimeControllerEffect> Effects = new List<TimeControllerEffect>();
	/* The product of the effects' time scales. */
	public float TimeScale = 1;
	/* Set once the controller is processed in a frame. */
	public bool processed;

	/* Mark the controller processed and multiply its effects' time scales. */
	public void Process() {
		processed = true;
		TimeScale = 1;
		foreach(TimeControllerEffect effect in Effects)
			TimeScale *= effect.TimeScale;
	}
}
