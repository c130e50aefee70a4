/*
 * Keeps a health value for this object, lowered by tagged bullet triggers and by three damage
 * messages, and spawns the Armor prefab at its position with a sound once that health gets low.
 * The trigger path spawns when health is at or below one bullet's damage and the game model
 * reports no armor; the message paths spawn at zero or below. The armourSpawned flag limits
 * spawning to once per component.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.AudioSource))]
public class InstantiateArmour : MonoBehaviour
{
	public float maxHealth;
	public float curHealth;
	public AudioClip ArmorInstantiateSound;
	public GameObject Armor;
	/// <summary>
	/// Set by each spawn path before instantiating.
	/// </summary>
	private bool armourSpawned;

	public InstantiateArmour() : base()
	{
		maxHealth = 200;
		curHealth = 200;
	}
	
	public virtual void Update()
	{
		// Adds zero each frame, so curHealth does not change here.
		AddjustCurrentHealth(0);
	}
	
	public virtual void AddjustCurrentHealth(int adj)
	{
		curHealth = curHealth + adj;
	}
	
	public virtual void OnTriggerEnter(Collider hit)
	{
		GameObject instantiateArmor;
		GameObject instantiateArmor2;
		GameObject instantiateArmor3;
		GameObject instantiateArmor4;
		GameObject instantiateArmor5;
		// Detects collision with bullets and reduce health
		if (hit.gameObject.tag == "Bullet")
		{
			// Each tag's damage is subtracted before the spawn checks further down, so those
			// checks see health after this hit.
			curHealth = curHealth - GameModel.GetInstance().GetBulletDamage();
		}
		if (hit.gameObject.tag == "MiniGunBullet")
		{
			curHealth = curHealth - GameModel.GetInstance().GetMiniGunBulletDamage();
		}
		if (hit.gameObject.tag == "StickyBullet")
		{
			curHealth = curHealth - GameModel.GetInstance().GetStickyBulletDamage();
		}
		if (hit.gameObject.tag == "RailGunBullet")
		{
			curHealth = curHealth - GameModel.GetInstance().GetStickyBulletDamage();
		}
		if (hit.gameObject.tag == "HealthBullet")
		{
			curHealth = curHealth - GameModel.GetInstance().GetHealthBulletDamage();
		}
		if (hit.gameObject.tag == "Bullet")
		{
			// curHealth keeps falling after the threshold, so every later hit passes this check
			// again; the spawned flag limits it to a single Armor.
			if (!armourSpawned && curHealth <= GameModel.GetInstance().GetBulletDamage() && GameModel.GetInstance().HasArmor() == false)
			{
				armourSpawned = true;
				MusicManager.PlayOneShot(audio, ArmorInstantiateSound);
				instantiateArmor = (GameObject)Instantiate(Armor, transform.position, Quaternion.identity);
			}
		}
		if (hit.gameObject.tag == "MiniGunBullet")
		{
			// Example: with MiniGunBullet damage 20 and health starting at 200, the ninth hit
			// leaves 20, which is at or below 20, so the Armor appears one hit before health would
			// reach zero.
			if (!armourSpawned && curHealth <= GameModel.GetInstance().GetMiniGunBulletDamage() && GameModel.GetInstance().HasArmor() == false)
			{
				armourSpawned = true;
				MusicManager.PlayOneShot(audio, ArmorInstantiateSound);
				instantiateArmor2 = (GameObject)Instantiate(Armor, transform.position, Quaternion.identity);
			}
		}
		if (hit.gameObject.tag == "StickyBullet")
		{
			if (!armourSpawned && curHealth <= GameModel.GetInstance().GetStickyBulletDamage() && GameModel.GetInstance().HasArmor() == false)
			{
				armourSpawned = true;
				MusicManager.PlayOneShot(audio, ArmorInstantiateSound);
				instantiateArmor3 = (GameObject)Instantiate(Armor, transform.position, Quaternion.identity);
			}
		}
		if (hit.gameObject.tag == "RailGunBullet")
		{
			// RailGunBullet is compared against GetStickyBulletDamage, the same value subtracted
			// for it above.
			if (!armourSpawned && curHealth <= GameModel.GetInstance().GetStickyBulletDamage() && GameModel.GetInstance().HasArmor() == false)
			{
				armourSpawned = true;
				MusicManager.PlayOneShot(audio, ArmorInstantiateSound);
				instantiateArmor4 = (GameObject)Instantiate(Armor, transform.position, Quaternion.identity);
			}
		}
		if (hit.gameObject.tag == "HealthBullet")
		{
			if (!armourSpawned && curHealth <= GameModel.GetInstance().GetHealthBulletDamage() && GameModel.GetInstance().HasArmor() == false)
			{
				armourSpawned = true;
				MusicManager.PlayOneShot(audio, ArmorInstantiateSound);
				instantiateArmor5 = (GameObject)Instantiate(Armor, transform.position, Quaternion.identity);
			}
		}
	}
	
	public virtual void OnDetonatorForceHitRange(int damage)
	{
		curHealth = curHealth - damage;
		// Once curHealth is at or below zero, the Armor is spawned a single time; this
		// path does not check HasArmor().
		if (curHealth <= 0 && !armourSpawned)
		{
			InstantiateArmor();
		}
	}
	
	public virtual void OnMissileHitRange(int damage)
	{
		curHealth = curHealth - damage;
		if (curHealth <= 0 && !armourSpawned)
		{
			InstantiateArmor();
		}
	}
	
	public virtual void OnRaycastWeaponHit(int damage)
	{
		curHealth = curHealth - damage;
		if (curHealth <= 0 && !armourSpawned)
		{
			InstantiateArmor();
		}
	}
	
	/// <summary>
	/// Shared spawn step for the damage messages: sets the flag, plays ArmorInstantiateSound on the
	/// required AudioSource and instantiates Armor at this position with no rotation.
	/// </summary>
	public virtual void InstantiateArmor()
	{
		GameObject instantiateArmor;
		armourSpawned = true;
		MusicManager.PlayOneShot(audio, ArmorInstantiateSound);
		instantiateArmor = (GameObject)Instantiate(Armor, transform.position, Quaternion.identity);
	}
	public virtual void Main()
	{
	}
}
