/*
 * When the Player enters its trigger, the object spawns an explosion, sends an inverse-square
 * damage value to the object named Mech_01, and destroys itself 2 seconds later.
 */
using UnityEngine;

public class OrbCollider : MonoBehaviour { 
	public Transform explosion; // Explosion prefab 
	
	public GameObject targetMech;
	
	void Start () {
		// Find returns an active object with that name; when none is found, damage is skipped.
		targetMech = GameObject.Find("Mech_01");

		if(targetMech == null && A.Log)
		{
			Debug.LogWarning("targetMech NOT found for " + gameObject.FullName());
		}
	}
    void OnTriggerEnter (Collider other) {
        if (other.gameObject.tag == "Player") {
            Transform explosionObj = (Transform)Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			checkForHealth(explosionObj);
            Destroy(gameObject, 2.0f);
        }
    }
	
	void checkForHealth(Transform exp)
	{
		if(targetMech != null)
		{
			Vector3 direction = targetMech.transform.position - exp.position;
			
			float distance = direction.magnitude;
			
			// At distance 100 the damage is 3000000/10000−30 = 270; around 316 it is near 0, and
			// beyond that it is negative. At zero distance float division gives infinity.
			float damage = 3000000 / (distance * distance ) - 30; 
			
			Debug.Log("Damage: " + damage);
			// DontRequireReceiver avoids an error if the target has no OnMissileHitRange handler.
			targetMech.SendMessage("OnMissileHitRange", damage, SendMessageOptions.DontRequireReceiver);
		}
	}


	/// <summary>
	/// Invoke spawns the explosion after 1 second by method name, and the object is destroyed at 2
	/// seconds.
	/// </summary>
	void explodeMyself()
	{
		Invoke("explodeExplosion", 1f);
		Destroy(gameObject, 2.0f);
	}
	void explodeExplosion()
	{
		Transform explosionObj = (Transform)Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
	}
}
