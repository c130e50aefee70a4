/*
 * Picks one of two joystick setups found in the scene and adds the matching joystick component to
 * its own object. It then acts as a static front to that component through the first instance
 * registered in Awake. Most static calls check HasJoystick first; GetJoystick, ShowJoysticks and
 * HideJoysticks do not, and expect both INSTANCE and JoystickImpl to be set. It also owns a
 * JoystickPlaceholder and moves the layout between it and the live joysticks. Showing the
 * placeholder copies the joystick offsets onto it and hides the joysticks, and hiding it copies
 * the placeholder positions back.
 */
using UnityEngine;
using UnityScript.Lang;
using Melrotor;

[System.Serializable]
public class JoystickProxy : MonoBehaviour {
	[System.NonSerialized]public static JoystickProxy INSTANCE = null;
	private bool UseConsoleControls = false;
	public AbstractJoystick JoystickImpl = null;
		
	public Texture[] fireButtonTextures;
	private JoystickPlaceholder placeholder=null;	
	
	/// <summary>
	/// Only the first instance becomes INSTANCE, but every instance still runs setup and adds its
	/// own joystick component.
	/// </summary>
	public virtual void Awake() {
		if(INSTANCE==null)
			INSTANCE = this;
		SetupJoysticks();
	}	
	public virtual void OnDestroy() {
		if(INSTANCE==this)
			INSTANCE = null;		
	}
	void SetupJoysticks()  {
		GameObject dualJoysticks = GameObject.Find("Dual Joysticks");
		GameObject easyJoysticks = GameObject.Find("EasyTouch Joysticks");
		// With neither object present nothing is created, JoystickImpl stays null and HasJoystick
		// reports false.
		if(dualJoysticks!=null || easyJoysticks!=null) {
			UseConsoleControls = GameModel.GetInstance().UseConsoleControls();	
			if(UseConsoleControls) {
				// Console controls need the EasyTouch object: with it the Dual object is
				// destroyed, and without it the choice falls back to classic.
				if(easyJoysticks!=null) {
					GameObject oldDual = GameObject.Find("Dual Joysticks");
					if(oldDual!=null) {
						if(A.Log) Debug.Log("DualJoysticks DELETED: "+oldDual);
						Destroy(oldDual);
					}
				}
				else
					UseConsoleControls = false;
			}
			if(!UseConsoleControls) {
				// For classic controls the EasyTouch object is destroyed only when the Dual object
				// exists; otherwise the EasyTouch object is left in place.
				if(dualJoysticks!=null) {
					if(A.Log) Debug.Log("Dual Joysticks FOUND: "+dualJoysticks);
					GameObject oldEasy = GameObject.Find("EasyTouch Joysticks");
					if(oldEasy!=null) {
						if(A.Log) Debug.Log("EasyTouch Joysticks DELETED: "+oldEasy);
						Destroy(oldEasy);
					}
				}
			}
			CreateJoysticks(UseConsoleControls);
			if(A.Log) Debug.Log("Joystick created = "+GetJoystick());
		}
	}		
	void CreateJoysticks(bool useConsoleControls) {
		// The placeholder takes this dynamic flag from the left joystick so that Show can leave
		// the move holder hidden.
		bool isDynamic = false;
		if(useConsoleControls) {
			JoystickConsole console = gameObject.AddComponent(typeof(JoystickConsole))as JoystickConsole;
			if(console!=null && console.LeftJoystick!=null) {
				isDynamic = console.LeftJoystick.DynamicJoystick;
			}
			JoystickImpl = console;
		}
		else {
			JoystickClassic joystick = gameObject.AddComponent(typeof(JoystickClassic))as JoystickClassic;
			if(joystick!=null && joystick.LeftJoystick!=null) {
				isDynamic = joystick.LeftJoystick.DynamicJoystick;
			}
			JoystickImpl = joystick;
		}		
		// Joysticks start disabled and the placeholder starts hidden; ShowJoysticks is what
		// enables them.
		GameData.IsJoystickEnabled = false;
		placeholder = new JoystickPlaceholder(gameObject);
		placeholder.SetDynamic(isDynamic);
		placeholder.Hide();
	}
	static Array GetJoystickPosition() {
		if(HasJoystick()) {
			EasyButton fire = null;
			EasyJoystick move = null;
			if(INSTANCE.UseConsoleControls) {
				fire = (INSTANCE.JoystickImpl as JoystickConsole).FireButton;			
				move =  (INSTANCE.JoystickImpl as JoystickConsole).LeftJoystick;
			}
			else {
				fire = (INSTANCE.JoystickImpl as JoystickClassic).RightJoystick;			
				move = (INSTANCE.JoystickImpl as JoystickClassic).LeftJoystick;
			}
			if(fire==null || move==null) return null;
			Vector2 firePos = fire.Offset;
			Vector2 movePos = move.JoystickPositionOffset;
			// Returns move then fire, matching the argument order of the placeholder's
			// SetPosition; returns null if either control is missing.
			return new Array(new object[]{movePos,firePos});
		}
		return null;
	}
	public static void SetJoystickPosition(Vector2 movePos,Vector2 firePos) {
		if(HasJoystick()) {
			EasyButton fire = null;
			EasyJoystick move = null;
			if(INSTANCE.UseConsoleControls) {
				fire = (INSTANCE.JoystickImpl as JoystickConsole).FireButton;			
				move =  (INSTANCE.JoystickImpl as JoystickConsole).LeftJoystick;
			}
			else {
				fire = (INSTANCE.JoystickImpl as JoystickClassic).RightJoystick;			
				move = (INSTANCE.JoystickImpl as JoystickClassic).LeftJoystick;
			}			
			if(fire==null || move==null) return;
			if(fire!=null ) {
				// A zero vector leaves that control where it is, and y is negated: firePos
				// (30,-40) gives Offset (30,40).
				if(firePos!=Vector2.zero)
					fire.Offset = new Vector2(firePos.x,-firePos.y);
			}
			if(move!=null) {
				if(movePos!=Vector2.zero)
					move.JoystickPositionOffset = new Vector2(movePos.x,-movePos.y);
			}
		}
	}
	public static void ShowJoystickPlaceholder() {
		if(HasJoystick()) {
			JoystickPlaceholder placeholder = INSTANCE.placeholder;
			// Offsets are read before the joysticks are hidden and copied onto the placeholder
			// once it is shown. SetPosition negates y, and SetJoystickPosition undoes that on the
			// way back.
			Array posArr = GetJoystickPosition();
			HideJoysticks(INSTANCE);
			placeholder.Show();
			if(posArr!=null) placeholder.SetPosition(((Vector2)posArr[0]),((Vector2)posArr[1]));
		}
	}
	/// <summary>
	/// Writes the placeholder positions back to the joysticks after showing them again; a missing
	/// holder makes getPosition return null and the positioning is skipped.
	/// </summary>
	public static void HideJoystickPlaceholder() {
		if(HasJoystick()) {
			JoystickPlaceholder placeholder = INSTANCE.placeholder;
			Array posArr = placeholder.getPosition();
			placeholder.Hide();
			ShowJoysticks(INSTANCE);
			if(posArr!=null) SetJoystickPosition(((Vector2)posArr[0]),((Vector2)posArr[1]));
		}		
	}
	public static void ResetJoystickPlaceholder() {
		if(HasJoystick()) {
			JoystickPlaceholder placeholder = INSTANCE.placeholder;			 
			Vector2 firePos = GameData.INSTANCE.GameSettings.GetDefault("FireJoystick");
			// Moves only the placeholder to the stored defaults; the joysticks themselves change
			// when HideJoystickPlaceholder copies the layout back.
			Vector2 movePos = GameData.INSTANCE.GameSettings.GetDefault("LeftJoystick");
			placeholder.SetPosition(movePos,firePos);
		}		
	}
	public static bool HasJoystick() {
		// True only when INSTANCE exists and has a joystick component.
		bool result = (INSTANCE!=null);
		if(result)
			result = (INSTANCE.JoystickImpl!=null);
		return result;		
	}
	public static AbstractJoystick GetJoystick() {
		return INSTANCE.JoystickImpl;
	}
	public static bool IsFireButtonDown() {
		return HasJoystick() && INSTANCE.JoystickImpl.IsFireButtonDown();
	}
	public static bool AreJoysticksVisible() {
		bool result = HasJoystick();
		if(result) {
			result = INSTANCE.JoystickImpl.AreJoysticksVisible();
		}
		return result;
	}
	public static void ShowJoysticks(MonoBehaviour sender) {
		if(A.Log) Debug.Log("ShowJoysticks for "+(sender!=null?sender.gameObject.FullName()+"/"+sender.GetType().Name:"NULL")+" visible="+INSTANCE.JoystickImpl.isVisible);
		// The sender only feeds the log line; the shared GameData flag is set before the joystick
		// is shown.
		GameData.IsJoystickEnabled = true;
		INSTANCE.JoystickImpl.ShowJoysticks();
	}
	public static void HideJoysticks(MonoBehaviour sender) {
		if(A.Log) Debug.Log("HideJoysticks for "+(sender!=null?sender.gameObject.FullName()+"/"+sender.GetType().Name:"NULL")+" visible="+INSTANCE.JoystickImpl.isVisible);
		GameData.IsJoystickEnabled = false;
		INSTANCE.JoystickImpl.HideJoysticks();
	}
	public static void ResetState() {
		if(HasJoystick())
			INSTANCE.JoystickImpl.ResetState();
	}
}
