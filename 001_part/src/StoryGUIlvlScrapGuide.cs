/*
 * Scrap guide overlay shown while showGUI is set. It pauses gameplay on the first call of a
 * showing, hides HUD flags on every call, and draws scrap counts, a store button and localized
 * help text. The store button makes this component the game data messageTarget and messages the
 * camera's store component. Closing restores the HUD, resumes play, clears ShowScrapGuide in the
 * game model and may call TGEventProxy.ShowNGUI.
 */
using UnityEngine;

[System.Serializable]
public class StoryGUIlvlScrapGuide : MonoBehaviour
{
	[System.NonSerialized] public static int guiDepth = 0;
	[System.NonSerialized] public static bool showGUI = false; // true to start
	/// <summary>
	/// Read only when the guide closes, to decide whether TGEventProxy.ShowNGUI is called.
	/// </summary>
	[System.NonSerialized] public static bool EnteredGuideThroughTrainingLevel = false;

	public GUISkin menuSkin;
	public Texture ElectricalScrapIcon;
	public Texture MechanicalScrapIcon;
	public Texture StorebtnTexture;
	public Texture2D launcherUpgrade1;

	[System.NonSerialized] public static float sWidth = Scaling.originalWidth; // screen width
	[System.NonSerialized] public static float sHeight = Scaling.originalHeight; // screen height
	private Vector3 scale;
	/// <summary>
	/// Set to false when the pause message is sent and back to true on close, so each
	/// closed-and-reopened showing pauses once.
	/// </summary>
	private bool firstTime = true;
	private tInput myInput;
	private bool hasFocus;

	public virtual void Awake() {
		myInput = tInput.Instance;
	}

	public virtual void OnDestroy() {
		if (hasFocus) {
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
	}

	/// <summary>
	/// Clears messageTarget only when it points at this component, leaving a target set by another
	/// object untouched.
	/// </summary>
	public virtual void SetScrapGuideVisible(bool show) {
		showGUI = show;
		if (Melrotor.GameData.INSTANCE.messageTarget == this) // disable store
			Melrotor.GameData.INSTANCE.messageTarget = null;
	}

	public virtual void OpenStore() {
		Melrotor.GameData.INSTANCE.messageTarget = this;
		// Looks for a camera tagged Camera first, then MainCamera.
		GameObject cam = GameObject.FindWithTag("Camera");
		if(cam==null) cam = GameObject.FindWithTag("MainCamera");
		Component store = cam.GetComponent("ExampleMKStore");
		// DontRequireReceiver keeps SendMessage from raising an error when no method of that name
		// exists on the target.
		store.SendMessage("show", true, SendMessageOptions.DontRequireReceiver);
		store.SendMessage("SetBackMenu", BackMenu.Launcher, SendMessageOptions.DontRequireReceiver);
		// Hides the options menu, gamepad guide and this guide so the store is drawn alone.
		MainMenuOptions.showGUI = false;
		StoryGUIlvlGamePadGuide.showGUI = false;
		showGUI = false;
	}

	public virtual void OnGUI() {
		bool trueb = true;
		GUI.depth=guiDepth;
		guiDepth=0;

		sWidth = Screen.width;
		sHeight = Screen.height;
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		Matrix4x4 svMatrix = GUI.matrix; // save current matrix so labels don't get messed up
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);

		if (showGUI)
		{
			if (firstTime) {
				firstTime = false;
				ObjectActivation.SendPauseMessage();
			}
			if (!hasFocus) { // get focus so touches are disabled for certain game actions
				myInput.SetFocus(this); hasFocus = true;
			}

			GUI.skin = menuSkin;
			GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight),
			        new GUIContent(launcherUpgrade1));



			// Forced off on every call while shown, so any other code turning these on is
			// overridden until the guide closes.
			MenuButtonPlayingLevels.showMenuButton = false;
			HealthBarGUI.showHealthBar = false;
			AmmoAmountCounting.showAmmoBar = false;
			InGameUI.showGUI = false;
			GunMenuGUI.showGUI = false;
			MainMenuRotatingMech.ShowMainButtons = false;

			GUI.Box(new Rect(870, 15, 64, 64),new GUIContent(ElectricalScrapIcon));
			GUI.Box(new Rect(870, 85, 64, 64),new GUIContent(MechanicalScrapIcon));
			// Scrap amounts are drawn over the two icons as returned by ScrapScoring.
			GUI.Label(new Rect(810, 40, 190, 125), ScrapScoring.getElectricalScrapAmount());
			GUI.Label(new Rect(810, 112, 190, 125), ScrapScoring.getMechanicalScrapAmount());
			if(GUI.Button(new Rect(800, 0, 160, 160),StorebtnTexture)) {
				MenuBeep.PlayMenuBeep();
				OpenStore();
			}

			GUI.Label(new Rect(46, 20, 500, 200),Localizer.Get("menu.scrap3"));
			GUI.Label(new Rect(45, 93, 500, 200),Localizer.Get("menu.how"));
			GUI.Label(new Rect(45, 130, 500, 240),Localizer.Get("menu.scrap4"));
			GUI.Label(new Rect(45, 407, 500, 200),Localizer.Get("menu.self"));
			GUI.Label(new Rect(45, 440, 500, 500),Localizer.Get("menu.scrap5"));
			GUI.Label(new Rect(345, 565, 500, 200),Localizer.Get("menu.scour"));
			// These two lines are hidden in the premium game.
			if(!BootLoader.IsPremiumGame) {
				GUI.Label(new Rect(530, 140, 500, 200),Localizer.Get("menu.the"));
				GUI.Label(new Rect(530, 170, 500, 200),Localizer.Get("menu.scrap6"));
			}
			GUI.Label(new Rect(530, 302, 500, 200),Localizer.Get("menu.weapons2"));
			GUI.Label(new Rect(530, 337, 500, 200),Localizer.Get("menu.scrap7"));

			if (OG.BACK_BUTTON_SOLO(new Rect(796, 507, 128, 128), null) ||
				myInput.GetFaceButtonA1(this) || myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this)) {
				MenuBeep.PlayMenuBeep();

				GameModel.GetInstance().ShowScrapGuide = false; // Followup to SetScrapGuideVisible

				MenuButtonPlayingLevels.showMenuButton = true;
				HealthBarGUI.showHealthBar = true;
				AmmoAmountCounting.showAmmoBar = true;
				DetonatorInstantiation.DetonatorPossible = true;
				DetonatorInstantiation2.Detonator02Possible = true;
				LoadingScreen.showGUI = false;
				InGameUI.showGUI = true;
				MainMenuOptions.showGUI = true;
				// Sets normal speed in case time was frozen on entry.
				Time.timeScale = 1;

				firstTime = true;
				// Pairs with the pause sent on the first call of this showing.
				ObjectActivation.SendResumeMessage();

				// at the end makes sure that no other conditional overrides the GUI.
				showGUI = false;
				MainMenuOptions.showGUI = true;

				// trueb is always true, so this tests whether EnteredGuideThroughTrainingLevel is
				// set.
				if (EnteredGuideThroughTrainingLevel == trueb)
					TGEventProxy.ShowNGUI(this);
			}

			OG.CENTERED_LABEL(Localizer.Get("button.done"));
		}

		// Releases focus when the guide closes or after OpenStore hides it.
		if (!showGUI) { // gave up focus so touches work normally again
			if (hasFocus) {
				myInput.UnsetFocus(this); hasFocus = false;
			}
		}
		GUI.matrix = svMatrix; // restore matrix before returning
	}
}
