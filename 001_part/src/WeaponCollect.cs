using UnityEngine;
	[System.Serializable]
public class WeaponCollect : MonoBehaviour {
    public WeaponCollect() {
    }

	/// <summary>
	/// GUILayout calls are only valid inside OnGUI, so these buttons are never drawn from Start.
	/// </summary>
	public virtual  void Start (){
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
