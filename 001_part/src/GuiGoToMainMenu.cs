/*
 * Shows a modal dialog that asks whether to leave the current level for the main menu; the static
 * showGUI flag, set by other scripts, opens it. While showGUI is true, OnGUI takes input focus
 * once, hides InGameUI, freezes time and draws the dialog scaled from the design resolution to the
 * screen. It then reads an OK and a Close choice from the mouse, the controller or the keys. OK
 * saves the game model, runs PrepareLinkLeveltoMenu to reset static level state and destroy tagged
 * objects, then loads the LinkLeveltoMenu scene; Close hands over to GunMenuGUI. Once showGUI is
 * false, the next OnGUI releases focus.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class GuiGoToMainMenu : MonoBehaviour
{
	/// <summary>
	/// Static, so any script can open or close the dialog; OnGUI reads it every frame and clears it
	/// when either button is chosen.
	/// </summary>
	[NonSerialized]
	public static bool showGUI;

	/// <summary>
	/// Overwritten with the real screen size on every OnGUI; it holds the design width only until
	/// the first OnGUI.
	/// </summary>
	[NonSerialized]
	public static float sWidth = Scaling.originalWidth;

	[NonSerialized]
	public static float sHeight = Scaling.originalHeight;

	/// <summary>
	/// Applied to GUI.depth at the start of each OnGUI.
	/// </summary>
	[NonSerialized]
	public static int guiDepth = 8;

	/// <summary>
	/// These rectangles are in design-resolution units, and the scale matrix set in OnGUI maps them
	/// to the screen; on a screen twice the design width, x 195 lands at 390 pixels.
	/// </summary>
	[NonSerialized]
	private static Rect rectA1 = new Rect((float)195, (float)330, (float)135, (float)77);

	[NonSerialized]
	private static Rect rectB2 = new Rect((float)610, (float)330, (float)135, (float)77);

	/// <summary>
	/// Drawn as the background box, covering the whole design area.
	/// </summary>
	public Texture2D launcherUpgrade1;

	public GUISkin menuSkin;

	/// <summary>
	/// Overwritten by each tagDestroyerFunction call, so it holds only the objects found for the
	/// last tag searched.
	/// </summary>
	public GameObject[] gameObjects;

	private Vector3 scale;

	private tInput myInput;

	/// <summary>
	/// True while this dialog holds input focus; it keeps SetFocus and UnsetFocus paired so that
	/// each runs once per opening.
	/// </summary>
	private bool hasFocus;

	/// <summary>
	/// True when OK is selected and false when Close is; set back to true each time the dialog
	/// gains focus.
	/// </summary>
	private bool defaultButtonSelected = true;

	/// <summary>
	/// Recomputed on every OnGUI while the dialog is shown and acted on in the same call.
	/// </summary>
	private bool pressedA1;

	private bool pressedB2;

	/// <summary>
	/// Registers this instance in HealthAmountCounting so other code can reach it; OnDestroy clears
	/// that reference again.
	/// </summary>
	public virtual void Awake()
	{
		myInput = tInput.Instance;
		HealthAmountCounting.guiGoToMainMenu = this;
	}

	public virtual void OnDestroy()
	{
		// If the object is destroyed while the dialog is open, focus is released here so that
		// input is not left held by a destroyed object.
		if (hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
		HealthAmountCounting.guiGoToMainMenu = (GuiGoToMainMenu)null;
	}

	/// <summary>
	/// Finds every active object with the given tag, destroys its NJGMapItem component if it has
	/// one, then destroys the object. An empty result does nothing, and Unity throws if the tag is
	/// not defined in the project.
	/// </summary>
	public virtual void tagDestroyerFunction(string tag)
	{
		gameObjects = GameObject.FindGameObjectsWithTag(tag);
		for (int i = 0; i < global::UnityScript.Lang.Extensions.get_length((Array)((Array)gameObjects)); i++)
		{
			GameObject go = gameObjects[i];
			{
				NJGMapItem component = (NJGMapItem)((GameObject)go).GetComponent(typeof(NJGMapItem));
				if (component != null)
				{
					UnityEngine.Object.Destroy(component);
				}
				UnityEngine.Object.Destroy(go);
			}
		}
	}

	private void handleArrowKeys()
	{
		// A result of KeyCode.None leaves the selection as it is and plays no beep.
		KeyCode pressDirKey = myInput.OnGUIDirectionKey(this);
		if (pressDirKey != KeyCode.None)
		{
			MenuBeep.PlayMenuBeep();
			// With only two buttons, each arrow key flips the selection: Right from OK moves to
			// Close, and a second press returns to OK. Any other key code beeps without changing
			// the selection.
			switch (pressDirKey)
			{
				case KeyCode.RightArrow:
					defaultButtonSelected = !defaultButtonSelected;
					break;
				case KeyCode.LeftArrow:
					defaultButtonSelected = !defaultButtonSelected;
					break;
				case KeyCode.UpArrow:
					defaultButtonSelected = !defaultButtonSelected;
					break;
				case KeyCode.DownArrow:
					defaultButtonSelected = !defaultButtonSelected;
					break;
			}
		}
	}

	public virtual void OnGUI()
	{
		GuiGoToMainMenu guiGoToMainMenu = this;
		GUI.depth = guiDepth;
		sWidth = (float)Screen.width;
		sHeight = (float)Screen.height;
		// Maps the design resolution onto the screen; for example, a screen twice the design width
		// and height gives a scale of (2, 2, 1).
		scale.x = sWidth / (Scaling.originalWidth);
		scale.y = sHeight / (Scaling.originalHeight);
		scale.z = 1;
		// The previous matrix is saved here and restored at the end, so other GUI scripts keep
		// their own scaling.
		Matrix4x4 matrix4x = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if (showGUI)
		{
			// Runs once per opening: it takes input focus and selects OK by default.
			if (!hasFocus)
			{
				myInput.SetFocus(this);
				hasFocus = true;
				OG.RESET_GUIDES();
				defaultButtonSelected = true;
			}
			// turn off normal gui
			InGameUI.showGUI = false;
			// Pauses the game while the dialog is up; PrepareLinkLeveltoMenu sets timeScale back
			// to 1 on the way to the menu.
			Time.timeScale = 0;
			GUI.skin = menuSkin;
			GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(launcherUpgrade1));
			GUI.Label(new Rect((float)190, (float)100, (float)960, (float)200), Localizer.Get("disp.tomenu"));
			// Arrow navigation is read only when a controller is present; without one, the buttons
			// are clicked directly.
			if (tInput.hasController)
				guiGoToMainMenu.handleArrowKeys();
			// Both buttons are drawn in either branch; the selection decides which one gets true
			// as the third argument and which inputs count as a press for each.
			if (defaultButtonSelected)
			{
				OG.RESET_GUIDES();
				guiGoToMainMenu = this;
				// With OK selected, OK counts as pressed from its DONE_BUTTON result or from the
				// A1 face button.
				bool flag = OG.DONE_BUTTON(rectA1, (Texture)null, true);
				if (!flag)
				{
					flag = myInput.GetFaceButtonA1(this);
				}
				guiGoToMainMenu.pressedA1 = flag;
				guiGoToMainMenu = this;
				// Close counts as pressed from its BACK_BUTTON result, from B2, or from
				// escape/select.
				bool flag3 = OG.BACK_BUTTON(rectB2, (Texture)null, false);
				if (!flag3)
				{
					flag3 = myInput.GetFaceButtonB2(this);
				}
				if (!flag3)
				{
					flag3 = myInput.GetEscapeOrSelectButton(this);
				}
				guiGoToMainMenu.pressedB2 = flag3;
			}
			else
			{
				// With Close selected, A1 also counts toward Close, so the confirm button always
				// acts on the selected item; OK then responds only to its own DONE_BUTTON result.
				OG.SET_GUIDES_SELECTION_ONLY();
				pressedA1 = OG.DONE_BUTTON(rectA1, (Texture)null, false);
				guiGoToMainMenu = this;
				bool flag4 = OG.BACK_BUTTON(rectB2, (Texture)null, true);
				if (!flag4)
				{
					flag4 = myInput.GetFaceButtonA1(this);
				}
				if (!flag4)
				{
					flag4 = myInput.GetFaceButtonB2(this);
				}
				if (!flag4)
				{
					flag4 = myInput.GetEscapeOrSelectButton(this);
				}
				guiGoToMainMenu.pressedB2 = flag4;
			}
			// The order matters: save first, reset static state, then start the scene load.
			// Clearing showGUI lets the focus release at the end of this method run on the same
			// frame.
			if (pressedA1)
			{
				MenuBeep.PlayMenuBeep();
				GameModel.SaveGameModel();
				PrepareLinkLeveltoMenu();
				Application.LoadLevel("LinkLeveltoMenu");
				showGUI = false;
				EveryPlayManager.StopRecording();
			}
			// The labels are drawn after the press handling, on the same rectangles as the
			// buttons.
			OG.CENTERED_LABEL(rectA1, Localizer.Get("button.ok"));
			// Close hands control to the gun menu by setting its showGUI, then closes this dialog.
			if (pressedB2)
			{
				MenuBeep.PlayMenuBeep();
				GunMenuGUI.showGUI = true;
				showGUI = false;
			}
			OG.CENTERED_LABEL(rectB2, Localizer.Get("menu.close"));
		}
		// Runs on the frame when either choice clears showGUI, or on a later frame if another
		// script cleared it, so focus is released exactly once.
		if ((!showGUI) && hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
			OG.RESET_GUIDES();
		}
		GUI.matrix = matrix4x;
	}

	/// <summary>
	/// Resets static state that would otherwise carry over into the menu scene, since static fields
	/// survive a scene load. It clears the challenge, boss, turret, code-key, mission-text and
	/// level-loading flags and zeroes the node and generator blast counts. It sets the turrets'
	/// level-end flags and the loading screen and menu flags to true, and destroys objects tagged
	/// Enemy, SilentMech01 and SilentMech02.
	/// </summary>
	public virtual void PrepareLinkLeveltoMenu()
	{
		HealthAmountCounting.enteredLevelChallenge = false;
		// Undoes the pause set in OnGUI, so the next scene runs at normal speed.
		Time.timeScale = 1;
		// This flag is raised before the destroy calls below, so it is already true when those
		// objects go.
		ObjectActivationObjectActivationEmpty.objectActivationEmptyDestroying = true;
		tagDestroyerFunction("Enemy");
		tagDestroyerFunction("SilentMech01");
		tagDestroyerFunction("SilentMech02");
		ObjectActivationLinkLeveltoMenu.LoadLinkLevelToMenuObjects = true;
		GameModel.GetInstance().NodeBlastAmount = 0;
		ActivateFinalBoss.finalBossActive = false;
		ObjectActivationBossMechChilds.LoadBossMechChilds = false;
		MainMenuOptions.showGUI = false;
		MainMenuAbout.showGUI = false;
		StoryGUIlvlScrapGuide.showGUI = false;
		StoryGUIlvlUpgradeGuide.showGUI = false;
		StoryGUIlvlControlGuide.showGUI = false;
		ElevatorWaypoints.haveCodeKey = false;
		MissionInfoTextActivation.LoadMissionInfoText = false;
		ElevatorWaypoints.haveCodeKey = false;
		ObjectActivationTurret01.Turret01Active = false;
		ObjectActivationTurret01.TurretTimerActivated = false;
		ObjectActivationTurret01.playerReachedLevelEnd = true;
		ObjectActivationTurret02.Turret02Active = false;
		ObjectActivationTurret02.TurretTimerActivated = false;
		ObjectActivationTurret02.playerReachedLevel03End = true;
		Player_Collisions_Level3.haveCodeKey = false;
		Level03DoorCrash.haveCodeKey = false;
		ObjectActivationTurret03.Turret03Active = false;
		ObjectActivationTurret03.TurretTimerActivated = false;
		ObjectActivationTurret03.playerReachedLevelEnd = true;
		GameModel.GetInstance().GeneratorBlastAmount = 0;
		X.isGunSelected = false;
		X.isGunSelected = false;
		X.isGunSelected = false;
		// Turns on the general loading screen and turns off the go-to-level one for the coming
		// scene change.
		LoadingScreen.showGUI = true;
		LoadingScreenGoToLevel.showGUI = false;
		MainMenuRotatingMech.ShowMainButtons = true;
		// One of the few flags set to true here; the level object loading flags that follow are
		// all cleared.
		Player_Collisions.MenuLoadObjects00 = true;
		ObjectActivation.LoadObjects00 = false;
		ObjectActivation1.LoadObjects01 = false;
		ObjectActivation3.LoadObjects03 = false;
		ObjectActivation01Props.LoadObjects01AmHealth = false;
		ObjectActivation01Props2.LoadObjects01AmHealth2 = false;
		// lvl2 objects 00
		ObjectActivation2.lvl2LoadObjects00 = false;
		ObjectActivation02Props.LoadObjects02AmHealth = false;
		ObjectActivation4.lvl2LoadObjects04 = false;
		// lvl03
		ObjectActivationLevel03.LoadObjects00Lvl03 = false;
		ObjectActivationlvl03Props.LoadObjectsLvl03AmHealth = false;
		//lvl04
		ObjectActivationLevel04.LoadObjects00Lvl04 = false;
		ObjectActivationlvl04Props.LoadObjectsLvl04AmHealth = false;
		// boss mech
		ObjectActivationBossMech.BossMechActive = false;
		ObjectActivationBossMech2.BossMech2Active = false;
		// lvl01 env
		ObjectActivationLevel01EnvMainWalls.LoadObjectsLevel01Enviro00 = false;
		ObjectActivationLevel01EnvSubWalls.LoadObjectsLevel01EnviroSub00 = false;
		ObjectActivationLevel01EnvFloorRoof.LoadObjectsLevel01FloorRoof00 = false;
		ObjectActivationLevel01EnvColliderWalls.LoadColliderWallsEnviro00 = false;
		// lvl02 env
		ObjectActivationLevel02EnvMainWalls.LoadObjectsLevel02Enviro00 = false;
		ObjectActivationLevel02EnvSubWalls.LoadObjectsLevel02EnviroSub00 = false;
		ObjectActivationLevel02EnvColliderWalls.LoadColliderWalls2Enviro02 = false;
		// lvl03 env
		ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = false;
		ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro02 = false;
		ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = false;
		ObjectActivationLevel03EnvFloor.LoadObjectsLevel03Floor = false;
		ObjectActivationLevel03EnvColliderWalls.LoadColliderWallsEnviroLevel03 = false;
		// lvl04 env
		ObjectActivationLevel04EnvMainWalls.LoadObjectsLevel04Enviro00 = false;
		ObjectActivationLevel04EnvMainWalls.LoadObjectsLevel04Enviro02 = false;
		ObjectActivationLevel04EnvSubWalls.LoadObjectsLevel04EnviroSub00 = false;
		ObjectActivationLevel04EnvFloor.LoadObjectsLevel04Floor = false;
		ObjectActivationLevel04EnvColliderWalls.LoadColliderWallsEnviroLevel04 = false;
		// lvl06 env
		ObjectActivationLevel06EnvMainWalls.LoadObjectsLevel06Enviro00 = false;
		ObjectActivationLevel06EnvFloor.LoadObjectsLevel06Floor = false;
		ObjectActivationlvl06Props.LoadObjectsLvl06AmHealth = false;
		// enemy mechs
		ObjectActivationEnemyMech1.Mech01Active = false;
		ObjectActivationEnemyMech2.Mech02Active = false;
		ObjectActivationEnemyMech3.Mech03Active = false;
		ObjectActivationEnemyMech4.Mech04Active = false;
		ObjectActivationEnemyMech5.Mech05Active = false;
		ObjectActivationEnemyMech6.Mech06Active = false;
		ObjectActivationEnemyMech7.Mech07Active = false;
		ObjectActivationEnemyMech8.Mech08Active = false;
		ObjectActivationEnemyMech9.Mech09Active = false;
		ObjectActivationEnemyMech10.Mech10Active = false;
		ObjectActivationEnemyMech11.Mech11Active = false;
		ObjectActivationEnemyMech12.Mech12Active = false;
		ObjectActivationEnemyMech13.Mech13Active = false;
		ObjectActivationEnemyMech14.Mech14Active = false;
		ObjectActivationEnemyMech15.Mech15Active = false;
		ObjectActivationEnemyMech16.Mech16Active = false;
		ObjectActivationEnemyMech17.Mech17Active = false;
		// practice level
		ObjectActivationPractice.LoadObjects00 = false;
		ObjectActivationLevelPracticeEnvColliderWalls.LoadColliderWalls = false;
		DetonatorInstantiation.beenBlasted = false;
		DetonatorInstantiation1.beenBlasted1 = false;
		DetonatorInstantiation1.enemyBeenBlasted1 = false;
		HealthAmountCounting.GameOver = false;
		ExplodeEnemiesLevel06BossMech01.BossLevel06Died = false;
		ExplodeFinalBossEnemies.BossChild01Died = false;
		ExplodeFinalBossEnemies1.BossChild02Died = false;
		ExplodeFinalBossEnemies2.BossChild03Died = false;
		// link level to challenge
		ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = false;
		LevelEndScreen.TrainingLevelPassed = false;
	}
}
