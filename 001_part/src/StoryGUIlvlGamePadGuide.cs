/*
 * Draws a full-screen gamepad button guide while the static showGUI flag is set, scaling every
 * rect from the reference resolution in Scaling to the current screen. The first OnGUI of each
 * showing takes input focus and checks for a controller, which can switch guideType to 1. doLabels
 * places localized labels at positions reloaded whenever guideType changes. A back button, face
 * button A or B, or escape/select closes the guide. Closing returns to the main options menu, or,
 * when trainingLevel was set by StoryGUIlvlPractice2, may show an ad banner and then loads the
 * training level.
 */
using UnityEngine;

[System.Serializable]
public class StoryGUIlvlGamePadGuide : MonoBehaviour
{
	/// <summary>
	/// Applied to GUI.depth at the start of the next OnGUI call and then reset to 0, so a depth set
	/// from outside lasts for one call only.
	/// </summary>
	[System.NonSerialized] public static int guiDepth = 0;
	[System.NonSerialized] public static bool showGUI = false;
	/// <summary>
	/// Set together with showGUI by StoryGUIlvlPractice2 on smart TVs; while true, closing the
	/// guide loads the training level instead of reopening the options menu.
	/// </summary>
	[System.NonSerialized] public static bool trainingLevel = false;

	public GUISkin menuSkin;
	public Texture2D launcherUpgrade0;
	public Texture2D launcherUpgrade1;
	public Texture2D launcherUpgrade2;
	public Texture2D launcherUpgrade3; //launcherUpgrade3 replaces both 1 and 2 on hte others.
	public int guideType = 3; // 0:XBox; 1:PS3; 2:1ab; 3:a1b

	/// <summary>
	/// Starts at -1 so the first doLabels call always loads a layout; any inspector values in the
	/// position fields below are overwritten at that point.
	/// </summary>
	int prevGuideType = -1;
	/// <summary>
	/// Overwritten with the real screen size on every OnGUI call; the initial values only hold
	/// before the first call.
	/// </summary>
	[System.NonSerialized] public static float sWidth = Scaling.originalWidth; // screen width
	[System.NonSerialized] public static float sHeight = Scaling.originalHeight; // screen height
	private Vector3 scale;
	private tInput myInput;
	private bool hasFocus;

	public GUIStyle rightLabelStyle;
	/// <summary>
	/// Label positions in reference-resolution units, because OnGUI scales GUI.matrix before
	/// doLabels draws.
	/// </summary>
	public Vector2 move1;
	public Vector2 menu1;
	public Vector2 fire1;
	public Vector2 fire2;
	public Vector2 store1;
	public Vector2 boost1;
	public Vector2 ammo1;
	public Vector2 health1;
	public Vector2 move2;
	public Vector2 btnY4;
	/// <summary>
	/// Working copies that let guide type 2 swap the store and right-hand move label positions
	/// without changing the stored layout.
	/// </summary>
	Vector2 tempStore1;
	Vector2 tempMove2;

	/// <summary>
	/// Must run inside OnGUI after the scaled matrix is set; all rects are 500x200 at the stored
	/// positions.
	/// </summary>
	public virtual void doLabels () {
		if (guideType == 3) {
			if(prevGuideType != guideType){
				prevGuideType = guideType;
				move1  = new Vector2(30, 155);
				health1= new Vector2(30, 395);
				fire1  = new Vector2(30, 500);
				fire2  = new Vector2(40, 530);
				store1 = new Vector2(420, 35);
				btnY4  = new Vector2(420, 75);
				menu1  = new Vector2(420, 115);
				boost1 = new Vector2(420, 165);
				move2  = new Vector2(420, 240);
				ammo1  = new Vector2(420, 400);
			}

			GUI.Label(new Rect(move1.x, move1.y, 500, 200),Localizer.Get("menu.move"));
			GUI.Label(new Rect(health1.x, health1.y, 500, 200),Localizer.Get("menu.addhealth"));
			GUI.Label(new Rect(fire1.x, fire1.y, 500, 200),Localizer.Get("menu.fire"));
			GUI.Label(new Rect(fire2.x, fire2.y, 500, 200),Localizer.Get("menu.hold"));
			if(!BootLoader.IsPremiumGame)
				GUI.Label(new Rect(store1.x, store1.y, 500, 200),Localizer.Get("menu.store"),rightLabelStyle);
			// Draws a fixed placeholder string rather than localized text.
			GUI.Label(new Rect(btnY4.x, btnY4.y, 500, 200),"---",rightLabelStyle);
			GUI.Label(new Rect(menu1.x, menu1.y, 500, 200),Localizer.Get("button.ingamemenu"),rightLabelStyle);
			GUI.Label(new Rect(boost1.x, boost1.y, 500, 200),Localizer.Get("button.ok"),rightLabelStyle);
			// Second line drawn 25 units below the first, e.g. boost1 at (420, 165) puts it at y
			// 190.
			GUI.Label(new Rect(boost1.x, boost1.y+25, 500, 200),Localizer.Get("button.boost"),rightLabelStyle);
			GUI.Label(new Rect(move2.x, move2.y, 500, 200),Localizer.Get("menu.move"),rightLabelStyle);
			GUI.Label(new Rect(ammo1.x, ammo1.y, 500, 200),Localizer.Get("menu.addammo"),rightLabelStyle);
			return;
		}
		// Guide types 0, 1 and 2 share this layout, as does any value other than 3.
		if(prevGuideType != guideType){
			prevGuideType = guideType;
			move1  = new Vector2(30, 285);
			menu1  = new Vector2(30, 425);
			fire1  = new Vector2(420, 30);
			fire2  = new Vector2(420, 65);
			store1 = new Vector2(420, 215);
			boost1 = new Vector2(420, 285);
			ammo1  = new Vector2(420, 360);
			health1= new Vector2(420, 425);
			move2  = new Vector2(420, 488);
			btnY4  = new Vector2(420, 488);
		}

		// With type 2 the store text is drawn at move2 (420, 488) and the right-hand move text at
		// store1 (420, 215).
		if(guideType == 2){ // 1ab
			tempStore1 = move2;
			tempMove2  = store1;
		}else{ // 0 and 1
			tempStore1 = store1;
			tempMove2  = move2;
		}

		GUI.Label(new Rect(move1.x, move1.y, 500, 200),Localizer.Get("menu.move"));
		GUI.Label(new Rect(menu1.x, menu1.y, 500, 200),Localizer.Get("button.ingamemenu"));
		GUI.Label(new Rect(tempMove2.x, tempMove2.y, 500, 200),Localizer.Get("menu.move"),rightLabelStyle);
		GUI.Label(new Rect(fire1.x, fire1.y, 500, 200),Localizer.Get("menu.fire"),rightLabelStyle);
		GUI.Label(new Rect(fire2.x, fire2.y, 500, 200),Localizer.Get("menu.hold"),rightLabelStyle);
		if(!BootLoader.IsPremiumGame)
			GUI.Label(new Rect(tempStore1.x, tempStore1.y, 500, 200),Localizer.Get("menu.store"),rightLabelStyle);
		GUI.Label(new Rect(boost1.x, boost1.y, 500, 200),Localizer.Get("button.boost"),rightLabelStyle);
		GUI.Label(new Rect(ammo1.x, ammo1.y, 500, 200),Localizer.Get("menu.addammo"),rightLabelStyle);
		GUI.Label(new Rect(health1.x, health1.y, 500, 200),Localizer.Get("menu.addhealth"),rightLabelStyle);
	}

	public virtual void Awake() {
		myInput = tInput.Instance;
	}

	/// <summary>
	/// Only ever sets guideType to 1; with no matching controller the current type is kept.
	/// </summary>
	public virtual void detectController() {
		tInput.CheckController();
		if(tInput.hasController && tInput.Instance.SamsungGamepad) guideType = 1; // PS3 btns
	}

	public virtual void OnDestroy() {
		if (hasFocus) {
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
	}

	/// <summary>
	/// Sets the static flag, so every instance of this component shows or hides together.
	/// </summary>
	public virtual void SetGunUpgradeVisible(bool show) {
		showGUI = show;
	}

	public virtual void OnGUI() {
		GUI.depth=guiDepth;
		guiDepth=0;

		sWidth = Screen.width;
		sHeight = Screen.height;
		// Scale is screen size over reference size: a screen twice the reference width gives
		// scale.x 2, so x 420 is drawn at 840.
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		Matrix4x4 svMatrix = GUI.matrix; // save current matrix so labels don't get messed up
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);

		if (showGUI) {
			// Focus and controller detection happen once per showing, because hasFocus stays true
			// until the guide closes.
			if (!hasFocus) { // get focus so touches are disabled for certain game actions
				myInput.SetFocus(this); hasFocus = true;
				detectController();
			}

			GUI.skin = menuSkin;
			// launcherUpgrade0 is always drawn as the base; the switch below adds an overlay for
			// types 1 to 3, and type 0 gets none.
			GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight),
			        new GUIContent(launcherUpgrade0));

			switch(guideType){
				case 1: // PS3
					GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight),
					        new GUIContent(launcherUpgrade1));
					break;
				case 2: // 1ab
					GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight),
					        new GUIContent(launcherUpgrade2));
					break;
				case 3: // a1b
					GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight),
					        new GUIContent(launcherUpgrade3));
					break;
			}

			GUI.Label(new Rect(45, 20, 500, 200),Localizer.Get("menu.gamepad.guide"));
			doLabels();

			if (OG.BACK_BUTTON_SOLO(new Rect(796, 507, 128, 128), null) ||
				myInput.GetFaceButtonA1(this) || myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this)) {
				MenuBeep.PlayMenuBeep();
				showGUI = false;
				if (trainingLevel)
				{
					// The banner is shown only when ads are enabled and none is already visible.
					if(AdsManager.IsEnabled() && !AdsManager.IsAdsVisible()){
						if(A.Log)Debug.LogWarning("********* ShowBanner in StoryGUIlvlGamePadGuide *********");
						AdsManager.ShowBanner();
					}
					// Cleared before loading so a later close goes back to the menu.
					trainingLevel = false;
					GotoTrainingLevel();
				}
				else
				{
					MainMenuOptions.showGUI = true;
				}
			}
			OG.CENTERED_LABEL(Localizer.Get("button.done"));
		}

		// Also runs in the same call that closed the guide, so focus is released at once.
		if (!showGUI) { // gave up focus so touches work normally again
			if (hasFocus) {
				myInput.UnsetFocus(this); hasFocus = false;
			}
		}
		GUI.matrix = svMatrix; // restore matrix before returning
	}

	/// <summary>
	/// Resets level-end state, sets the flags the next scene reads, starts the level in the game
	/// model, then loads LinkLevel1.
	/// </summary>
	public virtual void GotoTrainingLevel() {
		ObjectActivationTurret01.playerReachedLevelEnd = false;
		LoadingScreenGoToLevel.showGUI = true;
		MenuButtonPlayingLevels.showMenuButton = false;
		StoryGUIlvl0.showGUI = true;
		ObjectActivationLinkLevel01.LoadLink01Objects = true;

		GameModel.GetInstance().StartLevel();

		Application.LoadLevel("LinkLevel1");
	}
}
