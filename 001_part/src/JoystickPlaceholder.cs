/*
 * Keeps two tagged child transforms of a scene container that stand in for the move and fire
 * joysticks, so their layout can be shown and edited while the real joysticks are hidden.
 * SetPosition negates y on the way in, and getPosition hands the local values back unchanged. A
 * value read here and negated again by the caller therefore keeps its original sign.
 */
using UnityEngine;
using UnityScript.Lang;
using Melrotor;

[System.Serializable]
public class JoystickPlaceholder {
	GameObject placeholder;
	Transform moveHolder,fireHolder;
	bool isDynamic;
	public JoystickPlaceholder(GameObject parent) {
		placeholder = GameObject.Find("ContainerJoystickPlaceholder");
		if(placeholder!=null) {
			// The array includes the container itself and inactive children, so a length of 1
			// means there are no children and the container is dropped.
			Transform[] holders = placeholder.GetComponentsInChildren<Transform>(true);
			if(holders!=null && holders.Length>1) {
				foreach(Transform t in holders) {
					// If several children share a tag, the last one visited wins.
					if(t.tag == "FireJoystickPlaceholder")
						fireHolder = t;
					else if(t.tag == "MoveJoystickPlaceholder")
						moveHolder = t;
				}
			} else {
				placeholder = null;
			}
		}
		if(placeholder==null) Debug.LogError("JoystickPlaceholder is NULL for "+parent.FullName());
	}
	public virtual void SetPosition(Vector2 movePos,Vector2 firePos) {
		if(moveHolder!=null && fireHolder!=null) {
			fireHolder.localPosition = new Vector3(firePos.x,-firePos.y,0);
			moveHolder.localPosition = new Vector3(movePos.x,-movePos.y,0);		
		}
	}
	/// <summary>
	/// Returns move then fire as Vector2, or null when either holder is missing.
	/// </summary>
	public virtual Array getPosition() {
		if(moveHolder!=null && fireHolder!=null) {
			Array result = new Array();
			result.Push(new Vector2(moveHolder.localPosition.x,moveHolder.localPosition.y));
			result.Push(new Vector2(fireHolder.localPosition.x,fireHolder.localPosition.y));
			return result;
		}
		return null;
	}
	public virtual void SetDefault() {
		if(moveHolder!=null && fireHolder!=null) {
			Vector2 firePos = GameData.INSTANCE.GameSettings.GetDefault("FireJoystick");
			Vector2 movePos = GameData.INSTANCE.GameSettings.GetDefault("MoveJoystick");
			fireHolder.localPosition = firePos;
			moveHolder.localPosition = movePos;
		}
	}
	
	public virtual void Show() {
		if(A.Log) Debug.LogWarning("Placeholder show "+placeholder);
		if(placeholder!=null) {
			if(fireHolder!=null) fireHolder.gameObject.SetActive(true);
			// When flagged dynamic, the move holder stays hidden and only the fire holder shows;
			// SetDynamic must be called before Show to take effect.
			if(!isDynamic && moveHolder!=null) moveHolder.gameObject.SetActive(true);
		}
	}
	public virtual void Hide() {
		if(A.Log) Debug.LogWarning("Placeholder hide "+placeholder);
		if(placeholder!=null) {
			if(moveHolder!=null) moveHolder.gameObject.SetActive(false);
			if(fireHolder!=null) fireHolder.gameObject.SetActive(false);
		}	
	}
	public virtual void SetDynamic(bool dynamic) {
		isDynamic = dynamic;
	}
}
