/*
 * Shows the static message in this GUIText while the static textOn is true and slides it in; after
 * six seconds it hides the text, sets StoryGUIlvl01End.showGUI and clears InGameUI.showGUI.
 */
using UnityEngine;

public class Animator3lvl01 : MonoBehaviour {
	
	public static string message;
	private float timer = 0;
	public float startPosition = -1;
	public float endPosition = (0.5f);
	public float speed = 1.0f;
	public Texture2D launcherUpgrade1;
	private float StartTime;
	
	public static bool textOn = true;
	
	// Use this for initialization
	public void Start () {
		timer 	  = 0;
		textOn 	  = false;
		guiText.text = string.Empty;
		StartTime = Time.time;
		
		if(Screen.width > 1400)	transform.localScale = transform.localScale*1;
	}
	
	// Update is called once per frame
	public void Update () {
		
		if(textOn)
		{
			guiText.enabled = true;
			guiText.text 	= message;
			timer += Time.deltaTime;
			transform.position = new Vector3(Mathf.Lerp(startPosition, endPosition, ((Time.time - StartTime) * speed)), transform.position.y, transform.position.z);
		}
		
		if(timer >= 6) 
		{ 
			textOn = false; 
			guiText.enabled = false; 
			timer = 0; 
			// Reached once per display, since timer resets to 0 and textOn turns false here;
			// another pass needs textOn set again plus six more shown seconds.
			StoryGUIlvl01End.showGUI = true;
			InGameUI.showGUI = false;
		}
	}
}
