/*
 * Turns EasyTouch swipes that start on the right half of the screen into joystick axes. The values
 * run from -1 to 1 and are read with GetX and GetY. The constructor subscribes to the static swipe
 * events. SwipeStart then locks onto one finger. Swipe updates x and y from that finger's offset
 * from its start point. SwipeEnd clears the state. Touches from other fingers are ignored while
 * one is tracked.
 */
using System;
using UnityEngine;

public class JoystickTouchController
{
    /// <summary>
    /// Integer division on the screen size is done when the object is constructed, so a
    /// 1920-pixel-wide screen gives 240; later screen size changes are not picked up.
    /// </summary>
    private readonly float maxDistanceX = Screen.width / 8;
    private readonly float maxDistanceY = Screen.height / 8;
    /// <summary>
    /// Sentinel meaning no finger is tracked.
    /// </summary>
    private const int DEFAULT_FINGER_INDEX = -2;

    #region Public properties & Proxy shape for MainPlayerControl component
    private float x;
    private float y;
    private int fingerIndex;
    private bool swipeEnabled;

    public JoystickTouchController()
    {
        Reset();

        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
    }

    public static GameObject JoystickPlaceholder;

    public bool IsSwiping
    {
        set
        {
            // Assigning true has no effect; only assigning false cancels the current swipe and
            // zeroes the axes.
            if(!value)
            {
                swipeEnabled = false;
                fingerIndex = DEFAULT_FINGER_INDEX;
                x = 0;
                y = 0;
            }
        }
        get { return swipeEnabled; }
    }

    private void On_SwipeStart(Gesture gesture)
    {
        // A new swipe is taken only when none is active and it began at or right of the screen's
        // horizontal midpoint.
        if (!swipeEnabled && gesture.startPosition.x >= Screen.width / 2)
        {
            swipeEnabled    = true;
            fingerIndex     = gesture.fingerIndex;
            if (A.Log)   Debug.Log("SwipeStart");
        }
    }

    private void On_Swipe(Gesture gesture)
    {
        if (swipeEnabled && gesture.fingerIndex == fingerIndex)
        {
            var dx = gesture.position.x - gesture.startPosition.x;
            var dy = gesture.position.y - gesture.startPosition.y;

            // Offsets beyond the maximum are clamped to it, keeping the sign, so the axis never
            // leaves -1 to 1.
            if(Math.Abs(dx) > maxDistanceX) {
                dx = maxDistanceX * Math.Sign(dx);
            }

            if (Math.Abs(dy) > maxDistanceY) {
                dy = maxDistanceY * Math.Sign(dy);
            }

            // With maxDistanceX 240, dx 300 clamps to 240 and gives x = 1; dx -120 gives -0.5.
            x = dx / maxDistanceX;
            y = dy / maxDistanceY;
        }
    }

    private void On_SwipeEnd(Gesture gesture)
    {
        if(swipeEnabled && gesture.fingerIndex == fingerIndex)
        {
            // Reset does not touch swipeEnabled, so it is cleared here first.
            swipeEnabled = false;
            Reset();
            if (A.Log)   Debug.Log("SwipeEnd");
        }
    }

    public float GetX()
    {
        return x;
    }

    public float GetY()
    {
        return y;
    }

    private void Reset()
    {
        fingerIndex = DEFAULT_FINGER_INDEX;
        x           = 0;
        y           = 0;
    }
    #endregion
}
