/*
 * Wears down this object's health under fire and, once it runs low, drops a code key prefab at its
 * position with a sound. Projectile triggers subtract the GameModel's damage for their tag and
 * spawn inline, but only while the player has no code key. The detonator, missile and raycast
 * messages subtract the damage passed and call InstantiateCodeKey at zero or below. Both routes
 * share the private codeKeySpawned flag, which limits the drop to one.
 */
using UnityEngine;

/*
Instantiates code key.
*/

[RequireComponent(typeof(AudioSource))]
public class InstantiatecodeKey: MonoBehaviour {
	
	//codeKey health
	public float maxHealth = 200;
	public float curHealth = 200;

	//References
	public AudioClip codeInstantiateSound;
	
	public GameObject codeKey;
	/// <summary>
	/// This field is private, so it starts false on every instance and cannot be preset in the
	/// Inspector. Both spawn routes set it before spawning.
	/// </summary>
	private bool codeKeySpawned;

	/// <summary>
	/// Adds zero each frame, so health stays unchanged unless a subclass overrides
	/// AddjustCurrentHealth.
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
			curHealth =  curHealth -=  GameModel.GetInstance().GetStickyBulletDamage();
		if(hit.gameObject.tag == "RailGunBullet")
			curHealth =  curHealth -=  GameModel.GetInstance().GetStickyBulletDamage();
		if(hit.gameObject.tag == "HealthBullet")
			curHealth =  curHealth -=  GameModel.GetInstance().GetHealthBulletDamage();

		//Checks to see if code key needs to be isntantiated
		if(!codeKeySpawned && hit.gameObject.tag == "Bullet" && curHealth <= GameModel.GetInstance().GetBulletDamage() && Player_Collisions_Level3.haveCodeKey == false){
			codeKeySpawned = true;
			MusicManager.PlayOneShot(audio,codeInstantiateSound);
			Instantiate(codeKey, transform.position, Quaternion.identity);
		}
		if(!codeKeySpawned && hit.gameObject.tag == "MiniGunBullet" && curHealth <= GameModel.GetInstance().GetMiniGunBulletDamage() && Player_Collisions_Level3.haveCodeKey == false){
			codeKeySpawned = true;
			MusicManager.PlayOneShot(audio,codeInstantiateSound);
			Instantiate(codeKey, transform.position, Quaternion.identity);
		}
		if(!codeKeySpawned && hit.gameObject.tag == "StickyBullet" && curHealth <= GameModel.GetInstance().GetStickyBulletDamage() && Player_Collisions_Level3.haveCodeKey == false){
			codeKeySpawned = true;
			MusicManager.PlayOneShot(audio,codeInstantiateSound);
			Instantiate(codeKey, transform.position, Quaternion.identity);
		}
		if(!codeKeySpawned && hit.gameObject.tag == "RailGunBullet" && curHealth <= GameModel.GetInstance().GetStickyBulletDamage() && Player_Collisions_Level3.haveCodeKey == false){
			codeKeySpawned = true;
			MusicManager.PlayOneShot(audio,codeInstantiateSound);
			Instantiate(codeKey, transform.position, Quaternion.identity);
		}
		if(!codeKeySpawned && hit.gameObject.tag == "HealthBullet" && curHealth <= GameModel.GetInstance().GetHealthBulletDamage() && Player_Collisions_Level3.haveCodeKey == false){
			codeKeySpawned = true;
			MusicManager.PlayOneShot(audio,codeInstantiateSound);
			Instantiate(codeKey, transform.position, Quaternion.identity);
		}

	}
	
	/// <summary>
	/// Once health is at or below zero, a key is spawned a single time, whichever path spawned it.
	/// </summary>
	public virtual void OnDetonatorForceHitRange(int damage){
		
		curHealth =  curHealth -= damage;
		if (curHealth <= 0 && !codeKeySpawned) {
			InstantiateCodeKey();
		} 
	}
	
	public virtual void OnMissileHitRange(int damage){
		
		curHealth =  curHealth -= damage;
		if (curHealth <= 0 && !codeKeySpawned) {
			InstantiateCodeKey();
		} 
	}
	
	/// <summary>
	/// The blast and raycast paths do not check haveCodeKey, so a player who already holds a key
	/// can still get a drop here.
	/// </summary>
	public virtual void OnRaycastWeaponHit(int damage){
		curHealth =  curHealth -= damage;
		if (curHealth <= 0 && !codeKeySpawned) {
			InstantiateCodeKey();
		} 
	}
	
	/// <summary>
	/// Plays the sound, spawns with no guard and records the drop; callers on the damage paths
	/// check health and the drop.
	/// </summary>
	public virtual void InstantiateCodeKey () {
		// Recording the drop first means the !codeKeySpawned tests in the damage methods fail from
		// now on.
		codeKeySpawned = true;
		MusicManager.PlayOneShot(audio,codeInstantiateSound);
		Instantiate(codeKey, transform.position, Quaternion.identity);
	}
}
