/*
 * Shows a full-screen story panel after the challenge level. When its forward button or the A1
 * face button is pressed, it sends the player to the next link level, chosen by which levels
 * LevelEndScreen reports as passed. OnGUI lays out in a fixed reference resolution scaled to the
 * screen, pauses time the first time the panel appears, and holds tInput focus while visible. The
 * press resumes time. Then, for each matching pair of passed flags, it sets many static flags on
 * other game classes, hides this panel, calls GameModel's StartLevel and loads the matching scene.
 * Awake must run first so myInput is set, and OnDestroy gives back focus if it is still held.
 */
using UnityEngine;

public class StoryGUIlvlChallenge : MonoBehaviour {

		// Background texture:
	public Texture	forwardBtnTexture;
	public GUISkin menuSkin;
	
	
	
	// Parallax textures:
	public Texture2D launcherUpgrade1;	

	
	public AudioClip beep;
	
	
	
		// Global GUI data:
	static public bool showGUI = false;
	/// <summary>
	/// Per instance and never set back to true, so the pause and the LoadingScreen hide happen only
	/// on the first frame the panel is drawn.
	/// </summary>
	bool  firstTime = true;
	
	

	private Vector3  scale = new Vector3();
	
	
	/// <summary>
	/// Overwritten with the real screen size at the start of every OnGUI, so after the first draw
	/// these hold the current Screen.width and Screen.height.
	/// </summary>
	static public float sWidth = Scaling.originalWidth;	
	static public float sHeight =Scaling.originalHeight;
	
	tInput myInput;
	/// <summary>
	/// Pairs SetFocus with UnsetFocus so each is called once per showing, not on every GUI event.
	/// </summary>
	bool hasFocus = false;
	public void  Awake (){
		// Cached here because OnGUI and OnDestroy call it without a null check.
		myInput = tInput.Instance;
	}
	public void  OnDestroy (){
		// Releases focus only if it was taken, so destroying the panel while visible does not
		// leave tInput focused on a dead object.
		if (hasFocus){
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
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

			// Runs once per instance: hides the loading screen and sets Time.timeScale to 0, so
			// the game stands still behind the panel until the button is pressed.
			if (firstTime == true)
			{					
				firstTime = false;
				
				LoadingScreen.showGUI = false ;
				Time.timeScale = 0.0f ;
			}


		// Focus is taken only while the panel is shown; the else branch of showGUI gives it back.
		if(hasFocus == false){
			myInput.SetFocus(this);
			hasFocus = true;
		}
	
			
			// Either the on-screen button at reference rect (796, 507, 128, 128) or tInput's A1
			// face button, queried with this object as focus owner, continues.
			if(OG.DONE_BUTTON(new Rect(796,  507, 128, 128), forwardBtnTexture, false) || myInput.GetFaceButtonA1(this))
			{							
					
				MusicManager.PlayOneShot(audio, beep) ;		
					
				// Time and the loading screen are restored before the level checks, so this
				// happens on every press, even when no block below matches.
				CheckGuns.be() ;		
				LoadingScreen.showGUI = true ;
				Time.timeScale = 1.0f ;
			
				
				// Each destination is a separate if, not else-if. ChallengeLevelPassed plus a
				// level flag picks the scene: TrainingLevelPassed leads to LinkLevel2,
				// Level01Passed to LinkLevel3. If several level flags are true, every matching
				// block runs in turn.
				if (LevelEndScreen.ChallengeLevelPassed == true && LevelEndScreen.TrainingLevelPassed == true)		
				{
					
					LoadingScreen.showGUI = true ;

					
					AmmoAmountCounting.energyCanonText = true ;
					
					
							
					// Each block sets exactly one enteredLevel flag to true, here level 01, to
					// match the link level it loads.
					HealthAmountCounting.enteredLevelChallenge = false ;
					
					HealthAmountCounting.enteredLevel00 = false ;
					HealthAmountCounting.enteredLevel01 = true ;
					HealthAmountCounting.enteredLevel02 = false ;
					HealthAmountCounting.enteredLevel03 = false ;
					HealthAmountCounting.enteredLevel04 = false;
					HealthAmountCounting.enteredLevel05 = false;
					
					
					// These are static fields, which keep their values across
					// Application.LoadLevel, so the flags set here are already in place when the
					// next scene starts.
					ObjectActivation.LoadObjects00 = true ;
					
					ObjectActivationLevel01EnvColliderWalls.LoadColliderWallsEnviro00 = true ;
					ObjectActivationLevel01EnvFloorRoof.LoadObjectsLevel01FloorRoof00 = true ;


					ObjectActivationLevel01EnvMainWalls.LoadObjectsLevel01Enviro00 = true;
					ObjectActivationLevel01EnvSubWalls.LoadObjectsLevel01EnviroSub00 = true ;
					
					
					ObjectActivationEnemyMech5.Mech05Active = true ;
					ObjectActivationEnemyMech6.Mech06Active = true ;
					
					
					ObjectActivation01Props.LoadObjects01AmHealth = true;
					ObjectActivation01Props2.LoadObjects01AmHealth2 = true ;
					
				
					
					
					ObjectActivation1.LoadObjects01 = true ;
					ObjectActivation3.LoadObjects03 = true;
					
					ObjectActivation01Props2.LoadObjects01AmHealth2 = true ;
					ObjectActivation01Props.LoadObjects01AmHealth = true ;
					
					
					
					ObjectActivationEnemyMech1.Mech01Active = true ;
					ObjectActivationEnemyMech2.Mech02Active = true ;
					ObjectActivationEnemyMech3.Mech03Active = true ;
					ObjectActivationEnemyMech4.Mech04Active = true ;
					ObjectActivationEnemyMech5.Mech05Active = true ;
					ObjectActivationEnemyMech6.Mech06Active = true ;
					
					
								
					// The first block turns the menu button, health bar and ammo bar off; the
					// level 03 and level 04 blocks turn them on, and the other two leave them
					// unchanged.
					MenuButtonPlayingLevels.showMenuButton = false ;
					
					
					HealthBarGUI.showHealthBar = false ;
					AmmoAmountCounting.showAmmoBar = false ;
		
					
					
					Player_Collisions.MenuLoadObjects00 = false ;		
					
					
					
					// Resets the blast and game-over flags to false before the next level starts.
					GeneratorDetonatorInstantiation.beenBlasted = false ;
					GeneratorDetonatorInstantiation.enemyBeenBlasted = false ;			
					
					StoryGUIlvl0.showGUI = true ;
					
					
			
					HealthAmountCounting.GameOver = false;
					
					HealthAmountCounting.DetonatorPossible = false ;
					
					StickyBullet.GameOverByStickyBullet = false;
				
					DetonatorInstantiation.beenBlasted = false ;
					
					
					ObjectActivationChallengeLevel.LoadObjects = false ;
					
					ObjectActivationLinkLevel02.LoadLink02Objects = true ;
					
					
					// Clearing the static flag keeps this panel hidden in later scenes until other
					// code sets it again.
					showGUI = false;
					
						// Start the level (to pre-register it as played.
					GameModel.GetInstance().StartLevel();
						// Load the next level
					Application.LoadLevel("LinkLevel2");				
						
					
				}				
				
				
				//level01 CHALLENGE
				//************************************************************
				if (LevelEndScreen.ChallengeLevelPassed == true && LevelEndScreen.Level01Passed == true)		
				{
					
					
					LoadingScreen.showGUI = true ;
					
					
					StoryGUIlvl0.showGUI = true ;
						
	
		
					HealthAmountCounting.enteredLevelChallenge = false ;
					
					HealthAmountCounting.enteredLevel00 = false ;
					HealthAmountCounting.enteredLevel01 = false ;
					// Level 02 destination: only enteredLevel02 is true, and four regular mechs
					// are activated while BossMech2Active is set to false.
					HealthAmountCounting.enteredLevel02 = true ;
					HealthAmountCounting.enteredLevel03 = false ;
					HealthAmountCounting.enteredLevel04 = false;
					HealthAmountCounting.enteredLevel05 = false;
					
					
						
					ObjectActivationLevel02EnvColliderWalls.LoadColliderWalls2Enviro02 = true ;
							
					ObjectActivationLevel02EnvMainWalls.LoadObjectsLevel02Enviro00 = true ;
					
					ObjectActivationLevel02EnvSubWalls.LoadObjectsLevel02EnviroSub00 = true ;

					ObjectActivation02Props.LoadObjects02AmHealth = true ;

					
					ObjectActivation2.lvl2LoadObjects00 = true ;
	

					ObjectActivation4.lvl2LoadObjects04 = true ;
					
					
					ObjectActivationEnemyMech8.Mech08Active = true ;
					ObjectActivationEnemyMech9.Mech09Active = true ;
					ObjectActivationEnemyMech10.Mech10Active = true ;
					ObjectActivationEnemyMech11.Mech11Active = true ;
					ObjectActivationBossMech2.BossMech2Active = false ;		
					
					Player_Collisions_Level2.Lvl2MenuLoadObjects00 = false ;	

					ElevatorWaypoints.playerOnBoard = false;
					
					HealthAmountCounting.GameOver = false;
				
					HealthAmountCounting.DetonatorPossible = false ;
					
					StickyBullet.GameOverByStickyBullet = false ;
				
					DetonatorInstantiation.beenBlasted = false ;
					DetonatorInstantiation.enemyBeenBlasted = false ;
					
					
					ObjectActivationChallengeLevel.LoadObjects = false ;

					ObjectActivationLinkLevel03.LoadLink03Objects = true ;
					
					showGUI = false;
					
						// Start the level (to pre-register it as played.
					GameModel.GetInstance().StartLevel();
						// Load the next level
					Application.LoadLevel("LinkLevel3");
				
				}
				
				
				//level02 Challenge()
				//**************************************************************
				if (LevelEndScreen.ChallengeLevelPassed == true && LevelEndScreen.Level02Passed == true)		
				{
												
					
					LoadingScreen.showGUI = true ;
					
					
					StoryGUIlvl0.showGUI = true ;
						
	
					HealthAmountCounting.enteredLevelChallenge = false ;
					
					HealthAmountCounting.enteredLevel00 = false ;
					HealthAmountCounting.enteredLevel01 = false ;
					HealthAmountCounting.enteredLevel02 = false ;
					// Level 03 destination: only enteredLevel03 is true; the level 03 environment,
					// props and mechs 12 to 17 are flagged before LinkLevel4 loads.
					HealthAmountCounting.enteredLevel03 = true ;
					HealthAmountCounting.enteredLevel04 = false;
					HealthAmountCounting.enteredLevel05 = false;
					

					
					
					
					Player_Collisions_Level3.Lvl3MenuLoadObjects00 = false ;
				
					
					
					ObjectActivationLevel03EnvColliderWalls.LoadColliderWallsEnviroLevel03 = true ;

					
					ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = true;
					
					ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = true ;
					
					ObjectActivationLevel03EnvFloor.LoadObjectsLevel03Floor = true ;



					ObjectActivationlvl03Props.LoadObjectsLvl03AmHealth = true ;
					
					
				
					ObjectActivationLevel03.LoadObjects00Lvl03 = true ;
					
					
					ObjectActivationEnemyMech12.Mech12Active = true ;
					ObjectActivationEnemyMech13.Mech13Active = true ;
					ObjectActivationEnemyMech14.Mech14Active = true ;
					ObjectActivationEnemyMech15.Mech15Active = true ;
					ObjectActivationEnemyMech16.Mech16Active = true ;
					ObjectActivationEnemyMech17.Mech17Active = true ;
					
					
					Player_Collisions_Level3.Lvl3MenuLoadObjects00 = false ;
			

					
					ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = true;
					ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = true ;
					
					ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro02 = true ;
					
					
					HealthAmountCounting.GameOver = false ;
				
					HealthAmountCounting.DetonatorPossible = false ;
					
					StickyBullet.GameOverByStickyBullet = false ;
					
					DetonatorInstantiation.beenBlasted = false ;
					DetonatorInstantiation.enemyBeenBlasted = false ;
					
						// Load Level 04
					
					ObjectActivationChallengeLevel.LoadObjects = false ;
					
					ObjectActivationLinkLevel04.LoadLink04Objects = true ;
					
					
					showGUI = false;
					
						// Start the level (to pre-register it as played.
					GameModel.GetInstance().StartLevel();
						// Load the next level
					Application.LoadLevel("LinkLevel4");
					

				
				}
				
				
				
				
				//level03 CHALLENGE
				//****************************************
				//Last Completed level03 plays level 04
				if (LevelEndScreen.ChallengeLevelPassed == true && LevelEndScreen.Level03Passed == true)		
				{
					
					LoadingScreen.showGUI = true ;
					
					// Only this block also hides LoadingScreenGoToLevel alongside showing
					// LoadingScreen.
					LoadingScreenGoToLevel.showGUI = false ;
						
	
					HealthAmountCounting.enteredLevelChallenge = false ;
					
					HealthAmountCounting.enteredLevel00 = false ;
					HealthAmountCounting.enteredLevel01 = false ;
					HealthAmountCounting.enteredLevel02 = false ;
					HealthAmountCounting.enteredLevel03 = false ;
					HealthAmountCounting.enteredLevel04 = true;
					HealthAmountCounting.enteredLevel05 = false;
					
					
					StoryGUIlvl0.showGUI = true ;
					
					HealthAmountCounting.GameOver = false ;
				
					HealthAmountCounting.DetonatorPossible = false ;
					
					StickyBullet.GameOverByStickyBullet = false ;
					
					
					DetonatorInstantiation.beenBlasted = false ;
					DetonatorInstantiation.enemyBeenBlasted = false ;
					
					
					
					
					Player_Collisions_Level4.Lvl4MenuLoadObjects00 = false ;
					
					
					// Sets the turret flags to true so the level 04 turrets start in their active
					// state.
					ExplodeTurrent01.TurrentAlive = true ;
					ObjectActivationTurret03.Turret03Active = true ;
					
					
					ObjectActivationLevel04EnvColliderWalls.LoadColliderWallsEnviroLevel04 = true ;
										
					ObjectActivationLevel04EnvMainWalls.LoadObjectsLevel04Enviro00 = true ;
						
					ObjectActivationLevel04EnvSubWalls.LoadObjectsLevel04EnviroSub00 = true ;

					ObjectActivationLevel04EnvFloor.LoadObjectsLevel04Floor = true ;
					
					
					
					MenuButtonPlayingLevels.showMenuButton = true ;
					
					
					HealthBarGUI.showHealthBar = true ;
					AmmoAmountCounting.showAmmoBar = true ;
					
					
					
					ObjectActivationlvl04Props.LoadObjectsLvl04AmHealth = true ;
					
					
						
					ObjectActivationLevel04.LoadObjects00Lvl04 = true ;	
					
				
					ObjectActivationEnemyMech12.Mech12Active = true ;
					ObjectActivationEnemyMech13.Mech13Active = true ;
					ObjectActivationEnemyMech14.Mech14Active = true ;
					ObjectActivationEnemyMech15.Mech15Active = true ;
					ObjectActivationEnemyMech16.Mech16Active = true ;
					ObjectActivationEnemyMech17.Mech17Active = true ;
					
					
					Player_Collisions_Level4.Lvl4MenuLoadObjects00 = false ;
			

						// Load Level 05
					
					ObjectActivationChallengeLevel.LoadObjects = false ;
					
					ObjectActivationLinkLevel05.LoadLink05Objects = true ;
					
					
					showGUI = false;
					Debug.Log ("Starting level");
						// Start the level (to pre-register it as played.
					GameModel.GetInstance().StartLevel();
						// Load the next level
					Application.LoadLevel("LinkLevel5");
				}

				
				//level04 challenge
				//**********************************
				if (LevelEndScreen.ChallengeLevelPassed == true && LevelEndScreen.Level04Passed == true)
				{
					
					
					StoryGUIlvl0.showGUI = true ;
					
					LoadingScreen.showGUI = true ;

	

					HealthAmountCounting.enteredLevelChallenge = false ;
					
					HealthAmountCounting.enteredLevel00 = false ;
					HealthAmountCounting.enteredLevel01 = false ;
					HealthAmountCounting.enteredLevel02 = false ;
					HealthAmountCounting.enteredLevel03 = false ;
					HealthAmountCounting.enteredLevel04 = false;
					// Level 04 destination: only enteredLevel05 is true, with the level 06
					// environment and boss flags, and LinkLevel6 is loaded.
					HealthAmountCounting.enteredLevel05 = true;
					
					
					ObjectActivationLevel06EnvColliderWalls.LoadColliderWallsEnviroLevel06 = true ;

						
						
					ObjectActivationLevel06EnvMainWalls.LoadObjectsLevel06Enviro00 = true ;
				 	
					ObjectActivationLevel06EnvFloor.LoadObjectsLevel06Floor = true ;
					
					
					
					ObjectActivationlvl06Props.LoadObjectsLvl06AmHealth = true ;
					
					
					
					MenuButtonPlayingLevels.showMenuButton = true ;
					
					
					HealthBarGUI.showHealthBar = true ;
					AmmoAmountCounting.showAmmoBar = true ;
					
					
					ObjectActivationLevel06Boss.Boss01Active = true ;					
					
					Player_Collisions_Level5.Lvl5MenuLoadObjects00 = false ;

					HealthAmountCounting.GameOver = false;
				
					HealthAmountCounting.DetonatorPossible = false ;
					
					StickyBullet.GameOverByStickyBullet = false ;
					
					
					// The boss and its three child death flags are reset to false before the scene
					// loads.
					ExplodeEnemiesLevel06BossMech01.BossLevel06Died = false ;
					
					ExplodeFinalBossEnemies.BossChild01Died = false ;
					
					
					ExplodeFinalBossEnemies1.BossChild02Died = false ;
					
					
					ExplodeFinalBossEnemies2.BossChild03Died = false ;
					
					
					ObjectActivationChallengeLevel.LoadObjects = false ;
					
					ObjectActivationLinkLevel06.LoadLink06Objects = true ;
					
					
					showGUI = false;
					Debug.Log("StoryGUIlvlChallenge line 973: StartLevel()");
						// Start the level (to pre-register it as played.
					GameModel.GetInstance().StartLevel();
						// Load the next level
					Application.LoadLevel("LinkLevel6");
					
					
				}
				
			}
			
		} 
		
		else 
		{
			
			
			// While hidden, focus is released once so other tInput users can take it.
			if(hasFocus){
				myInput.UnsetFocus(this);
				hasFocus = false;
			}
		
		
		}
		
		
		
		
		// Restore GUI matrix
		GUI.matrix = svMat;
		
	}

}
