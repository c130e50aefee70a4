/*
 * Sets up NGUI buttons for keyboard and controller navigation and keeps a static reference to the
 * active UICamera. Awake takes the camera from the inspector field or from a child, and the last
 * instance to wake wins. installNavigationFor sets the hover look, enables UIKeyNavigation and may
 * select the button. uninstallNavigationFor undoes these steps and clears the selection if the
 * button held it.
 */
using UnityEngine;

public class NavigationHelper : MonoBehaviour
{
    public static Color hoverColor              = Color.yellow;
    public static string menuHoverSprite        = "Console_Menu_Btn_Frame";
    public static string buttonHoverSprite      = "Console_Store_Btn_Frame";
    
    public UICamera currentCamera;
    private static UICamera nguiCamera;
    public GameObject selectedObject;

    void Awake()
    {
        if (currentCamera == null)
        {
            // Falls back to the first UICamera found on this object or its children when none is
            // assigned.
            currentCamera = gameObject.GetComponentInChildren<UICamera>();
        }
        nguiCamera = currentCamera;
    }

    void OnDestroy()
    {
        // Clears the static camera only if it is still this instance's camera, leaving one
        // registered by a later instance.
        if(nguiCamera == currentCamera)
        {
            nguiCamera = null;
        }
    }

    public static UICamera getNguiCamera()
    {
        // Logs an error but still returns null, so callers must check the result.
        if(nguiCamera == null) { Debug.LogError("NGUI camera is NULL"); }
        return nguiCamera;
    }

    public static void installNavigationFor(UIButton button)
    {
        if(button != null)
        {
            button.hover = hoverColor;
            // An object named "SpriteMenu" gets the menu frame sprite; every other button gets the
            // store frame sprite.
            if(button.gameObject.name == "SpriteMenu")
            {
                button.hoverSprite = menuHoverSprite;
            }
            else
            {
                button.hoverSprite = buttonHoverSprite;
            }

            // A zero tween duration makes hover color changes apply at once.
            button.duration = 0f;
            
            UIKeyNavigation keyNav = button.GetComponent<UIKeyNavigation>();
            if(keyNav != null)
            {
                if(!keyNav.enabled)
                {
                    keyNav.enabled = true;
                }
                // Gives the button focus only if it is flagged to start selected, active in the
                // hierarchy and not already selected, which avoids re-selecting it.
                if(keyNav.startsSelected 
                   && button.gameObject.activeInHierarchy
                   && UICamera.selectedObject != button.gameObject)
                {
                    UICamera.selectedObject = button.gameObject;
                }
            }
            else
            {
                Debug.LogWarning("installNavigationFor: button doesn't have UIKeyNavigation: " + button.gameObject.FullName());
            }
        }
        else
        {
            Debug.LogError("installNavigationFor: button is NULL");
        }
    }

    public static void uninstallNavigationFor(UIButton button)
    {
        // Restores the button's normal color and removes the hover sprite that install set.
        button.ResetDefaultColor();
        button.hoverSprite = null;

        UIKeyNavigation keyNav = button.GetComponent<UIKeyNavigation>();
        if (keyNav != null && keyNav.enabled)
        {
            keyNav.enabled = false;
        }

        // Drops the global selection only when this button holds it, so focus on other buttons is
        // left alone.
        if (UICamera.selectedObject == button.gameObject)
        {
            UICamera.selectedObject = null;
        }

    }

}
