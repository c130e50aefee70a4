/*
 * Reads movement and fire state from an EasyTouch dual-stick setup under a "Dual Joysticks" object
 * and exposes it through the AbstractJoystick getters. Whenever a touch value is zero, the getters
 * fall back to the base implementation. Awake finds the left stick and the right button by name
 * and sends their events by SendMessage to this object, where the On_ handlers set touchDown and
 * isFiring. Update copies the left stick axis into position and computes strafe from tilt while
 * touching, or from the Strafe axis when there are no touches. InternalHide and InternalShow
 * toggle the controls and swap textures when a gamepad is connected.
 */
using System;
using UnityEngine;

[Serializable]
public class JoystickClassic : AbstractJoystick
{
    public GameObject ParentJoysticks;

    public EasyTouch _EasyTouch;
    public EasyJoystick LeftJoystick;
    public EasyButton RightJoystick;

    public bool touchDown;

    /// <summary>
    /// ファイアー
    /// </summary>
    public bool isFiring;

    /// <summary>
    /// ストレイフ数値
    /// </summary>
    private float strafeDeadZone = 0.1f;

    /// <summary>
    /// Iフォンあるいはアンドロイドかどうか
    /// </summary>
    private bool iPhoneOrAndroid;
    /// <summary>
    /// Holds the left stick's touch texture while a gamepad hides it, so InternalShow can restore
    /// it.
    /// </summary>
    private Texture touchTextureSave;
    
    public override void Awake()
    {
        myInput = tInput.Instance;

        iPhoneOrAndroid = 
            (Application.platform == RuntimePlatform.Android) || 
            (Application.platform == RuntimePlatform.IPhonePlayer);

        // The searches below include inactive children, so the controls are found even while
        // hidden.
        if(ParentJoysticks == null) ParentJoysticks = GameObject.Find("Dual Joysticks");

        if(ParentJoysticks != null) {
            if(_EasyTouch == null) {
                foreach(var easyTouch in ParentJoysticks.GetComponentsInChildren(typeof(EasyTouch), true)) {
                    if(easyTouch.name == "EasyTouch") _EasyTouch = (EasyTouch)easyTouch;
                }
            }
            if(LeftJoystick == null) {
                foreach(var easyJoystick in ParentJoysticks.GetComponentsInChildren(typeof(EasyJoystick), true)) {
                    if(easyJoystick.name == "LeftJoystick") {

                        LeftJoystick = (EasyJoystick)easyJoystick;

                        // Broadcasting by SendMessage to this object delivers the stick's touch
                        // events to the On_ handlers below.
                        LeftJoystick.useBroadcast = true;
                        LeftJoystick.messageMode = EasyJoystick.Broadcast.SendMessage;
                        LeftJoystick.receiverGameObject = gameObject;
                    }
                }
            }
            if(RightJoystick == null) {
                foreach(var easyButton in ParentJoysticks.GetComponentsInChildren(typeof(EasyButton), true)) {
                    if(easyButton.name == "RightJoystick") {

                        RightJoystick = (EasyButton)easyButton;

                        RightJoystick.isSwipeIn = true;
                        RightJoystick.isSwipeOut = true;
                        RightJoystick.useBroadcast = true;
                        RightJoystick.messageMode = EasyButton.Broadcast.SendMessage;
                        RightJoystick.receiverGameObject = gameObject;

                        if(Localizer.currentLanguage == "Chinese.zh-CN") {
                            Texture[] knobChange = JoystickProxy.INSTANCE.fireButtonTextures;
                            if ((knobChange != null) && (knobChange.Length > 1))
                            {
                                // For the Chinese build this picks the second-to-last texture.
                                // With 3 textures that is index 1; it needs at least two textures.
                                int whichTexture = 2;
                                RightJoystick.NormalTexture = (Texture2D) knobChange[knobChange.Length - whichTexture];
                                RightJoystick.ActiveTexture = RightJoystick.NormalTexture;
                            }
                        }
                    }
                }
            }
        }
        // If any part is missing, all three references are cleared, so later calls see either a
        // complete setup or none. AreJoysticksVisible then returns false, and InternalShow returns
        // early.
        if (ParentJoysticks == null
            || LeftJoystick == null
            || RightJoystick == null) {

            Debug.LogError("Dual Joysticks NOT FOUND!");

            ParentJoysticks = null;
            LeftJoystick = null;
            RightJoystick = null;
        }
    }
    
    public override void Update()
    {
        // Without a left stick, position is 0, and GetX and GetY then fall back to the base
        // values.
        position.x = LeftJoystick != null ? LeftJoystick.JoystickAxis.x : 0;
        position.y = LeftJoystick != null ? LeftJoystick.JoystickAxis.y : 0;

        int fingerCount = Input.touchCount;

        // While fingers are down, strafe comes from tilt only if the stick reported a touch start
        // on iOS or Android; otherwise it keeps its last value until all fingers lift.
        if((fingerCount > 0) && touchDown && iPhoneOrAndroid) CheckAccelometer();
        else if(fingerCount == 0) {

            // Uses the same clamp and rescale as CheckAccelometer, so an axis value of 1 yields
            // exactly strafeLimit.
            strafe = Input.GetAxis("Strafe");

            if(strafe != 0) {
                if(strafe > 0) {
                    if(strafe > strafeLimit) strafe = strafeLimit;
                    strafe -= strafeDeadZone;
                    strafe *= strafeLimit / (strafeLimit - strafeDeadZone);
                }
                if(strafe < 0) {
                    if(strafe < -strafeLimit) strafe = -strafeLimit;
                    strafe += strafeDeadZone;
                    strafe *= strafeLimit / (strafeLimit - strafeDeadZone);
                }
            }
        }
    }

    public override bool IsFireButtonDown()
    {
        // A pressed button fires unless the game is paused with timeScale 0; otherwise the base
        // decides.
        if(isFiring && Time.timeScale != 0) return true;
        return base.IsFireButtonDown();
    }

    /// <summary>
    /// Zero is treated as no touch input, so the base source is used; a touch value of exactly 0
    /// cannot override it.
    /// </summary>
    public override float GetX()
    {
        if(position.x == 0) return base.GetX();
        return position.x;
    }

    public override float GetY()
    {
        if(position.y == 0) return base.GetY();
        return position.y;
    }

    public override float GetStrafe()
    {
        if(strafe == 0) return base.GetStrafe();
        return strafe;
    }

    public override bool AreJoysticksVisible()
    {
        if( ParentJoysticks == null) return false;
        return ParentJoysticks.activeSelf;
    }

    /// <summary>
    /// Input.ResetInputAxes zeroes the axes for this frame, so a held key or stick does not carry
    /// over.
    /// </summary>
    public override void ResetState()
    {
        Input.ResetInputAxes();
        position = Vector2.zero;
        isFiring = false;
        touchDown = false;
        strafe = 0;
    }

    /// <summary>
    /// Reached through the SendMessage broadcast set up in Awake.
    /// </summary>
    public override void On_JoystickTouchStart() { touchDown = true; }
    public override void On_JoystickTouchUp() { touchDown = false; }
    public override void On_ButtonDown(string buttonName) { isFiring = true; }
    public override void On_ButtonUp(string buttonName) { isFiring = false; }

    /// <summary>
    /// Uses the same deadzone, clamp and rescale as Joystick.CheckAccelometer, with this class's
    /// strafeDeadZone of 0.1 and the inherited strafeLimit.
    /// </summary>
    public override void CheckAccelometer()
    {
        strafe = Input.acceleration.x;

        if(strafe != 0) {
            if(strafe < strafeDeadZone && strafe > -strafeDeadZone) strafe = 0;
            else {
                if(strafe > 0) {
                    if(strafe > strafeLimit) strafe = strafeLimit;
                    strafe -= strafeDeadZone;
                    strafe *= strafeLimit / (strafeLimit - strafeDeadZone);
                }
                if(strafe < 0) {
                    if(strafe < -strafeLimit) strafe = -strafeLimit;
                    strafe += strafeDeadZone;
                    strafe *= strafeLimit / (strafeLimit - strafeDeadZone);
                }
            }
        }
    }

    /// <summary>
    /// Acts only while the controls are shown and EasyTouch was found. It disables touch input,
    /// hides the controls, makes every classic Joystick release its finger and clears this object's
    /// state.
    /// </summary>
    protected override void InternalHide()
    {
        if (ParentJoysticks != null
            && AreJoysticksVisible()
            && _EasyTouch != null) {

            EasyTouch.SetEnabled(false);
            ParentJoysticks.SetActive(false);
            Joystick.ResetAllJoysticks();
            ResetState();
        }
    }

    protected override void InternalShow()
    {
        if (ParentJoysticks != null
            && !AreJoysticksVisible()
            && _EasyTouch != null) {

            ParentJoysticks.SetActive(true);
            EasyTouch.SetEnabled(true);
        }

        // With a gamepad, the button's normal texture and the stick's touch texture are removed,
        // and the touch texture is kept in touchTextureSave. Without one, the button gets
        // ActiveTexture back and the saved touch texture returns.
        tInput.CheckController();
        if(RightJoystick == null) return;
        if(tInput.hasController) {
            if(RightJoystick.NormalTexture != null) {
                RightJoystick.NormalTexture = null;

                if(A.Log) Debug.LogWarning("Joystick hidden for gamepad");
            }
            // LeftJoystick is not null here, because Awake clears it together with RightJoystick.
            if(LeftJoystick.touchTexture != null) {
                touchTextureSave = LeftJoystick.touchTexture;
                LeftJoystick.touchTexture = null;

                if(A.Log) Debug.LogWarning("Touch hidden for gamepad");
            }
        }
        else {
            if(RightJoystick.NormalTexture == null) {
                RightJoystick.NormalTexture = RightJoystick.ActiveTexture;

                if(A.Log) Debug.LogWarning("Joystick restored after gamepad");
            }
            if(LeftJoystick.touchTexture == null && touchTextureSave != null) {
                LeftJoystick.touchTexture = touchTextureSave;

                if(A.Log) Debug.LogWarning("Touch restored after gamepad");
            }
        }
    }
}
