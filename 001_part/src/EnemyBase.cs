/*
 * Tracks an enemy's health, scaled at Start by a difficulty multiplier. Health drops from tagged
 * projectile triggers and from blast, missile, raycast and damage-over-time messages. Each damage
 * path resizes HealthBarEmpty to the remaining fraction and calls Explode once health reaches zero
 * or below. Explode sets isDead, which blocks further damage. A plain enemy is then destroyed at
 * once with its drop and score. When BossMech is set, a death animation is handed to BossMech, and
 * scoring and effects follow after AnimDuration seconds.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class EnemyBase : MonoBehaviour
{
	/// <summary>
	/// Static, so every enemy shares one HUD reference. It may be null, which ExplodeEnemy checks
	/// before showing points.
	/// </summary>
	public static InGameNGUI inGameNGUI;

	public float curHealth;

	public float maxHealth;

	public float deathScore;

	public AudioClip deathSound;

	public float DOTDamage;

	public int DOTStack;

	/// <summary>
	/// Ten damage-over-time slots. Each holds the seconds left on one stack, and a value of zero or
	/// less means the slot is free.
	/// </summary>
	public float[] DOTTimer;

	public Transform explosion;

	/// <summary>
	/// Seconds of freeze left. Above zero means frozen, and it counts down in Update.
	/// </summary>
	public float FreezeTimer;

	public GameObject HealthBarEmpty;

	public GameObject HealthBarBG;

	public AudioClip hitSound;

	public GameObject DropItem;

	public GameObject RugDoll;

	public GameObject parentObject;

	public GameObject BossMech;

	public AIState AnimState;

	public string AnimName;

	public float AnimDuration;

	private bool AnimPlaying;

	/// <summary>
	/// Working health values after the difficulty multiplier. All damage and the health bar use
	/// these, not curHealth or maxHealth.
	/// </summary>
	private float difCurHealth;

	private float difMaxHealth;

	public bool isDead;

	public EnemyBase()
	{
		curHealth = 100;
		maxHealth = 100;
		deathScore = 100;
		DOTTimer = new float[10];
	}

	public virtual void Awake()
	{
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		OnTriggerEnterBase(hit);
	}

	public virtual void Start()
	{
		// Difficulty levels are 1-based, hence the minus one. With maxHealth 100 and a multiplier
		// of 1.5, difMaxHealth becomes 150.
		difMaxHealth = maxHealth * EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel() - 1];
		difCurHealth = curHealth * EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel() - 1];
		HealthBarBG.SetActive(false);
	}

	public virtual void Update()
	{
		if (!isDead)
		{
			if (!(FreezeTimer <= 0))
			{
				FreezeTimer -= Time.deltaTime;
				// Only the frame that carries the timer below zero runs this. On later frames the
				// outer check is false, so OnResumeGame is broadcast once.
				if (!(FreezeTimer >= 0))
				{
					gameObject.BroadcastMessage("OnResumeGame", SendMessageOptions.DontRequireReceiver);
					gameObject.rigidbody.isKinematic = false;
				}
			}
			if (DOTStack > 0)
			{
				for (int i = 0; i < DOTTimer.Length - 1; i++)
				{
					if (!(DOTTimer[i] <= 0))
					{
						// Damage is applied as a float, so small per-frame amounts such as 0.16
						// still reduce health at high frame rates.
						difCurHealth -= 5 * DOTDamage * Time.deltaTime;
						HealthBarBG.SetActive(true);
						HealthBarEmpty.SetActive(true);
						// Bar width equals the health fraction. For example, 45 of 150 gives an x
						// scale of 0.3.
						float num = difCurHealth / difMaxHealth;
						Vector3 localScale = HealthBarEmpty.transform.localScale;
						float num2 = (localScale.x = num);
						Vector3 vector2 = (HealthBarEmpty.transform.localScale = localScale);
						// Reaching zero from damage over time clears every stack and explodes,
						// with no GameOver check.
						if (!(difCurHealth > 0))
						{
							DOTTimer = new float[10];
							DOTStack = 0;
							DOTDamage = 0f;
							Explode();
						}
						DOTTimer[i] = DOTTimer[i] - Time.deltaTime;
						if (!(DOTTimer[i] > 0))
						{
							DOTStack--;
						}
					}
				}
			}
		}
	}

	public virtual void AddjustCurrentHealth(int adj)
	{
		// Changes health only. It neither refreshes the bar nor checks for death.
		difCurHealth += adj;
	}

	public virtual void UpdateHealthbar()
	{
		// The bar stays hidden until health first differs from its maximum.
		if (difCurHealth != difMaxHealth)
		{
			HealthBarBG.SetActive(true);
			HealthBarEmpty.SetActive(true);
		}
		float num = difCurHealth / difMaxHealth;
		Vector3 localScale = HealthBarEmpty.transform.localScale;
		float num2 = (localScale.x = num);
		Vector3 vector2 = (HealthBarEmpty.transform.localScale = localScale);
	}

	public virtual void OnTriggerEnterBase(Collider hit)
	{
		// AnimPlaying is set during a boss death animation, so hits are ignored while it plays.
		if (!isDead && !AnimPlaying)
		{
			if (hit.gameObject.tag == "Bullet")
			{
				difCurHealth -= GameModel.GetInstance().GetBulletDamage();
				UpdateHealthbar();
			}
			if (hit.gameObject.tag == "MiniGunBullet")
			{
				difCurHealth -= GameModel.GetInstance().GetMiniGunBulletDamage();
				UpdateHealthbar();
			}
			if (hit.gameObject.tag == "StickyBullet")
			{
				difCurHealth -= GameModel.GetInstance().GetStickyBulletDamage();
				UpdateHealthbar();
			}
			if (hit.gameObject.tag == "RailGunBullet")
			{
				difCurHealth -= GameModel.GetInstance().GetStickyBulletDamage();
				UpdateHealthbar();
			}
			if (hit.gameObject.tag == "HealthBullet")
			{
				difCurHealth -= GameModel.GetInstance().GetHealthBulletDamage();
				UpdateHealthbar();
			}
			// Runs after all tag checks. The hitting object is destroyed here only when this hit
			// ends the enemy.
			if (!(difCurHealth > 0) && !HealthAmountCounting.GameOver)
			{
				UnityEngine.Object.Destroy(hit.gameObject);
				Explode();
			}
			// The hit sound plays only while at least 11 health remains, and 20 for HealthBullet,
			// so killing blows stay quiet apart from the death sound.
			if (hit.gameObject.tag == "Bullet" && !(difCurHealth < 11))
			{
				MusicManager.PlayOneShot(audio, hitSound);
			}
			if (hit.gameObject.tag == "HealthBullet" && !(difCurHealth < 20))
			{
				MusicManager.PlayClipAtPoint(hitSound, transform.position);
			}
		}
	}

	public virtual void OnDetonatorForceHitRange(int damage)
	{
		if (!isDead)
		{
			difCurHealth -= damage;
			HealthBarBG.SetActive(true);
			HealthBarEmpty.SetActive(true);
			float num = difCurHealth / difMaxHealth;
			Vector3 localScale = HealthBarEmpty.transform.localScale;
			float num2 = (localScale.x = num);
			Vector3 vector2 = (HealthBarEmpty.transform.localScale = localScale);
			if (!(difCurHealth > 0) && !HealthAmountCounting.GameOver)
			{
				// A kill by this blast also counts toward the "thunder" achievement.
				EVDEFEN.MyGame.AchievementManager.AchievementValueInc("thunder", 1);
				Explode();
			}
		}
	}

	public virtual void OnMissileHitRange(int damage)
	{
		if (!isDead)
		{
			difCurHealth -= damage;
			HealthBarBG.SetActive(true);
			HealthBarEmpty.SetActive(true);
			float num = difCurHealth / difMaxHealth;
			Vector3 localScale = HealthBarEmpty.transform.localScale;
			float num2 = (localScale.x = num);
			Vector3 vector2 = (HealthBarEmpty.transform.localScale = localScale);
			if (!(difCurHealth > 0) && !HealthAmountCounting.GameOver)
			{
				Explode();
			}
		}
	}

	/// <summary>
	/// No isDead check here. Making the rigidbody kinematic stops physics from moving the enemy
	/// until Update thaws it.
	/// </summary>
	public virtual void OnNitrogenBlastHitRange(float freezeTime)
	{
		gameObject.BroadcastMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
		gameObject.rigidbody.isKinematic = true;
		FreezeTimer = freezeTime;
	}

	public virtual void OnRaycastWeaponHit(int damage)
	{
		if (!isDead)
		{
			// Tells child scripts that a hit landed, before damage is applied.
			gameObject.BroadcastMessage("SetBeenHit", true, SendMessageOptions.DontRequireReceiver);
			difCurHealth -= damage;
			HealthBarBG.SetActive(true);
			HealthBarEmpty.SetActive(true);
			float num = difCurHealth / difMaxHealth;
			Vector3 localScale = HealthBarEmpty.transform.localScale;
			float num2 = (localScale.x = num);
			Vector3 vector2 = (HealthBarEmpty.transform.localScale = localScale);
			if (!(difCurHealth > 0) && !HealthAmountCounting.GameOver)
			{
				Explode();
			}
		}
	}

	public virtual void OnDOTHit(int damage)
	{
		for (int i = 0; i < DOTTimer.Length - 1; i++)
		{
			if (!(DOTTimer[i] > 0))
			{
				// The first free slot gets 5 seconds, and all slots share the latest damage value.
				DOTTimer[i] = DOTTimer[i] + 5f;
				DOTStack++;
				DOTDamage = damage;
				break;
			}
		}
	}

	public virtual void Explode()
	{
		// This guard makes Explode run only once, even when several damage paths reach zero in the
		// same frame.
		if (!isDead)
		{
			isDead = true;
			if (A.Log)
			{
				Debug.Log("Explode " + BossMech + " time " + Time.time);
			}
			if (BossMech == null)
			{
				// Non-boss path: effects, score and drops happen now, then both this object and
				// parentObject are destroyed.
				ExplodeEnemy();
				UnityEngine.Object.Instantiate(DropItem, transform.position, Quaternion.identity);
				if (RugDoll != null)
				{
					UnityEngine.Object.Instantiate(RugDoll, transform.position, transform.rotation);
				}
				gameObject.SendMessage("InstantiateGear", SendMessageOptions.DontRequireReceiver);
				UnityEngine.Object.Destroy(gameObject);
				UnityEngine.Object.Destroy(parentObject);
			}
			else
			{
				if (A.Log)
				{
					Debug.Log(ToString() + " AnimPlaying = " + AnimPlaying);
				}
				AnimPlaying = true;
				// RequireReceiver makes Unity report an error if BossMech has no matching handler.
				// The enemy is not destroyed on this path.
				BossMech.SendMessage("SetDeathAnimName", AnimName, SendMessageOptions.RequireReceiver);
				BossMech.SendMessage("SetAIState", AnimState, SendMessageOptions.RequireReceiver);
				Invoke("ExplodeEnemyDelayed", AnimDuration);
				HealthBarBG.SetActive(false);
				HealthBarEmpty.SetActive(false);
			}
		}
	}

	public virtual void ExplodeEnemyDelayed()
	{
		if (A.Log)
		{
			Debug.Log("ExplodeEnemyDelayed " + this + " time " + Time.time);
		}
		ExplodeEnemy();
	}

	public virtual void ExplodeEnemy()
	{
		if (A.Log)
		{
			Debug.Log("ExplodeEnemy " + this + " time " + Time.time);
		}
		HealthBarBG.SetActive(false);
		HealthBarEmpty.SetActive(false);
		UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
		// Scales deathScore in place. A base of 100 with a multiplier of 2 adds 200 points.
		deathScore *= EVDEFEN.GameConstants.EnemyScoreDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel() - 1];
		GameModel.GetInstance().AddScore((int)deathScore);
		if (Melrotor.GameData.INSTANCE.IsLevelUp)
		{
			LevelUpTexts.ShowPlayerLevelUpHudText(inGameNGUI, transform);
		}
		EVDEFEN.MyGame.AchievementManager.AchievementValueInc("bots", 1);
		if (!(FreezeTimer <= 0))
		{
			// A kill while still frozen counts toward the "winter" achievement.
			EVDEFEN.MyGame.AchievementManager.AchievementValueInc("winter", 1);
		}
		if (inGameNGUI != null)
		{
			inGameNGUI.ShowHudText(Localizer.Get("disp.points2", InGameNGUI.plusNumber((int)deathScore)));
		}
		MusicManager.PlayClipAtPoint(deathSound, transform.position);
	}

	public virtual void Main()
	{
	}
}
