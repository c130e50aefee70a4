using UnityEngine;

/*
Explodes when carrying damage. Checks all objects in sphere for damage output based on distance to center.
*/

[System.Serializable]
public class MissileHit : MonoBehaviour {

	//reference
	public Transform explosion;
	
	//Explodes when bullet object collides with this object.
	public void OnTriggerEnter( Collider hit ){

		//Ability to trigger explosions. If this object has the trigger and hits.
		if(hit.gameObject.tag != "HealthBullet"){
			// Any tagged object except HealthBullet sets off the missile, including untagged
			// scenery.
			Transform clone = (Transform)Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			checkForHealth(clone);
			Destroy(gameObject);
		}
	}
	
	public void checkForHealth(Transform exp){
		Vector3 p;
		
		//This is basic code for sphere checking
		Collider[] hitColliders = Physics.OverlapSphere( transform.position, 300 );
		GameObject eobject;
		float damage;
		foreach (Collider enemy in hitColliders) {
			
			eobject = enemy.gameObject;
			
			//Checks to see if the enemy is an enemy or player
			if (eobject.tag == "Player" || eobject.tag == "Enemy" || eobject.tag == "enemyTurret") {
				
				p = eobject.transform.position - exp.position;
				var d = p.magnitude;
				
				//Formula for explosive falloff 3000000 / ((distance) * (distance)) - A little value to make sure there is no extra depletion.
				damage = 3000000 / (d*d) - 30;
				
				// The value sent is a float, while receivers here take int.
				eobject.SendMessage("OnMissileHitRange", damage, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

}
