/*
 * Shows the shared static message in this object's GUIText while the static textOn is true, slides
 * it in from the left, and hides it after six seconds.
 */
using UnityEngine;

public class Animator4 : MonoBehaviour {
	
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
		
		// At 60 frames per second each frame adds about 1/60, so about 360 shown frames reach
		// this; timer then restarts at 0 for the next message.
		if(timer >= 6) { textOn = false; guiText.enabled = false; timer = 0;}
	}
}
