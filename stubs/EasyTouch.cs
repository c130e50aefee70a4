// Stand-in for EasyTouch (outside Unity library): touch controls. EasyTouch raises the swipe events,
// EasyJoystick keeps its axis and EasyButton its pressed state; both send their messages to the
// receiver object. The start program and tests drive them through Move/Release, Press/Release and
// EasyTouch.Swipe, as touches would.
using System.Collections.Generic;
using UnityEngine;

public class Gesture
{
	public int fingerIndex;
	public Vector2 startPosition;
	public Vector2 position;
}

public class EasyTouch : MonoBehaviour
{
	public delegate void SwipeHandler(Gesture gesture);

	public static event SwipeHandler On_SwipeStart;
	public static event SwipeHandler On_Swipe;
	public static event SwipeHandler On_SwipeEnd;

	public static EasyTouch instance;
	static bool mEnabled = true;

	public bool enabledNGuiMode;
	public List<Camera> nGUICameras = new List<Camera>();

	void Awake() { instance = this; }
	void OnDestroy() { if (instance == this) instance = null; }

	public static void SetEnabled(bool enable) { mEnabled = enable; }
	public static bool GetEnabled() { return mEnabled; }

	/// <summary>A swipe in the given phase (Began, Moved, Ended); nothing happens while touch is off.</summary>
	public static void Swipe(TouchPhase phase, Gesture gesture)
	{
		if (!mEnabled) return;
		SwipeHandler handler = phase == TouchPhase.Began ? On_SwipeStart : phase == TouchPhase.Ended ? On_SwipeEnd : On_Swipe;
		if (handler != null) handler(gesture);
	}
}

/// <summary>The broadcast part shared by the joystick and the button.</summary>
public abstract class EasyTouchControl : MonoBehaviour
{
	public enum Broadcast { SendMessage, SendMessageUpwards, BroadcastMessage }

	public Broadcast messageMode = Broadcast.SendMessage;
	public bool useBroadcast;
	public GameObject receiverGameObject;

	protected bool IsLive { get { return enabled && gameObject.activeInHierarchy && EasyTouch.GetEnabled(); } }

	protected void Send(string message, object value)
	{
		if (!useBroadcast || messageMode != Broadcast.SendMessage || receiverGameObject == null) return;
		if (value == null) receiverGameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		else receiverGameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}
}

public class EasyJoystick : EasyTouchControl
{
	public Vector2 JoystickAxis;
	public Vector2 JoystickPositionOffset;
	public bool DynamicJoystick;
	public Texture touchTexture;
	public bool isTouched;

	/// <summary>Holds the stick at the axis (each -1..1); the first move is the touch start.</summary>
	public void Move(Vector2 axis)
	{
		if (!IsLive) return;
		if (!isTouched) { isTouched = true; Send("On_JoystickTouchStart", null); }
		JoystickAxis = new Vector2(Mathf.Clamp(axis.x, -1f, 1f), Mathf.Clamp(axis.y, -1f, 1f));
		Send("On_JoystickMove", null);
	}

	/// <summary>Lets the stick go: the axis returns to zero.</summary>
	public void Release()
	{
		JoystickAxis = Vector2.zero;
		if (!isTouched) return;
		isTouched = false;
		Send("On_JoystickMoveEnd", null);
		Send("On_JoystickTouchUp", null);
	}
}

public class EasyButton : EasyTouchControl
{
	public string buttonName;
	public bool isSwipeIn;
	public bool isSwipeOut;
	public Texture2D NormalTexture;
	public Texture2D ActiveTexture;
	public Vector2 Offset;
	public bool isPressed;

	string ButtonName { get { return string.IsNullOrEmpty(buttonName) ? name : buttonName; } }

	/// <summary>Presses the button: "On_ButtonDown" with the button's name goes to the receiver.</summary>
	public void Press()
	{
		if (!IsLive || isPressed) return;
		isPressed = true;
		Send("On_ButtonDown", ButtonName);
	}

	public void Release()
	{
		if (!isPressed) return;
		isPressed = false;
		Send("On_ButtonUp", ButtonName);
	}
}
