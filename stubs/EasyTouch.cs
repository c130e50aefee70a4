// Stand-in for EasyTouch (outside Unity library): touch controls. EasyTouch holds the swipe events,
// EasyJoystick its axis and EasyButton its pressed state; the button sends its messages to the
// receiver object. The start program presses the button (Press), as a touch would.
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
}

/// <summary>The broadcast part shared by the joystick and the button.</summary>
public abstract class EasyTouchControl : MonoBehaviour
{
	public enum Broadcast { SendMessage }

	public Broadcast messageMode = Broadcast.SendMessage;
	public bool useBroadcast;
	public GameObject receiverGameObject;

	protected bool IsLive { get { return enabled && gameObject.activeInHierarchy && EasyTouch.GetEnabled(); } }

	protected void Send(string message, object value)
	{
		if (!useBroadcast || receiverGameObject == null) return;
		receiverGameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}
}

public class EasyJoystick : EasyTouchControl
{
	public Vector2 JoystickAxis;
	public Vector2 JoystickPositionOffset;
	public bool DynamicJoystick;
	public Texture touchTexture;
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
}
