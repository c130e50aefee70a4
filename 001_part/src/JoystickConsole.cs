/*
 * Drives console-style input: a JoystickTouchController supplies position.x, while the left
 * EasyTouch stick gives position.y from its y axis and strafe from its x axis. Awake looks up the
 * controls under an "EasyTouch Joysticks" object. A fire button found there sends its events to
 * this object, where touchDown is set and cleared. Start and InternalShow register NGUI cameras
 * with EasyTouch when NGUI mode is on and none are listed yet. The getters fall back to the base
 * class whenever a touch value is zero.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class JoystickConsole : AbstractJoystick
{
    public GameObject ParentJoysticks;

    public EasyTouch _EasyTouch;
    public EasyJoystick LeftJoystick;
    public JoystickTouchController RightJoystick;
    public EasyButton FireButton;

    public bool touchDown;

    /// <summary>
    /// Swipe state of the previous frame; comparing it with the current state detects the end of a
    /// swipe.
    /// </summary>
    private bool wasSwiping;

    public override void Awake()
    {
        myInput = tInput.Instance;

        var includeInactive = true;

        // A new controller is created on every Awake, so the search below runs only when
        // LeftJoystick is unset.
        RightJoystick = new JoystickTouchController();

        if (ParentJoysticks == null)
            ParentJoysticks = GameObject.Find("EasyTouch Joysticks");

        if (ParentJoysticks != null)
        {
            if (_EasyTouch == null)
            {
                foreach (var easyTouch in ParentJoysticks.GetComponentsInChildren(typeof(EasyTouch), includeInactive))
                {
                    if (easyTouch.name == "EasyTouch") _EasyTouch = (EasyTouch)easyTouch;
                }
            }
            if (LeftJoystick == null || RightJoystick == null)
            {
                foreach (var easyJoystick in ParentJoysticks.GetComponentsInChildren(typeof(EasyJoystick), includeInactive))
                {
                    if (easyJoystick.name == "LeftJoystick") LeftJoystick = (EasyJoystick)easyJoystick;
                }
            }
            if (FireButton == null)
            {
                foreach (var easyButton in ParentJoysticks.GetComponentsInChildren(typeof(EasyButton), includeInactive))
                {
                    if (easyButton.name == "FireButton")
                    {
                        FireButton = (EasyButton)easyButton;

                        // The fire button reports through SendMessage to this object, reaching
                        // On_ButtonDown and On_ButtonUp.
                        FireButton.isSwipeIn = true;
                        FireButton.isSwipeOut = true;

                        FireButton.useBroadcast = true;
                        FireButton.messageMode = EasyButton.Broadcast.SendMessage;
                        FireButton.receiverGameObject = gameObject;

                        if (Localizer.currentLanguage == "Chinese.zh-CN")
                        {
                            Texture[] knobChange = JoystickProxy.INSTANCE.fireButtonTextures;
                            if ((knobChange != null) && (knobChange.Length > 1))
                            {
                                int whichTexture = 2;

                                FireButton.NormalTexture = (Texture2D)knobChange[knobChange.Length - whichTexture];
                                FireButton.ActiveTexture = FireButton.NormalTexture;
                            }
                        }
                    }
                }
            }
        }
    }

    public override void Start()
    {
        SetNGuiCompatibility("Start");
    }

    /// <summary>
    /// Only when NGUI mode is on and EasyTouch's camera list is still empty, adds the single camera
    /// of each NGUI root to that list; roots with no camera or with several are skipped.
    /// </summary>
    private void SetNGuiCompatibility(string message)
    {
        EasyTouch easyTouch = EasyTouch.instance;
        if (easyTouch != null)
        {
            if (A.Log) Debug.LogWarning(
                "SET NGUI compatibility : NGUI roots=" + UIRoot.list.Count +
                " for  EasyTouch : enabledNGuiMode=" + easyTouch.enabledNGuiMode +
                " nGUICameras=" + easyTouch.nGUICameras.Count
            );

            if (easyTouch.enabledNGuiMode && easyTouch.nGUICameras.Count == 0)
            {
                bool useInactive = true;
                foreach (UIRoot uiRoot in UIRoot.list)
                {
                    if (uiRoot != null)
                    {
                        var cameras = uiRoot.GetComponentsInChildren(typeof(Camera), useInactive);
                        if (A.Log)
                        {
                            Debug.Log("Found NGUI UIRoot: " + uiRoot.gameObject.FullName() + " cameras=" + cameras.Length);
                        }

                        if (cameras.Length == 1) easyTouch.nGUICameras.Add((Camera)cameras[0]);
                    }
                }
            }
        }
        else Debug.LogError("EasyTouch NOT found, instance=NULL");
    }

    /// <summary>
    /// Without a left stick, both forward movement and strafe are 0.
    /// </summary>
    public override void Update()
    {
        position.x = RightJoystick.GetX();
        position.y = LeftJoystick != null ? LeftJoystick.JoystickAxis.y : 0;
        strafe = LeftJoystick != null ? LeftJoystick.JoystickAxis.x : 0;

        // When a swipe in progress stops, touchDown is cleared, so firing stops with it.
        if (RightJoystick.IsSwiping && !wasSwiping) wasSwiping = true;
        else if (!RightJoystick.IsSwiping && wasSwiping)
        {
            wasSwiping = false;
            touchDown = false;
        }
    }

    public override bool IsFireButtonDown()
    {
        if (touchDown && Time.timeScale != 0) return true;
        return base.IsFireButtonDown();
    }

    public override float GetX()
    {
        if (position.x == 0) return base.GetX();
        return position.x;
    }

    public override float GetY()
    {
        if (position.y == 0) return base.GetY();
        return position.y;
    }

    public override float GetStrafe()
    {
        if (strafe == 0) return base.GetStrafe();
        // The raw stick x is scaled by strafeLimit, so a full deflection of 1 gives strafeLimit.
        return strafe * strafeLimit;
    }

    public override bool AreJoysticksVisible()
    {
        if (ParentJoysticks == null) return false;
        return ParentJoysticks.activeSelf;
    }

    public override void On_ButtonDown(string buttonName) { touchDown = true; }
    public override void On_ButtonUp(string buttonName) { touchDown = false; }

    /// <summary>
    /// Clears swipe and fire state and zeroes the axes, so nothing carries over after hiding.
    /// </summary>
    public override void ResetState()
    {
        Input.ResetInputAxes();
        RightJoystick.IsSwiping = false;
        touchDown = false;
        wasSwiping = false;
        position = Vector2.zero;
        strafe = 0;
        touchDown = false;
    }

    /// <summary>
    /// Acts only while the controls are shown and EasyTouch was found; unlike JoystickClassic, it
    /// does not reset the classic Joystick instances.
    /// </summary>
    protected override void InternalHide()
    {
        if (ParentJoysticks != null
            && AreJoysticksVisible()
            && _EasyTouch != null)
        {
            EasyTouch.SetEnabled(false);
            ParentJoysticks.SetActive(false);
            ResetState();
        }
    }

    protected override void InternalShow()
    {
        // Unlike hiding, showing does not require _EasyTouch.
        if (ParentJoysticks != null
            && !AreJoysticksVisible())
        {
            ParentJoysticks.SetActive(true);
            EasyTouch.SetEnabled(true);
        }

        // Retries camera registration while EasyTouch's list is still empty.
        if (EasyTouch.instance != null && EasyTouch.instance.enabledNGuiMode && EasyTouch.instance.nGUICameras.Count == 0)
            SetNGuiCompatibility("After InternalShow console joystick");

        tInput.CheckController();
        if (FireButton == null) return;
            if (tInput.hasController)
            {
                // FireButton is known to be present here; if it was never found, the texture
                // update is skipped.
                if (FireButton.NormalTexture != null)
                    FireButton.NormalTexture = null;
            }
            else
            {
                // The texture removed for a gamepad is restored from ActiveTexture.
                if (FireButton.NormalTexture == null)
                    FireButton.NormalTexture = FireButton.ActiveTexture;
            }
    }
}
