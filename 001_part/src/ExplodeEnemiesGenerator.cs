/*
 * Runs the health and death sequence for an enemy or boss. Health and its maximum are scaled by
 * the difficulty multiplier at Start. Bullet triggers and detonator, missile, raycast and
 * damage-over-time hits all lower health and resize a health bar. Every damage path ends in
 * Explode, which is guarded by isDead. Without a BossMech, Explode scores the kill at once, spawns
 * explosion, scrap and ragdoll prefabs and destroys the object; with one, it starts the boss death
 * animation, ignores further trigger hits and calls ExplodeEnemyDelayed after AnimDuration.
 * ExplodeEnemy awards score, achievements and HUD text, and for bosses hides the bar, adds the
 * optional scrap bonus and opens sharing.
 */
using UnityEngine;

using EVDEFEN;
using Melrotor;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class ExplodeEnemiesGenerator : MonoBehaviour {
	
public static InGameNGUI inGameNGUI;
public float curHealth = 100;
public float deathScore = 100;
public AudioClip deathSound;
public float DOTDamage;
public int DOTStack;
public float[] DOTTimer = new float[10];
public GameObject[] EnemyMechs;
public int EnemyMechsAmount;
public Transform explosion;
public float FreezeTimer;
public GameObject HealthBar;
public GameObject HealthBarBG;
public AudioClip hitSound;
public float maxHealth = 100;
public GameObject MechanicalScrap;
public GameObject RugDoll;
public GameObject gunMaster;

	public bool isBoss;
	public bool isBossBonus;
	/// <summary>
	/// When this is not NO_MASK_VALUE, a boss kill passes it to TGEventProxy.OpenSharing.
	/// </summary>
	public MaskValue bossMaskValue = MaskValue.NO_MASK_VALUE;

	/// <summary>
	/// Set on the first Explode call; it blocks repeat deaths and repeat awards of the detonator
	/// achievement.
	/// </summary>
	public bool isDead;
	
	public GameObject BossMech;
	public AIState AnimState;
	public string AnimName;
	public float AnimDuration;
	/// <summary>
	/// True while a boss death animation runs; OnTriggerEnter returns early while it is set.
	/// </summary>
	private bool AnimPlaying;
	
	private float difCurHealth;
	private float difMaxHealth;
	
	
	//-------- Standart Health, Invincibility, Start, Update. --------------
	
	public void Start () {
		
		difMaxHealth =  maxHealth * EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel()- 1];
		difCurHealth = curHealth * EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel()- 1];
		
		// Only the bar background is hidden at start; every damage handler activates both bar
		// objects on the first hit.
		HealthBarBG.SetActive(false);
		
	}
	
	
	public void Update () {
		
		if(FreezeTimer > 0) {
			FreezeTimer -= Time.deltaTime;
			if(FreezeTimer < 0) {
				this.gameObject.BroadcastMessage ("OnResumeGame", SendMessageOptions.DontRequireReceiver);
				// The Rigidbody is optional on this enemy, so the freeze is lifted only when one
				// exists.
				if(this.gameObject.rigidbody != null) {
					this.gameObject.rigidbody.isKinematic = false;
				}
			}
		}
		
		if(DOTStack > 0) {
			for(var i = 0; i < DOTTimer.Length-1; i++) {
				
				if(DOTTimer[i] > 0) {
					
					difCurHealth += (-5 * DOTDamage) * Time.deltaTime;
					
					HealthBarBG.SetActive(true);
					HealthBar.SetActive(true);
					
					// Bar width is the health fraction of the difficulty-scaled maximum, e.g. 30
					// of 120 gives an x scale of 0.25.
					float h =  difCurHealth / difMaxHealth;
					Vector3 s = HealthBar.transform.localScale;
					s.x = h;
					HealthBar.transform.localScale = s;
					
					if(difCurHealth <= 0) {
						DOTTimer = new float[10];
						DOTStack = 0;
						DOTDamage = 0;
						Explode ();
					}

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
		// Trigger hits are ignored once a boss death animation has started.
		if(AnimPlaying) return;
	
		if(hit.gameObject.tag == "Bullet") {
			difCurHealth -= GameModel.GetInstance().GetBulletDamage();
			
			HealthBarBG.SetActive(true);
			HealthBar.SetActive(true);
			
			float h =  difCurHealth / difMaxHealth;
			Vector3 s = HealthBar.transform.localScale;
			s.x = h;
			HealthBar.transform.localScale = s;
		}
		
		if(hit.gameObject.tag == "MiniGunBullet") {
			difCurHealth -= GameModel.GetInstance().GetMiniGunBulletDamage();
			
			HealthBarBG.SetActive(true);
			HealthBar.SetActive(true);
			
			float h =  difCurHealth / difMaxHealth;
			Vector3 s = HealthBar.transform.localScale;
			s.x = h;
			HealthBar.transform.localScale = s;
		}
		
		if(hit.gameObject.tag == "StickyBullet") {
			difCurHealth -= GameModel.GetInstance().GetStickyBulletDamage();
			
			HealthBarBG.SetActive(true);
			HealthBar.SetActive(true);
			
			float h =  difCurHealth / difMaxHealth;
			Vector3 s = HealthBar.transform.localScale;
			s.x = h;
			HealthBar.transform.localScale = s;
		}
		
		if(hit.gameObject.tag == "RailGunBullet") {
			difCurHealth -= GameModel.GetInstance().GetStickyBulletDamage();
			
			HealthBarBG.SetActive(true);
			HealthBar.SetActive(true);
			
			float h =  difCurHealth / difMaxHealth;
			Vector3 s = HealthBar.transform.localScale;
			s.x = h;
			HealthBar.transform.localScale = s;
		}
		
		if(hit.gameObject.tag == "HealthBullet") {
			difCurHealth -= GameModel.GetInstance().GetHealthBulletDamage();
			
			HealthBarBG.SetActive(true);
			HealthBar.SetActive(true);
			
			float h =  difCurHealth / difMaxHealth;
			Vector3 s = HealthBar.transform.localScale;
			s.x = h;
			HealthBar.transform.localScale = s;
		}

		// This death check is not tied to any tag, so any trigger contact while health is at or
		// below zero destroys the touching object and runs Explode.
		if(difCurHealth <= 0 && !HealthAmountCounting.GameOver) {
			Destroy (hit.gameObject);
			Explode ();
		}
		
		// Hit sound effect
		if (hit.gameObject.tag == "Bullet" && difCurHealth >= 11)  {
			MusicManager.PlayOneShot(audio, hitSound);
		}
		
		// Hit sound for health bullet.
		if (hit.gameObject.tag == "HealthBullet" && difCurHealth >= 20)  {
				MusicManager.PlayClipAtPoint(hitSound, transform.position);
		}		
		
	}
	
	public void OnDetonatorForceHitRange (int damage) {
		difCurHealth -= damage;
		
		HealthBarBG.SetActive(true);
		HealthBar.SetActive(true);
		
		float h =  difCurHealth / difMaxHealth;
		Vector3 s = HealthBar.transform.localScale;
		s.x = h;
		HealthBar.transform.localScale = s;
		
		// The extra isDead check awards the "thunder" achievement only to the blast that kills an
		// enemy still alive.
		if(difCurHealth <= 0 && !HealthAmountCounting.GameOver && !isDead) {
			
			EVDEFEN.MyGame.AchievementManager.AchievementValueInc("thunder", 1);
			Explode ();
		}
	}
	
	
	public void OnMissileHitRange (int damage) {
		difCurHealth -= damage;
		
		HealthBarBG.SetActive(true);
		HealthBar.SetActive(true);
		
		float h =  difCurHealth / difMaxHealth;
		Vector3 s = HealthBar.transform.localScale;
		s.x = h;
		HealthBar.transform.localScale = s;
		
		if(difCurHealth <= 0 && !HealthAmountCounting.GameOver) {
			Explode ();
		}
	}
	
	public void OnNitrogenBlastHitRange (float freezeTime) {
		// OnPauseGame goes to this object and its children, and physics stops if there is a
		// Rigidbody; Update then counts FreezeTimer down and resumes both.
		this.gameObject.BroadcastMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
		if(this.gameObject.rigidbody != null) {
			this.gameObject.rigidbody.isKinematic = true;
		}
		FreezeTimer = freezeTime;
	}
	
	public void OnRaycastWeaponHit (int damage) {
		this.gameObject.BroadcastMessage("SetBeenHit", true, SendMessageOptions.DontRequireReceiver);
		difCurHealth -= damage;
		
		HealthBarBG.SetActive(true);
		HealthBar.SetActive(true);
		
		float h =  difCurHealth / difMaxHealth;
		Vector3 s = HealthBar.transform.localScale;
		s.x = h;
		HealthBar.transform.localScale = s;
		
		if(difCurHealth <= 0 && !HealthAmountCounting.GameOver) {
			Explode ();
		}
	}
	
	public void OnDOTHit (int damage) {
		// Same fill pattern as the leg armour: one call arms the first free slot.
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

		if(!isDead) 
		{
			isDead = true;
			
			if(gunMaster != null) {
				gunMaster.SetActive(false);
			}
			
			if(isBoss) {
				// close the boss achievement
				// this achievement is only counted if boss killed alive ingame. Escaped boss is not counted.
				EVDEFEN.MyGame.AchievementManager.AchievementValueInc("bosses", 1);
			}			

			// With no BossMech the enemy is ordinary: scoring, effects and destruction all happen
			// this frame.
			if(BossMech == null)
			{
				ExplodeEnemy();
				
				// Instantiate the Explosion.
				Transform blastExplosion = (Transform)Instantiate (explosion, this.gameObject.transform.position, Quaternion.identity);
				
				// Instantiate the other meshes.
				GameObject scrap = (GameObject)Instantiate(MechanicalScrap, transform.position, Quaternion.identity);
				GameObject rug = (GameObject)Instantiate(RugDoll, transform.position, transform.rotation);
				
				// Sent only to this object's components so another script can drop gear; no
				// receiver is required.
				this.gameObject.SendMessage("InstantiateGear", SendMessageOptions.DontRequireReceiver);
				
				// Destroy this enemy unit.
				Destroy(this.gameObject);
			}
			else 
			{
				if (A.Log) Debug.LogWarning(this + " AnimPlaying = " + AnimPlaying);
				// Stops trigger damage until the delayed death. The two messages below drive the
				// animation on BossMech, and Unity logs an error if it has no receiver.
				AnimPlaying = true;
	
				// Invoke the animation death for the boss.
				BossMech.SendMessage("SetDeathAnimName", AnimName, SendMessageOptions.RequireReceiver);
				BossMech.SendMessage("SetAIState", AnimState, SendMessageOptions.RequireReceiver);

				// Once done with this animation, play this explode.
				
				Invoke("ExplodeEnemyDelayed", AnimDuration);
			}
		} 
	}	
	
	// Start death explode.
	public void ExplodeEnemyDelayed () {
		
		if (A.Log) Debug.Log("ExplodeEnemyDelayed " + this + " time " + Time.time);
		
		// Explode reaches this method through Invoke by name, so renaming it breaks the delayed
		// boss death.
		ExplodeEnemy();
	}	

	public void ExplodeEnemy () {
		
		if (A.Log) Debug.Log("ExplodeEnemy " + this + " time " + Time.time);
		
		// Scales the stored deathScore in place by the 1-based difficulty index; the scaled value
		// is both added to the score and shown in the HUD text.
		deathScore *= GameConstants.EnemyScoreDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel()- 1];
		GameModel.GetInstance ().AddScore ((int)deathScore);
		
		if(GameData.INSTANCE.IsLevelUp)
			LevelUpTexts.ShowPlayerLevelUpHudText(inGameNGUI, transform);
		
		EVDEFEN.MyGame.AchievementManager.AchievementValueInc("bots", 1);
		
		// A kill made while the enemy is still frozen by a nitrogen blast also counts toward
		// "winter".
		if(FreezeTimer > 0) {
			EVDEFEN.MyGame.AchievementManager.AchievementValueInc("winter", 1);			
		}
		
		if(inGameNGUI != null)
			inGameNGUI.ShowHudText(Localizer.Get("disp.points2", InGameNGUI.plusNumber((int)deathScore)));
		
		// For a boss that has a BossMech, this is the only place its object is destroyed.
		if (isBoss) {
			
			HealthBarBG.SetActive(false);
			HealthBar.SetActive(false);		
			
			Instantiate (explosion, this.gameObject.transform.position, Quaternion.identity);
			
			// Destroy this enemy unit.
			Destroy(this.gameObject);

			// Destroy takes effect at the end of the frame, so the bonus, the sharing call and the
			// death sound below still run at this object's position.
			if (isBossBonus) {
				// The boss bonus is a fixed 5 mechanical and 5 electrical scrap, shown in the HUD
				// and added to the scrap totals.
				var levelMechanical = 5;
				var levelElectrical = 5;

				if(inGameNGUI != null)
					inGameNGUI.ShowHudText(Localizer.Get("disp.bonus", levelMechanical, levelElectrical));
				
				ScrapScoring.AddMechanical(levelMechanical);
				ScrapScoring.AddElectrical(levelElectrical);
			}
			
			if(bossMaskValue != MaskValue.NO_MASK_VALUE)
				TGEventProxy.OpenSharing(bossMaskValue);
		}
		
		//Play the sound.
		MusicManager.PlayClipAtPoint(deathSound, transform.position);
	}
}
