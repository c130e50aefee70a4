/*
 * Story screen between levels: it shows a background and a localized story text and waits for the
 * done button or face button A1. It then shows a loading label and loads NextLevel one frame
 * later. Subclasses override Awake to set ActiveLevel, StoryKey and NextLevel, and ShowGUI for the
 * per-level side effect on the done press. Start writes ActiveLevel into the game model only when
 * it is 0 or more, then looks up the text. Input focus is held only until loading begins.
 */
using UnityEngine;
using System.Collections;

using EVDEFEN;

[System.Serializable]
public class StoryGUILinkLevel01 : MonoBehaviour {
	public AudioClip beep;
	public Texture2D launcherUpgrade1;
	public Texture forwardBtnTexture;
	public GUISkin menuSkin;
	public int labelWidth;
	private GUIStyle wrappedLabelStyle;
	/// <summary>
	/// Set by the done press; from then on OnGUI draws the loading label instead of the button.
	/// </summary>
	private bool ShowLoadingText;
	/// <summary>
	/// Makes the load coroutine start once, even though OnGUI runs several times per frame.
	/// </summary>
	private bool DoLoading;
	private float sWidth;
	private float sHeight;
	private Vector3 scale;
	private bool firstTime;
	private tInput myInput;
	private bool hasFocus;
	
	/// <summary>
	/// A negative value leaves the game model's ActiveLevel untouched (see Start).
	/// </summary>
	protected int ActiveLevel;
	protected string StoryKey;
	protected string NextLevel;
	private string StoryText;
	
	public StoryGUILinkLevel01() {
		labelWidth = 350;
		DoLoading = true;
		sWidth = Scaling.originalWidth;
		sHeight = Scaling.originalHeight;
		firstTime = true;
	}
	
	/// <summary>
	/// Defaults for the first link level; Awake runs before Start, which reads them.
	/// </summary>
	public virtual void Awake() {
		ActiveLevel = 1;
		StoryKey = "story.a";
		NextLevel = "Training_Level";
	}

	public virtual void OnDestroy() {
		if (hasFocus) {
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
	}
	
	/// <summary>
	/// Called on the done press; the base version clears the first link level's object-loading
	/// flag.
	/// </summary>
	protected virtual void ShowGUI() {
		ObjectActivationLinkLevel01.LoadLink01Objects = false;
	}
	
	public virtual void Start() {
		myInput = tInput.Instance;

		if (ActiveLevel >= 0) {
			GameModel.GetInstance().ActiveLevel = ActiveLevel;
		}
		StoryText = Localizer.Get(StoryKey);
		if (JoystickProxy.HasJoystick()) {
			JoystickProxy.HideJoysticks(this);
		}
		
		// Shares the wrapped label style held statically by GunGuiButtons.
		wrappedLabelStyle = GunGuiButtons.wrappedLabelStyleStatic;
	}
	
	public virtual void OnGUI() {
		GUI.skin = menuSkin;
		sWidth = Screen.width;
		sHeight = Screen.height;
		
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		
		var oldMatrix = GUI.matrix;
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		var time = Time.time;

		GUI.Box(new Rect(0, 0,
		   Scaling.originalWidth, 
		   Scaling.originalHeight),
		   new GUIContent(launcherUpgrade1));
		
		// While an ad is visible, the text starts lower, at y 50 instead of 21.
		if (AdsManager.IsAdsVisible())
			GUI.Label(new Rect(580, 50, labelWidth, 500),
			  StoryText, wrappedLabelStyle);
		else
			GUI.Label(new Rect(580, 21, labelWidth, 500),
			  StoryText, wrappedLabelStyle);
		
		if (ShowLoadingText) {
			GUI.Label(new Rect(580, 590, labelWidth, 500), Localizer.Get("disp.loading"));
			if (DoLoading) {
				DoLoading = false;
				StartCoroutine(StartNextLevel(NextLevel));
			}
			// Focus is dropped once loading begins.
			if (hasFocus) {
				myInput.UnsetFocus(this);
				hasFocus = false;
			}
		} else {
			if (!hasFocus) {
				myInput.SetFocus(this);
				hasFocus = true;
			}

			// Example flow: the press sets ShowLoadingText, and on the next OnGUI call the loading
			// label appears and the coroutine starts.
			if (OG.DONE_BUTTON_SOLO(new Rect(793, 507, 128, 128), forwardBtnTexture) || myInput.GetFaceButtonA1(this)) {
				ShowLoadingText = true;
				MusicManager.PlayOneShot(audio, beep);
				ShowGUI();
			}
			
			OG.CENTERED_LABEL(Localizer.Get("button.done"));
		}
		
		GUI.matrix = oldMatrix;
	}

	/// <summary>
	/// Yielding one frame lets the loading label draw before LoadLevel runs.
	/// </summary>
	public virtual IEnumerator StartNextLevel(string levelName) {
		yield return null;
		Application.LoadLevel(levelName);
	}
}
