using UnityEngine;

[System.Serializable]
public class WeaponSelectLeft : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		SwitchWeapon (0);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Re-applied every frame, so a change to the left gun in GameModel shows up on the next
		// frame.
		SwitchWeapon (GameModel.GetInstance().GetLeftGun());
	}

	public virtual void SwitchWeapon(int index) {
		for(int i = 0; i < transform.childCount; i++){
			// activate the selected weapon only, deactivate the others
			if(i == index){
					transform.GetChild(i).gameObject.SetActive(true);
			} else {
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

	public virtual void Main() {
	}
}
