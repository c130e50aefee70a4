/*
 * Shows the gamepad button icon for buttonType on the UISprite of the same object, or a blank
 * sprite when no controller is present. Awake removes this component if there is no UISprite.
 * OnEnable checks the controller each time the object is enabled, and setButton changes the type
 * and redraws at once. A flag on the tInput instance picks a second set of sprite names.
 */
using UnityEngine;

public class GamepadSprite : MonoBehaviour
{
    // Images
    public UISprite gamepadSprite;

    // Enums
    public enum ButtonType
    {
        None,
        A1,
        B2,
        X3,
        Y4
    }

    // Save Needs
    public ButtonType buttonType;

    // Awake is called before Start() when object is created
    void Awake()
    {
        this.gamepadSprite = (UISprite)gameObject.GetComponent<UISprite>();
        if (this.gamepadSprite == null)
        {
            // Removes only this script, not the game object.
            DestroyImmediate(this);
        }
    }

    // OnEnable is called when the script is loaded or made active
    void OnEnable()
    {
        if (this.gamepadSprite != null)
        {
            tInput.CheckController();
            if (tInput.hasController)
            {
                setSprite();
            }
            else
            {
                // Without a controller the name is blanked, so no icon shows.
                this.gamepadSprite.spriteName = string.Empty;
            }
        }
    }

    /// <summary>
    /// Unlike OnEnable, this redraws without checking for a controller.
    /// </summary>
    public void setButton(ButtonType buttonType)
    {
        this.buttonType = buttonType;
        setSprite();
    }

    private void setSprite()
    {
        if (this.gamepadSprite != null)
        {
            // With no tInput instance the standard names are used.
            bool samsung = tInput.Instance != null && tInput.Instance.SamsungGamepad;

            string spritename;
            switch (this.buttonType)
            {
                case ButtonType.A1:
                    spritename = samsung ? "Console_Left_Down" : "Console_A1_Bottom";
                    break;
                case ButtonType.B2:
                    spritename = samsung ? "Console_Right_Down" : "Console_B2_Right";
                    break;
                case ButtonType.X3:
                    spritename = samsung ? "Console_Left_Up" : "Console_X3_Left";
                    break;
                case ButtonType.Y4:
                    spritename = samsung ? "Console_Right_Up" : "Console_Y4_Top";
                    break;
                case ButtonType.None:
                default:
                    spritename = string.Empty;
                    break;
            }

            // Assigning only on change leaves the sprite alone when it already shows the right
            // icon.
            if (this.gamepadSprite.spriteName != spritename)
            {
                this.gamepadSprite.spriteName = spritename;
            }
        }
    }
}
