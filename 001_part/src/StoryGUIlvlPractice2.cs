/*
 * Gate shown before the training level while showGUI is set. On smart TVs it hands off to the
 * gamepad guide; if the game model no longer needs the control guide it loads the training level
 * directly; otherwise it draws the control guide and waits for confirmation. Confirming clears
 * ShowGontrolGUI and marks the save dirty before loading the level.
 */
using UnityEngine;

[System.Serializable]
public class StoryGUIlvlPractice2 : MonoBehaviour
{
	[System.NonSerialized] public static bool showGUI = false;
	public AudioClip beep;
	public Texture forwardBtnTexture;
	public GUISkin menuSkin;
	public Texture launcherUpgrade1;
	public Texture launcherUpgrade2;
	[System.NonSerialized] public static float sWidth = Scaling.originalWidth; // screen width
	[System.NonSerialized] public static float sHeight = Scaling.originalHeight; // screen height

	public Texture2D BackgroundConsoleCntrl;
	public Texture FireButtonDefault;
	public Texture FireButtonChinese;
	public Texture FireButtonTaiwan;
	private Vector3 scale;
	private bool showStrafingImages = false;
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

	public virtual void OnGUI() {
		sWidth = Screen.width;
		sHeight = Screen.height;
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		Matrix4x4 svMatrix = GUI.matrix; // save current matrix so labels don't get messed up
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);

		if (showGUI)
		{
			GameModel gm = GameModel.GetInstance();
			// Hides a visible ad banner and sets both gamepad-guide flags, so that guide takes
			// over and loads the training level when closed.
			if (BootLoader.IsSmartTV) { // gamepad guide is shown instead
				myInput.UnsetFocus(this); hasFocus = false;
				showGUI = false;
				if(AdsManager.IsEnabled() && AdsManager.IsAdsVisible()){
					if(A.Log)Debug.LogWarning("********* HideBanner in StoryGUIlvlPractice2 *********");
					AdsManager.HideBanner();
				}
				StoryGUIlvlGamePadGuide.showGUI = true;
				StoryGUIlvlGamePadGuide.trainingLevel = true;
				return;
			}
			// Once the flag is false, later showings skip straight to the level.
			if (!gm.ShowGontrolGUI) { // no control guide needed
				myInput.UnsetFocus(this); hasFocus = false;
				showGUI = false;
				GotoTrainingLevel();
				return;
			}

			GUI.skin = menuSkin;
			if (!hasFocus) { // get focus so touches are disabled for certain game actions
				myInput.SetFocus(this); hasFocus = true;
				// Chosen once per focus acquisition: strafing images when console controls are not
				// in use.
				showStrafingImages = !gm.UseConsoleControls();
				if(A.Log)Debug.Log("StoryGUIlvlPractice2.showStrafingImages="+showStrafingImages);
			}

			StoryGUIlvlControlGuide.ShowGontrolGUI(showStrafingImages, (Texture2D)launcherUpgrade1, (Texture2D)launcherUpgrade2, 
												BackgroundConsoleCntrl, FireButtonDefault, 
												FireButtonChinese, FireButtonTaiwan);

			if (OG.DONE_BUTTON_SOLO(new Rect(796, 507, 128, 128), forwardBtnTexture) ||
				myInput.GetFaceButtonA1(this)) {
				MusicManager.PlayOneShot(audio, beep);
				// Clearing the flag and marking the save dirty makes the skip branch above apply
				// on later visits.
				gm.ShowGontrolGUI = false;
				Melrotor.SaveGame.SetDirty();
				GotoTrainingLevel();
			}

			OG.CENTERED_LABEL(Localizer.Get("button.done"));
		}

		// Releases focus in any call where the gate is hidden.
		if (!showGUI) { // gave up focus so touches work normally again
			if (hasFocus) {
				myInput.UnsetFocus(this); hasFocus = false;
			}
		}

		GUI.matrix = svMatrix; // restore matrix before returning
	}

	/// <summary>
	/// Same level transition as in StoryGUIlvlGamePadGuide: resets state, starts the level, loads
	/// LinkLevel1.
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
