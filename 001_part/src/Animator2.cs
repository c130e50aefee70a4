/*
 * Displays the shared static message in a GUIText whenever the static textOn is true, slides it
 * horizontally, and turns it off six seconds later.
 */
using UnityEngine;

public class Animator2 : MonoBehaviour {
	
	public static string message;
	private float timer = 0;
	public float startPosition = -1;
	public float endPosition = (0.5f);
	public float speed = 1.0f;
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

			
			// Lerp clamps its factor to 0..1, so with speed 1 x goes from -1 to 0.5 over the first
			// second after Start and then stays at 0.5.
			transform.position = new Vector3(Mathf.Lerp(startPosition, endPosition, ((Time.time - StartTime) * speed)), transform.position.y, transform.position.z);
		}
		
		if(timer >= 6) { textOn = false; guiText.enabled = false; timer = 0; }
	}
}
