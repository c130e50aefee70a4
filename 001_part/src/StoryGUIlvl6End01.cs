/*
 * Shows a full-screen end-of-level-6 image, scaled from the original design resolution, while the
 * static showGUI flag is set; Start clears that flag. On the forward button or face button A it
 * plays a beep and resets the shared flags for level 4 objects, enemy mechs 12 to 17 and the boss
 * deaths. It then loads the link scene to the menu. Input focus is taken while the image shows and
 * released when the flag drops or the object is destroyed. Unlike the level 4 end screen, it does
 * not change time scale or destroy tagged objects.
 */
using System;
using UnityEngine;

[Serializable]
public class StoryGUIlvl6End01 : MonoBehaviour
{
    public AudioClip beep;

    public Texture forwardBtnTexture;

    [NonSerialized]
    public static bool showGUI;

    public Texture2D launcherUpgrade1;

    public GUISkin menuSkin;

    private Vector3 scale;

    private tInput myInput;

    private bool hasFocus;

    /// <summary>
    /// Overwritten with the live screen size on each OnGUI call.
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
    /// Releases the focus taken in OnGUI, so input is not left bound to a destroyed component.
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
        StoryGUIlvl6End01.showGUI = false;
    }

    public virtual void OnGUI()
    {
        StoryGUIlvl6End01.sWidth = Screen.width;
        StoryGUIlvl6End01.sHeight = Screen.height;
        // The design-to-screen ratio; a design height of 768 on a 1536-pixel screen gives scale.y
        // of 2.
        this.scale.x = StoryGUIlvl6End01.sWidth / Scaling.originalWidth;
        this.scale.y = StoryGUIlvl6End01.sHeight / Scaling.originalHeight;
        this.scale.z = 1;
        // Saved and restored at the end, so the scale affects only this component's drawing.
        Matrix4x4 matrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
        if (StoryGUIlvl6End01.showGUI)
        {
            if (!this.hasFocus)
            {
                this.myInput.SetFocus(this);
                this.hasFocus = true;
            }
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            GUI.skin = this.menuSkin;
            GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(this.launcherUpgrade1));
            // The rect is in design units, and a click or gamepad A press both confirm.
            if (OG.DONE_BUTTON(new Rect(796, 507, 128, 128), this.forwardBtnTexture, false) || this.myInput.GetFaceButtonA1(this))
            {
                MusicManager.PlayOneShot(this.audio, this.beep);
                MainMenuRotatingMech.ShowMainButtons = true;
                Player_Collisions_Level5.Lvl5MenuLoadObjects00 = true;
                MenuButtonPlayingLevels.showMenuButton = false;
                HealthBarGUI.showHealthBar = false;
                AmmoAmountCounting.showAmmoBar = false;
                ObjectActivationLevel04.LoadObjects00Lvl04 = false;
                ObjectActivationlvl04Props.LoadObjectsLvl04AmHealth = false;
                ObjectActivationLevel04EnvMainWalls.LoadObjectsLevel04Enviro02 = false;
                ObjectActivationLevel04EnvFloor.LoadObjectsLevel04Floor = false;
                ObjectActivationLevel04EnvColliderWalls.LoadColliderWallsEnviroLevel04 = false;
                ObjectActivationLevel04EnvSubWalls.LoadObjectsLevel04EnviroSub00 = false;
                // Turns off each of the six mech activation flags so they do not carry into later
                // scenes.
                ObjectActivationEnemyMech12.Mech12Active = false;
                ObjectActivationEnemyMech13.Mech13Active = false;
                ObjectActivationEnemyMech14.Mech14Active = false;
                ObjectActivationEnemyMech15.Mech15Active = false;
                ObjectActivationEnemyMech16.Mech16Active = false;
                ObjectActivationEnemyMech17.Mech17Active = false;
                LoadingScreen.showGUI = true;
                LoadingScreenGoToLevel.showGUI = false;
                // Boss and child death flags are cleared so the boss fight starts fresh next time.
                ExplodeEnemiesLevel06BossMech01.BossLevel06Died = false;
                ExplodeFinalBossEnemies.BossChild01Died = false;
                ExplodeFinalBossEnemies1.BossChild02Died = false;
                ExplodeFinalBossEnemies2.BossChild03Died = false;
                ObjectActivationLinkLeveltoMenu.LoadLinkLevelToMenuObjects = true;
                Application.LoadLevel("LinkLeveltoMenu");
                // Clearing the flag here lets the check below release input focus in this same
                // OnGUI call.
                StoryGUIlvl6End01.showGUI = false;
            }
        }
        if (!StoryGUIlvl6End01.showGUI && this.hasFocus)
        {
            this.myInput.UnsetFocus(this);
            this.hasFocus = false;
        }
        GUI.matrix = matrix;
    }
}
