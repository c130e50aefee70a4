/*
 * Tracks the health of one breakable armour piece on a boss mech leg. Its health is scaled by
 * difficulty at Start. It loses health to bullet triggers, missile and raycast messages, and
 * stacked damage-over-time ticks that Update runs each frame. Every damage path ends in Explode,
 * which plays the death sound, spawns the explosion, decrements ExplodeSpiderMech.legArmourCounter
 * and hides the armour and its sign. The armourExploded flag lets those effects run only once, so
 * later hits on a broken piece lower health but count nothing more.
 */
using UnityEngine;


[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class ExplodeBossMechLegArmor : MonoBehaviour {
	
public static InGameNGUI inGameNGUI;
public float curHealth = 100;
public float deathScore = 100;
public AudioClip deathSound;
public float DOTDamage;
public int DOTStack;
/// <summary>
/// Countdowns in seconds, one per damage-over-time stack; OnDOTHit arms a slot at zero or below and
/// Update drains it.
/// </summary>
public float[] DOTTimer = new float[10];
public GameObject[] EnemyMechs;
public int EnemyMechsAmount;
public Transform explosion;
public float FreezeTimer;
public AudioClip hitSound;
public float maxHealth = 100;
public GameObject legArmour;
public GameObject legArmourSign;
public bool armourExploded;
	
	private float difCurHealth;
	private float difMaxHealth;
	
	
	//-------- Standart Health, Invincibility, Start, Update. --------------
	
	public void Start () {
		
		// Difficulty level is 1-based, so level 1 reads multiplier index 0; with maxHealth 100 and
		// a multiplier of 1.5 the effective maximum is 150.
		difMaxHealth =  maxHealth * EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel()- 1];
		difCurHealth = curHealth * EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel()- 1];
		
	}
	
	
	public void Update () {
		
		// Counts the freeze down each frame; on the frame it first drops below zero, OnResumeGame
		// is broadcast to this object and its children.
		if(FreezeTimer > 0) {
			FreezeTimer -= Time.deltaTime;
			if(FreezeTimer < 0) {
				this.gameObject.BroadcastMessage ("OnResumeGame", SendMessageOptions.DontRequireReceiver);
			}
			this.gameObject.rigidbody.isKinematic = false;
		}
		
		if(DOTStack > 0) {
			for(var i = 0; i < DOTTimer.Length-1; i++) {
				
				// Each active slot drains health separately, so two live stacks with DOTDamage 4
				// remove 40 health per second.
				if(DOTTimer[i] > 0) {
					
					// Damage per second is 5 * DOTDamage, applied as a fractional amount each
					// frame.
					difCurHealth += (-5 * DOTDamage) * Time.deltaTime;
					
					if(difCurHealth <= 0) {
						DOTTimer = new float[10];
						DOTStack = 0;
						DOTDamage = 0;
						Explode ();
					}

					// A slot that runs out lowers the stack count and becomes free for OnDOTHit to
					// reuse.
					DOTTimer[i] = DOTTimer[i] - Time.deltaTime;
					if(DOTTimer[i] <= 0) {
						DOTStack--;
					}
				}
			}
		}

	}
	
	
	
	public void AddjustCurrentHealth (int adj) {
		difCurHealth += adj;
	}
	
	
	// Routine Damage.
	public void OnTriggerEnter (Collider hit) {
	
		if(hit.gameObject.tag == "Bullet") {
			difCurHealth = difCurHealth -= GameModel.GetInstance().GetBulletDamage();
		}
		
		if(hit.gameObject.tag == "MiniGunBullet") {
			difCurHealth = difCurHealth -= GameModel.GetInstance().GetMiniGunBulletDamage();
		}
		
		if(hit.gameObject.tag == "StickyBullet") {
			difCurHealth = difCurHealth -= GameModel.GetInstance().GetStickyBulletDamage();
		}
		
		if(hit.gameObject.tag == "RailGunBullet") {
			difCurHealth = difCurHealth -= GameModel.GetInstance().GetStickyBulletDamage();
		}

		if(hit.gameObject.tag == "HealthBullet") {
			difCurHealth = difCurHealth -= GameModel.GetInstance().GetHealthBulletDamage();
		}

		// Each kill check compares the health left after the hit with that weapon's damage, so
		// with bullet damage 10, a hit taking health from 20 to 10 already breaks the armour; the
		// GameOver flag blocks kills after the match ends.
		if(hit.gameObject.tag == "Bullet" && difCurHealth <= GameModel.GetInstance().GetBulletDamage() && !HealthAmountCounting.GameOver) {
			Destroy (hit.gameObject);
			Explode ();
		}
			
		if(hit.gameObject.tag == "MiniGunBullet" && difCurHealth <= GameModel.GetInstance().GetMiniGunBulletDamage() && !HealthAmountCounting.GameOver) {
			Destroy (hit.gameObject);
			Explode ();
		}
		
		if(hit.gameObject.tag == "StickyBullet" && difCurHealth <= GameModel.GetInstance().GetStickyBulletDamage() && !HealthAmountCounting.GameOver) {
			Destroy (hit.gameObject);
			Explode ();
		}
		
		if(hit.gameObject.tag == "RailGunBullet" && difCurHealth <= GameModel.GetInstance().GetStickyBulletDamage() && !HealthAmountCounting.GameOver) {
			Destroy (hit.gameObject);
			Explode ();
		}
		
		// Hit sound effect
		if (hit.gameObject.tag == "Bullet" && difCurHealth >= 11)  {
			// RequireComponent guarantees the AudioSource used here, and the hit sound stops once
			// health falls below 11.
			MusicManager.PlayOneShot(audio, hitSound);
		}
		
		// Hit sound for health bullet.
		if (hit.gameObject.tag == "HealthBullet" && difCurHealth >= 20)  {
				MusicManager.PlayClipAtPoint(hitSound, transform.position);
		}		

		if(hit.gameObject.tag == "HealthBullet" && difCurHealth <= GameModel.GetInstance().GetHealthBulletDamage() && !HealthAmountCounting.GameOver) {
			Destroy (hit.gameObject);
			Explode ();
		}

	}
	
	public void OnMissileHitRange (int damage) {
		difCurHealth -= damage;
		if(difCurHealth <= 0 && !HealthAmountCounting.GameOver) {
			Explode ();
		}
	}
	
	
	public void OnRaycastWeaponHit (int damage) {
		// SetBeenHit reaches this object and its children before the damage is applied.
		this.gameObject.BroadcastMessage("SetBeenHit", true, SendMessageOptions.DontRequireReceiver);
		difCurHealth -= damage;
		if(difCurHealth <= 0 && !HealthAmountCounting.GameOver) {
			Explode ();
		}
	}
	
	/// <summary>
	/// The first free slot is armed with 5 seconds in one call, so each hit adds one to the
	/// stack.
	/// </summary>
	public void OnDOTHit (int damage) {
		for(var i = 0; i < DOTTimer.Length-1; i++) {
			if(DOTTimer[i] <= 0) {
				DOTTimer[i] = DOTTimer[i] + 5;
				DOTStack++;
				DOTDamage = damage;
				break;
			}
		}
	}
	
	
	

	//-------- Explode the Enemy. --------------

	public void Explode () {

		// Only the first call decrements the counter and hides the objects; the component itself
		// is never destroyed here.
		if(!armourExploded) {
			
			// Death sound effect.
			MusicManager.PlayClipAtPoint(deathSound, transform.position);
			
			// Instantiate the Explosion.
			Transform blastExplosion = (Transform)Instantiate (explosion, this.gameObject.transform.position, Quaternion.identity);
			
			// counts down the spider mech leg armour still standing
			ExplodeSpiderMech.legArmourCounter --;
			
			armourExploded = true;
			legArmour.SetActive(false);
			legArmourSign.SetActive(false);
			
		} 
	}
}
