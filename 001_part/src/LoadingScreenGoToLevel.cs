/*
 * Shows a full-screen box in the menuSkinGoToLevel skin while the static showGUI is set. Drawing
 * is scaled by screen size against the reference resolution. Nothing here resets showGUI.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingScreenGoToLevel : MonoBehaviour
{
    [NonSerialized]
    public static bool showGUI;
    [NonSerialized]
    public static float sWidth = Scaling.originalWidth;
    [NonSerialized]
    public static float sHeight = Scaling.originalHeight;

    public virtual void OnGUI()
    {
        sWidth = Screen.width;
        sHeight = Screen.height;
        scale.x = (sWidth / Scaling.originalWidth);
        scale.y = (sHeight / Scaling.originalHeight);
        scale.z = 1;
        Matrix4x4 matrix41 = GUI.matrix;
        // The matrix is saved first and restored at the end, so other GUI code draws unscaled.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if (showGUI)
        {
            GUI.skin = menuSkinGoToLevel;
            GUI.BeginGroup(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight));
            GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), string.Empty);
            GUI.EndGroup();
        }

        GUI.matrix = matrix41;
    }

    public AudioClip beep;
    public GUISkin menuSkinGoToLevel;
    private Vector3 scale;
}
