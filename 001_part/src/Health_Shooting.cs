/*
 * Fallback shooter that works only while the player has no ammo. While fire is held, it launches a
 * health projectile straight forward with force 200, at most once per second. Collisions between
 * the projectile and the shooter's root collider are ignored.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent( typeof(AudioSource) )]
public class Health_Shooting : MonoBehaviour
{
	public AudioClip HealthGunShootSound;
	public Rigidbody HealthGunBulletObject;
	
	/// <summary>
	/// These values are static, so every instance shares them.
	/// </summary>
	[System.NonSerialized]
	private static float shootForce = 200;
	
	[System.NonSerialized]
	private static float fireRate = 1;
	

    private float nextFire;
	
	public void Update()
	{
		if ( ! GameModel.GetInstance().HasAmmo() && Time.time > nextFire ) 
		{
			if ( JoystickProxy.IsFireButtonDown() )
			{
				MusicManager.PlayOneShot( this.audio, HealthGunShootSound );

				var newBullet = (Rigidbody)Instantiate( HealthGunBulletObject, transform.position, transform.rotation );
				newBullet.name = "HealthBullet";
				newBullet.rigidbody.velocity = transform.TransformDirection( new Vector3(0,0,shootForce) );
				Physics.IgnoreCollision( transform.root.collider, newBullet.collider, true );
				
				this.nextFire = Time.time + fireRate;
			}
		}
	}
	
	public void Main ()
	{
		
	}
}
