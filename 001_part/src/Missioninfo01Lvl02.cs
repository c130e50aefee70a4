/*
 * Shows a mission briefing over the level. On its first visible OnGUI call it pauses the game and
 * takes tInput focus. While shown it hides the health, ammo, menu-button and NGUI overlays, and
 * draws a background, a tactical-AI render texture and typewriter text. The done button or face
 * button A1 reverses these steps, raises the turret and elevator flags, deactivates the TacticalAI
 * object and resumes play. Layout is in reference units scaled to the screen, and the prior GUI
 * matrix is restored at the end of each call.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUIText))]
public class Missioninfo01Lvl02 : MonoBehaviour
{
    public AudioClip beep;

    public Texture forwardBtnTexture;

    public bool showGUI;

    public Texture launcherUpgrade1;

    public RenderTexture TacticalAIRenderTexture;

    public GameObject TacticalAI;

    public GUISkin menuSkin;

    private Vector3 scale;

    /// <summary>
    /// Makes sure the pause message is sent only once, even though OnGUI runs several times per
    /// frame.
    /// </summary>
    private bool firstTime;

    [NonSerialized]
    public static float sWidth = Scaling.originalWidth;

    [NonSerialized]
    public static float sHeight = Scaling.originalHeight;

    private tInput myInput;

    private bool hasFocus;

    private TypeWriterText typeWriter;

    public Missioninfo01Lvl02()
    {
        // Starts visible, so the briefing appears as soon as the scene runs.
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
        // Start runs before the first OnGUI call, so the typewriter has its full localized text
        // before anything is drawn.
        typeWriter.SetFullText(Localizer.Get("disp.themainten"));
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
                // These flags are forced off on every call while the briefing is shown, so
                // anything that turns them on meanwhile is overridden until it closes.
                LoadingScreen.showGUI = false;
                MenuButtonPlayingLevels.showMenuButton = false;
                HealthBarGUI.showHealthBar = false;
                AmmoAmountCounting.showAmmoBar = false;
                TGEventProxy.HideNGUI(this);
                GUI.skin = menuSkin;
                GUI.Box(new Rect((float)0, (float)0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(launcherUpgrade1));
                GUI.Box(new Rect((float)30, (float)30, (float)128, (float)128), TacticalAIRenderTexture);
                // Read anew each call, so whatever the typewriter returns at that moment is what
                // gets drawn.
                GUI.Box(new Rect(0.5f, (float)95, Scaling.originalWidth, Scaling.originalHeight), typeWriter.GetText());
                if (OG.DONE_BUTTON_SOLO(new Rect((float)796, (float)507, (float)128, (float)128), forwardBtnTexture) || myInput.GetFaceButtonA1(this))
                {
                    // Closing first restores the HUD flags and sets flags that other scripts read.
                    // It then clears showGUI, so the focus release below runs in this same call.
                    // Finally it sends the resume message, which undoes the pause sent on the
                    // first visible call.
                    ElevatorColliderSoundScript.ForwardButtonPressed = true;
                    MusicManager.PlayOneShot(audio, beep);
                    MenuButtonPlayingLevels.showMenuButton = true;
                    HealthBarGUI.showHealthBar = true;
                    AmmoAmountCounting.showAmmoBar = true;
                    ObjectActivationTurret02.Turret02Active = true;
                    showGUI = false;
                    TacticalAI.SetActive(false);
                    ObjectActivation.SendResumeMessage();
                    TGEventProxy.ShowNGUI(this);
                }
                OG.CENTERED_LABEL(Localizer.Get("button.done"));
                GUI.Label(new Rect((float)460, (float)25, (float)200, (float)60), Localizer.Get("menu.tactail"));
            }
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
