/*
 * Game-end link scene that waits a delay set by the difficulty level, then clears its activation
 * flag and loads RotatingMech. Difficulty 2 waits 66 seconds and 3 to 5 wait 10. Difficulty 6
 * waits 10, or 66 once the game is passed, and any other value loads at once. OnGUI only sets and
 * restores a scale matrix and draws nothing.
 */
using UnityEngine;
using System.Collections;

using EVDEFEN;

[System.Serializable]
public class StoryGUILinkLevelGameEnd : MonoBehaviour {
	[System.NonSerialized]
	public static float sWidth = Scaling.originalWidth;
	[System.NonSerialized]
	public static float sHeight = Scaling.originalHeight;
	
	private float timer;
	private Vector3 scale;
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the waits do not block frames.
	/// </summary>
	public IEnumerator Start() {
		var currentLevel = GameModel.GetInstance().GetDifficultyLevel();
		
		if (currentLevel == 2) {
			yield return new WaitForSeconds(66);
		} else if (currentLevel == 3) {
			yield return new WaitForSeconds(10);
		} else if (currentLevel == 4) {
			yield return new WaitForSeconds(10);
		} else if (currentLevel == 5) {
			yield return new WaitForSeconds(10);
		} else if (currentLevel == 6) {
			if (!GameModel.GetInstance().IsGamePassed()) {
				yield return new WaitForSeconds(10);
			} else {
				yield return new WaitForSeconds(66);
			}
		}
		
		ObjectActivationLinkLevelGameEnd.LoadLinkLevelGameEnd = false;
		Application.LoadLevel("RotatingMech");
	}
	
	public virtual void OnGUI() {
		sWidth = Screen.width;
		sHeight = Screen.height;
		
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		
		var oldMatrix = GUI.matrix;
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		var time = Time.time;
		
		GUI.matrix = oldMatrix;
	}
	
	public void Main() {}
}
