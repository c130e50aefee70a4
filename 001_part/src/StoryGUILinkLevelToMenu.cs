/*
 * Transition scene that draws a background and a loading label scaled from the 960x640 design
 * size. One second after Start, it clears its activation flag and loads RotatingMech.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StoryGUILinkLevelToMenu : MonoBehaviour {
	public AudioClip beep;
	public Texture2D launcherUpgrade1;
	public Texture forwardBtnTexture;
	public GUISkin menuSkin;
	private float sWidth;
	private float sHeight;
	private Vector3 scale;
	
	public StoryGUILinkLevelToMenu() {
		sWidth = Scaling.originalWidth;
		sHeight = Scaling.originalHeight;
	}
	
	public IEnumerator Start() {
		// The wait lets the loading screen draw for a second before the load.
		yield return new WaitForSeconds(1);
		ObjectActivationLinkLeveltoMenu.LoadLinkLevelToMenuObjects = false;
		Application.LoadLevel("RotatingMech");
	}
	
	public virtual void OnGUI() {
		GUI.skin = menuSkin;
		sWidth = Screen.width;
		sHeight = Screen.height;
		
		// Example: a 1280x720 screen gives scale (1.333, 1.125), so the label at design x 620
		// lands near x 827.
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		
		var oldMatrix = GUI.matrix;
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		GUI.Box(new Rect(0, 0,
		   Scaling.originalWidth, 
		   Scaling.originalHeight),
		   new GUIContent(launcherUpgrade1));
		
		GUI.Label(new Rect(620, 590, 500, 500), Localizer.Get("disp.loading"));
		
		GUI.matrix = oldMatrix;
	}
	
	public void Main() {}
}
