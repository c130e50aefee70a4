/*
 * Shows the end-of-level-2 screen in the same way as the level-1 end screen. It freezes time on
 * the first shown frame, holds input focus and hides the HUD while visible. On confirm it turns
 * off the level-2 object, enemy, boss and turret activation statics and the other story screens'
 * showGUI flags. It marks level 3 as entered, restores Time.timeScale and loads
 * "LinkLevelToChallengelevel".
 */
using UnityEngine;
using System;
using Melrotor;

[System.Serializable]
public class StoryGUIlvl02End : MonoBehaviour {
	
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
	/// Reference-sized rects are scaled by the ratio of screen size to Scaling.originalWidth and
	/// originalHeight; the old matrix is restored when the call ends.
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
			
			// Time stays frozen from the first shown frame until the confirm branch restores it.
			if (firstTime) {
				firstTime = false;
				Time.timeScale = 0;
			}

			// Focus is held only while showGUI is true and is released below or in OnDestroy.
			if (!hasFocus)
			{
				myInput.SetFocus(this);
				hasFocus = true;
			}
			
			
			// HUD statics are cleared on every frame the screen is shown, not only the first.
			MenuButtonPlayingLevels.showMenuButton = false;
			HealthBarGUI.showHealthBar = false;
			AmmoAmountCounting.showAmmoBar = false;
			GUI.Box (new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(launcherUpgrade1));
			
			if (OG.DONE_BUTTON(new Rect(796, 507, 128, 128), forwardBtnTexture, false) 
			    || myInput.GetFaceButtonA1(this)
				)
			{
				MusicManager.PlayOneShot(audio, beep);
				
				MenuButtonPlayingLevels.showMenuButton = false;
				HealthBarGUI.showHealthBar = false;
				AmmoAmountCounting.showAmmoBar = false;
				
				
				InGameUI.showGUI = false;
				GunMenuGUI.showGUI = false;
				
				ObjectActivation2.lvl2LoadObjects00 = false;
				ObjectActivation4.lvl2LoadObjects04 = false;
				
				ObjectActivation02Props.LoadObjects02AmHealth = false;
				
				// These statics persist across the scene load, so the loaded scene sees level-2
				// objects disabled and the level-2 menu-load flag set.
				Player_Collisions_Level2.Lvl2MenuLoadObjects00 = true;
				
				LoadingScreen.showGUI = true;
				LoadingScreenGoToLevel.showGUI = false;
				
				ObjectActivationLevel02EnvColliderWalls.LoadColliderWalls2Enviro02 = false;
				
				ObjectActivationLevel02EnvMainWalls.LoadObjectsLevel02Enviro00 = false;
				ObjectActivationLevel02EnvSubWalls.LoadObjectsLevel02EnviroSub00 = false;
				
				ObjectActivationEnemyMech8.Mech08Active = false;
				ObjectActivationEnemyMech9.Mech09Active = false;
				ObjectActivationEnemyMech10.Mech10Active = false;
				ObjectActivationEnemyMech11.Mech11Active = false;
				
				ObjectActivationBossMech.BossMechActive = false;
				ObjectActivationBossMech2.BossMech2Active = false;
				
				ObjectActivationTurret02.Turret02Active = false;
				ObjectActivationTurret02.TurretTimerActivated = false;
				
				StoryGUIlvl0.showGUI = false;
				
				StoryGUIlvl0.showGUI = false;
				StoryGUIlvl01End.showGUI = false;
				
				AmmoAmountCounting.energyCanonText = true;
				
				HealthAmountCounting.enteredLevel00 = false;
				HealthAmountCounting.enteredLevel01 = false;
				HealthAmountCounting.enteredLevel02 = false;
				// Only enteredLevel03 is true among the six flags.
				HealthAmountCounting.enteredLevel03 = true;
				HealthAmountCounting.enteredLevel04 = false;
				HealthAmountCounting.enteredLevel05 = false;
				
				
				CheckGuns.be();
				
				ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = true;
				// The time scale must be reset before the load, because Time.timeScale carries
				// over into the next scene.
				Time.timeScale = 1;
				
				Application.LoadLevel("LinkLevelToChallengelevel");
				
				// Clearing showGUI after the LoadLevel call still lets the focus release at the
				// end of this OnGUI call run.
				showGUI = false;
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
