/*
 * Shows floating HUD text through a shared HUDText, set via the static hud property or passed
 * explicitly. Every overload goes to the four-argument version, defaulting to
 * GameConstants.HUD_TEXT_COLOR and a 1.5 second stay. Repeats of the same message are dropped
 * while the previous copy is still on screen.
 */
using UnityEngine;

public class HUDProxy : MonoBehaviour
{
    private static HUDText _hud;
    private static float lastHudTime;
    private static string lastHudText = string.Empty;
    
    public static HUDText hud { get { return _hud; } set { _hud = value; } }

    public static void ShowHudText(string text)
    {
        ShowHudText(hud, text, EVDEFEN.GameConstants.HUD_TEXT_COLOR, 1.5f);
    }

    public static void ShowHudText(string text, Color color)
    {
        ShowHudText(hud, text, color, 1.5f);
    }

    public static void ShowHudText(string text, Color color, float stayDuration)
    {
        ShowHudText(hud, text, color, stayDuration);
    }

    public static void ShowHudText(HUDText hud, string text)
    {
        ShowHudText(hud, text, EVDEFEN.GameConstants.HUD_TEXT_COLOR, 1.5f);
    }

    public static void ShowHudText(HUDText hud, string text, Color color)
    {
        ShowHudText(hud, text, color, 1.5f);
    }

    public static void ShowHudText(HUDText hud, string text, Color color, float stayDuration)
    {
        if (hud != null && text != null)
        {
            // If "Ammo" was shown at 10.0 s with a 1.5 s stay, another "Ammo" before 11.5 s is
            // ignored. Different text always passes and restarts the window. This state is static,
            // so it applies across all HUDText targets.
            if (lastHudText.CompareTo(text) == 0 && Time.realtimeSinceStartup < lastHudTime)
            {
                return;
            }
            lastHudText             = text;
            lastHudTime             = Time.realtimeSinceStartup + stayDuration;
            hud.Add(text, color, stayDuration);
            if(A.Log)   Debug.Log("HUD: " + text);
        }
        else
        {
            // A null hud or null text shows nothing; it is only logged when A.Log is on.
            if(A.Log)   Debug.LogWarning("HUD MISSING: " + text);
        }     
    }
}
