/*
 * Gives each spawned projectile or effect a limited lifetime: Start reads the object's tag and
 * schedules destruction of its own GameObject after the matching delay. The delays are static, so
 * every instance shares them, and a change made at runtime only affects objects whose Start runs
 * afterwards.
 */
using UnityEngine;

[System.Serializable]
public class bt : MonoBehaviour {
	/// <summary>
	/// Lifetime in seconds for objects tagged "Bullet"; each delay below is used by Start for
	/// exactly one tag.
	/// </summary>
	[System.NonSerialized]
	public static float Mk108BulletDestroyTime = 2.0f;
	
	[System.NonSerialized]
	public static float Ro88BulletDestroyTime = 1.5f;
	
	[System.NonSerialized]
	public static float DetocBulletDestroyTime = 2.5f;
	
	[System.NonSerialized]
	public static float RailGunBulletDestroyTime = 2.8f;
	
	[System.NonSerialized]
	public static float EnemyBulletDestroyTime = 4.5f;
	
	[System.NonSerialized]
	public static float BossBulletDestroyTime = 3.5f;
	
	[System.NonSerialized]
	public static float HealthBulletDestroyTime = 1.0f;
	
	[System.NonSerialized]
	public static float OrbDestroyTime = 12.0f;
	
	[System.NonSerialized]
	public static float PlasmaHitDestroyTime = 1.0f;
	
	/// <summary>
	/// A GameObject has one tag, so at most one test matches, and an object with none of these tags
	/// is never destroyed here. Example: tag "MiniGunBullet" is destroyed after
	/// Ro88BulletDestroyTime, 1.5 s.
	/// </summary>
	public virtual void Start () {
	if(gameObject.CompareTag("Bullet")){
		Object.Destroy (gameObject,Mk108BulletDestroyTime);
	}
	
	if(gameObject.CompareTag("MiniGunBullet")){
		Object.Destroy (gameObject,Ro88BulletDestroyTime);
	}
	
	if(gameObject.CompareTag("StickyBullet")){
		Object.Destroy (gameObject,DetocBulletDestroyTime);
	}
	
	if(gameObject.CompareTag("RailGunBullet")){
		Object.Destroy (gameObject,RailGunBulletDestroyTime);
	}
	
	if(gameObject.CompareTag("EnemyBullet")){
		Object.Destroy (gameObject,EnemyBulletDestroyTime);
	}
	
	if(gameObject.CompareTag("BossBullet")){
		Object.Destroy (gameObject,BossBulletDestroyTime);
	}
	
	if(gameObject.CompareTag("HealthBullet")){
		Object.Destroy (gameObject,HealthBulletDestroyTime);
	}
	
	if(gameObject.CompareTag("PlasmaHit")){
		Object.Destroy (gameObject,PlasmaHitDestroyTime);
	}
	
	if(gameObject.CompareTag("Orb")){
		Object.Destroy (gameObject,OrbDestroyTime);
	}
	}

	public virtual void Main() {
	}
}
