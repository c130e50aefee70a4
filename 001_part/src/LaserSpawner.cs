/*
 * Wears down this object's health under fire and, once it runs low, spawns one Laser prefab at its
 * position with a sound. It does not spawn if GameModel reports the player already has a laser.
 * Projectile triggers subtract the GameModel's damage for their tag and spawn inline when at most
 * one such hit remains. The detonator, missile and raycast messages subtract the damage passed and
 * call InstantiateLaser at zero or below. Both routes share the private laserSpawned flag.
 */
using UnityEngine;

/*
Instantiates laser.
*/

[RequireComponent(typeof(AudioSource))]
public class LaserSpawner: MonoBehaviour {
	
	//Laser health
	public float maxHealth;
	/// <summary>
	/// Neither health field has an initializer, so unless the Inspector sets them they start at 0.
	/// Then the first bullet of damage, say, 50 leaves -50, which is &lt;= 50, and spawns the laser
	/// at once.
	/// </summary>
	public float curHealth;

	//References
	public AudioClip ArmorInstantiateSound;
	
	public GameObject Laser;
	/// <summary>
	/// This field is private and unserialized, so it starts false on each instance. Once true, it
	/// blocks every spawn route.
	/// </summary>
	private bool laserSpawned;

	/// <summary>
	/// Adds zero each frame, so health changes only through the damage methods or a subclass
	/// override.
	/// </summary>
	public virtual void Update(){
		AddjustCurrentHealth(0);
	}

	public virtual void AddjustCurrentHealth(int adj){
			curHealth += adj;
	}

	public virtual void OnTriggerEnter (Collider hit) {
		
		//Sets the remaining damage.
		if(hit.gameObject.tag == "Bullet")
			curHealth =  curHealth -= GameModel.GetInstance().GetBulletDamage();
		if(hit.gameObject.tag == "MiniGunBullet")
			curHealth =  curHealth -= GameModel.GetInstance().GetMiniGunBulletDamage();
		if(hit.gameObject.tag == "StickyBullet")
			curHealth =  curHealth -= GameModel.GetInstance().GetStickyBulletDamage();
		if(hit.gameObject.tag == "RailGunBullet")
			curHealth =  curHealth -= GameModel.GetInstance().GetStickyBulletDamage();
		if(hit.gameObject.tag == "HealthBullet")
			curHealth =  curHealth -= GameModel.GetInstance().GetHealthBulletDamage();

		//Checks to see if laser needs to be isntantiated
		if(!laserSpawned && hit.gameObject.tag == "Bullet" && curHealth <= GameModel.GetInstance().GetBulletDamage() && GameModel.GetInstance().HasLaser() == false){
			laserSpawned = true;
			MusicManager.PlayOneShot(audio,ArmorInstantiateSound);
			Instantiate(Laser, transform.position, Quaternion.identity);
		}
		if(!laserSpawned && hit.gameObject.tag == "MiniGunBullet" && curHealth <= GameModel.GetInstance().GetMiniGunBulletDamage() && GameModel.GetInstance().HasLaser() == false){
			laserSpawned = true;
			MusicManager.PlayOneShot(audio,ArmorInstantiateSound);
			Instantiate(Laser, transform.position, Quaternion.identity);
		}
		if(!laserSpawned && hit.gameObject.tag == "StickyBullet" && curHealth <= GameModel.GetInstance().GetStickyBulletDamage() && GameModel.GetInstance().HasLaser() == false){
			laserSpawned = true;
			MusicManager.PlayOneShot(audio,ArmorInstantiateSound);
			Instantiate(Laser, transform.position, Quaternion.identity);
		}
		if(!laserSpawned && hit.gameObject.tag == "RailGunBullet" && curHealth <= GameModel.GetInstance().GetStickyBulletDamage() && GameModel.GetInstance().HasLaser() == false){
			laserSpawned = true;
			MusicManager.PlayOneShot(audio,ArmorInstantiateSound);
			Instantiate(Laser, transform.position, Quaternion.identity);
		}
		if(!laserSpawned && hit.gameObject.tag == "HealthBullet" && curHealth <= GameModel.GetInstance().GetHealthBulletDamage() && GameModel.GetInstance().HasLaser() == false){
			laserSpawned = true;
			MusicManager.PlayOneShot(audio,ArmorInstantiateSound);
			Instantiate(Laser, transform.position, Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Once health is at or below zero, a laser is spawned a single time, whichever path spawned it.
	/// </summary>
	public virtual void OnDetonatorForceHitRange(int damage){

		curHealth =  curHealth -= damage;
		if (curHealth <= 0 && !laserSpawned && GameModel.GetInstance().HasLaser() == false) {
			InstantiateLaser();
		} 
	}
	
	public virtual void OnMissileHitRange(int damage){

		curHealth =  curHealth -= damage;
		if (curHealth <= 0 && !laserSpawned && GameModel.GetInstance().HasLaser() == false) {
			InstantiateLaser();
		} 
	}
	
	public virtual void OnRaycastWeaponHit(int damage){
		curHealth =  curHealth -= damage;
		// All three message paths share this guard. The laser cannot spawn after the trigger route
		// has already dropped one, or while the player has a laser.
		if (curHealth <= 0 && !laserSpawned && GameModel.GetInstance().HasLaser() == false) {
			InstantiateLaser();
		} 
	}
	
	/// <summary>
	/// Spawns unconditionally and records the drop; callers on the damage paths check health,
	/// the drop and whether the player already has a laser.
	/// </summary>
	public virtual void InstantiateLaser () {
		laserSpawned = true;
		MusicManager.PlayOneShot(audio,ArmorInstantiateSound);

		Instantiate(Laser, transform.position, Quaternion.identity);
	}
}
