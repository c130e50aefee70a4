using static EVDEFEN.MyGame;
using UnityEngine;

/*
Instantiates nitrogen tank blasts.
*/
[System.Serializable]
public class NitrogenBlastInstantation : MonoBehaviour {
	[System.NonSerialized]
	public static bool beenBlasted = false;
	[System.NonSerialized]
	public static bool enemyBeenBlasted = false;

	/// <summary>
	/// Stays null until another script assigns it; while null, no damage text is shown.
	/// </summary>
	[System.NonSerialized]
	public static InGameNGUI inGameNGUI;

	//reference
	public Transform explosion;
	public bool DetonatorPossible = true;

	public GameObject ActiveReactor;
	public GameObject BlastedReactor;
	
	//Explodes when bullet object collides with this object.
	public void OnTriggerEnter( Collider hit ){
		
		// Stops a second explosion from bullets once the reactor has blown. The raycast, blast and
		// missile paths check it as well.
		if (DetonatorPossible) {
			if(hit.gameObject.tag == "Bullet" || hit.gameObject.tag == "MiniGunBullet" || hit.gameObject.tag == "StickyBullet" || hit.gameObject.tag == "RailGunBullet" || hit.gameObject.tag == "Missile"){
				Transform clone = (Transform)Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
				ActiveReactor.SetActive(false);
				BlastedReactor.SetActive(true);
				DetonatorPossible = false;
				
				checkHits(clone);
			}
		}
	}

	public void OnRaycastWeaponHit(int damage){
		if (!DetonatorPossible) return;
		Transform clone = (Transform)Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
		ActiveReactor.SetActive(false);
		BlastedReactor.SetActive(true);
		DetonatorPossible = false;
		
		checkHits(clone);
	}

	public void OnDetonatorForceHitRange(int damage){
		// Only blasts above 30000 set off the tank. With the missile falloff, that means within
		// about 10 units.
		if (DetonatorPossible && damage > 30000) {
			Transform clone = (Transform)Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			ActiveReactor.SetActive(false);
			BlastedReactor.SetActive(true);
			DetonatorPossible = false;
			
			checkHits (clone);
		}
	}

	public void OnMissileHitRange(int damage){
		if (DetonatorPossible && damage > 30000) {
			Transform clone = (Transform)Instantiate (explosion, gameObject.transform.position, Quaternion.identity);
			ActiveReactor.SetActive (false);
			BlastedReactor.SetActive (true);
			DetonatorPossible = false;

			checkHits (clone);
		}
	}

	public virtual void checkHits( Transform exp ) { 

		// Counts toward the achievement on every detonation.
		AchievementManager.AchievementValueInc("tanks", 1);

		//This is basic code for sphere checking
		Collider[] hitColliders = Physics.OverlapSphere( transform.position, 300 );
		foreach (Collider enemy in hitColliders) {
			
			GameObject eobject = enemy.gameObject;
			
			//Checks to see if the enemy is an enemy or player
			if (eobject.tag == "Player" || eobject.tag == "Enemy"){
				
				Vector3 p = eobject.transform.position - exp.position;
				var d = p.magnitude;
				
				//Formula for explosive falloff 30000 / ((distance) * (distance))
				float damage = 30000 / (d*d);
				
				eobject.SendMessage("OnNitrogenBlastHitRange", damage, SendMessageOptions.DontRequireReceiver);
				
				// Show damage when player is hit
				if (eobject.tag == "Player") {
					// Damage of 1 or less is not shown on the HUD.
					if(damage > 1){
						if(inGameNGUI != null){
							int iDamame = (int)damage;
							string sBlastDamage = Localizer.Get("display.blastdamage2",iDamame);
							inGameNGUI.ShowHudText(sBlastDamage);
						}
					}
				}

			}
		}
	}
}
