/*
 * Shows a mission briefing with typewriter text over the level. On its first visible OnGUI call it
 * pauses the game and takes tInput focus. While shown it hides the HUD and NGUI overlays each
 * call. The done button or face button A1 restores them, raises the Turret02Active and
 * TurrentAlive flags, re-shows NGUI and resumes play. Drawing uses reference coordinates scaled to
 * the current screen, and the prior GUI matrix is put back at the end.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUIText))]
public class Missioninfo01Lvl03 : MonoBehaviour
{
    public AudioClip beep;

    public Texture forwardBtnTexture;

    public bool showGUI;

    public Texture launcherUpgrade1;

    public RenderTexture TacticalAIRenderTexture;

    public GUISkin menuSkin;

    private Vector3 scale;

    /// <summary>
    /// Guards the pause message so it is sent once per instance, not on every OnGUI event.
    /// </summary>
    private bool firstTime;

    [NonSerialized]
    public static float sWidth = Scaling.originalWidth;

    [NonSerialized]
    public static float sHeight = Scaling.originalHeight;

    private tInput myInput;

    private bool hasFocus;

    private TypeWriterText typeWriter;

    public Missioninfo01Lvl03()
    {
        // Visible from the start, so the briefing opens with the scene.
        showGUI = true;
        firstTime = true;
        typeWriter = new TypeWriterText();
    }

    public virtual void Awake()
    {
        myInput = tInput.Instance;
    }

    public virtual void OnDestroy()
    {
        if (hasFocus)
        {
            myInput.UnsetFocus(this);
            hasFocus = false;
        }
    }

    public virtual void Start()
    {
        // The full text is set in Start, before the first OnGUI call reads it through GetText.
        typeWriter.SetFullText(Localizer.Get("disp.static"));
    }

    public virtual void OnGUI()
    {
        sWidth = (float)Screen.width;
        sHeight = (float)Screen.height;
        scale.x = sWidth / Scaling.originalWidth;
        scale.y = sHeight / Scaling.originalHeight;
        scale.z = (float)1;
        Matrix4x4 matrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        // All drawing and input handling happens only while showGUI is true. Once it is cleared,
        // each later call just applies the scale and restores the matrix.
        if (showGUI)
        {
            if (firstTime)
            {
                firstTime = false;
                ObjectActivation.SendPauseMessage();
            }
            if (!hasFocus)
            {
                myInput.SetFocus(this);
                hasFocus = true;
            }
            // Reasserted on every call while shown, so the HUD stays hidden even if another script
            // re-enables it during the briefing.
            LoadingScreen.showGUI = false;
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            TGEventProxy.HideNGUI(this);
            GUI.skin = menuSkin;
            GUI.Box(new Rect((float)0, (float)0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(launcherUpgrade1));
            GUI.Box(new Rect((float)30, (float)30, (float)128, (float)128), TacticalAIRenderTexture);
            GUI.Box(new Rect(0.5f, (float)95, Scaling.originalWidth, Scaling.originalHeight), typeWriter.GetText());
            // Either the on-screen done button or face button A1 closes the briefing. Clearing
            // showGUI here lets the focus release below run in the same call. NGUI is shown again
            // before the resume message is sent.
            if (OG.DONE_BUTTON_SOLO(new Rect((float)796, (float)507, (float)128, (float)128), forwardBtnTexture) || myInput.GetFaceButtonA1(this))
            {
                MusicManager.PlayOneShot(audio, beep);
                MenuButtonPlayingLevels.showMenuButton = true;
                HealthBarGUI.showHealthBar = true;
                AmmoAmountCounting.showAmmoBar = true;
                ObjectActivationTurret02.Turret02Active = true;
                ExplodeTurrent01.TurrentAlive = true;
                showGUI = false;
                TGEventProxy.ShowNGUI(this);
                ObjectActivation.SendResumeMessage();
            }
            OG.CENTERED_LABEL(Localizer.Get("button.done"));
            GUI.Label(new Rect((float)460, (float)25, (float)200, (float)60), Localizer.Get("menu.tactail"));
        }
        // Releases focus exactly once after the briefing closes, and hasFocus keeps the release in
        // OnDestroy from repeating it.
        if (!showGUI && hasFocus)
        {
            myInput.UnsetFocus(this);
            hasFocus = false;
        }
        GUI.matrix = matrix;
    }

    public virtual void Main()
    {
    }
}
