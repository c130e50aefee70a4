/*
 * Shows the intro panel when the challenge level starts and, on its forward button or A1 face
 * button, hands control back to the in-game HUD. Start forces the panel visible, marks the
 * challenge as the entered level with all six enteredLevel flags false, and hides NGUI. The press
 * switches HUD flags on, hides this panel and shows NGUI again. Focus is taken while visible and
 * released in the same OnGUI call that closes the panel, or in OnDestroy.
 */
using UnityEngine;

public class StoryGUIlvlChallengeStart : MonoBehaviour {

		// Background texture:
	public Texture	forwardBtnTexture;
	public GUISkin menuSkin;
	
	
	
	// Parallax textures:
	public Texture2D launcherUpgrade1;	
	

	
	public AudioClip beep;
	
	
	
		// Global GUI data:
	static public bool showGUI = true;


	

	private Vector3  scale = new Vector3();
	
	
	static public float sWidth = Scaling.originalWidth;	
	static public float sHeight =Scaling.originalHeight;
	
	tInput myInput;
	bool hasFocus = false;
	public void  Awake (){
		myInput = tInput.Instance;
	}
	public void  OnDestroy (){
		if (hasFocus){
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
	}
	public void  Start (){
		// showGUI is static, so this re-shows the panel even if an earlier challenge run left it
		// false.
		showGUI = true ;
		
		LoadingScreen.showGUI = false;
		
		HealthAmountCounting.enteredLevelChallenge = true ;
		
			HealthAmountCounting.enteredLevel00 = false ;
			HealthAmountCounting.enteredLevel01 = false ;
			HealthAmountCounting.enteredLevel02 = false ;
			HealthAmountCounting.enteredLevel03 = false ;
			HealthAmountCounting.enteredLevel04 = false;
			HealthAmountCounting.enteredLevel05 = false;
			
		TGEventProxy.HideNGUI(this);
	}
	public void  OnGUI ()
	{
		
		
		sWidth = Screen.width;
		sHeight = Screen.height;
		
		// Set GUI scale 
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1.0f;
		
		// Set GUI matrix
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);

	

		

		if(showGUI)
		{
			
			GUI.skin = menuSkin;
			
		
				
				// First background layer, set boxes with the horizontal textures, set position textures and first color gui
			GUI.Box(new Rect(
				0, 0
				, Scaling.originalWidth, Scaling.originalHeight),
				new GUIContent(launcherUpgrade1));

			if(hasFocus == false){
				myInput.SetFocus(this);
				hasFocus = true;
			}
	
			
			if(OG.DONE_BUTTON_SOLO(new Rect(796,  507, 128, 128), forwardBtnTexture) || myInput.GetFaceButtonA1(this))
			{
				
				MusicManager.PlayOneShot(audio, beep) ;
				
				// Unlike the post-challenge panel, this press does not touch Time.timeScale; it
				// only switches HUD flags on and the link-to-challenge objects off.
				ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = false ;
				
				Turret_script_mechs.TurrentAlive = true ;
				
				MenuButtonPlayingLevels.showMenuButton = true ;
			
				InGameUI.showGUI = true ;
			
				HealthBarGUI.showHealthBar = true ;
				AmmoAmountCounting.showAmmoBar = true ;
				HealthAmountCounting.showHealthBar = true ;
				
				showGUI = false ;
				
				TGEventProxy.ShowNGUI(this);
				
			}
			
			
			
			
		} 
		
		// Placed after the button block so focus is released in the same OnGUI call that cleared
		// showGUI.
		if( !showGUI && hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
		
		
		
		
		// Restore GUI matrix
		GUI.matrix = svMat;
		
	}

}
