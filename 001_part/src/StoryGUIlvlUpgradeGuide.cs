/*
 * Full-screen weapon-upgrade guide drawn with immediate-mode GUI at a fixed design resolution and
 * scaled to the real screen on every OnGUI pass. While the static showGUI flag is set, it takes
 * input focus from tInput and hides the in-game HUD and other menus through their static flags. It
 * also shows scrap totals, localized help text and a store button. The store button passes control
 * to the ExampleMKStore component on the camera, and the back or confirm inputs close the guide
 * and restore the HUD and time scale. Focus is released when the guide is hidden or the object is
 * destroyed.
 */
using UnityEngine;

[System.Serializable]
public class StoryGUIlvlUpgradeGuide : MonoBehaviour
{

	private bool firstTime = true;
	public static float sWidth = Scaling.originalWidth;
	public static float sHeight = Scaling.originalHeight;

	/// <summary>
	/// Applies for one OnGUI pass only: it is copied to GUI.depth and then reset to 0, so another
	/// script must set it again before each pass to keep a different depth.
	/// </summary>
	public static int guiDepth;

	private Vector3 scale;
	public GUISkin menuSkin;

	public static bool showGUI;

	public Texture2D launcherUpgrade1;				
	public Texture MechanicalScrapIcon;	
	public Texture ElectricalScrapIcon;	
	public Texture StorebtnTexture ;
	private tInput myInput;
	private bool hasFocus; 

	public virtual  void Awake (){
		myInput = tInput.Instance;	
	}


	public virtual  void OnDestroy (){
		if (hasFocus) {
			myInput.UnsetFocus (this);
			hasFocus = false;
		}
	}

	/// <summary>
	/// Besides setting visibility, clears the store's message target if it still points here, so
	/// the store stops reporting back to this guide.
	/// </summary>
	public virtual  void SetGunUpgradeGuideVisible ( bool show  ){
		showGUI = show;
		if(Melrotor.GameData.INSTANCE.messageTarget == this){
		Melrotor.GameData.INSTANCE.messageTarget = null;
		}
	}

	public virtual  void OpenStore ()
	{
		Melrotor.GameData.INSTANCE.messageTarget = this;
		GameObject camObj;
		// Uses an object tagged "Camera" if one exists and falls back to "MainCamera"; the store
		// component is looked up on whichever is found.
		if(  GameObject.FindWithTag( "Camera")  ==  null  ){
			camObj = GameObject.FindWithTag("MainCamera");
		} else {
			camObj = GameObject.FindWithTag("Camera");
		}
		Component script = camObj.GetComponent( "ExampleMKStore"  );
		script.SendMessage( "show", true,  SendMessageOptions.DontRequireReceiver  );
		// Tells the store which menu to return to when it closes.
		script.SendMessage( "SetBackMenu", BackMenu.WeaponGuide,  SendMessageOptions.DontRequireReceiver  );

		showGUI = false;
		MainMenuOptions.showGUI = false;
		StoryGUIlvlGamePadGuide.showGUI = false;
	}


	public virtual  void OnGUI (){
		
		GUI.depth = guiDepth;
		guiDepth = 0;
		sWidth     = Screen.width;
		sHeight    = Screen.height;
		// Scale relative to the design size: a screen twice the design width gives scale.x = 2, so
		// every rect below is written in design coordinates.
		scale.x    = sWidth  / Scaling.originalWidth;
		scale.y    = sHeight / Scaling.originalHeight;
		scale.z    = 1;

		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);



		if (showGUI) {
			// Focus is taken once per showing; hasFocus stops SetFocus from being called again on
			// every frame.
			if (!hasFocus) {
				myInput.SetFocus (this);
				hasFocus = true;
			}			
			GUI.skin = menuSkin;
			GUI.Box (new Rect (0,0, Scaling.originalWidth , Scaling.originalHeight), new GUIContent (launcherUpgrade1));	
			MenuButtonPlayingLevels.showMenuButton = false;
			HealthBarGUI.showHealthBar = false;
			AmmoAmountCounting.showAmmoBar = false;
			InGameUI.showGUI = false;
			GunMenuGUI.showGUI = false;
			MainMenuRotatingMech.ShowMainButtons = false;

			GUI.Box (new Rect (870, 15, 64, 64), new GUIContent (ElectricalScrapIcon));
			GUI.Box (new Rect (870, 85, 64, 64), new GUIContent (MechanicalScrapIcon));

			GUI.Label (new Rect (810, 40, 190, 125),   ScrapScoring.getElectricalScrapAmount() );
			GUI.Label (new Rect (810, 112, 190, 125),  ScrapScoring.getMechanicalScrapAmount() );

			if(GUI.Button(new Rect(800,0,160,160), StorebtnTexture)){
				MenuBeep.PlayMenuBeep();
				OpenStore();
			}


			#region shortly explain weapons
			GUI.Label( new Rect( 45 , 25        , 500, 200),Localizer.Get("menu.weaponquick"));
			GUI.Label( new Rect( 45,  92        , 500, 200),Localizer.Get("menu.weapons3"));
			GUI.Label( new Rect( 45,  127        , 500, 800),Localizer.Get("menu.weapons4"));
			// The store text is drawn only when the game is not the premium build.
			if (!BootLoader.IsPremiumGame) {

			GUI.Label( new Rect(530 , 142        , 500, 200),Localizer.Get("menu.thestore"));
			GUI.Label( new Rect(530 , 177        , 500, 200),Localizer.Get("menu.if"));

			}

			GUI.Label( new Rect( 45, 438        , 500, 200),Localizer.Get("menu.repair"));
			GUI.Label( new Rect( 45, 474        , 500, 200),Localizer.Get("menu.scrap9"));

			GUI.Label( new Rect( 380, 590        , 500, 200),Localizer.Get("menu.big"));

			#endregion

			#region scroll for further info
			// The on-screen back button, face button A or B, or escape/select each close the
			// guide.
			if(OG.BACK_BUTTON_SOLO( new Rect( 796 , 507 , 128 , 128 ) , null )
			   || myInput.GetFaceButtonA1(this) || myInput.GetFaceButtonB2(this)  || myInput.GetEscapeOrSelectButton(this)) {
				
				MenuBeep.PlayMenuBeep();
				MenuButtonPlayingLevels.showMenuButton = true;
				HealthBarGUI.showHealthBar = true;
				AmmoAmountCounting.showAmmoBar = true;
				DetonatorInstantiation.DetonatorPossible = true;
				DetonatorInstantiation2.Detonator02Possible = true;
				LoadingScreen.showGUI = false;
				InGameUI.showGUI = true;
				MainMenuOptions.showGUI = true;
				// Sets game time back to normal speed in case it was paused while the guide was
				// open.
				Time.timeScale  = 1;
				showGUI  = false;
				MainMenuOptions.showGUI = true;
			}
			OG.CENTERED_LABEL(Localizer.Get("button.done"));
			#endregion
			}if (  !showGUI  && hasFocus  ){
				myInput.UnsetFocus( this );
				hasFocus = false;
			}
			GUI.matrix = svMat; // restore matrix
}
	public virtual  void  Main (){}
}
