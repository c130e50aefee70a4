/*
 * Enemy turret that shoots a bullet whenever a level ray along its forward direction first hits
 * the Player, limited by a fire interval. Awake picks the bullet force and interval from
 * per-weapon tables by difficulty. Optional rapid-fire windows shorten the interval and can end
 * with an orb shot. OnPauseGame and OnResumeGame stop and restart all of this, and
 * OnNitrogenBlastHitRange freezes the turret for a set time; Update resumes it by broadcast when
 * FreezeTimer runs out.
 */
using UnityEngine;

[System.Serializable]
public class TurretShooting_mechs : MonoBehaviour
{
	public int BotWeapon = 1;
	public float normalFireTime = 20.0f; 
	/// <summary>
	/// Starts at 10 instead of normalFireTime, so the first rapid window opens after about 10 s of
	/// unpaused time.
	/// </summary>
	private float normalFireTimer = 10.0f; 
	
	public bool shootsRapid = false; 
	public float rapidFireTime = 5.0f; 
	private float rapidFireTimer;

	public float rapidFireRate = 0.05f; 
	
	public bool shootsOrbs = false; 
	public Rigidbody orbObject; 
	public float orbVelocity = 40;

	public AudioClip EnemySootSound;
	public AudioClip OrbShootSound;
	
	public Rigidbody EnemybulletObject;
	
	public float FreezeTimer;
	
	private float EnemyshootForce;
	private float fireRate;
	private float nextFire;
	
	protected bool paused = false;


	public void Awake()
	{
		// The tables are indexed by difficulty minus one, so difficulty 1 reads element 0. A
		// BotWeapon outside 1–5 leaves both force and interval at 0.
		switch( BotWeapon )
		{
		case 1:
			EnemyshootForce = EVDEFEN.GameConstants.ShootForces1[ GameModel.GetInstance().GetDifficultyLevel() - 1 ];
			fireRate = EVDEFEN.GameConstants.FireRates1[ GameModel.GetInstance().GetDifficultyLevel() - 1 ];
			break;

		case 2:
			EnemyshootForce = EVDEFEN.GameConstants.ShootForces2[ GameModel.GetInstance().GetDifficultyLevel() - 1 ];
			fireRate = EVDEFEN.GameConstants.FireRates2[ GameModel.GetInstance().GetDifficultyLevel() - 1 ];
			break;

		case 3:
			EnemyshootForce = EVDEFEN.GameConstants.ShootForces3[ GameModel.GetInstance().GetDifficultyLevel() - 1 ];
			fireRate = EVDEFEN.GameConstants.FireRates3[ GameModel.GetInstance().GetDifficultyLevel() - 1 ];
			break;

		case 4:
			EnemyshootForce = EVDEFEN.GameConstants.ShootForces4[ GameModel.GetInstance().GetDifficultyLevel() - 1 ];
			fireRate = EVDEFEN.GameConstants.FireRates4[ GameModel.GetInstance().GetDifficultyLevel() - 1 ];
			break;

		case 5:
			EnemyshootForce = EVDEFEN.GameConstants.ShootForces5[ GameModel.GetInstance().GetDifficultyLevel() - 1 ];
			fireRate = EVDEFEN.GameConstants.FireRates5[ GameModel.GetInstance().GetDifficultyLevel() - 1 ];
			break;
		}
	}
	
	public void OnPauseGame()
	{
		paused = true;
	}
	
	public void OnResumeGame()
	{
		paused = false;
	}
	
	public void Start()
	{
		paused = false;
	}
	
	public void Update()
	{
		if ( FreezeTimer>0)
		{
			FreezeTimer-=Time.deltaTime;
			
			// BroadcastMessage also reaches this component and clears paused. The check first
			// needs FreezeTimer above 0, so a freeze time of 0 or less never triggers the resume.
			if (FreezeTimer<0)
				this.gameObject.BroadcastMessage( "OnResumeGame", SendMessageOptions.DontRequireReceiver );
		}


		if ( !paused )
		{
			//shoot?
			RaycastHit hit = new RaycastHit();
			var fwd = transform.TransformDirection( Vector3.forward );
			var flatFwd = transform.forward;
			// Zeroing y makes the detection ray horizontal; the bullet itself still flies along
			// the turret's actual forward.
			flatFwd.y = 0; //make level shooting
			
			if ( Physics.Raycast( transform.position, flatFwd, out hit, 700 ) &&
				 hit.collider.gameObject.tag == "Player" &&
				 Time.time > nextFire &&
			     !HealthAmountCounting.GameOver )
			{
				MusicManager.PlayOneShot( this.audio, EnemySootSound ); 
				
				Rigidbody newBullet = (Rigidbody)Instantiate( EnemybulletObject, transform.position, transform.rotation );
				newBullet.rigidbody.velocity = transform.TransformDirection( new Vector3( 0, 0, EnemyshootForce ) );  
				
				// rapidFireTimer stays positive only during a rapid window, and only then is the
				// shorter rapidFireRate used.
				if ( rapidFireTimer > 0 && shootsRapid  ) 
					nextFire = Time.time + rapidFireRate ; // if we are in rapid fire, the next fire is WAY less time away than before.
				else 
					nextFire = Time.time + fireRate ; 
			}
			//normal - rapid...
			if ( shootsRapid )
			{
				if ( normalFireTimer < 0 ) 
				{
					rapidFireTimer = rapidFireTime; 
					// Adding rapidFireTime makes the next window begin normalFireTime after this
					// one ends. With the defaults, rapid fire runs from 10 s to 15 s and starts
					// again at 35 s.
					normalFireTimer = normalFireTime + rapidFireTime;
					
					if ( shootsOrbs )
						Invoke("shootOrb", rapidFireTime);
				}
				normalFireTimer -= Time.deltaTime; 
				rapidFireTimer -= Time.deltaTime;
			}
		}
	}
	
	public void shootOrb()
	{
		if ( OrbShootSound != null ) 
			MusicManager.PlayOneShot( this.audio, OrbShootSound ); 
		
		var newOrb = (Rigidbody)Instantiate( orbObject, transform.position, transform.rotation );
		// After game over the orb is spawned kinematic, so it stays where it was created.
		if ( HealthAmountCounting.GameOver ) 
		{
			newOrb.rigidbody.isKinematic = true; // Orb is not moving, game over
		} 
		else 
		{
			newOrb.rigidbody.velocity = transform.TransformDirection( new Vector3( 0, 0, orbVelocity ) ); 
		}
		if ( A.Log )
			Debug.LogWarning( "Created Orb " + newOrb.gameObject.FullName() + " with tag " + newOrb.gameObject.tag +" for " +  this.gameObject.FullName() );

	}
	
	public void OnNitrogenBlastHitRange( float freezeTime )
	{
		// Pauses every receiver in this hierarchy, including this turret's own shooting.
		this.gameObject.BroadcastMessage( "OnPauseGame", SendMessageOptions.DontRequireReceiver );	
		if ( this.gameObject.rigidbody != null )
		{
			this.gameObject.rigidbody.isKinematic = true;
		}
		FreezeTimer = freezeTime;
	}
	
	public void Main ()
	{
		
	}

}
