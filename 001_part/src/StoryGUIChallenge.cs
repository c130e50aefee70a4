/*
 * Full-screen briefing shown before the challenge level, drawn with immediate-mode GUI in 960x640
 * design units scaled to the real screen. While showGUI is set, it takes input focus. On its first
 * frame it hides NGUI and the joysticks and sends a pause message, and on every frame it keeps
 * turret, speed-boost and HUD flags off. The done button or face button A1 reverses this: it
 * starts the challenge timer, restores the HUD, joysticks and NGUI, resumes, disables the
 * component and asks the dispatcher to place draggable UI elements.
 */
using UnityEngine;

using EVDEFEN;

[System.Serializable]
[RequireComponent(typeof(GUIText))]
public class StoryGUIChallenge : MonoBehaviour {
	public bool showGUI;
	public float sWidth;
	public float sHeight;
	public AudioClip beep;
	public Texture forwardBtnTexture;
	private int maxPosition;
	public bool showTexts;
	public GameObject KillZoneTexts;
	public GUISkin menuSkin;
	public RenderTexture TacticalAIRenderTexture;
	public Texture launcherUpgrade1;
	private Vector3 scale;
	/// <summary>
	/// Makes the hide-and-pause step run once per showing; it is set back to true on dismissal.
	/// </summary>
	private bool firstTime;
	private tInput myInput;
	/// <summary>
	/// Tracks whether this component holds tInput focus, so each SetFocus is paired with one
	/// UnsetFocus.
	/// </summary>
	private bool hasFocus;
	public GameObject TacticalAI;
	private TypeWriterText typeWriter;
	
	public StoryGUIChallenge() {
		showGUI = true;
		sWidth = Scaling.originalWidth;
		sHeight = Scaling.originalHeight;
		showTexts = true;
		firstTime = true;
		typeWriter = new TypeWriterText();
	}
	
	public virtual void Awake() {
		myInput = tInput.Instance;
		// The briefing text is set once here; OnGUI reads it back through GetText on every call.
		typeWriter.SetFullText(Localizer.Get("ai.story.ch.d1"));
		showGUI = true;
	}
	
	/// <summary>
	/// Releases focus if the object is destroyed while it still holds it.
	/// </summary>
	public virtual void OnDestroy() {
		if (hasFocus) {
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
	}
	
	public virtual void OnGUI() {
		sWidth = Screen.width;
		sHeight = Screen.height;
		
		// Example: a 1920x1080 screen gives scale (2, 1.6875), so a 960x640 design rect fills the
		// screen.
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		
		// The previous matrix is restored at the end so other OnGUI code is unaffected.
		var oldMatrix = GUI.matrix;
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		if (showGUI) {
			if (!hasFocus) {
				myInput.SetFocus(this);
				hasFocus = true;
			}

			if (firstTime) {
				firstTime = false;
				TGEventProxy.HideNGUI(this);
				if (JoystickProxy.HasJoystick()) {
					JoystickProxy.HideJoysticks(this);
				}
				ObjectActivation.SendPauseMessage();
			}
			
			// These flags are forced off on every GUI call, not only the first, while the briefing
			// shows.
			ObjectActivationTurret01.Turret01Active = false;
			ObjectActivationTurret01.TurretTimerActivated = false;
			TurretShooting.TurretSootinTimerStarted = false;
			SpeedBoostHighSpeedPercentage.SpeedBoostStart = false;
			SpeedBoostHighSpeedPercentage.SpeedBoostStartOnce = false;
				
			MenuButtonPlayingLevels.showMenuButton = false;
			LoadingScreen.showGUI = false;
			InGameUI.showGUI = false;
			
			GUI.skin = menuSkin;
			GUI.Box(new Rect(0, 0,
			   Scaling.originalWidth, 
			   Scaling.originalHeight),
			   new GUIContent(launcherUpgrade1));
			
			GUI.Label(new Rect(460, 25, 200, 60), Localizer.Get("menu.tactail"));
			
			GUI.Box(new Rect(30, 30, 128, 128), TacticalAIRenderTexture);
			
			GUI.Box(new Rect(0.5F, 65, Scaling.originalWidth, Scaling.originalHeight),
					typeWriter.GetText());

			// Either the on-screen button or face button A1 dismisses the briefing.
			if (OG.DONE_BUTTON_SOLO(new Rect(796, 507, 128, 128), forwardBtnTexture) || myInput.GetFaceButtonA1(this)) {
				MusicManager.PlayOneShot(audio, beep);
				LoadingScreen.showGUI = false;
				InGameUI.showGUI = true;
				TacticalAI.SetActive(false);
				showTexts = false;
				StartChallengeLevel();
				// Resetting firstTime means a later re-show hides and pauses again.
				firstTime = true;

				if (JoystickProxy.HasJoystick()) {
					JoystickProxy.ShowJoysticks(this);
				}
				ObjectActivation.SendResumeMessage();

				// enabled = false stops further OnGUI calls; the focus release below still runs in
				// this call because showGUI is now false.
				showGUI = false;
				enabled = false;
				TGEventProxy.ShowNGUI(this);

				// PlaceDraggableUIElements is only sent when the dispatcher's object is active;
				// otherwise diagnostics are logged if A.Log is set.
				if ((Melrotor.GameData.INSTANCE != null) && (Melrotor.GameData.INSTANCE.dispatcherComponent != null)) {
					if (Melrotor.GameData.INSTANCE.dispatcherComponent.gameObject.activeInHierarchy) {
						Melrotor.GameData.INSTANCE.dispatcherComponent.SendMessage("PlaceDraggableUIElements");
					} else {
						if (A.Log) Debug.LogWarning("Unable to position joysticks: ShowStrafingTutorial=" + GameModel.GetInstance().ShowStrafingTutorial);
						if (A.Log) Debug.Log("GameData.INSTANCE=" + Melrotor.GameData.INSTANCE);
						if (A.Log) Debug.Log("GameData.INSTANCE.dispatcherComponent=" + Melrotor.GameData.INSTANCE.dispatcherComponent);
					}
				}
				AdsManager.HideBanner();
			}
			
			OG.CENTERED_LABEL(Localizer.Get("button.done"));
		}
		
		// Also covers showGUI being cleared from outside, not only by the button.
		if (!showGUI && hasFocus) {
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
		
		GUI.matrix = oldMatrix;
	}

	public virtual void StartChallengeLevel() {
		Player_Collisions_Challenge_New.startTimer = true;
	}
	
	public void Main() {}
}
