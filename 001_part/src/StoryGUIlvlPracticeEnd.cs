/*
 * End-of-practice screen shown once showGUI is set elsewhere. On its first showing it freezes game
 * time, then takes input focus and waits for the done button or face button A. Confirming resets
 * many static flags for HUD elements, practice objects, level-entry markers and detonators,
 * restores the time scale, starts the challenge level in the game model and loads
 * LinkLevelToChallengelevel.
 */
using UnityEngine;

[System.Serializable]
public class StoryGUIlvlPracticeEnd : MonoBehaviour
{
	[System.NonSerialized] public static bool showGUI = false; // true to start
	public AudioClip beep;
	public Texture forwardBtnTexture;
	public GUISkin menuSkin;
	public Texture2D launcherUpgrade1;
	[System.NonSerialized] public static float sWidth = Scaling.originalWidth; // screen width
	[System.NonSerialized] public static float sHeight = Scaling.originalHeight; // screen height
	private Vector3 scale;
	/// <summary>
	/// Never set back to true here, so the time freeze happens only once per component instance.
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

	public virtual void Start() {
		// Clears any flag left over from an earlier scene, so the screen appears only after code
		// sets it again.
		showGUI = false; // show only when lvl 1 training finished
	}

	public virtual void OnGUI() {
		sWidth = Screen.width;
		sHeight = Screen.height;
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		Matrix4x4 svMatrix = GUI.matrix; // save current matrix so labels don't get messed up
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);

		if (showGUI){
			GUI.skin = menuSkin;
			GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight),
			        new GUIContent(launcherUpgrade1));

			if (firstTime) {
				firstTime = false;
				// A time scale of 0 stops time-scaled gameplay while OnGUI keeps drawing and
				// reading input.
				Time.timeScale = 0;
			}

			if (!hasFocus) { // get focus so touches are disabled for certain game actions
				myInput.SetFocus(this); hasFocus = true;
			}

			if (OG.DONE_BUTTON(new Rect(796, 507, 128, 128), forwardBtnTexture, false) ||
				myInput.GetFaceButtonA1(this)) {
				MusicManager.PlayOneShot(audio, beep);
				MenuButtonPlayingLevels.showMenuButton = false;
				HealthBarGUI.showHealthBar = false;
				AmmoAmountCounting.showAmmoBar = false;
				InGameUI.showGUI = false;
				GunMenuGUI.showGUI = false;
				ObjectActivationPractice.LoadObjects00 = false;
				ObjectActivationTurret01.Turret01Active = false;
				ObjectActivationLevelPracticeEnvColliderWalls.LoadColliderWalls = false;
				ObjectActivationTurret01.Turret01Active = false;
				ExplodeTurrent01.TurrentAlive = false;
				Player_Collisions.MenuLoadObjects00 = true;
				LoadingScreen.showGUI = true;
				AmmoAmountCounting.energyCanonText = true;
				// Only enteredLevel01 is left true, marking level 1 as the entered level.
				HealthAmountCounting.enteredLevel00 = false;
				HealthAmountCounting.enteredLevel01 = true;
				HealthAmountCounting.enteredLevel02 = false;
				HealthAmountCounting.enteredLevel03 = false;
				HealthAmountCounting.enteredLevel04 = false;
				HealthAmountCounting.enteredLevel05 = false;
				ObjectActivation.LoadObjects00 = true;

				// Deactivating and clearing game play specific of PracticeEnd Episode.
				MenuButtonPlayingLevels.showMenuButton = false;
				HealthBarGUI.showHealthBar = false;
				AmmoAmountCounting.showAmmoBar = false;
				Player_Collisions.MenuLoadObjects00 = false;
				GeneratorDetonatorInstantiation.beenBlasted = false;
				GeneratorDetonatorInstantiation.enemyBeenBlasted = false;
				HealthAmountCounting.GameOver = false;
				HealthAmountCounting.DetonatorPossible = false;
				StickyBullet.GameOverByStickyBullet = false;
				DetonatorInstantiation.beenBlasted = false;

				CheckGuns.be();
				// Restores the time scale frozen above; otherwise the next scene would start
				// paused.
				Time.timeScale = 1;
				ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = true;
				// Cleared before loading, so the check below releases focus in the same call.
				showGUI = false;
				GameModel.GetInstance().StartLevelChallenge();
				Application.LoadLevel("LinkLevelToChallengelevel");
			}
		}
		if (!showGUI) { // gave up focus so touches work normally again
			if (hasFocus) {
				myInput.UnsetFocus(this); hasFocus = false;
			}
		}

		GUI.matrix = svMatrix; // restore matrix before returning
	}
}
