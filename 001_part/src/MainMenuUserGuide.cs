/*
 * Draws a full-screen guide page over the main menu whenever the static showGUI flag is set.
 * Layout uses fixed reference coordinates that are scaled to the real screen on every OnGUI call.
 * While the page is shown it holds tInput focus. The back button, face button A1, face button B2
 * or escape/select hides the page and sets MainMenuOptions.showGUI, which hands control back to
 * the options screen.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class MainMenuUserGuide : MonoBehaviour
{
    [NonSerialized]
    public static bool showGUI;

    [NonSerialized]
    private static Vector3 scale;

    public Texture launcherUpgrade1;

    public GUISkin menuSkin;

    private tInput myInput;

    /// <summary>
    /// True while this component holds tInput focus. Focus is taken once when the page appears and
    /// released once when it is hidden or destroyed.
    /// </summary>
    private bool hasFocus;

    private Texture buttonTexture;

    private Rect buttonRect;

    [NonSerialized]
    private static float sWidth = Scaling.originalWidth;

    [NonSerialized]
    private static float sHeight = Scaling.originalHeight;

    public MainMenuUserGuide() => buttonRect = new Rect((float)796, (float)507, (float)128, (float)128);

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
        // Maps reference units to pixels. For example, when Screen.width is twice
        // Scaling.originalWidth, scale.x is 2 and buttonRect's x of 796 is drawn at pixel 1592.
        scale.x = sWidth / Scaling.originalWidth;
        scale.y = sHeight / Scaling.originalHeight;
        scale.z = (float)1;
        // The previous matrix is saved here and restored at the end, so GUI drawn by other
        // components is not scaled a second time.
        Matrix4x4 matrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if (showGUI)
        {
            if (!hasFocus)
            {
                myInput.SetFocus(this);
                hasFocus = true;
            }
            GUI.skin = menuSkin;
            GUI.Box(new Rect((float)0, (float)0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(launcherUpgrade1));
            GUI.Label(new Rect((float)46, (float)20, (float)500, (float)200), Localizer.Get("title.synopsis"));
            GUI.Label(new Rect((float)46, (float)93, (float)900, (float)580), Localizer.Get("page.synopsis"));
            if (OG.BACK_BUTTON_SOLO(buttonRect, null) || myInput.GetFaceButtonA1(this) || myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this))
            {
                MenuBeep.PlayMenuBeep();
                MainMenuOptions.showGUI = true;
                showGUI = false;
            }
            OG.CENTERED_LABEL(Localizer.Get("button.done"));
        }
        // Runs in the same call that cleared showGUI, so focus is released on the same frame the
        // page closes.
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
