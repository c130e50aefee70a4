/*
 * Runs the end-of-level screen: while the static showGUI flag is set, OnGUI scales immediate-mode
 * GUI from a fixed reference size to the real screen. It shows score, sanity and a story text
 * chosen from the static level-passed flags, and offers Done, Main Menu and, where allowed, Share.
 * The first call of each showing sends a pause message, calls GameModel.LevelCompleted, hides
 * joysticks if present and may request a banner ad; focus is taken from tInput and released when
 * showGUI drops. Done goes through LoadNextLevel to StartNextLevel, which rewrites many static
 * flags on other classes and requests the next link scene. Main Menu goes through LoadMainMenu,
 * which clears those flags and loads the menu link scene.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Melrotor;
using UnityScript.Lang;
using Component = UnityEngine.Component;
using Object = UnityEngine.Object;

[Serializable]
public class LevelEndScreen : MonoBehaviour
{
    /// <summary>
    /// Master switch for OnGUI: nothing is drawn and focus is released while it is false. Start,
    /// both button handlers and StartNextLevel set it false; nothing in this class ever sets it
    /// true.
    /// </summary>
    [NonSerialized]
    public static bool showGUI;

    [NonSerialized]
    public static bool TrainingBonusRecieved;

    /// <summary>
    /// Splits StartNextLevel in two: true means the challenge level was just finished and the next
    /// story level is loaded, false means a story level was finished and the challenge link scene
    /// comes next. It also turns sharing off and switches every story text to story.you.
    /// </summary>
    [NonSerialized]
    public static bool ChallengeLevelPassed;

    /// <summary>
    /// Records which story level was just finished. OnGUI and StartNextLevel test each flag in its
    /// own if, so if more than one is true, every matching block runs in order. LoadMainMenu resets
    /// only TrainingLevelPassed among them.
    /// </summary>
    [NonSerialized]
    public static bool TrainingLevelPassed;

    [NonSerialized]
    public static bool Level01Passed;

    [NonSerialized]
    public static bool Level02Passed;

    [NonSerialized]
    public static bool Level03Passed;

    [NonSerialized]
    public static bool Level04Passed;

    /// <summary>
    /// The final level is handled without looking at ChallengeLevelPassed, and it leads to the
    /// game-end link scene instead of a challenge.
    /// </summary>
    [NonSerialized]
    public static bool Level05Passed;

    [NonSerialized]
    public static bool MiniGunFound;

    [NonSerialized]
    public static bool MiniGunUnlocked;

    /// <summary>
    /// Free-text lines drawn down the left of the panel at y 350 and then 410 to 590 in steps of 30
    /// or 60. This class only draws them and never assigns them after their empty start.
    /// </summary>
    [NonSerialized]
    public static string Text00 = string.Empty;

    [NonSerialized]
    public static string Text01 = string.Empty;

    [NonSerialized]
    public static string Text02 = string.Empty;

    [NonSerialized]
    public static string Text03 = string.Empty;

    [NonSerialized]
    public static string Text04 = string.Empty;

    [NonSerialized]
    public static string Text05 = string.Empty;

    [NonSerialized]
    public static string Text06 = string.Empty;

    /// <summary>
    /// These start at the reference size and are replaced by the real screen size on every OnGUI
    /// call, before the scale factors are computed from them.
    /// </summary>
    [NonSerialized]
    public static float sWidth = Scaling.originalWidth;

    [NonSerialized]
    public static float sHeight = Scaling.originalHeight;

    public GameObject[] allObjects;

    /// <summary>
    /// Applied as GUI.skin on every call while the screen is showing.
    /// </summary>
    public GUISkin menuSkin;

    /// <summary>
    /// Drawn as a box covering the whole reference area, so after scaling it fills the screen
    /// behind the panel text.
    /// </summary>
    public Texture2D launcherUpgrade1;

    /// <summary>
    /// Width of the story text rectangle at x 580; that rectangle is 500 units tall and wraps its
    /// text through wrappedLabelStyle.
    /// </summary>
    public int labelWidth = 350;

    /// <summary>
    /// Top of the story text. OnGUI rewrites it on every showing call to 71 while an ad is visible
    /// and 21 otherwise, so an inspector value does not last once the screen is shown.
    /// </summary>
    public int labelY = 21;

    /// <summary>
    /// Filled in Awake from GunGuiButtons and used only as the source of wrappedLabelStyle.
    /// </summary>
    public GunGuiButtons gunButtons;

    /// <summary>
    /// Overwritten in Awake with the style taken from GunGuiButtons, so any inspector value is
    /// replaced.
    /// </summary>
    public GUIStyle wrappedLabelStyle;

    /// <summary>
    /// Percentage that Awake keeps in 0..100 and forces to 0 when the inventory's RO88 weapon
    /// already has DUAL_WIELD. For example, an inspector value of 150 becomes 100, and -5 becomes
    /// 0.
    /// </summary>
    public int MiniGunPromoProbabilityThreshold = 67;

    /// <summary>
    /// Story position shown, 1 to 6, set by the story-text blocks in OnGUI. It stays -1 until one
    /// of those blocks runs, and it is handed to doMyGamezShare when Share is pressed.
    /// </summary>
    private int levelNumber = -1;

    /// <summary>
    /// Reference-to-screen factors rebuilt on every OnGUI call. z stays 1, so the TRS matrix scales
    /// only x and y.
    /// </summary>
    private Vector3 scale;
    /// <summary>
    /// Arms the one-time setup in OnGUI. It is cleared when that setup runs and set again when
    /// focus is released or StartNextLevel ends, so each showing runs the setup once even though
    /// OnGUI is called several times per frame.
    /// </summary>
    private bool firstTime = true;

    /// <summary>
    /// The tInput singleton fetched in Awake. Every face-button query passes this component, as do
    /// the SetFocus and UnsetFocus calls.
    /// </summary>
    private tInput myInput;

    /// <summary>
    /// True between SetFocus in OnGUI and the matching UnsetFocus in OnGUI or OnDestroy. It keeps
    /// those calls paired and makes canShare and selectedIndex reset only once per showing.
    /// </summary>
    private bool hasFocus;

    /// <summary>
    /// Decided when focus is taken: false after a challenge level; otherwise true only if
    /// BootLoader reports Everyplay or MyGamez screen capture. It gates the share inputs, the share
    /// label and key codes 273 and 274 in handleArrowKeys.
    /// </summary>
    private bool canShare;

    /// <summary>
    /// Equals 2, the highest selectedIndex that OnGUI and handleArrowKeys handle.
    /// </summary>
    [NonSerialized]
    public static int maxButtonIdx = 2;

    /// <summary>
    /// Which entry the controller has highlighted: 0 is Done, 1 is Main Menu, 2 is Share. It is
    /// reset to 0 when focus is taken, and by OnGUI when it falls outside 0..2.
    /// </summary>
    public int selectedIndex;

    /// <summary>
    /// These hold the result of each OnGUI call for Done, Main Menu and Share, and are acted on
    /// later in that same call.
    /// </summary>
    private bool pressedA1;

    private bool pressedB2;

    private bool pressedX3;

    /// <summary>
    /// Reference-space anchors for the three buttons, passed with zero size to the OG calls. In
    /// IMGUI, y grows downward, so Share at y 407 sits 100 units above Done at 507, and Main Menu
    /// is 140 units left of Done.
    /// </summary>
    [NonSerialized]
    private static Rect rectA1 = new Rect((float)796, (float)507, (float)0, (float)0);

    [NonSerialized]
    private static Rect rectB2 = new Rect((float)656, (float)507, (float)0, (float)0);

    [NonSerialized]
    private static Rect rectX3 = new Rect((float)796, (float)407, (float)0, (float)0);

    /// <summary>
    /// Caches the input and GUI helpers, asks AdsManager for an interstitial, then settles the mini
    /// gun promotion threshold. The clamp runs first, so the DUAL_WIELD check can only lower the
    /// result further, to 0.
    /// </summary>
    public virtual void Awake()
    {
        myInput = tInput.Instance;
        gunButtons = GunGuiButtons.GetGunGuiButtons();
        wrappedLabelStyle = gunButtons.wrappedLabelStyle;
        // Requested here, well before StartNextLevel calls AdsManager.ShowInterstial.
        AdsManager.GetInterstial();

        if (MiniGunPromoProbabilityThreshold < 0)
            MiniGunPromoProbabilityThreshold = 0;
        else if (MiniGunPromoProbabilityThreshold > 100)
            MiniGunPromoProbabilityThreshold = 100;

        var model = GameModel.GetInstance();
        var inventory = model.Inventory;
        var miniGun = inventory.GetWeaponByType(WeaponType.RO88);

        // When the RO88 lookup returns null, the clamped threshold is left as it is.
        if (miniGun != null)
        {
            if (miniGun.HasAttribute(WeaponAttribute.DUAL_WIELD))
            {
                MiniGunPromoProbabilityThreshold = 0;
                if (A.Log)
                    Debug.Log("TG_PROMOTIONS: " + miniGun + " has DUAL WIELD, MINI GUN promotion DISABLED!");
            }
        }

        // When A.Log is true, logs the final threshold together with the object's full path.
        if (A.Log)
            Debug.Log("TG_PROMOTIONS: Awake, Threshold=" + MiniGunPromoProbabilityThreshold + " " + ((Component)this).gameObject.FullName());
    }

    /// <summary>
    /// Releases input focus if the component is destroyed while it still holds it, so every
    /// SetFocus stays matched by one UnsetFocus.
    /// </summary>
    public virtual void OnDestroy()
    {
        if (hasFocus)
        {
            myInput.UnsetFocus((MonoBehaviour)this);
            hasFocus = false;
        }
    }

    /// <summary>
    /// Clears the screen and loading-screen flags when the component starts. Static values outlive
    /// scene loads, so without this a showGUI or ChallengeLevelPassed left over from an earlier
    /// scene would carry into this one.
    /// </summary>
    public virtual void Start()
    {
        ChallengeLevelPassed = false;
        LoadingScreen.showGUI = false;
        showGUI = false;
        firstTime = true;
    }

    /// <summary>
    /// Moves selectedIndex according to the direction key that tInput reports. Codes 273 and 274
    /// matter only when canShare is true: 273 takes 0 or 1 to 2 and 2 to 0, while 274 takes 0 to 2
    /// and 1 or 2 to 0. Codes 275 and 276 swap 0 and 1; from 2, 275 goes to 0 and 276 goes to 1.
    /// Any other nonzero code still beeps but changes nothing.
    /// </summary>
    private void handleArrowKeys()
    {
        KeyCode keyCode = myInput.OnGUIDirectionKey((MonoBehaviour)this);
        // Zero is KeyCode.None, so a call without a direction key does nothing and does not beep.
        if (keyCode != 0)
        {
            // Without sharing, 273 and 274 return before the beep, so only 275 and 276 act and the
            // index stays within 0 and 1.
            if (!canShare && ((int)keyCode == 273 || (int)keyCode == 274))
                return;

            MenuBeep.PlayMenuBeep();
            switch ((int)keyCode)
            {
                case 273:
                    if (selectedIndex == 0)
                    {
                        if (canShare)
                            selectedIndex = 2;
                        else
                            selectedIndex = 1;
                    }
                    else if (selectedIndex == 1)
                    {
                        if (canShare)
                            selectedIndex = 2;
                        else
                            selectedIndex = 0;
                    }
                    else
                       selectedIndex = 0;
                    break;
                case 274:
                    if (selectedIndex == 0)
                    {
                        if (canShare)
                            selectedIndex = 2;
                        else
                            selectedIndex = 1;
                    }
                    else if (selectedIndex == 1)
                        selectedIndex = 0;
                    else
                       selectedIndex = 0;
                    break;
                case 275:
                    if (selectedIndex == 0)
                        selectedIndex = 1;
                    else if (selectedIndex == 1)
                        selectedIndex = 0;
                    else
                       selectedIndex = 0;
                    break;
                case 276:
                    if (selectedIndex == 0)
                        selectedIndex = 1;
                    else if (selectedIndex == 1)
                        selectedIndex = 0;
                    else
                       selectedIndex = 1;
                    break;
            }
        }
    }

    public virtual void OnGUI()
    {
        // Refers to the same object as this; the canShare write below goes through it and updates
        // this instance's field.
        LevelEndScreen levelEndScreen = this;

        // show the level end screen
        sWidth = (float)Screen.width;
        sHeight = (float)Screen.height;
        // Ratio of real size to reference size. For example, if the reference width were 1024 on a
        // 2048-wide screen, x would be 2 and Done's x of 796 would draw at 1592.
        scale.x = sWidth / Scaling.originalWidth;
        scale.y = sHeight / Scaling.originalHeight;
        scale.z = (float)1;
        // Saved before the scale is applied and restored at the end of every call, including calls
        // where showGUI is false, so GUI code in other scripts is not drawn with this scale.
        Matrix4x4 originalMatrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if (showGUI)
        {
            // One-time setup per showing; firstTime is set again only when focus is released or
            // StartNextLevel runs.
            if (firstTime)
            {
                firstTime = false;

                ObjectActivation.SendPauseMessage();
                TGEventProxy.HideNGUI(this);

                // markup the level completion
                GameModel.GetInstance().LevelCompleted();

                // fixes remaining IsAi == TRUE when transition to LevelEnd screens
                if (GameData.INSTANCE.proxyComponent != null)
                    GameData.INSTANCE.proxyComponent.SendMessage("_StopAIBoostNow", SendMessageOptions.DontRequireReceiver);

                // hide joysticks
                if (JoystickProxy.HasJoystick())
                {
                    // Cleared together with hiding the joysticks; both happen only when
                    // JoystickProxy reports a joystick.
                    GameData.IsJoystickEnabled = false;
                    JoystickProxy.HideJoysticks(this);
                }

                // show ads
                if (AdsManager.IsEnabled() && !AdsManager.IsAdsVisible())
                {
                    // The banner is requested only when ads are enabled and none is already
                    // visible, so ShowBanner is not called while an ad is up.
                    if (A.Log) Debug.LogWarning("********* ShowBanner in LevelEnd *****************");
                    AdsManager.ShowBanner();
                }
            
                // Stops Everyplay recording once per showing, after the ad step.
                EveryPlayManager.StopRecording();
            }

            // Checked on every call, not only the first, so the story text moves if an ad appears
            // or disappears while the screen is up.
            if (AdsManager.IsAdsVisible())
                labelY = 71;
            else
                labelY = 21;

            // Runs on the first call that draws while focus is free. canShare and selectedIndex
            // are settled here once per showing, so a later change to ChallengeLevelPassed does
            // not affect sharing until focus is released and taken again.
            if (!hasFocus)
            {
                myInput.SetFocus((MonoBehaviour)this);
                hasFocus = true;

                if (ChallengeLevelPassed)
                    canShare = false;
                else
                    levelEndScreen.canShare = BootLoader.IsEveryplay || BootLoader.IsMyGamezScreenCapture;

                selectedIndex = 0;
            }

            // Forced false on every call, not only the first, so these screens and HUD parts stay
            // off while this screen is up, whatever sets them between calls.
            LoadingScreen.showGUI = false;
            LoadingScreen.showGUI = false;
            InGameUI.showGUI = false;
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            GUI.skin = menuSkin;

            // background image
            GUI.Box(new Rect((float)0, (float)0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent((Texture)launcherUpgrade1));

            // panel text
            GUI.Label(new Rect((float)21, (float)350, (float)570, (float)80), Text00);
            // The player level is passed as a format argument to the localized disp.player string.
            GUI.Label(new Rect((float)21, (float)380, (float)570, (float)80), Localizer.Get("disp.player", (object)GameModel.GetInstance().GetPlayerLevel()));
            GUI.Label(new Rect((float)21, (float)410, (float)570, (float)80), Text01);
            GUI.Label(new Rect((float)21, (float)470, (float)570, (float)80), Text02);
            GUI.Label(new Rect((float)21, (float)500, (float)570, (float)80), Text03);
            GUI.Label(new Rect((float)21, (float)530, (float)570, (float)80), Text04);
            GUI.Label(new Rect((float)21, (float)560, (float)570, (float)80), Text05);
            GUI.Label(new Rect((float)21, (float)590, (float)570, (float)80), Text06);
            // Sanity and score sit in a second column at x 250, level with the first two left-hand
            // lines.
            GUI.Label(new Rect((float)250, (float)350, (float)570, (float)80), Localizer.Get("sanity.buttonheader") + " : " + GameModel.GetInstance().GetSanity() + "%");
            GUI.Label(new Rect((float)250, (float)380, (float)570, (float)80), Localizer.Get("disp.currentscore", (object)GameModel.GetInstance().GetScore()));
            // Before a challenge, each story flag shows its own text and sets levelNumber to the
            // next level's number; for example, Level02Passed shows story.the and sets levelNumber
            // 3. After a challenge, every flag shows story.you and leaves levelNumber alone. The
            // blocks are independent, so with two flags true both texts draw in the same rectangle
            // and the later block sets levelNumber.
            if (!ChallengeLevelPassed && TrainingLevelPassed)
            {
                GUI.Label(new Rect((float)580, (float)labelY, (float)labelWidth, (float)500), Localizer.Get("story.where"), wrappedLabelStyle);
                levelNumber = 1;
            }
            if (ChallengeLevelPassed && TrainingLevelPassed)
                GUI.Label(new Rect((float)580, (float)labelY, (float)labelWidth, (float)500), Localizer.Get("story.you"), wrappedLabelStyle);
            if (!ChallengeLevelPassed && Level01Passed)
            {
                GUI.Label(new Rect((float)580, (float)labelY, (float)labelWidth, (float)500), Localizer.Get("story.aircraft"), wrappedLabelStyle);
                levelNumber = 2;
            }
            if (ChallengeLevelPassed && Level01Passed)
                GUI.Label(new Rect((float)580, (float)labelY, (float)labelWidth, (float)500), Localizer.Get("story.you"), wrappedLabelStyle);
            if (!ChallengeLevelPassed && Level02Passed)
            {
                GUI.Label(new Rect((float)580, (float)labelY, (float)labelWidth, (float)500), Localizer.Get("story.the"), wrappedLabelStyle);
                levelNumber = 3;
            }
            if (ChallengeLevelPassed && Level02Passed)
                GUI.Label(new Rect((float)580, (float)labelY, (float)labelWidth, (float)500), Localizer.Get("story.you"), wrappedLabelStyle);
            if (!ChallengeLevelPassed && Level03Passed)
            {
                GUI.Label(new Rect((float)580, (float)labelY, (float)labelWidth, (float)500), Localizer.Get("story.reaching"), wrappedLabelStyle);
                levelNumber = 4;
            }
            if (ChallengeLevelPassed && Level03Passed)
                GUI.Label(new Rect((float)580, (float)labelY, (float)labelWidth, (float)500), Localizer.Get("story.you"), wrappedLabelStyle);
            if (!ChallengeLevelPassed && Level04Passed)
            {
                GUI.Label(new Rect((float)580, (float)labelY, (float)labelWidth, (float)500), Localizer.Get("story.clarity"), wrappedLabelStyle);
                levelNumber = 5;
            }
            if (ChallengeLevelPassed && Level04Passed)
                GUI.Label(new Rect((float)580, (float)labelY, (float)labelWidth, (float)500), Localizer.Get("story.you"), wrappedLabelStyle);
            // Level05Passed shows story.sanity2 and sets levelNumber 6, whether or not a challenge
            // was passed.
            if (Level05Passed)
            {
                GUI.Label(new Rect((float)580, (float)labelY, (float)labelWidth, (float)500), Localizer.Get("story.sanity2"), wrappedLabelStyle);
                levelNumber = 6;
            }

            // Direction keys are polled only when a controller is present; without one,
            // selectedIndex stays at the 0 set when focus was taken, and the index-0 bindings
            // below apply.
            if (tInput.hasController)
                handleArrowKeys();

            // we dont have to check controller because some buttons are only enabled when they are selected
            if (selectedIndex == 0)
            {
                // Index 0: face button A1 means Done; B2, escape or select means Main Menu; the
                // capture button counts for Share only when canShare is true. The third OG
                // argument is true only for the rectangle of the selected entry.
                pressedA1 = OG.DONE_BUTTON(rectA1, null, true) || myInput.GetFaceButtonA1((MonoBehaviour)this);
                pressedB2 = OG.BACK_BUTTON(rectB2, null, false) || myInput.GetFaceButtonB2((MonoBehaviour)this) || myInput.GetEscapeOrSelectButton((MonoBehaviour)this);
                pressedX3 = canShare && (OG.DONE_BUTTON(rectX3, null, false) || myInput.getCaptureButton((MonoBehaviour)this, false));
            }
            else if (selectedIndex == 1)
            {
                // Index 1: A1 now means Main Menu instead of Done, B2, escape or select still mean
                // Main Menu, and Done responds only through its OG call.
                pressedA1 = OG.DONE_BUTTON(rectA1, null, false);
                pressedB2 = OG.BACK_BUTTON(rectB2, null, true) || myInput.GetFaceButtonA1((MonoBehaviour)this) || myInput.GetFaceButtonB2((MonoBehaviour)this) || myInput.GetEscapeOrSelectButton((MonoBehaviour)this);
                pressedX3 = canShare && (OG.DONE_BUTTON(rectX3, null, false) || myInput.getCaptureButton((MonoBehaviour)this, false));
            }
            else if (selectedIndex == 2)
            {
                // Index 2: A1 is not read directly here; the capture query receives true for
                // Share, while B2, escape or select still lead to Main Menu.
                pressedA1 = OG.DONE_BUTTON(rectA1, null, false);
                pressedB2 = OG.BACK_BUTTON(rectB2, null, false) || myInput.GetFaceButtonB2((MonoBehaviour)this) || myInput.GetEscapeOrSelectButton((MonoBehaviour)this);
                pressedX3 = canShare && (OG.DONE_BUTTON(rectX3, null, true) || myInput.getCaptureButton((MonoBehaviour)this, true));
            }
            else
                selectedIndex = 0;

            // Done: timeScale goes back to 1 so the next scene does not inherit the scale in
            // effect under this screen, then StartNextLevel runs through LoadNextLevel.
            // StartNextLevel has already cleared showGUI by the time it returns; it is cleared
            // again here.
            if (pressedA1)
            {
                MenuBeep.PlayMenuBeep();
                Time.timeScale = 1f;
                LoadNextLevel();
                showGUI = false;
            }
            // The Done label is passed to OG.CENTERED_LABEL on every call, whether or not a press
            // happened.
            OG.CENTERED_LABEL(rectA1, Localizer.Get("button.done"));

            // Main Menu: the same timeScale reset, then LoadMainMenu clears level state and
            // requests the menu link scene.
            if (pressedB2)
            {
                MenuBeep.PlayMenuBeep();
                Time.timeScale = 1f;
                LoadMainMenu();
                showGUI = false;
            }
            OG.CENTERED_LABEL(rectB2, Localizer.Get("button.mainmenu"));

            // show share button
            if (canShare)
            {
                // Share press: Everyplay builds open its sharing dialog and MyGamez builds receive
                // levelNumber; both run if both BootLoader flags are true.
                if (pressedX3)
                {
                    if (BootLoader.IsEveryplay)
                        EveryPlayManager.ShowSharingDialog();

                    if (BootLoader.IsMyGamezLoaded)
                        doMyGamezShare(levelNumber);
                }

                // The label depends only on Everyplay: menu.select.replays with it, button.share
                // otherwise. For example, a MyGamez screen-capture build shows button.share.
                if (BootLoader.IsEveryplay)
                    OG.CENTERED_LABEL(rectX3, Localizer.Get("menu.select.replays"));
                else
                    OG.CENTERED_LABEL(rectX3, Localizer.Get("button.share"));
            }
        }
        // Runs whether showGUI was cleared here or elsewhere: focus is released and firstTime is
        // set again, so the next showing repeats the setup and decides canShare and selectedIndex
        // anew.
        if (!showGUI && hasFocus)
        {
            myInput.UnsetFocus((MonoBehaviour)this);
            hasFocus = false;
            firstTime = true;
        }

        GUI.matrix = originalMatrix;
    }

    public virtual void shareCapture(int level)
    {
    }

    /// <summary>
    /// Called from OnGUI with levelNumber when Share is pressed in a MyGamez build; its body plays
    /// the menu beep.
    /// </summary>
    public virtual void doMyGamezShare(int level)
    {
        MenuBeep.PlayMenuBeep();
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this is true when selected and A1 is pressed, or,
    /// regardless of selected, when X3 is pressed on premium builds and Start is pressed on others.
    /// For example, when unselected on a non-premium build, only Start counts.
    /// </summary>
    public virtual bool getCaptureButton(bool selected)
    {
        return selected && myInput.GetFaceButtonA1((MonoBehaviour)this) || (BootLoader.IsPremiumGame ? myInput.GetFaceButtonX3((MonoBehaviour)this) : myInput.GetStartButton((MonoBehaviour)this));
    }

    /// <summary>
    /// Destroys every active object that currently carries the tag. Object.Destroy takes effect at
    /// the end of the frame, so the objects still exist for the rest of the calling method.
    /// FindGameObjectsWithTag returns an empty array when nothing matches, which makes the loop do
    /// nothing, and it throws if the tag is not defined in the project.
    /// </summary>
    public virtual void tagDestroyerFunction(string tag)
    {
        GameObject[] gameObjectsWitTag = GameObject.FindGameObjectsWithTag(tag);
        for (int index = 0; index < gameObjectsWitTag.Length; ++index)
            Object.Destroy((Object)gameObjectsWitTag[index]);
    }

    /// <summary>
    /// Entry point for Done; it only forwards to StartNextLevel.
    /// </summary>
    public virtual void LoadNextLevel()
    {
        StartNextLevel();
    }

    /// <summary>
    /// Shows an interstitial, then runs, in order, every block whose flag condition holds. The five
    /// after-challenge blocks start the next story level through its LinkLevelN scene with
    /// GameModel.StartLevel. The five before-challenge blocks reset the finished level and go to
    /// LinkLevelToChallengelevel with StartLevelChallenge. Level05Passed goes to LinkLevelGameEnd.
    /// Each of the first ten blocks sets exactly one enteredLevelNN flag true and clears
    /// enteredLevelChallenge.
    /// </summary>
    public virtual void StartNextLevel()
    {
        AdsManager.ShowInterstial();
        // Training, then challenge, passed: sets up level 1 with enteredLevel01 true and its
        // environment, props and mechs 1 to 6 switched on, then loads LinkLevel2.
        if (ChallengeLevelPassed && TrainingLevelPassed)
        {
            AmmoAmountCounting.energyCanonText = true;
            HealthAmountCounting.enteredLevelChallenge = false;
            HealthAmountCounting.enteredLevel00 = false;
            HealthAmountCounting.enteredLevel01 = true;
            HealthAmountCounting.enteredLevel02 = false;
            HealthAmountCounting.enteredLevel03 = false;
            HealthAmountCounting.enteredLevel04 = false;
            HealthAmountCounting.enteredLevel05 = false;
            ObjectActivation.LoadObjects00 = true;
            ObjectActivationLevel01EnvColliderWalls.LoadColliderWallsEnviro00 = true;
            ObjectActivationLevel01EnvFloorRoof.LoadObjectsLevel01FloorRoof00 = true;
            ObjectActivationLevel01EnvMainWalls.LoadObjectsLevel01Enviro00 = true;
            ObjectActivationLevel01EnvSubWalls.LoadObjectsLevel01EnviroSub00 = true;
            ObjectActivationEnemyMech5.Mech05Active = true;
            ObjectActivationEnemyMech6.Mech06Active = true;
            ObjectActivation01Props.LoadObjects01AmHealth = true;
            ObjectActivation01Props2.LoadObjects01AmHealth2 = true;
            ObjectActivation1.LoadObjects01 = true;
            ObjectActivation3.LoadObjects03 = true;
            ObjectActivation01Props2.LoadObjects01AmHealth2 = true;
            ObjectActivation01Props.LoadObjects01AmHealth = true;
            ObjectActivationEnemyMech1.Mech01Active = true;
            ObjectActivationEnemyMech2.Mech02Active = true;
            ObjectActivationEnemyMech3.Mech03Active = true;
            ObjectActivationEnemyMech4.Mech04Active = true;
            ObjectActivationEnemyMech5.Mech05Active = true;
            ObjectActivationEnemyMech6.Mech06Active = true;
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            Player_Collisions.MenuLoadObjects00 = false;
            GeneratorDetonatorInstantiation.beenBlasted = false;
            GeneratorDetonatorInstantiation.enemyBeenBlasted = false;
            StoryGUIlvl0.showGUI = true;
            HealthAmountCounting.GameOver = false;
            HealthAmountCounting.DetonatorPossible = false;
            StickyBullet.GameOverByStickyBullet = false;
            DetonatorInstantiation.beenBlasted = false;
            ObjectActivationChallengeLevel.LoadObjects = false;
            ObjectActivationLinkLevel02.LoadLink02Objects = true;
            showGUI = false;
            // StartLevel is called before the scene request, and the same order holds in each
            // after-challenge block.
            GameModel.GetInstance().StartLevel();
            LoadLinklevelForNextLevel("LinkLevel2");
        }
        // Level 1, then challenge, passed: enteredLevel02, the level 2 environment, props and
        // mechs 8 to 11 on, boss mech 2 off and the elevator passenger flag cleared, then
        // LinkLevel3 is loaded.
        if (ChallengeLevelPassed && Level01Passed)
        {
            StoryGUIlvl0.showGUI = true;
            HealthAmountCounting.enteredLevelChallenge = false;
            HealthAmountCounting.enteredLevel00 = false;
            HealthAmountCounting.enteredLevel01 = false;
            HealthAmountCounting.enteredLevel02 = true;
            HealthAmountCounting.enteredLevel03 = false;
            HealthAmountCounting.enteredLevel04 = false;
            HealthAmountCounting.enteredLevel05 = false;
            ObjectActivationLevel02EnvColliderWalls.LoadColliderWalls2Enviro02 = true;
            ObjectActivationLevel02EnvMainWalls.LoadObjectsLevel02Enviro00 = true;
            ObjectActivationLevel02EnvSubWalls.LoadObjectsLevel02EnviroSub00 = true;
            ObjectActivation02Props.LoadObjects02AmHealth = true;
            ObjectActivation2.lvl2LoadObjects00 = true;
            ObjectActivation4.lvl2LoadObjects04 = true;
            ObjectActivationEnemyMech8.Mech08Active = true;
            ObjectActivationEnemyMech9.Mech09Active = true;
            ObjectActivationEnemyMech10.Mech10Active = true;
            ObjectActivationEnemyMech11.Mech11Active = true;
            ObjectActivationBossMech2.BossMech2Active = false;
            Player_Collisions_Level2.Lvl2MenuLoadObjects00 = false;
            ElevatorWaypoints.playerOnBoard = false;
            HealthAmountCounting.GameOver = false;
            HealthAmountCounting.DetonatorPossible = false;
            StickyBullet.GameOverByStickyBullet = false;
            DetonatorInstantiation.beenBlasted = false;
            DetonatorInstantiation.enemyBeenBlasted = false;
            ObjectActivationChallengeLevel.LoadObjects = false;
            ObjectActivationLinkLevel03.LoadLink03Objects = true;
            showGUI = false;
            GameModel.GetInstance().StartLevel();
            LoadLinklevelForNextLevel("LinkLevel3");
        }
        // Level 2, then challenge, passed: enteredLevel03, the level 3 walls, floor, props and
        // mechs 12 to 17 on, plus the Enviro02 walls, then LinkLevel4 is loaded.
        if (ChallengeLevelPassed && Level02Passed)
        {
            StoryGUIlvl0.showGUI = true;
            HealthAmountCounting.enteredLevelChallenge = false;
            HealthAmountCounting.enteredLevel00 = false;
            HealthAmountCounting.enteredLevel01 = false;
            HealthAmountCounting.enteredLevel02 = false;
            HealthAmountCounting.enteredLevel03 = true;
            HealthAmountCounting.enteredLevel04 = false;
            HealthAmountCounting.enteredLevel05 = false;
            Player_Collisions_Level3.Lvl3MenuLoadObjects00 = false;
            ObjectActivationLevel03EnvColliderWalls.LoadColliderWallsEnviroLevel03 = true;
            ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = true;
            ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = true;
            ObjectActivationLevel03EnvFloor.LoadObjectsLevel03Floor = true;
            ObjectActivationlvl03Props.LoadObjectsLvl03AmHealth = true;
            ObjectActivationLevel03.LoadObjects00Lvl03 = true;
            ObjectActivationEnemyMech12.Mech12Active = true;
            ObjectActivationEnemyMech13.Mech13Active = true;
            ObjectActivationEnemyMech14.Mech14Active = true;
            ObjectActivationEnemyMech15.Mech15Active = true;
            ObjectActivationEnemyMech16.Mech16Active = true;
            ObjectActivationEnemyMech17.Mech17Active = true;
            Player_Collisions_Level3.Lvl3MenuLoadObjects00 = false;
            ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = true;
            ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = true;
            ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro02 = true;
            HealthAmountCounting.GameOver = false;
            HealthAmountCounting.DetonatorPossible = false;
            StickyBullet.GameOverByStickyBullet = false;
            DetonatorInstantiation.beenBlasted = false;
            DetonatorInstantiation.enemyBeenBlasted = false;
            ObjectActivationChallengeLevel.LoadObjects = false;
            ObjectActivationLinkLevel04.LoadLink04Objects = true;
            showGUI = false;
            GameModel.GetInstance().StartLevel();
            LoadLinklevelForNextLevel("LinkLevel4");
        }
        // Level 3, then challenge, passed: enteredLevel04, turret 3 and the turret-alive flag on,
        // the level 4 environment and props, mechs 12 to 17 again, and the menu button, health bar
        // and ammo bar switched on, then LinkLevel5 is loaded.
        if (ChallengeLevelPassed && Level03Passed)
        {
            LoadingScreenGoToLevel.showGUI = false;
            HealthAmountCounting.enteredLevelChallenge = false;
            HealthAmountCounting.enteredLevel00 = false;
            HealthAmountCounting.enteredLevel01 = false;
            HealthAmountCounting.enteredLevel02 = false;
            HealthAmountCounting.enteredLevel03 = false;
            HealthAmountCounting.enteredLevel04 = true;
            HealthAmountCounting.enteredLevel05 = false;
            StoryGUIlvl0.showGUI = true;
            Player_Collisions_Level4.Lvl4MenuLoadObjects00 = false;
            ExplodeTurrent01.TurrentAlive = true;
            ObjectActivationTurret03.Turret03Active = true;
            ObjectActivationLevel04EnvColliderWalls.LoadColliderWallsEnviroLevel04 = true;
            ObjectActivationLevel04EnvMainWalls.LoadObjectsLevel04Enviro00 = true;
            ObjectActivationLevel04EnvSubWalls.LoadObjectsLevel04EnviroSub00 = true;
            ObjectActivationLevel04EnvFloor.LoadObjectsLevel04Floor = true;
            MenuButtonPlayingLevels.showMenuButton = true;
            HealthBarGUI.showHealthBar = true;
            AmmoAmountCounting.showAmmoBar = true;
            ObjectActivationlvl04Props.LoadObjectsLvl04AmHealth = true;
            ObjectActivationLevel04.LoadObjects00Lvl04 = true;
            ObjectActivationEnemyMech12.Mech12Active = true;
            ObjectActivationEnemyMech13.Mech13Active = true;
            ObjectActivationEnemyMech14.Mech14Active = true;
            ObjectActivationEnemyMech15.Mech15Active = true;
            ObjectActivationEnemyMech16.Mech16Active = true;
            ObjectActivationEnemyMech17.Mech17Active = true;
            Player_Collisions_Level4.Lvl4MenuLoadObjects00 = false;
            HealthAmountCounting.GameOver = false;
            HealthAmountCounting.DetonatorPossible = false;
            StickyBullet.GameOverByStickyBullet = false;
            DetonatorInstantiation.beenBlasted = false;
            DetonatorInstantiation.enemyBeenBlasted = false;
            ObjectActivationChallengeLevel.LoadObjects = false;
            ObjectActivationLinkLevel05.LoadLink05Objects = true;
            showGUI = false;
            GameModel.GetInstance().StartLevel();
            LoadLinklevelForNextLevel("LinkLevel5");
        }
        // Level 4, then challenge, passed: enteredLevel05, the level 6 environment, props and boss
        // on, the death flags of the level 6 boss and its three children cleared, and the
        // transition pipe floor enabled, then LinkLevel6 is loaded.
        if (ChallengeLevelPassed && Level04Passed)
        {
            StoryGUIlvl0.showGUI = true;
            HealthAmountCounting.enteredLevelChallenge = false;
            HealthAmountCounting.enteredLevel00 = false;
            HealthAmountCounting.enteredLevel01 = false;
            HealthAmountCounting.enteredLevel02 = false;
            HealthAmountCounting.enteredLevel03 = false;
            HealthAmountCounting.enteredLevel04 = false;
            HealthAmountCounting.enteredLevel05 = true;
            ObjectActivationLevel06EnvColliderWalls.LoadColliderWallsEnviroLevel06 = true;
            ObjectActivationLevel06EnvMainWalls.LoadObjectsLevel06Enviro00 = true;
            ObjectActivationLevel06EnvFloor.LoadObjectsLevel06Floor = true;
            ObjectActivationlvl06Props.LoadObjectsLvl06AmHealth = true;
            MenuButtonPlayingLevels.showMenuButton = true;
            HealthBarGUI.showHealthBar = true;
            AmmoAmountCounting.showAmmoBar = true;
            ObjectActivationLevel06Boss.Boss01Active = true;
            Player_Collisions_Level5.Lvl5MenuLoadObjects00 = false;
            HealthAmountCounting.GameOver = false;
            HealthAmountCounting.DetonatorPossible = false;
            StickyBullet.GameOverByStickyBullet = false;
            ExplodeEnemiesLevel06BossMech01.BossLevel06Died = false;
            ExplodeFinalBossEnemies.BossChild01Died = false;
            ExplodeFinalBossEnemies1.BossChild02Died = false;
            ExplodeFinalBossEnemies2.BossChild03Died = false;
            ObjectActivationChallengeLevel.LoadObjects = false;
            ObjectActivationLinkLevel06.LoadLink06Objects = true;
            showGUI = false;
            ObjectActivationLevel06EnvFloor.LoadObjectsTransitionPipeFloor = true;
            GameModel.GetInstance().StartLevel();
            LoadLinklevelForNextLevel("LinkLevel6");
        }
        // Training passed with no challenge yet: clears the practice level's story, HUD, turret
        // and collider flags, marks enteredLevel01, calls CheckGuns.be, then StartLevelChallenge
        // and the challenge link scene. Player_Collisions.MenuLoadObjects00 is written true and
        // later false, so it ends false.
        if (!ChallengeLevelPassed && TrainingLevelPassed)
        {
            StoryGUIlvlPractice.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl6End01.showGUI = false;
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
            AmmoAmountCounting.energyCanonText = true;
            HealthAmountCounting.enteredLevelChallenge = false;
            HealthAmountCounting.enteredLevel00 = false;
            HealthAmountCounting.enteredLevel01 = true;
            HealthAmountCounting.enteredLevel02 = false;
            HealthAmountCounting.enteredLevel03 = false;
            HealthAmountCounting.enteredLevel04 = false;
            HealthAmountCounting.enteredLevel05 = false;
            ObjectActivation.LoadObjects00 = true;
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
            // CheckGuns.be runs before the challenge is started, as it does in every
            // before-challenge block.
            CheckGuns.be();
            ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = true;
            showGUI = false;
            GameModel.GetInstance().StartLevelChallenge();
            LoadLinklevelForNextLevel("LinkLevelToChallengelevel");
        }
        // Level 1 passed with the challenge next: switches off all level 1 objects, props and
        // mechs 1 to 6, sets the Player_Collisions menu-object flag, marks enteredLevel02 and
        // heads to the challenge link scene.
        if (!ChallengeLevelPassed && Level01Passed)
        {
            StoryGUIlvlPractice.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            InGameUI.showGUI = false;
            GunMenuGUI.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            Player_Collisions.MenuLoadObjects00 = true;
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            ObjectActivation.LoadObjects00 = false;
            ObjectActivation1.LoadObjects01 = false;
            ObjectActivation3.LoadObjects03 = false;
            ObjectActivation01Props.LoadObjects01AmHealth = false;
            ObjectActivation01Props2.LoadObjects01AmHealth2 = false;
            ObjectActivationLevel01EnvMainWalls.LoadObjectsLevel01Enviro00 = false;
            ObjectActivationLevel01EnvSubWalls.LoadObjectsLevel01EnviroSub00 = false;
            ObjectActivationLevel01EnvFloorRoof.LoadObjectsLevel01FloorRoof00 = false;
            ObjectActivationLevel01EnvColliderWalls.LoadColliderWallsEnviro00 = false;
            ObjectActivationEnemyMech1.Mech01Active = false;
            ObjectActivationEnemyMech2.Mech02Active = false;
            ObjectActivationEnemyMech3.Mech03Active = false;
            ObjectActivationEnemyMech4.Mech04Active = false;
            ObjectActivationEnemyMech5.Mech05Active = false;
            ObjectActivationEnemyMech6.Mech06Active = false;
            AmmoAmountCounting.energyCanonText = true;
            HealthAmountCounting.enteredLevelChallenge = false;
            HealthAmountCounting.enteredLevel00 = false;
            HealthAmountCounting.enteredLevel01 = false;
            HealthAmountCounting.enteredLevel02 = true;
            HealthAmountCounting.enteredLevel03 = false;
            HealthAmountCounting.enteredLevel04 = false;
            HealthAmountCounting.enteredLevel05 = false;
            showGUI = false;
            CheckGuns.be();
            ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = true;
            GameModel.GetInstance().StartLevelChallenge();
            LoadLinklevelForNextLevel("LinkLevelToChallengelevel");
        }
        // Level 2 passed: plays the menu beep, switches off the level 2 objects, mechs 8 to 11,
        // both boss mechs and turret 2, marks enteredLevel03 and heads to the challenge link
        // scene. This block and the Level04Passed one do not clear showGUI themselves; the lines
        // after all the blocks do.
        if (!ChallengeLevelPassed && Level02Passed)
        {
            StoryGUIlvlPractice.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            MenuBeep.PlayMenuBeep();
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            InGameUI.showGUI = false;
            GunMenuGUI.showGUI = false;
            ObjectActivation2.lvl2LoadObjects00 = false;
            ObjectActivation4.lvl2LoadObjects04 = false;
            ObjectActivation02Props.LoadObjects02AmHealth = false;
            Player_Collisions_Level2.Lvl2MenuLoadObjects00 = true;
            LoadingScreenGoToLevel.showGUI = false;
            ObjectActivationLevel02EnvColliderWalls.LoadColliderWalls2Enviro02 = false;
            ObjectActivationLevel02EnvMainWalls.LoadObjectsLevel02Enviro00 = false;
            ObjectActivationLevel02EnvSubWalls.LoadObjectsLevel02EnviroSub00 = false;
            ObjectActivationEnemyMech8.Mech08Active = false;
            ObjectActivationEnemyMech9.Mech09Active = false;
            ObjectActivationEnemyMech10.Mech10Active = false;
            ObjectActivationEnemyMech11.Mech11Active = false;
            ObjectActivationBossMech.BossMechActive = false;
            ObjectActivationBossMech2.BossMech2Active = false;
            ObjectActivationTurret02.Turret02Active = false;
            ObjectActivationTurret02.TurretTimerActivated = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl01End.showGUI = false;
            AmmoAmountCounting.energyCanonText = true;
            HealthAmountCounting.enteredLevelChallenge = false;
            HealthAmountCounting.enteredLevel00 = false;
            HealthAmountCounting.enteredLevel01 = false;
            HealthAmountCounting.enteredLevel02 = false;
            HealthAmountCounting.enteredLevel03 = true;
            HealthAmountCounting.enteredLevel04 = false;
            HealthAmountCounting.enteredLevel05 = false;
            CheckGuns.be();
            ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = true;
            GameModel.GetInstance().StartLevelChallenge();
            LoadLinklevelForNextLevel("LinkLevelToChallengelevel");
        }
        // Level 3 passed: beeps, flags the main menu buttons on, switches off the level 3 objects,
        // environment, props and mechs 12 to 17, marks enteredLevel04, then heads to the challenge
        // link scene.
        if (!ChallengeLevelPassed && Level03Passed)
        {
            StoryGUIlvlPractice.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl6End01.showGUI = false;
            MenuBeep.PlayMenuBeep();
            MainMenuRotatingMech.ShowMainButtons = true;
            Player_Collisions_Level3.Lvl3MenuLoadObjects00 = true;
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            InGameUI.showGUI = false;
            GunMenuGUI.showGUI = false;
            ObjectActivationLevel03.LoadObjects00Lvl03 = false;
            ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = false;
            ObjectActivationlvl03Props.LoadObjectsLvl03AmHealth = false;
            ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro02 = false;
            ObjectActivationLevel03EnvFloor.LoadObjectsLevel03Floor = false;
            ObjectActivationLevel03EnvColliderWalls.LoadColliderWallsEnviroLevel03 = false;
            ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = false;
            ObjectActivationEnemyMech12.Mech12Active = false;
            ObjectActivationEnemyMech13.Mech13Active = false;
            ObjectActivationEnemyMech14.Mech14Active = false;
            ObjectActivationEnemyMech15.Mech15Active = false;
            ObjectActivationEnemyMech16.Mech16Active = false;
            ObjectActivationEnemyMech17.Mech17Active = false;
            LoadingScreenGoToLevel.showGUI = false;
            HealthAmountCounting.enteredLevelChallenge = false;
            HealthAmountCounting.enteredLevel00 = false;
            HealthAmountCounting.enteredLevel01 = false;
            HealthAmountCounting.enteredLevel02 = false;
            HealthAmountCounting.enteredLevel03 = false;
            HealthAmountCounting.enteredLevel04 = true;
            HealthAmountCounting.enteredLevel05 = false;
            showGUI = false;
            CheckGuns.be();
            ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = true;
            GameModel.GetInstance().StartLevelChallenge();
            LoadLinklevelForNextLevel("LinkLevelToChallengelevel");
        }
        // Level 4 passed: turret 3 is switched off with playerReachedLevelEnd set, enteredLevel05
        // is marked, then every object tagged Enemy, SilentMech01 or SilentMech02 is destroyed
        // before the challenge starts; the destroys take effect at frame end.
        if (!ChallengeLevelPassed && Level04Passed)
        {
            StoryGUIlvlPractice.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl6End01.showGUI = false;
            MenuBeep.PlayMenuBeep();
            MainMenuRotatingMech.ShowMainButtons = true;
            Player_Collisions_Level4.Lvl4MenuLoadObjects00 = true;
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            InGameUI.showGUI = false;
            GunMenuGUI.showGUI = false;
            ObjectActivationLevel04.LoadObjects00Lvl04 = false;
            ObjectActivationlvl04Props.LoadObjectsLvl04AmHealth = false;
            ObjectActivationTurret03.Turret03Active = false;
            ObjectActivationTurret03.TurretTimerActivated = false;
            ObjectActivationTurret03.playerReachedLevelEnd = true;
            AmmoAmountCounting.energyCanonText = true;
            HealthAmountCounting.enteredLevelChallenge = false;
            HealthAmountCounting.enteredLevel00 = false;
            HealthAmountCounting.enteredLevel01 = false;
            HealthAmountCounting.enteredLevel02 = false;
            HealthAmountCounting.enteredLevel03 = false;
            HealthAmountCounting.enteredLevel04 = false;
            HealthAmountCounting.enteredLevel05 = true;
            CheckGuns.be();
            tagDestroyerFunction("Enemy");
            tagDestroyerFunction("SilentMech01");
            tagDestroyerFunction("SilentMech02");
            ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = true;
            GameModel.GetInstance().StartLevelChallenge();
            LoadLinklevelForNextLevel("LinkLevelToChallengelevel");
        }
        // Final level: the level 6 objects are switched off, the main menu's level list is shown
        // with its pool and gear toggles and indices reset, the guides are hidden, and
        // LinkLevelGameEnd is loaded; no GameModel start call is made here.
        if (Level05Passed)
        {
            ObjectActivationLevel06EnvMainWalls.LoadObjectsLevel06Enviro00 = false;
            ObjectActivationLevel06EnvFloor.LoadObjectsLevel06Floor = false;
            ObjectActivationlvl06Props.LoadObjectsLvl06AmHealth = false;
            StoryGUIlvlPractice.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            StoryGUIlvl0.showGUI = false;
            MainMenuRotatingMech.ShowMainButtons = true;
            MainMenuRotatingMech.levelsVisible = true;
            MainMenuRotatingMech.LevelsPool2on = false;
            MainMenuRotatingMech.GearsPool2on = false;
            MainMenuRotatingMech.GearsPool3on = false;
            MainMenuRotatingMech.GearsPool4on = false;
            MainMenuRotatingMech.itemSaveButtonIdx = 0;
            MainMenuRotatingMech.selectedIndex = 0;
            MainMenuOptions.showGUI = false;
            MainMenuAbout.showGUI = false;
            StoryGUIlvlControlGuide.showGUI = false;
            StoryGUIlvlScrapGuide.showGUI = false;
            StoryGUIlvlUpgradeGuide.showGUI = false;
            Player_Collisions_Level5.Lvl5MenuLoadObjects00 = true;
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            InGameUI.showGUI = false;
            ObjectActivationLinkLevelGameEnd.LoadLinkLevelGameEnd = true;
            LoadLinklevelForNextLevel("LinkLevelGameEnd");
        }
        // Sets the one-time setup flag again, hides this screen and shows the loading screen.
        // These lines run after all the blocks, including when no condition held and no scene was
        // requested.
        firstTime = true;
        showGUI = false;
        LoadingScreen.showGUI = true;
    }

    /// <summary>
    /// Leaves for the menu: destroys tagged enemies, zeroes the node and generator blast counts,
    /// switches off the turret, level, prop, mech and boss flags, clears TrainingLevelPassed, shows
    /// the loading screen and loads LinkLeveltoMenu. Level01Passed to Level05Passed and
    /// ChallengeLevelPassed are not reset here.
    /// </summary>
    public virtual void LoadMainMenu()
    {
        HealthAmountCounting.enteredLevelChallenge = false;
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

        // Each of the three turrets is switched off with its timer stopped and its reached-end
        // flag set true.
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

        // If Player quits a level without finishing it the next Time they play any level
        // They'll get Both default guns at the start
        X.isGunSelected = false;
        X.isGunSelected = false;
        X.isGunSelected = false;

        LoadingScreenGoToLevel.showGUI = false;
        MainMenuRotatingMech.ShowMainButtons = true;

        // Level02Passed is tested before Level05Passed, so with both true, levels pool 2 ends on.
        // With neither true, the menu's pool settings are left as they were.
        if (Level02Passed)
        {
            MainMenuRotatingMech.levelsVisible = true;
            MainMenuRotatingMech.LevelsPool2on = true;
            MainMenuRotatingMech.GearsPool2on = false;
            MainMenuRotatingMech.GearsPool3on = false;
            MainMenuRotatingMech.GearsPool4on = false;
            MainMenuRotatingMech.itemSaveButtonIdx = 0;
            MainMenuRotatingMech.selectedIndex = 0;
        }
        else if (Level05Passed)
        {
            MainMenuRotatingMech.levelsVisible = true;
            MainMenuRotatingMech.LevelsPool2on = false;
            MainMenuRotatingMech.GearsPool2on = false;
            MainMenuRotatingMech.GearsPool3on = false;
            MainMenuRotatingMech.GearsPool4on = false;
            MainMenuRotatingMech.itemSaveButtonIdx = 0;
            MainMenuRotatingMech.selectedIndex = 0;
        }
        // The menu-object flag is set, then the activation flags of the practice level, all five
        // levels and mechs 1 to 17 are cleared.
        Player_Collisions.MenuLoadObjects00 = true;
        ObjectActivation.LoadObjects00 = false;
        ObjectActivation1.LoadObjects01 = false;
        ObjectActivation3.LoadObjects03 = false;
        ObjectActivation01Props.LoadObjects01AmHealth = false;
        ObjectActivation01Props2.LoadObjects01AmHealth2 = false;
        ObjectActivation2.lvl2LoadObjects00 = false;
        ObjectActivation02Props.LoadObjects02AmHealth = false;
        ObjectActivation4.lvl2LoadObjects04 = false;
        ObjectActivationLevel03.LoadObjects00Lvl03 = false;
        ObjectActivationlvl03Props.LoadObjectsLvl03AmHealth = false;
        ObjectActivationLevel04.LoadObjects00Lvl04 = false;
        ObjectActivationlvl04Props.LoadObjectsLvl04AmHealth = false;
        ObjectActivationBossMech.BossMechActive = false;
        ObjectActivationBossMech2.BossMech2Active = false;
        ObjectActivationLevel01EnvMainWalls.LoadObjectsLevel01Enviro00 = false;
        ObjectActivationLevel01EnvSubWalls.LoadObjectsLevel01EnviroSub00 = false;
        ObjectActivationLevel01EnvFloorRoof.LoadObjectsLevel01FloorRoof00 = false;
        ObjectActivationLevel01EnvColliderWalls.LoadColliderWallsEnviro00 = false;
        ObjectActivationLevel02EnvMainWalls.LoadObjectsLevel02Enviro00 = false;
        ObjectActivationLevel02EnvSubWalls.LoadObjectsLevel02EnviroSub00 = false;
        ObjectActivationLevel02EnvColliderWalls.LoadColliderWalls2Enviro02 = false;
        ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = false;
        ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro02 = false;
        ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = false;
        ObjectActivationLevel03EnvFloor.LoadObjectsLevel03Floor = false;
        ObjectActivationLevel03EnvColliderWalls.LoadColliderWallsEnviroLevel03 = false;
        ObjectActivationLevel04EnvMainWalls.LoadObjectsLevel04Enviro00 = false;
        ObjectActivationLevel04EnvMainWalls.LoadObjectsLevel04Enviro02 = false;
        ObjectActivationLevel04EnvSubWalls.LoadObjectsLevel04EnviroSub00 = false;
        ObjectActivationLevel04EnvFloor.LoadObjectsLevel04Floor = false;
        ObjectActivationLevel04EnvColliderWalls.LoadColliderWallsEnviroLevel04 = false;
        ObjectActivationLevel06EnvMainWalls.LoadObjectsLevel06Enviro00 = false;
        ObjectActivationLevel06EnvFloor.LoadObjectsLevel06Floor = false;
        ObjectActivationlvl06Props.LoadObjectsLvl06AmHealth = false;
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
        ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = false;
        TrainingLevelPassed = false;
        LoadingScreen.showGUI = true;
        // Requests the scene directly rather than through LoadLinklevelForNextLevel, after the
        // loading screen flag is already raised.
        Application.LoadLevel("LinkLeveltoMenu");
    }

    /// <summary>
    /// The single place where StartNextLevel requests a scene by name. The scene switch happens
    /// after the current frame, so the flag writes that follow the call in StartNextLevel still
    /// run.
    /// </summary>
    private void LoadLinklevelForNextLevel(string levelName)
    {
        Application.LoadLevel(levelName);
    }
}
