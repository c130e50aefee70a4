/*
 * Shows the shared static message on this object's GUIText while other code has set textOn, then
 * hides it after 3 seconds.
 */
using UnityEngine;
[System.Serializable]
public class TextHints : MonoBehaviour {

	public static bool textOn = true;		
	public static string message;			

    private float timer;

    public TextHints() {
    }

	// Use this for initialization
	public virtual void  Start (){
		timer = 0;
		textOn = false;
		guiText.text = string.Empty;
	}
	
	// Update is called once per frame
	public virtual void  Update (){

		if ( textOn == true ){
			guiText.enabled = true;
			guiText.text = message;
			timer = timer + Time.deltaTime;
			if(Screen.width > 1400){
                GameObject ObjTextHints = GameObject.Find("TextHints");
				ObjTextHints.transform.localScale = ObjTextHints.transform.localScale * 1;
			}
		}
		// The timer advances only while textOn is true, so each hint stays up for about 3 seconds
		// and the reset readies the next one.
		if (timer >= 3){
			textOn = false;
			guiText.enabled = false;
			timer = 0;
		}			
	}
	
	public virtual  void Main (){}
}
