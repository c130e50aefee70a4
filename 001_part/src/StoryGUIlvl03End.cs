/*
 * Shows the end-of-level-3 screen with the same structure as the other end screens: time is frozen
 * on the first shown frame, input focus is held and the HUD is hidden while visible. On confirm it
 * sets the main menu's ShowMainButtons and the level-3 menu-load flag. It clears the level-3
 * environment, prop and enemy activation statics, marks level 4 as entered, restores time and
 * loads "LinkLevelToChallengelevel".
 */
using UnityEngine;
using System;
using Melrotor;

[System.Serializable]
public class StoryGUIlvl03End : MonoBehaviour {
	
	public AudioClip beep;
	
	public Texture forwardBtnTexture;
	
	[System.NonSerialized]
	static public bool showGUI = false;
	
	public Texture2D launcherUpgrade1;
	public GUISkin menuSkin;
	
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
	/// Drawing uses reference coordinates scaled to the current screen through GUI.matrix, which is
	/// put back at the end.
	/// </summary>
	public void OnGUI () {
		sWidth  = Screen.width;
		sHeight = Screen.height;
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		Matrix4x4 scaleMatrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		if (showGUI) {
			GUI.skin = menuSkin;
			
			// Time.timeScale stays 0 until confirm, because firstTime prevents this from
			// repeating.
			if (firstTime) {
				firstTime = false;
				Time.timeScale = 0;
			}

			// hasFocus keeps SetFocus and UnsetFocus paired across frames and on destroy.
			if (!hasFocus)
			{
				myInput.SetFocus(this);
				hasFocus = true;
			}
			
			
			MenuButtonPlayingLevels.showMenuButton = false;
			HealthBarGUI.showHealthBar = false;
			AmmoAmountCounting.showAmmoBar = false;
			GUI.Box (new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(launcherUpgrade1));
			
			if (OG.DONE_BUTTON(new Rect(796, 507, 128, 128), forwardBtnTexture, false) 
			    || myInput.GetFaceButtonA1(this)
				) {
				MusicManager.PlayOneShot(audio, beep);
				
				// Static flag read by other code after the scene change; it persists across
				// Application.LoadLevel.
				MainMenuRotatingMech.ShowMainButtons = true;
				
				Player_Collisions_Level3.Lvl3MenuLoadObjects00 = true;
				
				MenuButtonPlayingLevels.showMenuButton = false;
				HealthBarGUI.showHealthBar = false;
				AmmoAmountCounting.showAmmoBar = false;
				
				
				InGameUI.showGUI = false;
				GunMenuGUI.showGUI = false;
				
				ObjectActivationLevel03.LoadObjects00Lvl03 = false;
				
				ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = false;
				ObjectActivationlvl03Props.LoadObjectsLvl03AmHealth = false;
				
				ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro02 = false;
				ObjectActivationLevel03EnvFloor.LoadObjectsLevel03Floor = false;
				ObjectActivationLevel03EnvColliderWalls.LoadColliderWallsEnviroLevel03 = false;
				
				ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = false;
				
				ObjectActivationEnemyMech12.Mech12Active = false;
				ObjectActivationEnemyMech13.Mech13Active = false;
				ObjectActivationEnemyMech14.Mech14Active = false;
				ObjectActivationEnemyMech15.Mech15Active = false;
				ObjectActivationEnemyMech16.Mech16Active = false;
				ObjectActivationEnemyMech17.Mech17Active = false;
				
				LoadingScreen.showGUI = true;
				LoadingScreenGoToLevel.showGUI = false;
				
				HealthAmountCounting.enteredLevel00 = false;
				HealthAmountCounting.enteredLevel01 = false;
				HealthAmountCounting.enteredLevel02 = false;
				HealthAmountCounting.enteredLevel03 = false;
				// Only enteredLevel04 is true among the six flags.
				HealthAmountCounting.enteredLevel04 = true;
				HealthAmountCounting.enteredLevel05 = false;
				
				// With showGUI false, the block after this branch releases input focus in this
				// same call.
				showGUI = false;
				
				CheckGuns.be();
				
				ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = true;
				// Time is restored before loading so the next scene does not start frozen.
				Time.timeScale = 1;
				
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
