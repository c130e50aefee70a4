/*
 * Turns touches on an on-screen GUITexture pad into a deadzoned position in -1..1 and a strafe
 * value, and passes both to the linked moveJoystick each frame. When no finger is down, keyboard
 * axes supply the values instead; while touches are active, device tilt supplies strafe. Start
 * converts the texture's normalized screen placement into a pixel rectangle and derives the knob
 * center and travel limits from it. Update first caches every Joystick in the scene in a static
 * array, so a finger latched by one instance is released by all the others. Touch pads measure
 * drag from where the finger went down; knob-style joysticks measure from the texture center and
 * move the texture with the finger.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Requires a GUITexture on the same object; Start reads it, and Update hit-tests and moves it.
/// </summary>
[Serializable]
[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
    /// <summary>
    /// joysticks
    /// </summary>
    [NonSerialized]
    static Joystick[] joysticks;

    /// <summary>
    /// Are joysticks enumerated
    /// </summary>
    [NonSerialized]
    static bool enumeratedJoysticks;

    /// <summary>
    /// タップ時間デルタ
    /// </summary>
    [NonSerialized]
    static float tapTimeDelta = 0.3f;

    /// <summary>
    /// RIAは指でパッドをタップできる場所
    /// </summary>
    public bool touchPad;

    /// <summary>
    /// タッチゾーン
    /// </summary>
    public Rect touchZone;

    /// <summary>
    /// デッドゾーン
    /// </summary>
    public Vector2 deadZone = Vector2.zero;

    /// <summary>
    /// パッドが離されるとき位置を正常化 -1..1;falseなら位置はdeadZoneに比例する
    /// </summary>
    public bool normalize;

    /// <summary>
    /// 現在有効なフィンガー位置
    /// </summary>
    public Vector2 position;

    /// <summary>
    /// タップする回数 GUIとtouchPadの両方−属性をタップ
    /// </summary>
    public int tapCount;
    private GUITexture gui;
    /// <summary>
    /// -1 means no finger is latched; otherwise it holds the fingerId of the touch driving this
    /// joystick.
    /// </summary>
    private int lastFingerId = -1;

    /// <summary>
    /// たっつぷダブルタップ属性
    /// </summary>
    private float tapTimeWindow;
    private Vector2 fingerDownPos;
    private float fingerDownTime;
    private float firstDeltaTime = 0.5f;
    private Rect defaultRect;
    /// <summary>
    /// Pixel range the knob's inset origin may move within; it is set only for non-touch-pad
    /// joysticks.
    /// </summary>
    private Boundary guiBoundary = new Boundary();
    /// <summary>
    /// Half the rest rectangle's size; it turns a touch point into an inset origin and is the
    /// divisor that maps touch distance to -1..1.
    /// </summary>
    private Vector2 guiTouchOffset;
    private Vector2 guiCenter;

    /// <summary>
    /// iOS加速計設定
    /// </summary>
    public float AccelerometerUpdateInterval = 1.0f / 60.0f;
    public float LowPassKernelWidthInSeconds = 1.0f;

    private float strafeDeadZone = 0.1f;
    private float strafeLimit = 0.25f;

    /// <summary>
    /// 最後アップデート座標
    /// </summary>
    public float strafe;
    /// <summary>
    /// Set once at construction from the initializer values (1/60 divided by 1 gives about 0.0167);
    /// later changes to the two public fields do not update it.
    /// </summary>
    private float LowPassFilterFactor;
    private Vector3 lowPassValue = Vector3.zero;
    private bool iPhoneOrAdroid;


    /// <summary>
    /// FPSでもう一つのジョイスティックオブジェクトへの参照
    /// </summary>
    public AbstractJoystick moveJoystick;

    public Joystick()
    {
        LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
    }

    public virtual void Start()
    {
        gui = (GUITexture) GetComponent(typeof(GUITexture));

        // A texture set from the proxy replaces the pad texture: the last entry when the language
        // is zh-CN, otherwise the first.
        Texture[] knobChange = JoystickProxy.INSTANCE.fireButtonTextures;

        if ((knobChange != null) && (knobChange.Length > 0)) {
            if (Localizer.currentLanguage == "Chinese.zh-CN") {
                gui.texture = knobChange[knobChange.Length - 1];
            }
            else gui.texture = knobChange[0];
        }

        lowPassValue = Input.acceleration;

        // Rest rectangle in pixels; ResetJoystick puts the inset back to it.
        defaultRect = gui.pixelInset;

        // On screens wider than 1400 pixels, the object's x and y scale are fixed to 0.032 and
        // 0.04.
        if(Screen.width > 1400) {
            float scale = 0.032f;
            Vector3 localScale = transform.localScale;
            localScale.x = scale;
            transform.localScale = localScale;

            scale = 0.04f;
            localScale = transform.localScale;
            localScale.y = scale;
            transform.localScale = localScale;
        }

        // The transform's normalized screen position is folded into the pixel rectangle and then
        // zeroed, so the placement is counted only once; for example, x 0.1 on an 800-pixel-wide
        // screen adds 80 to the inset x.
        defaultRect.x += transform.position.x * Screen.width;
        defaultRect.y += transform.position.y * Screen.height;

        float zero = 0;
        Vector3 newPosition = transform.position;
        newPosition.x = zero;
        transform.position = newPosition;

        zero = 0;
        newPosition = transform.position;
        newPosition.y = zero;
        transform.position = newPosition;

        if (touchPad)
        {
            // The touch zone takes the rest rectangle only when a texture is assigned; otherwise
            // it keeps its serialized value.
            if (gui.texture) touchZone = defaultRect;
        }
        else
        {
            // Example: inset x 100 and width 64 give an offset of 32, a center x of 132 and knob
            // bounds of 68..132.
            guiTouchOffset.x = defaultRect.width * 0.5f;
            guiTouchOffset.y = defaultRect.height * 0.5f;

            guiCenter.x = defaultRect.x + guiTouchOffset.x;
            guiCenter.y = defaultRect.y + guiTouchOffset.y;

            guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;
            guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
            guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
            guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
        }
        // Only these two platforms read the accelerometer for strafe while touches are present.
        iPhoneOrAdroid = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
        if (A.Log) Debug.LogWarning("Classic JOYSTICK started");
    }

    public virtual void OnEnable()
    {
        if (A.Log) Debug.LogWarning("Classic JOYSTICK enabled");
    }

    public virtual void OnDisable()
    {
        if (A.Log) Debug.LogWarning("Classic JOYSTICK disabled");
    }

    public virtual void Disable()
    {
        Debug.LogError("Classic JOYSTICK Disable called");
    }

    /// <summary>
    /// Makes the next Update of any remaining joystick rebuild the static list, which would
    /// otherwise still hold this destroyed instance.
    /// </summary>
    public virtual void OnDestroy() { enumeratedJoysticks = false; }

    /// <summary>
    /// Does nothing until some Update has filled the list.
    /// </summary>
    public static void ResetAllJoysticks()
    {
        if(enumeratedJoysticks)
            foreach(Joystick joy in joysticks) joy.ResetJoystick();
    }

    /// <summary>
    /// Releases the latched finger, zeroes position and puts the knob back at rest. Update calls it
    /// on every frame without touches, so the keyboard axes are read into a freshly zeroed
    /// position.
    /// </summary>
    public virtual void ResetJoystick()
    {
        lastFingerId = -1;
        position = Vector2.zero;
        fingerDownPos = Vector2.zero;

        if( gui != null) {
            gui.pixelInset = defaultRect;

            // A touch pad is dimmed to alpha 0.15 when a finger latches; this returns it to full
            // opacity.
            if(touchPad) {
                // reset Color alpha - might have changed when finger went down
                int newAlpha = 1;
                Color newColor = gui.color;
                newColor.a = newAlpha;
                gui.color = newColor;
            }
        }
        else if(A.Log) Debug.LogWarning("ResetJoystick has NO 'gui' texture, enumeratedJoysticks = " + enumeratedJoysticks);
    }

    /// <summary>
    /// Only touch pads report a held finger; knob joysticks always return false.
    /// </summary>
    public virtual bool IsFingerDown()
    {
        return (touchPad && lastFingerId != -1);
    }

    /// <summary>
    /// firebuttonが下がっていることを示していますか
    /// </summary>
    /// <returns>指だけではなくfire Buttonを押すことによって、射撃するためのように、ゲームをプレイできます</returns>
    public virtual bool IsFireButtonDown()
    {
        // A touch pad hold, the Fire1 button or Space counts as firing, but none of them fires
        // while Time.timeScale is 0.
        bool gui = IsFingerDown();
        if(!gui) gui = Input.GetButton("Fire1") || Input.GetKey(KeyCode.Space);

        if(gui && Time.timeScale == 0) {
            Debug.LogError("timeScale = 0 - NO SHOOTING");
            return false;
        }
        return gui;
    }

    /// <summary>
    /// Called by the instance that has just latched fingerId, so one finger never drives two
    /// joysticks.
    /// </summary>
    public virtual void LatchedFinger(int fingerId)
    {
        // if the finger was being used for this joystick, reset
        if (lastFingerId == fingerId) ResetJoystick();
    }

    /// <summary>
    /// Maps tilt to strafe: readings inside ±strafeDeadZone become 0, and others are clamped to
    /// ±strafeLimit and rescaled so the range beyond the deadzone reaches strafeLimit again. With
    /// 0.1 and 0.25, a tilt of 0.2 gives (0.2-0.1)*0.25/0.15 ≈ 0.167, and any tilt over 0.25 gives
    /// 0.25.
    /// </summary>
    public virtual void CheckAccelometer()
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

    public virtual void Update()
    {
        // Runs in whichever instance updates first after startup or after a destroy; the finger
        // hand-off below depends on the cached array.
        if (!enumeratedJoysticks)
        {
            // This is expensive, let's cache it (by making it static)

            joysticks = (Joystick[])FindObjectsOfType(typeof(Joystick));
            enumeratedJoysticks = true;
        }

        // Strafe is rebuilt every frame. Without touches it comes from the Strafe axis; with
        // touches it comes only from the accelerometer on iOS or Android, and it stays 0 on other
        // platforms.
        strafe = 0;
        int count = Input.touchCount;

        // remove the tap delay window
        if (tapTimeWindow > 0) tapTimeWindow -= Time.deltaTime;
        else tapCount = 0;

        // With no active touch, input comes from the keyboard or controller axes.
        if (count == 0) {

            ResetJoystick();
            position.x = Input.GetAxis("Horizontal");
            position.y = Input.GetAxis("Vertical");

            strafe = Input.GetAxis("Strafe");

            // Uses the same clamp and rescale as CheckAccelometer, but without the inner deadzone
            // test; for example, an axis value of 1 becomes 0.25.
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
        else {
            if(iPhoneOrAdroid) CheckAccelometer();

            for(int i = 0; i < count; i++) {
                Touch touch = Input.GetTouch(i);
                // Candidate inset origin that would center the knob texture under the finger.
                Vector2 guiTouchPos = touch.position - guiTouchOffset;

                // A touch qualifies if it lies in the touch zone (touch pad) or hits the texture
                // (knob).
                bool shouldLatchFinger = false;
                if (touchPad)
                {
                    if (touchZone.Contains(touch.position))
                        shouldLatchFinger = true;
                }
                else if (gui.HitTest(touch.position))
                {
                    shouldLatchFinger = true;
                }

                // Latch the finger if this is a new touch
                if (shouldLatchFinger && 
                    (lastFingerId == -1 || lastFingerId != touch.fingerId))
                {
                    if (touchPad)
                    {
                        // Color LowAlpha Method ( ORIGINAL )
                        float newAlphaLowAlpha = 0.15f;
                        Color newColorLowAlpha = gui.color;
                        newColorLowAlpha.a = newAlphaLowAlpha;
                        gui.color = newColorLowAlpha;
                    }

                    // The finger's down point and time are recorded; touch pads measure drag from
                    // fingerDownPos.
                    lastFingerId = touch.fingerId;
                    fingerDownPos = touch.position;
                    fingerDownTime = Time.time;

                    // A new latch inside the open window counts as a repeated tap; otherwise a new
                    // window of tapTimeDelta starts.
                    if (tapTimeWindow > 0) tapCount++;
                    else {
                        tapCount = 1;
                        tapTimeWindow = tapTimeDelta;
                    }

                    // Every other joystick releases this finger if it held it.
                    foreach(Joystick j in joysticks) {
                        if (j != this) j.LatchedFinger(touch.fingerId);
                    }
                }

                // Only the latched finger moves this joystick; other touches in the loop leave it
                // unchanged.
                if (lastFingerId == touch.fingerId)
                {
                    // Accumulate taps if it is within the time window
                    if (touch.tapCount > tapCount) tapCount = touch.tapCount;

                    // Touch pad: a drag of half the zone's size reaches ±1; with a zone 200 wide,
                    // moving 50 pixels right gives 0.5.
                    if (touchPad)
                    {
                        // Change the location of the joystick graphic to match where the touch is
                        position.x = Mathf.Clamp((touch.position.x - fingerDownPos.x) / (touchZone.width / 2), -1, 1);
                        position.y = Mathf.Clamp((touch.position.y - fingerDownPos.y) / (touchZone.height / 2), -1, 1);
                    }
                    else
                    {
                        // Change the location of the joystick graphic to match where the touch is
                        position.x = Mathf.Clamp((touch.position.x - guiCenter.x) / guiTouchOffset.x, -1, 1);
                        position.y = Mathf.Clamp((touch.position.y - guiCenter.y) / guiTouchOffset.y, -1, 1);

                        // The knob's inset follows the finger but is clamped to guiBoundary; with
                        // bounds of 68..132, a touch at x 180 leaves the origin at 132 and
                        // position.x at 1.
                        Rect pixelInset = gui.pixelInset;
                        pixelInset.x = Mathf.Clamp(guiTouchPos.x, guiBoundary.min.x, guiBoundary.max.x);
                        gui.pixelInset = pixelInset;

                        pixelInset = gui.pixelInset;
                        pixelInset.y = Mathf.Clamp(guiTouchPos.y, guiBoundary.min.y, guiBoundary.max.y);
                        gui.pixelInset = pixelInset;
                    }

                    // Lifting or cancelling the latched finger releases it and recenters the knob.
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        ResetJoystick();
                    }
                }
            }
        }

        // Get rid of small Joystick movements near "0"
        float absx = Mathf.Abs(position.x);
        // Each axis below its deadzone becomes 0. Above it, normalize rescales the value so the
        // deadzone edge maps to 0 and 1 stays 1; for example, deadZone 0.2 turns 0.6 into 0.5.
        // Without normalize, the value is kept as is.
        float absy = Mathf.Abs(position.y);

        if(absx < deadZone.x) position.x = 0;
        else if(normalize) position.x = Mathf.Sign(position.x) * (absx - deadZone.x) / (1 - deadZone.x);

        if(absy < deadZone.y) position.y = 0;
        else if(normalize) position.y = Mathf.Sign(position.y) * (absy - deadZone.y) / (1 - deadZone.y);

        // Position and strafe are handed to the linked joystick every frame, zeros included.
        if(moveJoystick != null) moveJoystick.setPosition(position, strafe);
    }
}
