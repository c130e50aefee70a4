using UnityEngine;
using System;
using Melrotor;


/// <summary>
/// Base typewriter briefing: it pauses play and hides the HUD on the first shown frame, holds input
/// focus while visible, and calls OnButtonOk when Done is pressed.
/// </summary>
[System.Serializable]
[RequireComponent (typeof (GUIText))]
public class StoryGUIlvl0 : MonoBehaviour {
	
	public AudioClip beep;
	public Texture forwardBtnTexture;
	public Texture2D launcherUpgrade1;
	public RenderTexture TacticalAIRenderTexture;
	public GUISkin menuSkin;
	
	//Added for tactical AI Renderer
	public GameObject TacticalAI;
	
	/// <summary>
	/// Position in the 'Scaling.originalWidth' by 'Scaling.originalHeight' design space, so the
	/// scale matrix below maps it to screen pixels.
	/// </summary>
	protected Rect buttonRect = new Rect(796, 507, 128, 128); 
	
	[System.NonSerialized]
	static public bool showGUI = true;
	
	private Vector3 scale;
	private tInput myInput;
	private bool hasFocus = false;
	
	private bool firstTime = true;
	private int textOffset = 0;
	
	
	
	[System.NonSerialized]
	static public InGameNGUI inGameNGUI;
	
	protected TypeWriterText typeWriter = new TypeWriterText();
	
	public virtual void Awake()
	{
		myInput = tInput.Instance;
		
		// ActiveLevel is zero-based, while the story key takes a one-based level; for example
		// ActiveLevel 0 looks up level 1 at the current difficulty.
		int level = GameModel.GetInstance().ActiveLevel + 1;
		int diff = GameModel.GetInstance().GetDifficultyLevel();
		
		typeWriter.SetFullText(Localizer.Get(LK.GetStoryKey(level, diff)));
	}
	
	
	public virtual void Start()
	{
		if (A.Log) Debug.LogWarning("StoryGUIlvl0 "+this.gameObject+" HasJoystick="+JoystickProxy.HasJoystick()+" firstTime="+firstTime+" showGUI="+showGUI);
	}
	
	public virtual void OnDestroy()
	{
		//never showed myself or has class has been destroyed and still has focus
		if (hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
	}
	
	public virtual void OnGUI ()
	{
		// If the original sizes are integers, this division truncates; for example 1280/1024 gives
		// 1, not 1.25.
		scale.x = Screen.width / Scaling.originalWidth;
		scale.y = Screen.height / Scaling.originalHeight;
		scale.z = 1;
		// The previous matrix is saved and put back at the end, so other OnGUI scripts do not
		// inherit this scaling.
		Matrix4x4 scaleMatrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		
		if (showGUI)
		{
			GUI.skin = menuSkin;
			GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(launcherUpgrade1));
		
				
			if (!hasFocus)
			{
				myInput.SetFocus(this);
				hasFocus = true;
			}
			
			// Only runs on the first frame the GUI is shown, so the pause message and child setup
			// happen once for this instance.
			if (firstTime)
			{
				firstTime = false;
				MenuButtonPlayingLevels.showMenuButton = false;
				HealthBarGUI.showHealthBar = false;
				AmmoAmountCounting.showAmmoBar = false;
				LoadingScreen.showGUI = false;
				
				InGameUI.showGUI = false;
				
				TGEventProxy.HideNGUI(this);
				if (JoystickProxy.AreJoysticksVisible())
					JoystickProxy.HideJoysticks(this);
				ObjectActivation.SendPauseMessage();
				
				OnGUIChildFirstTime();
			}
			
			//Call child OnGUIChild at Repaint so it has the ability to change GUI.skin and use GUIContent
			if (Event.current.type == EventType.Repaint) OnGUIChild();
			
			
			if (OG.DONE_BUTTON_SOLO(buttonRect, forwardBtnTexture) || myInput.GetFaceButtonA1(this))
			{
				MusicManager.PlayOneShot(audio, beep);
				
				AdsManager.HideBanner();
				
				EveryPlayManager.StartRecording();
				
				// OnButtonOk runs before showGUI is cleared, so subclasses still see the GUI as
				// visible while they run.
				OnButtonOk();
				
				showGUI = false;
			}
			
			OG.CENTERED_LABEL(Localizer.Get("button.done"));
		}
		
		//if we do not show GUI for some reason the restore Focus stack
		if (!showGUI && hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
		
		
		
		GUI.matrix = scaleMatrix;
	}
	
	
	public virtual void OnGUIChild()
	{
		if (AdsManager.IsAdsVisible())
		{
			// Shifts the text 50 units down while an ad is visible, so the ad does not cover it.
			if (textOffset != 50)
				textOffset = 50;
		}
		else
		{
			if (textOffset != 0)
				textOffset = 0;
		}
		
		GUI.Label(new Rect(460, 25 + textOffset, 200, 60), Localizer.Get("menu.tactail"));
		GUI.Box(new Rect(30, 30 + textOffset, 128, 128), TacticalAIRenderTexture);
		GUI.Box(new Rect(0, 65 + textOffset, Scaling.originalWidth, Scaling.originalHeight - 65 - textOffset), typeWriter.GetText());
	}
	
	/// OnGUIChild but called only for the first frame of the event OnGUI
	public virtual void OnGUIChildFirstTime()
	{
		
		
	}
	
	
	/// Called when the Done Button is hitted and GUI is hidden
	public virtual void OnButtonOk()
	{
		
	}
}
