/*
 * Wears down this object's health under fire. Once health runs low, it spawns the Cannon prefab at
 * this position with a one-shot sound. Projectile triggers subtract the GameModel's damage for
 * their tag. The detonator, missile and raycast messages subtract the damage they carry. All paths
 * end in InstantiateCannon, whose flag and inventory check allow one spawn at most.
 */
using UnityEngine;

/*
Instantiates cannons.
*/

[RequireComponent(typeof(AudioSource))]
public class CannonSpawner: MonoBehaviour {
	
	//Cannon health
	public float maxHealth = 200;
	public float curHealth = 200;

	//References
	public AudioClip CannonInstantiateSound;
	
	public GameObject Cannon;
	
	public bool cannonInstantiated = false;

	/// <summary>
	/// Adds adj to current health, so a negative value deals damage. Nothing clamps the result to
	/// maxHealth or to zero.
	/// </summary>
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

		//Checks to see if cannon needs to be isntantiated
		if(hit.gameObject.tag == "Bullet" && curHealth <= GameModel.GetInstance().GetBulletDamage() && !HealthAmountCounting.GameOver == true){
			InstantiateCannon();
		}
		if(hit.gameObject.tag == "MiniGunBullet" && curHealth <= GameModel.GetInstance().GetMiniGunBulletDamage() && !HealthAmountCounting.GameOver == true){
			InstantiateCannon();
		}
		if(hit.gameObject.tag == "StickyBullet" && curHealth <= GameModel.GetInstance().GetStickyBulletDamage() && !HealthAmountCounting.GameOver == true){
			InstantiateCannon();
		}
		if(hit.gameObject.tag == "RailGunBullet" && curHealth <= GameModel.GetInstance().GetStickyBulletDamage() && !HealthAmountCounting.GameOver == true){
			InstantiateCannon();
		}
		if(hit.gameObject.tag == "HealthBullet" && curHealth <= GameModel.GetInstance().GetHealthBulletDamage() && !HealthAmountCounting.GameOver == true){
			InstantiateCannon();
		}
	}
	
	public virtual void OnDetonatorForceHitRange(int damage){

		curHealth =  curHealth -= damage;
		if (curHealth <= 0 && !GameModel.GetInstance().Inventory.HasWeaponType(Melrotor.WeaponType.Detoc)) {
			InstantiateCannon();
		} 
	}
	
	public virtual void OnMissileHitRange(int damage){

		curHealth =  curHealth -= damage;
		if (curHealth <= 0 && !GameModel.GetInstance().Inventory.HasWeaponType(Melrotor.WeaponType.Detoc)) {
			InstantiateCannon();
		} 
	}
	
	/// <summary>
	/// Unlike the trigger path, this spawns only at zero or below and ignores GameOver. The
	/// inventory check still happens inside InstantiateCannon.
	/// </summary>
	public virtual void OnRaycastWeaponHit(int damage){
		curHealth =  curHealth -= damage;
		if (curHealth <= 0) {
			InstantiateCannon();
		} 
	}
	
	public virtual void InstantiateCannon () {
		
		// The flag stops repeated hits from spawning a second cannon. The spawn is skipped while
		// the inventory holds a Detoc weapon.
		if(!cannonInstantiated && !GameModel.GetInstance().Inventory.HasWeaponType(Melrotor.WeaponType.Detoc)){
			MusicManager.PlayOneShot(audio,CannonInstantiateSound);

			Instantiate(Cannon, transform.position, Quaternion.identity);
			cannonInstantiated = true;
		}

	}

}
