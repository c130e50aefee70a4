/*
 * Draws a full-screen loading box when showGUI is set. The GUI is scaled from the reference
 * resolution to the real screen, and the previous GUI matrix is restored afterwards.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingScreen : MonoBehaviour
{
    [NonSerialized]
    public static bool showGUI;
    [NonSerialized]
    public static int guiDepth;
    [NonSerialized]
    public static float sWidth = Scaling.originalWidth;
    [NonSerialized]
    public static float sHeight = Scaling.originalHeight;

    public virtual void Start()
    {
        showGUI = false;
    }

    public virtual void OnGUI()
    {
        sWidth = Screen.width;
        sHeight = Screen.height;
        // Example: on a screen twice the reference width, scale.x is 2.
        scale.x = (sWidth / Scaling.originalWidth);
        scale.y = (sHeight / Scaling.originalHeight);
        scale.z = 1;
        Matrix4x4 matrix41 = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if (showGUI)
        {
            // The requested depth is used for this call only and then reset to 0.
            GUI.depth = guiDepth;
            guiDepth = 0;
            GUI.skin = menuSkinGoToLevel;
            GUI.BeginGroup(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight));
            // An empty box filling the whole reference area lets the skin cover the screen.
            GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), string.Empty);
            GUI.EndGroup();
        }

        GUI.matrix = matrix41;
    }

    public AudioClip beep;
    public GUISkin menuSkinGoToLevel;
    private Vector3 scale;
}
