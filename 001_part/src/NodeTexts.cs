/*
 * Draws a "Nodes Destroyed" counter out of 4, scaled from the reference resolution to the screen
 * through GUI.matrix.
 */
using UnityEngine;

[System.Serializable]
public class NodeTexts : MonoBehaviour
{
    static public int guiDepth;
    static public bool showGUI = true;

    static public float sWidth = Scaling.originalWidth;
    static public float sHeight = Scaling.originalHeight;

	public GUISkin menuSkin;
	
	private Vector3 scale;

	public virtual void Start() {
		showGUI = true;								// PERMANENT NODE COUNTER GUI
	}
	
	public virtual void OnGUI() {

		bool showNodeTextStatement = true;

		// GUI.depth reads guiDepth before it is set, so the very first OnGUI uses the static's
		// initial value 0.
		GUI.depth = guiDepth;   // Messages drawn last are drawn "on top" of others
		guiDepth = 20;           //=0 //<- Bottom, //=20 ->Middle //=30 -> Top

     	sWidth = Screen.width;
     	sHeight = Screen.height;
     
	   	// Reference width 960 on a 1920-wide screen gives a scale of 2, so the label rect at
	   	// 30,200 lands at 60,400.
	   	scale.x = sWidth / Scaling.originalWidth;
    	scale.y = sHeight / Scaling.originalHeight;
   		scale.z = 1;

   		Matrix4x4 svMat = GUI.matrix;
    	GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

    	if (showGUI == showNodeTextStatement)	
    	{
			GUI.skin = menuSkin;
			GUI.Label (new Rect (30,200,190,125), "Nodes\nDestroyed:\n" + GameModel.GetInstance().NodeBlastAmount + " / 4");			
		}
		
	}
}
