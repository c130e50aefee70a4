/*
 * Creates the game model: a new GameModel normally, or null with an error logged in mini-game
 * mode.
 */
using UnityEngine;

using EVDEFEN;

public static class ModelFactory {
	public static GameModel CreateModel() {
		GameModel model = null;
		if (BootLoader.IsMiniGame) {
			// no behaviours allowed in constructor
			Debug.LogError("GameModelMini not available");
			model = null;
		} else {
			model = new GameModel();
		}
		return model;
	}
}
