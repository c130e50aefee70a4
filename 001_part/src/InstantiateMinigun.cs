/*
 * Wears down this object's health under fire and, once it runs low, spawns the MiniGun prefab at
 * its position. Tagged projectile triggers subtract the GameModel's damage for their tag and spawn
 * when at most one such hit remains and the game is not over. Explosive and raycast messages
 * subtract the damage passed and spawn at zero or below. InstantiateMiniGun checks a flag and the
 * inventory.
 */
using Melrotor;
using UnityEngine;

/*
Instantiates minigun.
*/

[RequireComponent(typeof(AudioSource))]
public class InstantiateMinigun: MonoBehaviour {
	
	//Minigun health
	public float maxHealth = 100;
	public float curHealth = 100;

	//reference
	public GameObject MiniGun;
	
	public bool miniGunInstantiated = false;

	/// <summary>
	/// Adding zero leaves health as it is. Because the call is virtual, a subclass override of
	/// AddjustCurrentHealth runs every frame.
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
			curHealth =  curHealth -=  GameModel.GetInstance().GetHealthBulletDamage();

		//Checks to see if minigun needs to be isntantiated
		if(hit.gameObject.tag == "Bullet" && curHealth <= GameModel.GetInstance().GetBulletDamage() && !HealthAmountCounting.GameOver == true){
			InstantiateMiniGun();
		}
		if(hit.gameObject.tag == "MiniGunBullet" && curHealth <= GameModel.GetInstance().GetMiniGunBulletDamage() && !HealthAmountCounting.GameOver == true){
			InstantiateMiniGun();
		}
		if(hit.gameObject.tag == "StickyBullet" && curHealth <= GameModel.GetInstance().GetStickyBulletDamage() && !HealthAmountCounting.GameOver == true){
			InstantiateMiniGun();
		}
		if(hit.gameObject.tag == "RailGunBullet" && curHealth <= GameModel.GetInstance().GetStickyBulletDamage() && !HealthAmountCounting.GameOver == true){
			InstantiateMiniGun();
		}
		if(hit.gameObject.tag == "HealthBullet" && curHealth <= GameModel.GetInstance().GetHealthBulletDamage() && !HealthAmountCounting.GameOver == true){
			InstantiateMiniGun();
		}
	}
	
	public virtual void OnDetonatorForceHitRange(int damage){

		curHealth =  curHealth -= damage;
		if (curHealth <= 0 && !GameModel.GetInstance().Inventory.HasWeaponType(WeaponType.RO88)) {
			InstantiateMiniGun();
		} 
	}
	
	public virtual void OnMissileHitRange(int damage){

		curHealth =  curHealth -= damage;
		if (curHealth <= 0 && !GameModel.GetInstance().Inventory.HasWeaponType(WeaponType.RO88)) {
			InstantiateMiniGun();
		} 
	}
	
	/// <summary>
	/// This skips the inventory check that the blast paths make here, but InstantiateMiniGun
	/// repeats it, so the outcome is the same.
	/// </summary>
	public virtual void OnRaycastWeaponHit(int damage){
		curHealth =  curHealth -= damage;
		if (curHealth <= 0) {
			InstantiateMiniGun();
		} 
	}
	
	public virtual void InstantiateMiniGun () {
		
			// Unlike the other spawners, no sound plays here. The flag blocks repeats, and an RO88
			// weapon in the inventory blocks the spawn.
			if(!miniGunInstantiated && !GameModel.GetInstance().Inventory.HasWeaponType(WeaponType.RO88)){
			Instantiate(MiniGun, transform.position, Quaternion.identity);
			miniGunInstantiated = true;
		}
	}


}
