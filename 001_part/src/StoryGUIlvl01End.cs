/*
 * Shows the end-of-level-1 screen when other code sets the static showGUI, which Start resets to
 * false. While it is shown, it freezes Time.timeScale on the first frame, takes input focus, hides
 * the HUD every frame and draws a full-screen image. On the done button or face button A1, it
 * clears the level-1 object and enemy activation statics, marks level 2 as the entered level,
 * restores time and loads the "LinkLevelToChallengelevel" scene. Focus is released once showGUI is
 * false or the component is destroyed.
 */
using UnityEngine;
using System;
using Melrotor;

[System.Serializable]public class StoryGUIlvl01End : MonoBehaviour  {
	
	public AudioClip beep;
	[System.NonSerialized]
	static public bool LightsShutDown = false;
	
	public Texture forwardBtnTexture;
	
	public GameObject MissionTextObject;
	
	public GUISkin menuSkin;
	
	[System.NonSerialized]
	static public bool showGUI = false;
	
	public Texture2D launcherUpgrade1;
	
	
	
	/// <summary>
	/// Overwritten with the real screen size on every OnGUI; the initial value is only the
	/// reference size.
	/// </summary>
	[System.NonSerialized]
	static public float sWidth  = Scaling.originalWidth;
	[System.NonSerialized]
	static public float sHeight = Scaling.originalHeight;
	
	private Vector3 scale;
	private bool firstTime = true;
	private tInput myInput;
	private bool hasFocus = false;
	
	
	public void Awake() {
		myInput = tInput.Instance;
	}
	
	public void OnDestroy()
	{
		//never showed myself or has class has been destroyed and still has focus
		if (hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
	}
	
	public void Start () {
		showGUI         = false;
	}
	
	/// <summary>
	/// The GUI matrix scales reference coordinates to the screen, so rects are written in reference
	/// size; for example, a screen twice as wide as Scaling.originalWidth gives scale.x of 2.
	/// </summary>
	public void OnGUI () {
		sWidth  = Screen.width;
		sHeight = Screen.height;
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		// Saved so the previous matrix can be restored when OnGUI ends, leaving later GUI drawing
		// unscaled by this component.
		Matrix4x4 scaleMatrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		if (showGUI) {
			GUI.skin = menuSkin;
			
			// Time is frozen only once; it stays at 0 until the confirm branch sets it back to 1.
			// Time.timeScale is global, so the loaded scene would otherwise start frozen.
			if (firstTime) {
				firstTime = false;
				Time.timeScale = 0;
			}

			// hasFocus pairs each SetFocus with exactly one UnsetFocus, either below once showGUI
			// is false or in OnDestroy.
			if (!hasFocus)
			{
				myInput.SetFocus(this);
				hasFocus = true;
			}			
			
			
			
			// These statics are set to false on every frame the screen is shown, so the HUD stays
			// hidden even if other code turns it back on.
			MenuButtonPlayingLevels.showMenuButton = false;
			HealthBarGUI.showHealthBar = false;
			AmmoAmountCounting.showAmmoBar = false;
			
			InGameUI.showGUI = false;
			GunMenuGUI.showGUI = false;
			
			GUI.Box (new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(launcherUpgrade1));
			
			if (OG.DONE_BUTTON(new Rect(796, 507, 128, 128), forwardBtnTexture, false) || myInput.GetFaceButtonA1(this)) {
				MusicManager.PlayOneShot(audio, beep);
				// Static fields keep their values across Application.LoadLevel, so the flags set
				// here carry into the loaded scene.
				StoryGUIlvl0.showGUI = false;
				
				LoadingScreen.showGUI = true;
				
				Player_Collisions.MenuLoadObjects00 = true;
				
				MenuButtonPlayingLevels.showMenuButton = false;
				HealthBarGUI.showHealthBar = false;
				AmmoAmountCounting.showAmmoBar = false;
				
				ObjectActivation.LoadObjects00 = false;
				ObjectActivation1.LoadObjects01 = false;
				ObjectActivation3.LoadObjects03 = false;
				
				ObjectActivation01Props.LoadObjects01AmHealth = false;
				ObjectActivation01Props2.LoadObjects01AmHealth2 = false;
				
				ObjectActivationLevel01EnvMainWalls.LoadObjectsLevel01Enviro00 = false;
				ObjectActivationLevel01EnvSubWalls.LoadObjectsLevel01EnviroSub00 = false;
				ObjectActivationLevel01EnvFloorRoof.LoadObjectsLevel01FloorRoof00 = false;
				ObjectActivationLevel01EnvColliderWalls.LoadColliderWallsEnviro00 = false;
				
				ObjectActivationEnemyMech1.Mech01Active = false;
				ObjectActivationEnemyMech2.Mech02Active = false;
				ObjectActivationEnemyMech3.Mech03Active = false;
				ObjectActivationEnemyMech4.Mech04Active = false;
				ObjectActivationEnemyMech5.Mech05Active = false;
				ObjectActivationEnemyMech6.Mech06Active = false;
				
				AmmoAmountCounting.energyCanonText = true;
				
				HealthAmountCounting.enteredLevel00 = false;
				HealthAmountCounting.enteredLevel01 = false;
				// Exactly one of the six enteredLevel flags is true; here it is level 2.
				HealthAmountCounting.enteredLevel02 = true;
				HealthAmountCounting.enteredLevel03 = false;
				HealthAmountCounting.enteredLevel04 = false;
				HealthAmountCounting.enteredLevel05 = false;
				
				LoadingScreen.showGUI = true;
				
				// Clearing showGUI here lets the focus-release block at the end of this same OnGUI
				// call run.
				showGUI = false;
				
				CheckGuns.be();
				
				Destroy(MissionTextObject);
				
				Time.timeScale = 1;
				
				ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = true;
				Application.LoadLevel("LinkLevelToChallengelevel");
			}
		}
		
		//if we do not show GUI for some reason the restore Focus stack
		if (!showGUI && hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
		
		
		
		GUI.matrix = scaleMatrix;
	}
}
