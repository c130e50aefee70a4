/*
 * Runs the title screen. Awake takes input focus and sets up the beep and gun buttons, and Start
 * wires controller navigation to PlayButton. Each frame Update polls the controller, swaps the
 * gamepad and language widgets, and routes face button A1 through three stages: start the intro,
 * skip it, then only beep. The intro plays for showEndDelay seconds before LoadGame loads the
 * RotatingMech scene, and the playing and loading flags keep each stage to a single run. Escape
 * starts the exit path, and while the exit dialog is open Update and the click handlers do
 * nothing.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class SplashScreen : MonoBehaviour
{
    public GameObject StartScreen;

    public GameObject gamepadSprite;

    public UILabel LanguageLabel;

    public UIButton LanguageButton;

    public UIButton PlayButton;

    public GameObject PanelToHide;

    public GameObject Ralvirel;

    public GameObject PanelToShow;

    public GameObject PanelLoading;

    public GameObject SpriteSkipDebug;

    public UIButton CudlrButton;

    public UILabel CudlrLabel;

    /// <summary>
    /// Seconds of intro before LoadGame is invoked automatically; 42 by default.
    /// </summary>
    public float showEndDelay = (float)42;

    private Vector3 scale;

    public Texture GameNameCn;

    public Texture GameNameTw;

    public UILabel GameNameLabel;

    public GUISkin menuSkin;

    public int x = -95;

    public int y = -45;

    /// <summary>
    /// Set when the intro starts. Neither this flag nor loading is ever reset, so the screen only
    /// moves forward through its stages.
    /// </summary>
    private bool playing;

    private bool loading;

    private tInput myInput;

    private MenuBeep menuBeep;

    private GunGuiButtons gunButtons;

    private bool hasController;

    /// <summary>
    /// Set when DoExit opens the exit dialog. Update reads it after the dialog closes to bring back
    /// the panel DoExit hid.
    /// </summary>
    private bool exiting;

    private string mLanguage;

        public virtual void Awake()
        {
            myInput = tInput.Instance;
            // Focus is taken immediately, before Start. OnDestroy releases it only if it is still
            // held, because LoadGame may already have released it.
            myInput.SetFocus(this);
            menuBeep = MenuBeep.CreateMenuBeep();
            var go = GameObject.Find("GunGuiButtons");
            gunButtons = (GunGuiButtons)go.GetComponent(typeof(GunGuiButtons));
                
            mLanguage = Localizer.currentLanguage;
            Debug.Log(RuntimeServices.op_Addition("Current language is ", mLanguage));
        }

    public virtual void OnDestroy()
    {
        if (myInput.HasFocus(this))
            myInput.UnsetFocus(this);
    }

    public virtual void Start()
    {
        if (gamepadSprite != null)
            gamepadSprite.SetActive(true);
        var cam = NavigationHelper.getNguiCamera();
        if (cam != null)
            myInput.InitInput(cam);
        hasController = tInput.hasController;
        // Navigation is installed only when both a controller and the NGUI camera are present.
        // Selecting PlayButton means a controller user starts with it highlighted.
        if (tInput.hasController && cam != null)
        {
            NavigationHelper.installNavigationFor(PlayButton);
            if (PlayButton != null)
                UICamera.selectedObject = PlayButton.gameObject;
        }
    }

    private void DoExit()
    {
        // When BootLoader.DoExit returns true it has handled the exit and nothing below runs. On
        // Android, the panel currently on screen is hidden: PanelToHide before the intro, or
        // PanelToShow with Ralvirel once PlayIntro has set PanelToHide to null.
        if (BootLoader.DoExit())
            return;

        if (Application.platform == RuntimePlatform.Android)
        {
            if (PanelToHide != null)
            {
                PanelToHide.SetActive(false);
                GuiExitGame.showGUI = true;
                exiting = true;
            }
            else if (PanelToShow != null)
            {
                PanelToShow.SetActive(false);
                Ralvirel.SetActive(false);
                GuiExitGame.showGUI = true;
                exiting = true;
            }
        }
    }

    public virtual void Update()
    {
        SplashScreen _this = this;

        // While the exit dialog is open, this screen reacts to no controller, language or button
        // changes.
        if (GuiExitGame.showGUI)
            return;

        // Runs on the first frame after the dialog closes. It reactivates whichever panel DoExit
        // hid, then clears the flag so this block runs only once.
        if (exiting)
        {
            if (PanelToHide != null && !PanelToHide.activeSelf)
                PanelToHide.SetActive(true);
            else if (PanelToShow != null && !PanelToShow.activeSelf)
            {
                PanelToShow.SetActive(true);
                Ralvirel.SetActive(true);
            }
            exiting = false;
        }

        tInput.CheckController();
        if (gamepadSprite != null)
        {
            if (tInput.hasController && !gamepadSprite.activeSelf)
                gamepadSprite.SetActive(true);
            else if (!tInput.hasController && gamepadSprite.activeSelf)
                gamepadSprite.SetActive(false);
        }

        if (LanguageLabel != null)
        {
            // Language widgets are shown only when no controller is present. SetActive is called
            // only when the current state differs, not on every frame.
            if (tInput.hasController && LanguageLabel.gameObject.activeSelf)
            {
                LanguageLabel.gameObject.SetActive(false);
                LanguageButton.gameObject.SetActive(false);
            }
            else if (!tInput.hasController && !LanguageLabel.gameObject.activeSelf)
            {
                LanguageLabel.gameObject.SetActive(true);
                LanguageButton.gameObject.SetActive(true);
            }
        }

        // The same button advances the screen by stage. When playing is false it starts the intro.
        // When playing is true and loading is false it skips to LoadGame. Once loading has started
        // it only beeps.
        if (myInput.GetFaceButtonA1(this))
        {
            if (!playing)
                PlayClick();
            else if (!loading)
                SkipClick();
            else
                PlayBeep();
        }
        if (myInput.GetEscapeButton(this))
        {
            PlayBeep();
            _this.DoExit();
        }
    }

    public virtual void PlayClick()
    {
        // The banner is requested before the exit-dialog check, so it is shown even when the
        // dialog blocks the rest of this method.
        AdsManager.ShowBanner();

        if (GuiExitGame.showGUI)
            return;

        if (!playing)
        {
            PlayBeep();
            PlayIntro();
        }
    }

    public virtual void SkipClick()
    {
        if (GuiExitGame.showGUI)
            return;

        if (!loading)
        {
            PlayBeep();
            LoadGame();
        }
    }

    public virtual void CudlrClick()
    {
    }

    public virtual void PlayIntro()
    {
        if (!playing)
        {
            playing = true;
            StartScreen.SetActive(false);
            PanelToHide.SetActive(false);
            // Setting PanelToHide to null makes later DoExit and Update calls act on PanelToShow
            // and Ralvirel instead.
            PanelToHide = null;
            PanelToShow.SetActive(true);
            Ralvirel.SetActive(true);
            // Invoke counts scaled time, so with timeScale at 0 the delayed LoadGame would never
            // fire; setting it to 1 lets the timer run.
            if (Time.timeScale == 0)
                Time.timeScale = (float)1;
            Invoke("LoadGame", showEndDelay);
        }
    }

    public virtual void LoadGame()
    {
        // This guard means the timed Invoke and a skip press load the scene only once, whichever
        // comes first.
        if (!loading)
        {
            loading = true;
            PanelToShow.SetActive(false);

            if (PanelLoading != null)
                PanelLoading.SetActive(true);
                
            Application.LoadLevel("RotatingMech");
            myInput.UnsetFocus(this);
        }
    }

    public virtual void PlayBeep()
    {
        if (BootLoader.BackgroundAudioState)
                menuBeep._PlayMenuBeep();
    }

// Callback for localization
    public virtual void OnLocalize()
    {
        // Logs and records the language only when it differs from the last recorded value, so
        // repeated callbacks for the same language stay silent.
        if (Localizer.currentLanguage != mLanguage)
        {
Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Language changed from ", mLanguage), " to "), Localizer.currentLanguage));
                mLanguage = Localizer.currentLanguage;
        }
    }

        public virtual void Main()
    {
    }
}
