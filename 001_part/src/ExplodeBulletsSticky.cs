/*
 * Makes a sticky projectile burst on contact. When its trigger touches an object whose tag is in a
 * fixed list (enemies, the player, walls, a level door or other bullets), it spawns the explosion
 * prefab at its own position and destroys itself. A plain Door tag removes the projectile with no
 * explosion, and any other tag lets it pass through untouched.
 */
using UnityEngine;

[System.Serializable]
public class ExplodeBulletsSticky : MonoBehaviour {
	
	public Transform explosion;
	
	public void OnTriggerEnter (Collider hit) {

		// Only the touched object's tag decides the outcome; every branch tests a different tag,
		// so at most one fires per contact.
		if(hit.gameObject.tag == "Enemy"){
			Transform blastExplosion = (Transform)Instantiate(explosion,
				this.gameObject.transform.position, Quaternion.identity);
			
			Destroy(this.gameObject);
		}
		
		if(hit.gameObject.tag == "enemyTurret"){
			Transform blastExplosion = (Transform)Instantiate(explosion,
				this.gameObject.transform.position, Quaternion.identity);
			
			Destroy(this.gameObject);
		}
		if(hit.gameObject.tag == "Generator")
		{
			Transform blastExplosion = (Transform)Instantiate(explosion,
				this.gameObject.transform.position, Quaternion.identity);
			
			Destroy(this.gameObject);
		}
		if(hit.gameObject.tag == "PatrolCar")
		{
			Transform blastExplosion = (Transform)Instantiate(explosion,
				this.gameObject.transform.position, Quaternion.identity);
			
			Destroy(this.gameObject);
		}
		if(hit.gameObject.tag == "SilentMech01")
		{
			Transform blastExplosion = (Transform)Instantiate(explosion,
				this.gameObject.transform.position, Quaternion.identity);
			
			Destroy(this.gameObject);
		}
		if(hit.gameObject.tag == "SilentMech02")
		{
			Transform blastExplosion = (Transform)Instantiate(explosion,
				this.gameObject.transform.position, Quaternion.identity);
			
			Destroy(this.gameObject);
		}
				
		
		if(hit.gameObject.tag == "Player") {
			Transform blastExplosion = (Transform)Instantiate(explosion, 
			this.gameObject.transform.position, Quaternion.identity);
			
			Destroy (this.gameObject);
		}
		
		if(hit.gameObject.tag == "Wall") {
			Transform blastExplosion = (Transform)Instantiate(explosion, 
			this.gameObject.transform.position, Quaternion.identity);
			
			Destroy (this.gameObject);
		}
		
		// Unlike DoorLevel03 below, a Door contact spawns no explosion.
		if(hit.gameObject.tag == "Door") {
			Destroy (this.gameObject);
		}
		
		if(hit.gameObject.tag == "DoorLevel03") {
			Transform blastExplosion = (Transform)Instantiate(explosion, 
			this.gameObject.transform.position, Quaternion.identity);
			
			Destroy (this.gameObject);
		}
		
		
		// Touching a Bullet or MiniGunBullet also detonates it, so shots meeting this projectile
		// in flight set it off.
		if(hit.gameObject.tag == "Bullet") {
			Transform blastExplosion = (Transform)Instantiate(explosion, 
			this.gameObject.transform.position, Quaternion.identity);
			
			Destroy(this.gameObject);
		}
		
		
		if(hit.gameObject.tag == "MiniGunBullet") {
			Transform blastExplosion = (Transform)Instantiate(explosion, 
			this.gameObject.transform.position, Quaternion.identity);
			
			Destroy(this.gameObject);
		}
	}
	
	
}
