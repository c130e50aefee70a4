/*
 * Base input source for movement, strafe and fire that concrete joysticks override. Values pushed
 * in through setPosition take priority, and any component left at zero falls back to the matching
 * Unity Input axis. Every query reports no input while time is paused (timeScale 0) or the
 * joysticks are hidden.
 */
using UnityEngine;

[System.Serializable]
public class AbstractJoystick : MonoBehaviour
{
	public bool isVisible = true;

	protected Vector2 position;
	protected float strafe;
	/// <summary>
	/// Scales only the Input "Strafe" axis fallback, so a full axis value of 1 becomes 0.25; values
	/// set through setPosition are returned unscaled.
	/// </summary>
	protected float strafeLimit = 0.25f;

	protected tInput myInput;

	public virtual void Awake(){}
	public virtual void Start(){}
	public virtual void Update(){}
	public virtual void CheckAccelometer(){}
	public virtual void On_JoystickTouchStart(){}
	public virtual void On_JoystickTouchUp(){}
	public virtual void On_ButtonDown(string buttonName){}
	public virtual void On_ButtonUp(string buttonName){}

	public virtual void setPosition( Vector2 position, float strafe )
	{
		this.position = position;
		this.strafe = strafe;
	}

	public virtual bool IsFireButtonDown()
	{
		if ( Time.timeScale == 0 || isVisible == false )
			return false; 
		
		// With the gamepad flag set, only the "Fire0" button or Space counts as fire. Otherwise
		// the "Fire2" button, a nonzero "Fire2" axis, or Space counts.
		if ( myInput.SamsungGamepad )
		{
			bool fire = Input.GetButton( "Fire0" );
			if ( ! fire )
			{
				fire = Input.GetKey( KeyCode.Space );
			}
			return fire;
		}
		
		bool btn = Input.GetButton( "Fire2" );
		if ( ! btn )
		{
			btn = Input.GetAxis("Fire2") != 0;
		}
		
		if ( ! btn )
		{
			btn = Input.GetKey( KeyCode.Space );
		}
		return btn;
	}
	
	public virtual float GetX()
	{
		if ( Time.timeScale == 0 || isVisible == false )
			return 0;
		
		if ( position.x == 0 )
		{
			return Input.GetAxis( "Horizontal" );
		}
		
		return position.x;
	}
	
	public virtual float GetY()
	{
		if ( Time.timeScale == 0 || isVisible == false )
			return 0;
		
		if ( position.y == 0 )
		{
			return Input.GetAxis( "Vertical" );
		}
		
		return position.y;
	}
	
	public virtual float GetStrafe()
	{
		if ( Time.timeScale == 0 || isVisible == false )
			return 0;
		
		if ( strafe == 0 )
		{
			return Input.GetAxis( "Strafe" ) * strafeLimit;
		}
		
		return strafe;
	}
	
	public virtual bool AreJoysticksVisible()
	{
		return isVisible;
	}
	
	public virtual void HideJoysticks()
	{
		// The subclass hook runs before the flag changes, so an override still sees the old
		// visibility.
		InternalHide();
		isVisible = false;
	}
	
	public virtual void ShowJoysticks()
	{
		InternalShow();
		isVisible = true;
	}
	
	protected virtual void InternalHide(){
		;
	}
	
	protected virtual void InternalShow(){
		;
	}

	public virtual void ResetState()
	{
	}
}
