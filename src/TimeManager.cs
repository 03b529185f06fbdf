using System;
using System.Collections.Generic;

/*
 * This class is the manager between all of the time controllers in the game.
 * The instance is loaded and maintains a singleton pattern.
 */
public class TimeManager : AutoSingletonBehaviour<TimeManager>{

	/* TimeController instance is the time control for the entire game. */
	TimeController defaultController;
	/* List to maintain other TimeControllers that exist for the accent of the game. */
	List<TimeController> controllers = new List<TimeController>();


	/* Method to set and return the TimeController values. */
	public TimeController DefaultController {
		get {
			// Lazily binds slot 0, so the default controller is the same object GetController(0)
			// returns and is created on first use.
			return defaultController ?? (defaultController = GetController(0));
		}
	}


	/* Method to get the TimeController from the list. */
	public TimeController GetController(int i) {
		// Pads the list with nulls so any index is valid; asking for index 5 on an empty list
		// grows it to six entries.
		while(controllers.Count <= i)
			controllers.Add(null);

		TimeController controller = controllers[i];
		// An empty slot gets a new controller, so this never returns null.
		if(controller == null) {
			controller = new TimeController();
			controllers[i] = controller;
		}

		return controller;
	}
	

	/* 
	 * For all of the TimeControllers in the list, set each of their values to false.
	 * Once they are all set to false, process each of the TimeControllers until
	 * that are all processed.
	 */
	public void Update() {
		// Every flag is cleared first so a controller handled during another's Process is skipped
		// in the second pass.
		for(int i = controllers.Count - 1; i >= 0; i--) {
			if(controllers[i] == null) continue;
			controllers[i].processed = false;
		}
		
		for(int i = controllers.Count - 1; i >= 0; i--) {
			// Skips null padding and controllers already marked processed this frame.
			if(controllers[i] == null || controllers[i].processed) continue;
			controllers[i].Process();
		}
	}
}
