/*
 * Routes gamepad and keyboard button presses to whichever MonoBehaviour currently holds input
 * focus, through one persistent component reached via Instance. Callers push themselves onto a
 * focus stack with SetFocus and remove themselves with UnsetFocus. Every button query passes the
 * caller, and a key release counts only when that caller is on top and a shared 0.1 s throttle has
 * run out. Directional navigation reads named axes with a 0.2 s repeat delay and turns them into
 * arrow KeyCodes. A coroutine started by StartPolling refreshes the joystick state into instance
 * and static fields until StopPolling sets the counter negative.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class tInput : MonoBehaviour
{
	private const string AMAZON_FIRE_GAMEPAD = "Amazon Fire Game Controller";
    private const string SAMSUMG_GAMEPAD_GP20 = "Samsung Game Pad EI-GP20";

	/// <summary>
	/// Both delays are in seconds and compared against RealTime.time: the first spaces out
	/// axis-driven moves, the second spaces out accepted key releases.
	/// </summary>
	private const float mNextJoyEventDelay 	= 0.2f;
	private const float mNextKeyEventDelay 	= 0.1f;
	
	/// <summary>
	/// Static copies of _hasController and _lastControllerName, written at the end of every
	/// checkController run.
	/// </summary>
	public static bool hasController;
	public static string lastControllerName;
	
	public bool _hasController;
	public string _lastControllerName;
	public bool SamsungGamepad;

	/// <summary>
	/// Shared scratch time, overwritten by both GetDirection and AcceptKeyUp before use.
	/// </summary>
	static float realTime 	= 0f;

	/// <summary>
	/// Each array lists the joystick button first and its keyboard fallback after; when nothing was
	/// released, GetKey passes entry 0 to the log, so the first entry is the one reported.
	/// </summary>
	KeyCode[] JoystickButton0 		= {KeyCode.JoystickButton0, KeyCode.Alpha1};
	KeyCode[] JoystickButton1 		= {KeyCode.JoystickButton1, KeyCode.Alpha2};
	KeyCode[] JoystickButton2 		= {KeyCode.JoystickButton2, KeyCode.Alpha3};
	KeyCode[] JoystickButton3 		= {KeyCode.JoystickButton3, KeyCode.Alpha4};
	KeyCode[] JoystickButton4 		= {KeyCode.JoystickButton4, KeyCode.Alpha5};
	KeyCode[] JoystickButton5		= {KeyCode.JoystickButton5, KeyCode.Alpha6};

	KeyCode[] SelectOrBack 			= {KeyCode.JoystickButton11, KeyCode.Pause};
	KeyCode[] EscapeOrSelectOrBack 	= {KeyCode.Escape, KeyCode.JoystickButton11, KeyCode.Pause};

	KeyCode[] StartOrForward 		= {KeyCode.JoystickButton10, KeyCode.Return, KeyCode.Menu};
	KeyCode[] Escape	 			= {KeyCode.Escape, KeyCode.Pause};

	public string verticalAxisName1 	= "VerticalNavigation";
	public string verticalAxisName2 	= "Vertical";
	public string horizontalAxisName1 	= "HorizontalNavigation";
	public string horizontalAxisName2 	= "Horizontal";

	/// <summary>
	/// Static "not before" times: a new event is allowed only once RealTime.time has passed them,
	/// and they are shared by every caller and key.
	/// </summary>
	static float mNextJoyEvent;
	static float mNextKeyEvent;

	// 1 sec delay
	static WaitForSeconds timedWait 	= new WaitForSeconds (1f);
	// once per frame independent of timeScale
	static WaitForEndOfFrame frameWait	= new WaitForEndOfFrame ();

	/// <summary>
	/// -1 means polling is off; the coroutine resets it to 0 and adds one per loop, and a negative
	/// value ends the loop after its current wait.
	/// </summary>
	public int checkForControllers = -1;

	/// <summary>
	/// Index 0 is the top: Push inserts there and Peek/Pop read there, so both throw on an empty
	/// list and callers check Count first. Remove drops the first match anywhere in the list.
	/// </summary>
	private class MyStack
	{
		private List<MonoBehaviour> focusStack = new List<MonoBehaviour> ();

		public int Count 	{ get { return focusStack.Count; } }

		public MonoBehaviour Peek ()
		{
			return focusStack [0];
		}

		public MonoBehaviour Pop ()
		{
			MonoBehaviour focusMB = focusStack [0];
			focusStack.RemoveAt(0);
			return focusMB;
		}

		public void Push (MonoBehaviour item)
		{
			focusStack.Insert (0, item);
		}

		public bool Remove(MonoBehaviour item)
		{
			int i = focusStack.IndexOf(item);
			if (i == -1)
			{
				return false;
			}

			focusStack.RemoveAt(i);
			return true;
		}

		public MonoBehaviour[] ToArray ()
		{
			return focusStack.ToArray();
		}
	}

	private MyStack focusStack = new MyStack ();

	static tInput _Instance;

	/// <summary>
	/// Lazily finds an existing component in the scene, or builds one on a new GameObject; the
	/// setter overwrites without any check.
	/// </summary>
	public static tInput Instance
	{
		get{
			if(_Instance == null){
				_Instance = FindObjectOfType(typeof(tInput)) as tInput;

				if(_Instance == null){
					_Instance = CreateInputHandler();
				}
			}
			
			return _Instance;
		}
		set{
			_Instance = value;
		}
	}

	/// <summary>
	/// The first component to wake claims the singleton and survives scene loads; later ones
	/// destroy only this component, not their GameObject.
	/// </summary>
	protected void Awake()
	{
		if (_Instance == null) {
			_Instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (this);
		}
	}

	/// <summary>
	/// Turns the camera's controller mode on when a controller is found but never turns it off,
	/// then copies the camera's keyboard flag to BootLoader.
	/// </summary>
	public void InitInput (UICamera camera)
	{
		camera.scrollAxisName 		= null;
		CheckController();

		if (hasController && !camera.useController) {
			camera.useController = true;
		}

		BootLoader.HasKeyboardSupport = camera.useKeyboard;

		if (A.Log) UnityEngine.Debug.Log ("NGUI camera useController=true, useKeyboard=" + camera.useKeyboard);
	}

	/// <summary>
	/// Held axes are reset so input held during the focus change does not carry over to the new
	/// owner. Only a repeat of the current top is refused, so a caller deeper in the stack can
	/// still be pushed a second time.
	/// </summary>
	public void SetFocus (MonoBehaviour caller)
	{
		// clear any held axes
		Input.ResetInputAxes ();

		if (focusStack.Count > 0 && focusStack.Peek () == caller) {
			UnityEngine.Debug.LogError ("tInput SetFocus caller " + caller + " is ALREADY on TOP");
		} else {
			focusStack.Push(caller);
		}
	}

	public bool HasFocus(MonoBehaviour caller)
	{	
		return (focusStack.Count > 0 && focusStack.Peek () == caller);
	}

	/// <summary>
	/// The top caller is popped; otherwise its first occurrence deeper down is removed and the top
	/// stays as it is, and an absent caller changes nothing.
	/// </summary>
	public void UnsetFocus (MonoBehaviour caller)
	{
		// clear any held axes
		Input.ResetInputAxes ();

		if (focusStack.Count > 0 && focusStack.Peek () == caller)
		{
			focusStack.Pop ();
		} else {
			if (A.Log) UnityEngine.Debug.LogWarning ("tInput UnsetFocus caller " + caller + " is NOT on TOP");
			focusStack.Remove (caller);
		}
	}

	/// <summary>
	/// Event.current is null outside OnGUI, so calls from Update go straight to GetKey; inside
	/// OnGUI only KeyUp events get through.
	/// </summary>
	public bool GetSelectButton (MonoBehaviour caller)
	{
		return (UnityEngine.Event.current == null || UnityEngine.Event.current.type == EventType.KeyUp) && GetKey (caller, SelectOrBack);
	}

	/// <summary>
	/// This query has no event-type check, so it may run on every OnGUI event; only the throttle in
	/// AcceptKeyUp limits repeats.
	/// </summary>
	public bool GetEscapeOrSelectButton (MonoBehaviour caller)
	{
		return GetKey (caller, EscapeOrSelectOrBack);
	}

	public bool GetStartButton (MonoBehaviour caller)
	{
		return (UnityEngine.Event.current == null || UnityEngine.Event.current.type == EventType.KeyUp) && GetKey (caller, StartOrForward);
	}

	public bool GetEscapeButton (MonoBehaviour caller)
	{
		return (UnityEngine.Event.current == null || UnityEngine.Event.current.type == EventType.KeyUp) && GetKey (caller, Escape);
	}

	public bool GetFaceButtonA1 (MonoBehaviour caller)
	{
		return (UnityEngine.Event.current == null || UnityEngine.Event.current.type == EventType.KeyUp) && GetKey (caller, JoystickButton0);
	}

	public bool GetFaceButtonB2 (MonoBehaviour caller)
	{
		return (UnityEngine.Event.current == null || UnityEngine.Event.current.type == EventType.KeyUp) && GetKey (caller, JoystickButton1);
	}

	public bool GetFaceButtonX3 (MonoBehaviour caller)
	{
		return (UnityEngine.Event.current == null || UnityEngine.Event.current.type == EventType.KeyUp) && GetKey (caller, JoystickButton2);
	}

	public bool GetFaceButtonY4 (MonoBehaviour caller)
	{
		return (UnityEngine.Event.current == null || UnityEngine.Event.current.type == EventType.KeyUp) && GetKey (caller, JoystickButton3);
	}

	public bool GetBumperL1 (MonoBehaviour caller)
	{
		return (UnityEngine.Event.current == null || UnityEngine.Event.current.type == EventType.KeyUp) && GetKey (caller, JoystickButton4);
	}

	public bool GetBumperR1 (MonoBehaviour caller)
	{
		return (UnityEngine.Event.current == null || UnityEngine.Event.current.type == EventType.KeyUp) && GetKey (caller, JoystickButton5);
	}

	/// <summary>
	/// A counts only for a selected item. Otherwise capture is X in premium games and Start in all
	/// others.
	/// </summary>
	public bool getCaptureButton (MonoBehaviour caller, bool selected)
	{
		if (selected && GetFaceButtonA1(caller)) {
			return true;
		}

		if (BootLoader.IsPremiumGame) {
			return GetFaceButtonX3 (caller);
		}

		return GetStartButton (caller);
	}
	
	/// <summary>
	/// Needs Event.current, so it is only callable from OnGUI. On non-KeyUp events the axes are
	/// tried in order, vertical before horizontal, and the first one past the threshold wins; for
	/// example, a vertical value of 0.8 at t=5.0 returns UpArrow, and all axes then return None
	/// until 5.2.
	/// </summary>
	public KeyCode OnGUIDirectionKey (MonoBehaviour caller)
	{
		if (UnityEngine.Event.current.type != EventType.KeyUp)
		{
			int direction = GetDirection (verticalAxisName1);
			if (direction != 0) {
				return (direction < 0 ? KeyCode.DownArrow : KeyCode.UpArrow);
			}

			direction = GetDirection (verticalAxisName2);
			if (direction != 0) {
				return (direction < 0 ? KeyCode.DownArrow : KeyCode.UpArrow);
			}

			direction = GetDirection (horizontalAxisName1);
			if (direction != 0) {
				return (direction < 0 ? KeyCode.LeftArrow : KeyCode.RightArrow);
			}

			direction = GetDirection (horizontalAxisName2);
			if (direction != 0) {
				return (direction < 0 ? KeyCode.LeftArrow : KeyCode.RightArrow);
			}

			return KeyCode.None;
		}

		// On a KeyUp event only the four arrows are passed on, and they still go through the focus
		// and throttle check.
		if (UnityEngine.Event.current.keyCode == KeyCode.UpArrow ||
		    UnityEngine.Event.current.keyCode == KeyCode.DownArrow ||
		    UnityEngine.Event.current.keyCode == KeyCode.LeftArrow ||
		    UnityEngine.Event.current.keyCode == KeyCode.RightArrow)
		{
			return (AcceptKeyUp (caller, UnityEngine.Event.current.keyCode) ? UnityEngine.Event.current.keyCode : KeyCode.None);
		}

		return KeyCode.None;
	}

	/// <summary>
	/// The first listed key released this frame decides the result, and the remaining keys are not
	/// checked. If none was released, the result is false, with an error logged when another caller
	/// holds focus.
	/// </summary>
	private bool GetKey (MonoBehaviour caller, params KeyCode[] keyCodes)
	{
		for (int i = 0; i < keyCodes.Length; i++) {
			KeyCode keyCode = keyCodes [i];
			if (UnityEngine.Input.GetKeyUp (keyCode))
			{
				return AcceptKeyUp (caller, keyCode);
			}
		}

		return IgnoreKeyUp (caller, keyCodes[0]);
	}

	/// <summary>
	/// A value must go past ±0.75 to count; values inside that range return 0 and leave the timer
	/// alone, and only a hit pushes the next allowed time 0.2 s ahead.
	/// </summary>
	private static int GetDirection (string axis)
	{
		realTime = RealTime.time;
		if (mNextJoyEvent < realTime) {
			float value = Input.GetAxis (axis);
			if (value > 0.75f) {
				mNextJoyEvent = realTime + mNextJoyEventDelay;
				return 1;
			} else if (value < -0.75f) {
				mNextJoyEvent = realTime + mNextJoyEventDelay;
				return -1;
			}
		}
		return 0;
	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so with timeScale at 0 the loop waits frame by frame
	/// instead and checks once the counter goes past 30. While running, it checks and then waits
	/// one second.
	/// </summary>
	IEnumerator CheckForControllers ()
	{
		// reset counter
		checkForControllers = 0;
		for (;;) {
			if (Time.timeScale == 0f) {
				// paused, check periodically
				if (checkForControllers > 30) {
					checkForControllers = 0;
					checkController ();
				}
				yield return frameWait;
			} else {
				// check once a second while running
				checkController ();
				yield return timedWait;
			}

			if (checkForControllers < 0)
			{
				break;
			}
			checkForControllers++;
		}
	}

	public static void StartPolling ()
	{
		if (Instance != null)
		{
			if (A.Log) UnityEngine.Debug.Log ("StartPolling count=" + Instance.checkForControllers);
			Instance.StartCoroutine (Instance.CheckForControllers ());
		}
	}

	public static void StopPolling ()
	{
		if (Instance != null)
		{
			if (A.Log) UnityEngine.Debug.Log ("StopPolling count=" + Instance.checkForControllers);
			// set flag to halt polling in next round
			Instance.checkForControllers = -1;
			Instance.StopCoroutine (Instance.CheckForControllers ());
		}
	}

	/// <summary>
	/// Calling Instance here creates a handler if none exists yet.
	/// </summary>
	public static bool CheckController ()
	{
		return Instance != null && Instance.checkController ();
	}
	
	/// <summary>
	/// The first joystick name is the default, and a Samsung GP20 anywhere in the list takes its
	/// place; an empty list clears the name. Changes in Samsung state or controller presence are
	/// logged.
	/// </summary>
	private bool checkController ()
	{
		bool gotSamsungGamepad = false;
		string[] names = Input.GetJoystickNames ();
		_hasController = names.Length > 0;

		if (_hasController)
		{
			_lastControllerName = names [0];
			for (int i = 0; i < names.Length; i++) {
				if (names[i] == SAMSUMG_GAMEPAD_GP20) {
					gotSamsungGamepad = true;
					_lastControllerName = names[i];
				}
			}
		}
		else
		{
			_lastControllerName = string.Empty;
		}

		if (SamsungGamepad != gotSamsungGamepad) {
			SamsungGamepad = gotSamsungGamepad;
			if (A.Log) UnityEngine.Debug.Log (">>> SamsungGamepad = " + SamsungGamepad);
		}

		if (hasController != this._hasController)
		{
			if (A.Log) UnityEngine.Debug.Log ("Controllers " + (this._hasController ? "ADDED" : "REMOVED") + " count=" + names.Length);
		}

		hasController = this._hasController;
		lastControllerName = this._lastControllerName;
		return this._hasController;
	}
	
	/// <summary>
	/// One throttle covers all keys and callers: an accepted release at t=2.00 blocks every other
	/// accepted release until 2.10. The log skips the KeyCode range from UpArrow to LeftArrow,
	/// which is the four arrow keys.
	/// </summary>
	private bool AcceptKeyUp(MonoBehaviour caller, KeyCode keyCode)
	{
		if (focusStack.Count > 0 && focusStack.Peek () == caller)
		{
			realTime = RealTime.time;
			if (mNextKeyEvent < realTime) {
				mNextKeyEvent = realTime + mNextKeyEventDelay;
				if (A.Log && (keyCode < KeyCode.UpArrow || keyCode > KeyCode.LeftArrow)) UnityEngine.Debug.Log ("KEY UP for " + caller + " = '" + keyCode + "'");
				return true;
			} else {
				return false;
			}
		} else {
			UnityEngine.Debug.LogWarning ("tInput KEY UP caller " + caller + " NOT on TOP for '" + keyCode + "'");
			return false;
		}
	}

	/// <summary>
	/// Logs an error only when a different caller is on top; an empty stack is silent. Always
	/// returns false.
	/// </summary>
	private bool IgnoreKeyUp (MonoBehaviour caller, KeyCode keyCode)
	{
		if (focusStack.Count > 0 && focusStack.Peek () != caller) {
			UnityEngine.Debug.LogError ("tInput KEY UP caller " + caller + " NOT on TOP for '" + keyCode + "' @f" + Time.frameCount);
		}

		return false;
	}

	private bool IgnoreKeyUp (MonoBehaviour caller, KeyCode wantKeyCode, KeyCode gotKeyCode)
	{
		if (focusStack.Count > 0 && focusStack.Peek() != caller) {
			UnityEngine.Debug.LogError ("tInput KEY UP caller " + caller + " NOT on TOP for '" + wantKeyCode + "' @f" + Time.frameCount);
		} else {
			string s = gotKeyCode.ToString();
			if (gotKeyCode != KeyCode.Q && gotKeyCode != KeyCode.E && !s.Contains("Arrow")) {
				if (A.Log) UnityEngine.Debug.LogError ("tInput KEY UP caller " + caller + " WANT key '" + wantKeyCode + "' GOT '" + s + "' @f" + Time.frameCount);
			}
		}

		return false;
	}

	/// <summary>
	/// AddComponent runs Awake at once while _Instance is still null, so the new component
	/// registers itself as the singleton.
	/// </summary>
	private static tInput CreateInputHandler ()
	{
		GameObject inputHandlerObject = new GameObject ("_tInput");
		DontDestroyOnLoad (inputHandlerObject);
		return inputHandlerObject.AddComponent<tInput> ();
	}
}
