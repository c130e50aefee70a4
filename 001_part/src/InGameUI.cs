/*
 * Runs an in-game strafing tutorial drawn with immediate-mode GUI, and hands off to a timed
 * cinematic once the tutorial is dismissed. OnGUI draws the tutorial while the static showGUI flag
 * is true and the game model reports the tutorial as active, and it holds input focus while it
 * does. The on-screen button or face button A calls CloseTutorial, which swaps to the cinematic
 * camera, hides the HUD and joysticks, pauses objects and schedules StartNewTutorial after
 * timerDelay seconds to restore the player view. Update separately watches the static timerActive
 * flag to show the HUD again and resume objects.
 */
using UnityEngine;

[System.Serializable()]
public class InGameUI : MonoBehaviour {

    public GameObject KillZoneTexts;
	public Texture EndTutorial;
    public AudioClip ActivationSound;
    public GameObject cinematicCamera;
    public GameObject TurretActivationSoundEmpty;
    public GameObject playerCamera;
    public AudioClip beep;
    public Texture QuickGuideTexture01;
    public Texture QuickGuideTexture01Apple;
    public Texture QuickGuideTexture02;
    public Texture QuickGuideTexture02Apple;
    public GUISkin menuSkin;
    /// <summary>
    /// Seconds between CloseTutorial and the scheduled StartNewTutorial call; the cinematic runs
    /// during this gap.
    /// </summary>
    public float timerDelay = 9;

    /// <summary>
    /// GUI scale factors, recomputed at the top of every OnGUI call.
    /// </summary>
    private Vector3 scale;

    private bool showStrafingImages = false;
    /// <summary>
    /// Static, so every instance shares it; CloseTutorial sets it false, which stops OnGUI drawing
    /// anything afterwards.
    /// </summary>
    static public bool showGUI = true;
    /// <summary>
    /// Set true on the first tutorial frame in OnGUI and reset in CloseTutorial, so the HUD is
    /// hidden once rather than every frame.
    /// </summary>
    static public bool unlimitedAmmo = false;
    /// <summary>
    /// Makes the setup block in OnGUI run only on the first GUI event.
    /// </summary>
    private bool firstTime = true;

    static public InGameNGUI inGameNGUI;
    /// <summary>
    /// One-shot signal set outside this class; Update acts on it and clears it.
    /// </summary>
    static public bool timerActive = false;
    private tInput myInput;
    /// <summary>
    /// Records whether this component holds focus on the shared input, so focus is released once,
    /// either on dismissal or in OnDestroy.
    /// </summary>
    private bool hasFocus = false;
	
	void Awake () {
        myInput = tInput.Instance;
    }
    // Destroy is called when the object is destroyed.
    public void OnDestroy () {
        if (hasFocus) { 
            myInput.UnsetFocus(this);
            hasFocus = false;
        }
    }
	
	// Use this for initialization
	void Start () {   
        // Without the strafing tutorial, the kill-zone texts are removed at startup.
        if (!GameModel.GetInstance().ShowStrafingTutorial) {
            if (KillZoneTexts != null)
                Destroy(KillZoneTexts);
        }
	}
    
    void OnGUI() {
        GUI.depth = 5;
        // Layout is authored for the Scaling original resolution; if that width were 960 and the
        // screen 1920 wide, scale.x would be 2 and a label at x 400 would land at x 800.
        scale.x = (float)Screen.width / (float)Scaling.originalWidth;
        scale.y = (float)Screen.height / (float)Scaling.originalHeight;
        scale.z = 1.0f;
        // The previous matrix is saved and restored at the end so other GUI code is not drawn with
        // this scale.
        Matrix4x4 svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
        const bool bMini = true;
     
        if ( showGUI == bMini ) {
	        GUI.skin = menuSkin;
            if (firstTime) {
                firstTime = false;
                if (A.Log) Debug.Log("*");
			if (A.Log) Debug.LogWarning("InGameUI - firstTime for " + TGExtensionMethods.FullName(gameObject) + 
                                                       " MA.QuickGuide01On=" + MA.QuickGuide01On + 
                                                       " ShowStrafingTutorial=" + GameModel.GetInstance().ShowStrafingTutorial +
                                                       " ShowNewTutorial=" + Melrotor.GameData.INSTANCE.ShowNewTutorial +
                                                       " Turret01Active=" + ObjectActivationTurret01.Turret01Active +
                                                       " TurretTimerActivated=" + ObjectActivationTurret01.TurretTimerActivated);
                if (GameModel.GetInstance().ShowStrafingTutorial) {
                    // The timescale is forced back to normal so the tutorial runs at full speed if
                    // an earlier state left it slowed or paused.
                    if (Time.timeScale != 1.0f) {
                        if (A.Log) Debug.Log("Set Time.timeScale = 1");
                        Time.timeScale = 1.0f;
                    }
                    // The guide images are only shown when console controls are off; otherwise
                    // only the first line of text appears.
                    showStrafingImages = !GameModel.GetInstance().UseConsoleControls();
                }
            }
            
            if (GameModel.GetInstance().ShowStrafingTutorial) {
                // Focus is claimed on the first tutorial frame so the face-button check below
                // reads input for this component.
                if (!hasFocus) {
                    myInput.SetFocus(this);
                    hasFocus = true;
                }
                if (!unlimitedAmmo) {
                    unlimitedAmmo = true;
                    TGEventProxy.HideNGUI(this);
                }
                
                GUI.Label (new Rect(400, 60, 500, 128), Localizer.Get("disp.strafingtut1"));
                
                if (showStrafingImages) {
                    GUI.Label (new Rect(400, 90, 500, 128), Localizer.Get("disp.strafingtut2"));

                    // At most one guide is drawn, and the first guide wins if both flags are set.
                    if (MA.QuickGuide01On == true)
                    {
                        GUI.Box(new Rect(230, 165, 500, 260), QuickGuideTexture01);
                        GUI.Label(new Rect(400, 120, 500, 500), Localizer.Get("menu.strafe"));
                    }
                    else if (MA.QuickGuide02On == true)
                    {
                        GUI.Box(new Rect(230, 165, 500, 260), QuickGuideTexture02);
                        GUI.Label(new Rect(400, 120, 500, 500), Localizer.Get("menu.strafe2"));
                    }
                }
                // After CloseTutorial sets showGUI false, this whole block stops running on later
                // frames.
                if (OG.DONE_BUTTON_SOLO(new Rect(10, 60, 128, 178), EndTutorial) || myInput.GetFaceButtonA1(this)) {
                    CloseTutorial(); 
                    myInput.UnsetFocus(this);
                    hasFocus = false;
				if (A.Log) Debug.Log("* LEFT");
				if (A.Log) Debug.LogWarning("InGameUI - Button OK for " + TGExtensionMethods.FullName(gameObject) + 
                                                            " MA.QuickGuide01On=" + MA.QuickGuide01On + 
                                                            " ShowStrafingTutorial=" + GameModel.GetInstance().ShowStrafingTutorial +
                                                            " ShowNewTutorial=" + Melrotor.GameData.INSTANCE.ShowNewTutorial +
                                                            " Turret01Active=" + ObjectActivationTurret01.Turret01Active +
                                                            " TurretTimerActivated=" + ObjectActivationTurret01.TurretTimerActivated);
                }
                OG.CENTERED_LABEL(Localizer.Get("button.ok"));
            }
        }
        GUI.matrix = svMat;
    }

    /// <summary>
    /// Tears down the tutorial and starts the cinematic. Clearing the model flag and both guide
    /// flags keeps OnGUI from showing the tutorial again, and the Invoke at the end hands control
    /// back after timerDelay seconds.
    /// </summary>
    public void CloseTutorial() 
    {
        Debug.LogWarning("InGameUI - CloseTutorial");
        GameModel.GetInstance().SetStrafingTutorial(false);
        MA.QuickGuide01On = false;
        MA.QuickGuide02On = false;
        Melrotor.GameData.INSTANCE.ShowNewTutorial = true;
        MusicManager.PlayOneShot(audio, beep);
        Destroy(KillZoneTexts);
        MusicManager.PlayOneShot(audio, ActivationSound);
        TurretActivationSoundEmpty.SetActive(true);
        // The player camera is switched off before the cinematic camera is enabled, so the two are
        // not active together.
        playerCamera.SetActive(false);
        // In FPS mode the mech is put into normal mode for the cinematic, and StartNewTutorial
        // switches it back.
        if (GameModel.GetInstance().UseFpsMode())
            Mech01Helper.SetNormalMode(this);
        Mech01Helper.StartCinematic(this);
        cinematicCamera.SetActive(true);    
        JoystickProxy.HideJoysticks(this);
        TGEventProxy.HideNGUI(this);
        showGUI = false;
        unlimitedAmmo = false;
        ObjectActivation.SendPauseMessage();
        // Invoke finds the method by name, so renaming StartNewTutorial breaks this call without a
        // compile error.
        Invoke("StartNewTutorial", timerDelay);
    }
    
    /// <summary>
    /// Reverses the camera and mode changes from CloseTutorial but leaves joysticks and paused
    /// objects alone; Update restores those when timerActive is set.
    /// </summary>
    public void StartNewTutorial() {
         Debug.LogWarning("InGameUI - StartNewTutorial");
        Mech01Helper.StopCinematic(this);
        cinematicCamera.SetActive(false);
        if (GameModel.GetInstance().UseFpsMode())
            Mech01Helper.SetFpsMode(this);
        playerCamera.SetActive(true);
        TGEventProxy.ShowNGUI(this);
    }
	
	// Update is called once per frame
	void Update () {
        // The flag is cleared first so this block runs once each time the flag is set.
        if (timerActive == true) {
            timerActive = false;
            if (A.Log) Debug.Log("*");
            if (A.Log) Debug.LogWarning("TGEventProxy.ShowNGUI - InGameUI");
            TGEventProxy.ShowNGUI(this);
            JoystickProxy.ShowJoysticks(this);
            ObjectActivation.SendResumeMessage();
            // The turret message is skipped while the first guide is on, or when no HUD has been
            // registered.
            if (MA.QuickGuide01On == false && inGameNGUI != null)
                inGameNGUI.ShowHudText(Localizer.Get("disp.turretacti"));
            if (A.Log) Debug.Log("*");
             if (A.Log) Debug.LogWarning("InGameUI - timer DONE " + TGExtensionMethods.FullName(gameObject) + 
                                                                        " MA.QuickGuide01On=" + MA.QuickGuide01On + 
                                                                        " ShowStrafingTutorial=" + GameModel.GetInstance().ShowStrafingTutorial +
                                                                        " ShowNewTutorial=" + Melrotor.GameData.INSTANCE.ShowNewTutorial +
                                                                        " Turret01Active=" + ObjectActivationTurret01.Turret01Active +
                                                                        " TurretTimerActivated=" + ObjectActivationTurret01.TurretTimerActivated);
        }
	}
}
