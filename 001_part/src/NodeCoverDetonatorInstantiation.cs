/*
 * Destroys this object with an explosion and a sound object when it is shot or caught in a blast.
 * The trigger route fires only for projectile tags and only while DetonatorPossible is true. The
 * detonator, missile and raycast messages explode regardless of damage or the flag.
 */
using UnityEngine;

/*
Instantiates objects. Form of art.
*/
[RequireComponent(typeof(AudioSource))]
public class NodeCoverDetonatorInstantiation : MonoBehaviour {

	//reference
	public Transform explosion;
	
	private Graph graph = new Graph();
	
	public bool DetonatorPossible = true;

	public GameObject CoverExplodeSound;

	[System.NonSerialized]
	public static bool beenBlasted = false;
	[System.NonSerialized]
	public static bool enemyBeenBlasted = false;
	
	//Explodes when bullet object collides with this object.
	public void OnTriggerEnter( Collider hit ){
		
		if (DetonatorPossible) {
			if(hit.gameObject.tag == "Bullet" || hit.gameObject.tag == "MiniGunBullet" || hit.gameObject.tag == "StickyBullet" || hit.gameObject.tag == "RailGunBullet" || hit.gameObject.tag == "Missile"){
				Transform clone = (Transform)Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
				// Destroy takes effect at the end of the frame. Clearing the flag stops a second
				// trigger in this frame from exploding again.
				DetonatorPossible = false;
				CoverExplodeSound.SetActive(true);
				
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// The damage argument is ignored, so any blast in range destroys the cover.
	/// </summary>
	public virtual void OnDetonatorForceHitRange(int damage){
	
		Transform clone = (Transform)Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
		DetonatorPossible = false;
		CoverExplodeSound.SetActive(true);
		
		Destroy(gameObject);
	}
	
	public void OnMissileHitRange(int damage){
	
		Transform clone = (Transform)Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
		DetonatorPossible = false;
		CoverExplodeSound.SetActive(true);
		
		Destroy(gameObject);
	}

	public void OnRaycastWeaponHit(int damage){
	
		Transform clone = (Transform)Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
		DetonatorPossible = false;
		CoverExplodeSound.SetActive(true);
		
		Destroy(gameObject);
	}
}
