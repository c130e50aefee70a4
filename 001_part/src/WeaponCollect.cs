using UnityEngine;
	[System.Serializable]
public class WeaponCollect : MonoBehaviour {
    public WeaponCollect() {
    }

	/// <summary>
	/// GUILayout calls are only valid inside OnGUI, so these buttons are drawn only when Start is invoked from OnGUI.
	/// </summary>
	public virtual  void OnGUI (){
		Start();
	}

	public virtual  void Start (){
	   if (Event.current == null) return;
	   if (Application.platform == RuntimePlatform.OSXWebPlayer ||
		  Application.platform == RuntimePlatform.WindowsWebPlayer){
				if (GUILayout.Button("Play")){
				}
			}else{				
				if (GUILayout.Button("Play")){
				}
			    if (GUILayout.Button("Quit")){
			    }
		}
	}
	
	public virtual  void Main (){}
}
