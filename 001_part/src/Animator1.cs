/*
 * Shows the static message in this object's GUIText while the static textOn is true, slides it in
 * from the left, and hides it after six seconds of display.
 */
using UnityEngine;

public class Animator1 : MonoBehaviour {
	
	private Vector3 scale;
	public static string message;
	private float timer = 0;
	public float startPosition = -1;
	public float endPosition = (0.5f);
	public float speed = 1.0f;
	private float StartTime;
	
	public static bool energyCannonOn = true;
	public static float sWidth = Scaling.originalWidth;
	public static float sHeight = Scaling.originalHeight;
	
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
		
		// timer grows only while textOn holds, so this fires after six shown seconds; resetting it
		// gives the next message a full six seconds.
		if(timer >= 6) { textOn = false; guiText.enabled = false; timer = 0; }
	}
}
