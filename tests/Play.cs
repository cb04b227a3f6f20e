/*
 * Loads the first level and waits 430 frames, past the intro hold, before returning its Samus.
 */
using UnityEngine;

static class Play {
	public static Samus Room() {
		Scenes.Load("FINAL_LEVEL_1");
		Scenes.Frames(430);
		return Object.FindObjectOfType<Samus>();
	}
}
