/*
 * Immediate-mode GUI helpers that draw texture buttons with a controller highlight and small
 * corner guide icons; they must be called during OnGUI. OkButtonTexture must be assigned first.
 * Every button is resized to its dimensions, and its texture is replaced by it unless the names
 * match. Each button call stores its final rect in lastButtonRect, which CENTERED_LABEL(text) uses
 * to place a caption above the last button. The guide flags set by SET_GUIDES and related methods
 * are shared state; highlights and guides appear only when tInput.hasController is true.
 */
using UnityEngine;


public static class OG
{
    // VARS

    public static Texture   OkButtonTexture;
    /// <summary>
    /// Drawn over a button's rect when it is highlighted, and always drawn over the SOLO variants
    /// when a controller is present.
    /// </summary>
    public static Texture   OkButtonHighlight;
    public static Texture   DownButtonGuide;
    public static Texture   RightButtonGuide;
    public static Color     hlColor     = Color.yellow;

    public static GUIStyle  centeredButtonLabel;

    /// <summary>
    /// How many pixels a centered label is raised above its button.
    /// </summary>
    public static int       cblYPad     = 30;
    /// <summary>
    /// Padding in pixels added on each side of a highlight texture.
    /// </summary>
    public static int       hlOffset    = 3;

    private static bool     guidesEnabled;
    private static bool     guidesSelectionOnly;

    /// <summary>
    /// Reused scratch rects; lastButtonRect carries the last button's position between calls.
    /// </summary>
    private static Rect     overlayRect;
    private static Rect     lastButtonRect;
    private static Rect     labelRect;

    /// <summary>
    /// SET_GUIDES turns the guides on every button on or off, SET_GUIDES_SELECTION_ONLY draws a
    /// guide only on the highlighted button, and RESET_GUIDES turns both off.
    /// </summary>
    public static void SET_GUIDES(bool enabled)
    {
        guidesEnabled       = enabled;
        guidesSelectionOnly = false;
    }

    public static void SET_GUIDES_SELECTION_ONLY()
    {
        guidesEnabled       = false;
        guidesSelectionOnly = true;
    }

    public static void RESET_GUIDES()
    {
        guidesEnabled       = false;
        guidesSelectionOnly = false;
    }
        
    public static bool DONE_BUTTON(Rect rect1, Texture buttonTexture, bool highlighted)
    {
        // Rect and Texture are passed by ref to adjust these local copies; the caller's rect is
        // not changed.
        fixButtonRect(ref rect1);
        fixButtonTexture(ref buttonTexture);

        lastButtonRect.Set(rect1.x, rect1.y, rect1.width, rect1.height);
        // GUI.Button returns true only in the event where the button is clicked.
        bool pressed = GUI.Button(rect1, buttonTexture);
        if (tInput.hasController)
        {
            if (highlighted)
            {
                GUI.Label(rect1, OkButtonHighlight);
                // In selection-only mode the guide is drawn just on the highlighted button; with
                // SET_GUIDES(true) the check below draws it on every button.
                if(guidesSelectionOnly && DownButtonGuide != null)
                {
                    OverlayButtonGuide(rect1, DownButtonGuide);
                }
            }

            if (guidesEnabled && DownButtonGuide != null)
            {
                OverlayButtonGuide(rect1, DownButtonGuide);
            }
        }
        return pressed;
    }

    public static bool BACK_BUTTON(Rect rect1, Texture buttonTexture, bool highlighted)
    {
        fixButtonRect(ref rect1);
        fixButtonTexture(ref buttonTexture);

        lastButtonRect.Set(rect1.x, rect1.y, rect1.width, rect1.height);
        bool pressed = GUI.Button(rect1, buttonTexture);
        if (tInput.hasController)
        {
            if (highlighted)
            {
                GUI.Label(rect1, OkButtonHighlight);
                if (guidesSelectionOnly && DownButtonGuide != null)
                {
                    OverlayButtonGuide(rect1, DownButtonGuide);
                }
            }

            // With guides on for all buttons, back buttons show the right-button guide instead of
            // the down-button one.
            if (guidesEnabled && RightButtonGuide != null)
            {
                OverlayButtonGuide(rect1, RightButtonGuide);
            }
        }
        return pressed;
    }

    public static bool DISABLED_BUTTON(Rect rect1, Texture buttonTexture)
    {
        fixButtonRect(ref rect1);
        fixButtonTexture(ref buttonTexture);

        lastButtonRect.Set(rect1.x, rect1.y, rect1.width, rect1.height);
        bool enabled = GUI.enabled;
        // Draws the button greyed out and restores GUI.enabled only if it was on before. The
        // result is always false, so a disabled button never reports a press.
        if (enabled) GUI.enabled = false;
        GUI.Button(rect1, buttonTexture);
        if (enabled) GUI.enabled = true;
        return false;
    }

    public static bool DONE_BUTTON_SOLO(Rect rect1, Texture buttonTexture)
    {
        fixButtonRect(ref rect1);
        fixButtonTexture(ref buttonTexture);

        lastButtonRect.Set(rect1.x, rect1.y, rect1.width, rect1.height);
        bool pressed = GUI.Button(rect1, buttonTexture);
        if (tInput.hasController)
        {
            // SOLO variants treat the button as always highlighted and ignore selection-only mode.
            GUI.Label(rect1, OkButtonHighlight);
            if(guidesEnabled && DownButtonGuide != null)
            {
                OverlayButtonGuide(rect1, DownButtonGuide);
            }
        }
        return pressed;
    }

    public static bool BACK_BUTTON_SOLO(Rect rect1, Texture buttonTexture)
    {
        fixButtonRect(ref rect1);
        fixButtonTexture(ref buttonTexture);

        lastButtonRect.Set(rect1.x, rect1.y, rect1.width, rect1.height);
        bool pressed = GUI.Button(rect1, buttonTexture);
        if (tInput.hasController)
        {
            GUI.Label(rect1, OkButtonHighlight);
            if (guidesEnabled && RightButtonGuide != null)
            {
                OverlayButtonGuide(rect1, RightButtonGuide);
            }
        }
        return pressed;
    }

    public static void OverlayButtonGuide(Rect rect1, Texture guideTexture)
    {
        fixButtonRect(ref rect1);
        // Places a 32 by 32 icon in the bottom-right corner: a rect at (100, 50) resized to 200 by
        // 80 gives an icon at (268, 98).
        overlayRect.Set(rect1.xMax-32f, rect1.yMax-32f, 32f, 32f);
        GUI.Label(overlayRect, guideTexture);
    }

    public static Texture2D GetHighlightTexture(Texture2D buttonTexture)
    {
        // A 128 by 64 button with hlOffset 3 gives a 134 by 70 texture filled with hlColor; a new
        // texture is created on every call.
        return makeTexture(buttonTexture.width + 2 * hlOffset, buttonTexture.height + 2 * hlOffset, hlColor);
    }

    public static Texture2D GetHighlightTexture(Rect buttonRect)
    {
        // Fractional rect sizes are truncated by the int cast before the padding is added.
        return makeTexture((int)buttonRect.width + 2 * hlOffset, (int)buttonRect.height + 2 * hlOffset, hlColor);
    }

    public static void SET_BUTTON_POS(Rect buttonRect)
    {
        // Records a rect without drawing, so CENTERED_LABEL(text) can caption a button drawn by
        // other code; the size is corrected later, when the label is placed.
        lastButtonRect.Set(buttonRect.x, buttonRect.y, buttonRect.width, buttonRect.height);
            
    }


    public static void CENTERED_LABEL(string text)
    {
        CENTERED_LABEL(lastButtonRect, text);
    }

    public static void CENTERED_LABEL(Rect buttonRect, string text)
    {
        fixButtonRect(ref buttonRect);
        labelRect.x     = buttonRect.x;
        // x is set before xMax and y before yMax, so each max setter resizes from the new origin.
        // The label keeps the button's width and height and moves up by cblYPad: a button at y 200
        // and 80 tall gives a label from 170 to 250.
        labelRect.xMax  = buttonRect.xMax;
            
        labelRect.y     = buttonRect.y - cblYPad;
        labelRect.yMax  = labelRect.y + buttonRect.height;
            
        // Uses the shared centeredButtonLabel style, which the caller must set up.
        GUI.Label(labelRect, text, centeredButtonLabel);
    }


    public static void DISABLED_TEXTFIELD(Rect rect1, string text)
    {
        bool enabled = GUI.enabled;
        if (enabled) GUI.enabled = false;
        GUI.TextField(rect1, text);
        if (enabled) GUI.enabled = true;
    }

    public static Texture2D makeTexture(int width, int height, Color color)
    {
        // ARGB32 with no mipmaps. Every pixel is set one at a time, then Apply uploads them all to
        // the GPU in one step.
        Texture2D texture       = new Texture2D(width, height, TextureFormat.ARGB32, false);
        for(int i = 0; i < width; i++)
        {
            for(int j = 0; j < height; j++)
            {
                texture.SetPixel(i, j, color);
            }
        }
        texture.Apply();
        return texture;
    }

    private static void fixButtonRect(ref Rect rect1)
    {
        // Forces every button to OkButtonTexture's pixel size, whatever size was asked for.
        if (rect1.width != OkButtonTexture.width || rect1.height != OkButtonTexture.height)
        {
            rect1.width = OkButtonTexture.width;
            rect1.height = OkButtonTexture.height;
        }
    }

    private static void fixButtonTexture(ref Texture texture)
    {
        // A null texture, or one whose name differs from OkButtonTexture's, is swapped for
        // OkButtonTexture. A texture is compared by name only, not by reference.
        if (texture == null || texture.name != OkButtonTexture.name)
        {
            texture = OkButtonTexture;
        }
    }
}
