/*
 * Shows a full-screen end-of-level-4 image scaled from the original design resolution and, on the
 * forward button or face button A, moves the game on to the challenge link scene. OnGUI runs each
 * GUI pass, but it only draws while the static showGUI flag is true; Start clears that flag. The
 * first time the screen shows, time is paused and this component takes input focus. On confirm it
 * resets many shared static flags, destroys tagged enemies, restores time and loads the next
 * scene. Focus is released when the flag drops or when the object is destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class StoryGUIlvl04End : MonoBehaviour
{
    public GameObject[] allObjects;

    public AudioClip beep;

    public Texture forwardBtnTexture;

    [NonSerialized]
    public static bool showGUI;

    public Texture2D launcherUpgrade1;

    public GUISkin menuSkin;

    private Vector3 scale;

    /// <summary>
    /// Starts true in the constructor, so the pause at the first shown frame happens only once per
    /// instance.
    /// </summary>
    private bool firstTime;

    private tInput myInput;

    private bool hasFocus;

    public GameObject[] gameObjects;

    public StoryGUIlvl04End()
    {
        this.firstTime = true;
    }

    /// <summary>
    /// Static and overwritten with the live screen size on every OnGUI call, so other code reading
    /// it sees the last drawn size.
    /// </summary>
    [NonSerialized]
    public static float sWidth = Scaling.originalWidth;

    [NonSerialized]
    public static float sHeight = Scaling.originalHeight;

    public virtual void Awake()
    {
        this.myInput = tInput.Instance;
    }

    /// <summary>
    /// Focus taken in OnGUI must be handed back here too, or input would stay bound to a destroyed
    /// component.
    /// </summary>
    public virtual void OnDestroy()
    {
        if (this.hasFocus)
        {
            this.myInput.UnsetFocus(this);
            this.hasFocus = false;
        }
    }

    public virtual void Start()
    {
        StoryGUIlvl04End.showGUI = false;
    }

    public virtual void OnGUI()
    {
        StoryGUIlvl04End.sWidth = Screen.width;
        StoryGUIlvl04End.sHeight = Screen.height;
        // Maps the original design resolution onto the screen; with a design width of 1024 and a
        // 2048-pixel screen, scale.x is 2, so every Rect below is written in design units.
        this.scale.x = StoryGUIlvl04End.sWidth / Scaling.originalWidth;
        this.scale.y = StoryGUIlvl04End.sHeight / Scaling.originalHeight;
        this.scale.z = 1;
        // The caller's GUI matrix is saved here and put back at the end, so other OnGUI code is
        // not drawn with this scale.
        Matrix4x4 matrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
        if (StoryGUIlvl04End.showGUI)
        {
            GUI.skin = this.menuSkin;
            if (this.firstTime)
            {
                this.firstTime = false;
                // Freezes game time while the image shows; it is set back to 1 only just before
                // the scene load.
                Time.timeScale = 0;
            }
            if (!this.hasFocus)
            {
                this.myInput.SetFocus(this);
                this.hasFocus = true;
            }
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            LoadingScreen.showGUI = false;
            GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(this.launcherUpgrade1));
            // The 128x128 button rect is in design coordinates and is scaled by the matrix; a
            // gamepad A press counts the same as a click.
            if (OG.DONE_BUTTON(new Rect(796, 507, 128, 128), this.forwardBtnTexture, false) || this.myInput.GetFaceButtonA1(this))
            {
                MusicManager.PlayOneShot(this.audio, this.beep);
                LoadingScreen.showGUI = true;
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
                HealthAmountCounting.enteredLevel00 = false;
                HealthAmountCounting.enteredLevel01 = false;
                HealthAmountCounting.enteredLevel02 = false;
                HealthAmountCounting.enteredLevel03 = false;
                HealthAmountCounting.enteredLevel04 = false;
                HealthAmountCounting.enteredLevel05 = true;
                CheckGuns.be();
                // Destroys every object carrying each of these tags before the scene changes.
                this.tagDestroyerFunction("Enemy");
                this.tagDestroyerFunction("SilentMech01");
                this.tagDestroyerFunction("SilentMech02");
                // Must be restored before loading, otherwise the next scene would start with time
                // stopped.
                Time.timeScale = 1;
                ObjectActivationLinkLevelToChallenge.LoadLinkToChallengeObjects = true;
                Application.LoadLevel("LinkLevelToChallengelevel");
            }
        }
        // Runs on every pass, so focus is dropped on the first frame after showGUI turns false.
        if (!StoryGUIlvl04End.showGUI && this.hasFocus)
        {
            this.myInput.UnsetFocus(this);
            this.hasFocus = false;
        }
        GUI.matrix = matrix;
    }

    /// <summary>
    /// Finds all objects with the tag and destroys each one; the public gameObjects field is
    /// overwritten on each call, and an empty result destroys nothing.
    /// </summary>
    public virtual void tagDestroyerFunction(string tag)
    {
        this.gameObjects = GameObject.FindGameObjectsWithTag(tag);
        for (int i = 0; i < this.gameObjects.Length; i++)
        {
            UnityEngine.Object.Destroy(this.gameObjects[i]);
        }
    }
}
