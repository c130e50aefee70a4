/*
 * Shows a closing story panel whose text depends on the current difficulty level. Its layout
 * matches the other briefing panels: it pauses the game on its first visible OnGUI call, takes
 * tInput focus and hides HUD and NGUI overlays while open. The done button or face button A1
 * restores them, sets the turret flags and resumes play. The panel is drawn only while showGUI is
 * true, and this class never sets showGUI to true itself.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUIText))]
public class Missioninfo01Lvl06 : MonoBehaviour
{
    public AudioClip beep;

    public Texture forwardBtnTexture;

    public bool showGUI;

    public Texture launcherUpgrade1;

    public RenderTexture TacticalAIRenderTexture;

    public GUISkin menuSkin;

    private Vector3 scale;

    private bool firstTime;

    [NonSerialized]
    public static float sWidth = Scaling.originalWidth;

    [NonSerialized]
    public static float sHeight = Scaling.originalHeight;

    private tInput myInput;

    private bool hasFocus;

    private TypeWriterText typeWriter;

    /// <summary>
    /// showGUI is left at its serialized value or false here, so the panel appears only after
    /// something sets it true.
    /// </summary>
    public Missioninfo01Lvl06()
    {
        firstTime = true;
        typeWriter = new TypeWriterText();
    }

    public virtual void Start()
    {
        // The difficulty level is passed to LK.GetStoryEndKey to choose the localization key, so
        // each difficulty can show its own ending text.
        int diffLevel = GameModel.GetInstance().GetDifficultyLevel();
        typeWriter.SetFullText(Localizer.Get(LK.GetStoryEndKey(diffLevel)));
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

    public virtual void OnGUI()
    {
        sWidth = (float)Screen.width;
        sHeight = (float)Screen.height;
        scale.x = sWidth / Scaling.originalWidth;
        scale.y = sHeight / Scaling.originalHeight;
        scale.z = (float)1;
        Matrix4x4 matrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if (showGUI)
        {
            // Runs once, on the first call in which the panel is visible rather than when the
            // component starts.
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
            // Forced off on every visible call, so the HUD cannot reappear while the panel is
            // open.
            LoadingScreen.showGUI = false;
            MenuButtonPlayingLevels.showMenuButton = false;
            HealthBarGUI.showHealthBar = false;
            AmmoAmountCounting.showAmmoBar = false;
            TGEventProxy.HideNGUI(this);
            GUI.skin = menuSkin;
            GUI.Box(new Rect((float)0, (float)0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(launcherUpgrade1));
            GUI.Box(new Rect((float)30, (float)30, (float)128, (float)128), TacticalAIRenderTexture);
            // Text is taken from the typewriter on each call, so the drawn string follows its
            // current state.
            GUI.Box(new Rect(0.5f, (float)95, Scaling.originalWidth, Scaling.originalHeight), typeWriter.GetText());
            // Closing restores the HUD flags and turret flags, and clears showGUI so focus is
            // released further down in the same call. It then shows NGUI and sends the resume
            // message that matches the earlier pause.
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
        // Placed after the button handling, so focus is released in the very call that closed the
        // panel.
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
