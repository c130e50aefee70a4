/*
 * Fires the player's current weapon each frame while the fire button is held, ammo remains and the
 * cooldown in myNextFire has passed. Subclasses supply the weapon through GetWeapon. Update copies
 * its force, accuracy and damage, builds a randomised local-space shot direction, and lets AimGuns
 * bend it toward an enemy ahead. It then either spawns a projectile through GameObjectWeaponFired
 * or casts a damage ray through RaycastWeaponFired. Both paths show a muzzle flash, take ammo
 * unless unlimited ammo is on, and set the next allowed fire time.
 */
using UnityEngine;

[System.Serializable]
public class B0 : MonoBehaviour
{
	public AudioClip shootSound;
	public AudioClip MiniGunShootSound;
	public AudioClip HealthGunShootSound;
	public AudioClip CannonShootSound;
	public AudioClip RailGunShootSound;
	
	public AudioClip PlasmaGunShootSound;
	public AudioClip CoreDGunShootSound;
	public AudioClip Mpx3GunShootSound;

	public Rigidbody bulletObject;
	public Rigidbody explosiveBulletObject;
	public Rigidbody railGunBulletObject;
	public Rigidbody MiniGunBulletObject;
	public Rigidbody HealthGunBulletObject;
	public Rigidbody MPx3MissileObject;

	public GameObject plasmaHit;
	public GameObject coreDHit;

	public GameObject hitPointObject;
	public GameObject SparkObject;

	public GameObject MuzzleFlash01;
	public GameObject MuzzleFlash02;
	
	public float shootForce;
	public float accuracy;
	public float damage;
	public float xAccuracy;
	public float yAccuracy;
	
	public GUISkin gSkin;
	public Texture2D backdrop;
    public GameObject projectile;
	/// <summary>
	/// Kept in this object's local space, with z as forward and a length of about shootForce; the
	/// fire methods convert it to world space with TransformDirection.
	/// </summary>
	public Vector3 shootDirection;
	public float myNextFire = 0;
	public bool DebugDraw = false;
	
	protected int MuzzleFlashNr = 1;
	protected float muzzleFlashTimer;

	protected bool paused = false;
	protected Melrotor.WeaponBase weapon;
	private Rigidbody newBullet;
	
    /// <summary>
    /// Returns null here, so only subclasses that override it can fire; Start and every shot call
    /// it again.
    /// </summary>
    protected virtual Melrotor.WeaponBase GetWeapon()
    {
        return null;
    }
	
	/// <summary>
	/// Only sets the flag that Update checks; a repeated pause just logs a warning.
	/// </summary>
	public void OnPauseGame()
	{
		if ( paused )
		{
			if ( A.Log )
				Debug.LogWarning( "SHOOTING is ALREADY PAUSED for " + weapon );
			return;
		}

		if ( A.Log )
			Debug.Log( "SHOOTING is PAUSED for " + weapon );
		
		paused = true;
	}
	
	public void OnResumeGame()
	{
		if ( paused )
		{
			if ( A.Log )
				Debug.Log( "SHOOTING is RESUMED for " + weapon );
			
			paused = false;
		}
		else
		{
			if ( A.Log )
				Debug.LogWarning( "SHOOTING is ALREADY RESUMED for " + weapon );
		}
	}

	public void Start()
	{
		weapon = GetWeapon();
		myNextFire = 0;
	}
	
	public void Update()
	{
		muzzleFlashTimer -= Time.deltaTime;
		// The timer is clamped back to 0, so once a flash's 0.05 s has run out, both flash
		// renderers are hidden every frame until the next shot.
		if ( muzzleFlashTimer < 0 )
		{
			MuzzleFlash01.renderer.enabled = false;
			MuzzleFlash02.renderer.enabled = false;
			
			muzzleFlashTimer = 0;
		}
		
		if ( ! paused &&
		    JoystickProxy.IsFireButtonDown() )
		{
			if ( Time.time > myNextFire ) 
			{
				if ( GameModel.GetInstance().HasAmmo() ) 
				{
					// Fetched again for each shot, so a weapon switched in GameModel takes effect
					// on the next shot.
					weapon = GetWeapon();
					shootForce = weapon.shootForce;
					accuracy = weapon.accuracy;
					damage = weapon.damage;
					
					// Spread: with accuracy 2, x and y are each a random offset in [-2, 2] added
					// sideways to the forward force.
					xAccuracy = Random.Range( -accuracy, accuracy );
					yAccuracy = Random.Range( -accuracy, accuracy );

					shootDirection = new Vector3( xAccuracy,
					                              yAccuracy, 
					                              shootForce);

					AimGuns();
					
					// Types 0, 1 and 3, and type 2 below upgrade level 3, spawn physical
					// projectiles; type 2 at level 3 or above uses the rail gun bullet; types 4
					// and 5 are instant raycasts with their own hit effect. Any other type fires
					// nothing and leaves the cooldown unchanged.
					switch ( weapon.getWeaponType() )
					{
					case 2:
						MuzzleFlashNr = 1;	
						if ( weapon.upgradeLevel < 3 )
						{
							MusicManager.PlayOneShot( this.audio, CannonShootSound );
							
							newBullet = (Rigidbody)Instantiate( explosiveBulletObject, transform.position, transform.rotation );
							newBullet.name = "StickyBullet";
							GameObjectWeaponFired( newBullet );
						}
						else
						{
							MusicManager.PlayOneShot( this.audio, RailGunShootSound );
							
							newBullet = (Rigidbody)Instantiate( railGunBulletObject, transform.position, transform.rotation );
							newBullet.name = "RailGunBullet";
							GameObjectWeaponFired( newBullet );
						}
						break;

					case 0:
						MuzzleFlashNr = 1;
						
						MusicManager.PlayOneShot( this.audio, shootSound ); 
						
						newBullet = (Rigidbody)Instantiate( bulletObject, transform.position, transform.rotation );
						newBullet.name = "Bullet";
						GameObjectWeaponFired( newBullet );
						break;

					case 1:
						MuzzleFlashNr = 1;
						
						MusicManager.PlayOneShot( this.audio, MiniGunShootSound );
						
						newBullet = (Rigidbody)Instantiate( MiniGunBulletObject, transform.position, transform.rotation );
						newBullet.name = "MinigunBullet";
						GameObjectWeaponFired( newBullet );
						break;

					case 3:
						MuzzleFlashNr = 1;
						
						MusicManager.PlayOneShot( this.audio, Mpx3GunShootSound ); 
						
						newBullet = (Rigidbody)Instantiate( MPx3MissileObject, transform.position, transform.rotation );
						newBullet.name = "Missile";
						GameObjectWeaponFired( newBullet );
						break;

					case 4:
						MuzzleFlashNr = 1;
						
						hitPointObject = plasmaHit;
						MusicManager.PlayOneShot( this.audio, PlasmaGunShootSound );     
						RaycastWeaponFired();
						break;

					case 5:
						MuzzleFlashNr = 2;
						
						hitPointObject = coreDHit;
						MusicManager.PlayOneShot( this.audio, CoreDGunShootSound );    
						RaycastWeaponFired();
						break;
					}
				} 
			} 
			else 
			{
				// If the next fire time lies more than 10 s ahead of now (for example myNextFire
				// 100 at time 50), it is pulled back to one fire interval from now.
				if ( Time.time < myNextFire - 10 )
				{
					myNextFire = Time.time + GetWeapon().fireRate;
				}
			}
		}
	}
	
	public void MuzzleFlash()
	{
		// The flash stays visible for about 0.05 s before Update hides it.
		muzzleFlashTimer = 0.05f;
		
		if ( MuzzleFlashNr == 1 )
		{
			MuzzleFlash01.transform.Rotate( new Vector3 (Random.Range(0,50),0,0) );
			MuzzleFlash01.renderer.enabled = true;	
		}
		
		if ( MuzzleFlashNr == 2 )
		{
			MuzzleFlash02.transform.Rotate( new Vector3 (0,0,Random.Range(0,50)) );
			MuzzleFlash02.renderer.enabled = true;	
		}
		else
		{
			MuzzleFlash01.transform.Rotate( new Vector3 (Random.Range(0,1),0,0) );
			MuzzleFlash01.renderer.enabled = true;	
		}
		
	}

	public void AimGuns()
	{
		//gun force aim point-blank for enemies 
		RaycastHit hit = new RaycastHit();			
		// The ray starts 5 units above the parent and runs up to 1000 units along this object's
		// forward; if nothing is hit, the direction set in Update is kept.
		if ( Physics.Raycast( transform.parent.position + Vector3.up*5 , transform.forward, out hit, 1000) ) 
		{
		    // Hit something!
			if ( DebugDraw ) 
				Debug.DrawLine( transform.parent.position + Vector3.up*10, hit.point, Color.cyan, 2 );

			if ( hit.collider.gameObject.tag == "Enemy" ||
				 hit.collider.gameObject.tag == "enemyTurret" 
			   ) 
			{
				// Aims straight at the hit point: the local direction is scaled to length
				// shootForce and then the same spread is added. With force 200 and a target dead
				// ahead, the result is (xAccuracy, yAccuracy, 200).
				shootDirection = transform.InverseTransformDirection( hit.point - transform.position );
				shootDirection.Normalize();
				shootDirection *= shootForce;
				
				shootDirection.x = shootDirection.x + xAccuracy;
				shootDirection.y = shootDirection.y + yAccuracy;  
		    }
			else
			{
				shootDirection = new Vector3( xAccuracy,
			                              yAccuracy, 
			                              shootForce);
			}

		}

	}
	
	public void GameObjectWeaponFired( Rigidbody newBullet )
	{
		MuzzleFlash();

		newBullet.rigidbody.velocity = transform.TransformDirection( shootDirection );
		// Keeps the new projectile from colliding with the shooter's root collider.
		Physics.IgnoreCollision( transform.root.collider, newBullet.collider, true );
		if ( ! InGameUI.unlimitedAmmo )
			GameModel.GetInstance().WeaponFired( (Melrotor.WeaponType)GetWeapon().getWeaponType() );
		else
			if ( A.Log )
				Debug.Log( "Unlimited ammo ON" );
		
		myNextFire = Time.time + GetWeapon().fireRate;
	}
	
	public void RaycastWeaponFired()
	{
		RaycastHit hit = new RaycastHit();
		
		MuzzleFlash();

		// Only a hit uses ammo and restarts the cooldown; on a miss the sound and flash still play
		// and firing is tried again on the next frame.
		if ( Physics.Raycast(  transform.position, 
		                       transform.TransformDirection( shootDirection ), 
		                       out hit, 1000) ) 
		{
			if ( DebugDraw ) 
				Debug.DrawRay( transform.position, transform.TransformDirection( shootDirection ), Color.green );

			// The damage sent is the weapon damage times the GameModel AI boost multiplier;
			// objects without an OnRaycastWeaponHit receiver are skipped without error.
			var innerMult = GameModel.GetInstance().GetAIBoostMultiplier();

			var hitPoint = (GameObject)Instantiate( hitPointObject, hit.point, Quaternion.FromToRotation(Vector3.up,hit.normal) ); 
			hit.collider.gameObject.SendMessage( "OnRaycastWeaponHit", 
			                                   damage * innerMult, 
			                                   SendMessageOptions.DontRequireReceiver );

			// The CoreD weapon also sends OnDOTHit with the same amount.
			if ( weapon.weaponType == Melrotor.WeaponType.CoreD )
			{
				hit.collider.gameObject.SendMessage( "OnDOTHit", 
					                               damage * innerMult, 
					                               SendMessageOptions.DontRequireReceiver );
			}
			if ( ! InGameUI.unlimitedAmmo )
				GameModel.GetInstance().WeaponFired( (Melrotor.WeaponType)GetWeapon().getWeaponType() );
			else
				if ( A.Log )
					Debug.Log( "Unlimited ammo ON" );

			myNextFire = Time.time + GetWeapon().fireRate;
		}
	}
}
