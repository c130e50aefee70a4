/*
 * Draws the controls help screen and returns to MainMenuOptions when it is dismissed. When the
 * screen gains focus, OnGUI chooses between the touch and console layouts from GameModel's
 * UseConsoleControls. It then calls the static ShowGontrolGUI to draw the background and localized
 * labels. The back button, A1, B2 or escape/select hides this screen and sets
 * MainMenuOptions.showGUI. Awake sets Instance and OnDestroy clears it, so it refers to the live
 * object only while that object exists.
 */
using UnityEngine;

public class StoryGUIlvlControlGuide : MonoBehaviour {

	/// <summary>
	/// Copied into GUI.depth at the start of each OnGUI and then reset to 0, so a value set from
	/// outside applies to a single GUI call.
	/// </summary>
	public static int guiDepth ;
	
	
	
	public GUISkin menuSkin;
	
	// Parallax textures:
	public Texture2D launcherUpgrade1,
	launcherUpgrade2,
	BackgroundConsoleCntrl;


	
	public Texture FireButtonDefault,
		FireButtonChinese,
		FireButtonTaiwan;
	
	
	// Global GUI data:
	static public bool showGUI = false;
	
	/// <summary>
	/// Read only when focus is taken, so the layout stays fixed while the screen is open and is
	/// read again the next time it is shown.
	/// </summary>
	private bool showStrafingImages;

	private Vector3  scale = new Vector3();
	
	
	static public float sWidth = Scaling.originalWidth;	
	static public float sHeight =Scaling.originalHeight;


	tInput myInput;
	bool hasFocus = false;
	public static StoryGUIlvlControlGuide Instance;
	
	public void  Awake (){
		Instance = this;
		myInput = tInput.Instance;
	}
	public void  OnDestroy (){
		if (hasFocus){
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
		
		Instance = null;
	}
	
	/// <summary>
	/// Static and shared with ShowGontrolGUI: 50 while ads are visible, otherwise 0.
	/// </summary>
	static int textOffset = 0 ;
	public void  OnGUI ()
	{
		GUI.depth = guiDepth;
		guiDepth = 0;
		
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

			GUI.skin = menuSkin ;
			
			if (hasFocus == false)
			{						
				
				myInput.SetFocus(this);
				hasFocus = true;
				
				// True means touch controls, which get the classic layout with strafe and tilt
				// labels.
				showStrafingImages = !GameModel.GetInstance().UseConsoleControls();
				if (A.Log) Debug.Log("StoryGUIlvlControlGuide.showStrafingImages=" + showStrafingImages);
				
			}
			
			ShowGontrolGUI(showStrafingImages, 
							launcherUpgrade1, 
							launcherUpgrade2, 
							BackgroundConsoleCntrl, 
							FireButtonDefault, 
							FireButtonChinese, 
							FireButtonTaiwan);

			
			// The back button is passed a null texture; any of the four inputs closes the screen
			// and reopens the options menu.
			if(OG.BACK_BUTTON_SOLO(new Rect(796,  507, 128, 128), null) || myInput.GetFaceButtonA1(this) || myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this))
			{
				
                MenuBeep.PlayMenuBeep();
				showGUI = false;
				MainMenuOptions.showGUI = true;
			}
			OG.CENTERED_LABEL(Localizer.Get("button.done"));
			
		}
		
		if( !showGUI && hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
		
		// Restore GUI matrix
		GUI.matrix = svMat;
		
	}
	
	/// <summary>
	/// Static and takes its textures as parameters, so it can draw without an instance. The touch
	/// layout uses androidBackground on Android and iphoneBackground on other platforms; the
	/// console layout uses consoleControlBackground.
	/// </summary>
	public static void  ShowGontrolGUI (bool classicStyle , 
	                                    Texture2D androidBackground ,
	                                    Texture2D iphoneBackground , 
	                                    Texture2D consoleControlBackground , 
	                                    Texture FireButtonDefault ,
	                                    Texture FireButtonChinese ,
	                                    Texture FireButtonTaiwan )

	{
	
		int tempTextOffset;
		// Shifts the layout down 50 reference pixels while an ad is showing: the controls title
		// moves from y 20 to y 70.
		if(AdsManager.IsAdsVisible()) {
			tempTextOffset = 50;
		}else{
			tempTextOffset = 0;
		}	
		
		
		if (textOffset != tempTextOffset) textOffset = tempTextOffset ;

            
		
			 // First background layer, set boxes with the horizontal textures, set position textures and first color gui
		if (classicStyle )
		{
			if(Application.platform == RuntimePlatform.Android) {
				GUI.Box(new Rect(0,
						textOffset,
						Scaling.originalWidth, 
						Scaling.originalHeight),
						new GUIContent(androidBackground));
				
			}else{
				GUI.Box(new Rect(0,
						textOffset,
						Scaling.originalWidth, 
						Scaling.originalHeight),
						new GUIContent(iphoneBackground));
				
			}
			
		}else
		{
			
			        // The console background ignores textOffset and stays at y 0.
			        GUI.Box(new Rect(0,
			                         0,
			                         Scaling.originalWidth, 
			                         Scaling.originalHeight),
			                         new GUIContent(consoleControlBackground));

		}


		
				
			// Labels
		GUI.Label(new Rect(46,  20 + textOffset , 500 , 200), Localizer.Get("menu.controls"));
		
		if (classicStyle)
		{
			

			GUI.Label(new Rect(46,  45 + textOffset , 500, 200), Localizer.Get("button.control.classic"));		
			GUI.Label(new Rect(210,  87 + textOffset , 200, 200), Localizer.Get("menu.move"));
			GUI.Label(new Rect(686, 87 + textOffset, 500, 200), Localizer.Get("menu.fire"));
			GUI.Label(new Rect(700, 130 + textOffset, 500, 200), Localizer.Get("menu.hold"));		

			GUI.Label(new Rect(200, 350 + textOffset, 200, 200), Localizer.Get("menu.strafe"));
			GUI.Label(new Rect(620, 350 + textOffset, 200, 200), Localizer.Get("menu.strafe2"));
			GUI.Label(new Rect(300, 500 + textOffset, 500, 500), Localizer.Get("menu.tilting"));
		}else
		{

			GUI.Label(new Rect(46,  45 + textOffset , 500 , 200), Localizer.Get("button.control.console"));		
			// Apart from the two header labels, console labels use fixed positions with no ad
			// offset.
			GUI.Label(new Rect(130,  360 , 200 , 200), Localizer.Get("menu.move"));
			GUI.Label(new Rect(750,  460 , 200 , 200), Localizer.Get("menu.move"));
			GUI.Label(new Rect(700, 230 , 500 , 200), Localizer.Get("menu.fire"));
			GUI.Label(new Rect(700, 260 , 500 , 200), Localizer.Get("menu.hold"));		
			

			// The fire-button image depends on language: only Chinese.zh-CN gets
			// FireButtonChinese, and every other language gets FireButtonDefault.
			GUI.Label(new Rect(710, 340 , 90 , 90 ),  (Localizer.currentLanguage == "Chinese.zh-CN" ? FireButtonChinese : FireButtonDefault));		

		}



	}

}
