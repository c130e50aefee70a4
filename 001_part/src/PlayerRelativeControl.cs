using UnityEngine;

/// <summary>
/// The mech's mover, on the player's mech: each frame the move joystick's Y walks it forward or
/// back, X turns it and strafe slides it sideways. The speeds are static because GameModel sets
/// them from the player level and the AI boost whether or not a mech is loaded.
/// </summary>
[System.Serializable]
public class PlayerRelativeControl : MonoBehaviour {
	static float forwardSpeed = 40;
	static float backwardSpeed = 40;
	static float speedBoostMultiplier = 1;
	public float rotationSpeed = 90;	// degrees per second at full stick
	bool paused = false;

	public static void SetForwardSpeed(float speed) {
		forwardSpeed = speed;
	}
	public static void SetBackwardSpeed(float speed) {
		backwardSpeed = speed;
	}
	public static void SetSpeedBoostMultiplier(float multiplier) {
		if (A.Log) Debug.Log("PlayerRelativeControl speed boost x"+multiplier);
		speedBoostMultiplier = multiplier;
	}
	/// <summary>
	/// Strafing runs at the forward speed; the joystick already answers 0 while time is stopped
	/// or the joysticks are hidden.
	/// </summary>
	public virtual void Update() {
		if (paused || !JoystickProxy.HasJoystick()) return;
		AbstractJoystick joystick = JoystickProxy.GetJoystick();
		float v = joystick.GetY();
		float step = speedBoostMultiplier * Time.deltaTime;
		transform.Rotate(0, joystick.GetX() * rotationSpeed * Time.deltaTime, 0);
		transform.Translate(joystick.GetStrafe() * forwardSpeed * step, 0, v * (v >= 0 ? forwardSpeed : backwardSpeed) * step);
	}
	public virtual void OnPauseGame() {
		paused = true;
	}
	public virtual void OnResumeGame() {
		paused = false;
	}
}
