using UnityEngine;

[System.Serializable]
public class WeaponSelectRight : MonoBehaviour {

// Use this for initialization
	public virtual void Start () {
		SwitchWeapon (0);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Polled each frame, so the right gun follows GameModel without any event being raised.
		SwitchWeapon (GameModel.GetInstance().GetRightGun());
	}
	
	public virtual void SwitchWeapon(int index) {
		for(int i = 0; i < transform.childCount; i++){
			// activate the selected weapon only, deactivate the others
			if(i == index){
				// Only the child at the given index stays active; an out-of-range index hides
				// every weapon.
				transform.GetChild(i).gameObject.SetActive(true);
			} else {
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

	public virtual void Main() {
	}
}
