/*
 * This class controls the time effects of the game for different actions that take place.
 */
public class TimeControllerEffect {
	/* The time scale applied by this effect. */
	public float TimeScale;

	/// <summary>
	/// Leaves TimeScale at zero until a caller sets it.
	/// </summary>
	public TimeControllerEffect() {
	}
}
