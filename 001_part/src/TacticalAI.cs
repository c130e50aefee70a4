/*
 * Shows the inspector-set Text in a scaled GUI box and reveals it one character at a time through
 * a TypeWriterText, which Start primes and OnGUI reads on each pass.
 */
using UnityEngine;
[RequireComponent(typeof(GUIText))]
[System.Serializable]
public class TacticalAI : MonoBehaviour {

    public static bool showGUI = true;

	public static float sWidth = Scaling.originalWidth;
	public static float sHeight = Scaling.originalHeight;
	private Vector3 scale;
	public GUISkin menuSkin;
	public string Text = string.Empty;
    private TypeWriterText typeWriter;
    public TacticalAI() {
        typeWriter = new TypeWriterText();
    }
	// Use this for initialization
	public virtual void  Start (){
    // Must run before the first OnGUI, because GetText needs the text set here.
    typeWriter.SetFullText(Text);
    }
	
	public virtual  void  OnGUI (){
		sWidth     = Screen.width;
		sHeight    = Screen.height;
		scale.x    = sWidth  / Scaling.originalWidth;
		scale.y    = sHeight / Scaling.originalHeight;
		scale.z    = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if (showGUI) {
			GUI.skin = menuSkin;
            // Each call can reveal one more character, so the box grows as OnGUI repeats.
            GUILayout.Box(typeWriter.GetText());
		}
        GUI.matrix = svMat; // restore matrix
	}
	
	public virtual  void  Main (){}
}
