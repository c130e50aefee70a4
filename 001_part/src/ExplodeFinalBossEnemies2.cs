/*
 * Tracks a boss part's health, scaled by difficulty in Start, and removes the part when that
 * health reaches zero. Bullet triggers, blasts, missiles, raycast hits and damage-over-time ticks
 * in Update all subtract from difCurHealth and redraw the health bar through its x scale. OnDOTHit
 * only fills timer slots, and Update drains them each frame. Both death paths, Explode and the
 * trigger path, are guarded by isDead and set the static BossChild03Died flag.
 */
using Boo.Lang.Runtime;
using System;
using EVDEFEN;
using Melrotor;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class ExplodeFinalBossEnemies2 : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares it, and it stays true once any of them dies; no code in
	/// this class sets it back to false.
	/// </summary>
	[NonSerialized]
	public static bool BossChild03Died;

	[NonSerialized]
	public static InGameNGUI inGameNGUI;

	public int deathScore = 750;

	public float maxHealth = 750f;

	public float curHealth = 750f;

	public Transform explosion;

	public AudioClip deathSound;

	public AudioClip hitSound;

	public GameObject HealthBarBG;

	public GameObject HealthBar;

	/// <summary>
	/// One countdown slot per damage-over-time stack, each holding the seconds left.
	/// </summary>
	public float[] DOTTimer = new float[10];

	public int DOTStack;

	/// <summary>
	/// Each OnDOTHit overwrites this, so every active stack ticks at the damage of the latest hit.
	/// </summary>
	public float DOTDamage;

	public bool isDead;

	/// <summary>
	/// Health after the difficulty multiplier; maxHealth and curHealth are only read in Start.
	/// </summary>
	private float difMaxHealth;

	private float difCurHealth;

	static ExplodeFinalBossEnemies2()
	{
	}

	public virtual void Start()
	{
		HealthBarBG.SetActive(false);
		// The difficulty level is used as a 1-based index into the multiplier table, so level 1
		// reads element 0; a level of 0 or one past the table's end throws.
		difMaxHealth = maxHealth * EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel() - 1];
		difCurHealth = curHealth * EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel() - 1];
	}

	public virtual void Update()
	{
		if (DOTStack > 0)
		{
			// Each live slot subtracts separately, so stacks add up: with DOTDamage 4 and two live
			// slots, the boss loses 2 × 5 × 4 = 40 health per second.
			for (int i = 0; i < DOTTimer.Length - 1; i++)
			{
				if (DOTTimer[i] > 0f)
				{
					AddjustCurrentHealth((-5f * DOTDamage * Time.deltaTime));
					HealthBarBG.SetActive(true);
					HealthBar.SetActive(true);
					// The bar width is the remaining fraction of health; 375 of 1500 gives an x
					// scale of 0.25.
					float x = difCurHealth / difMaxHealth;
					Vector3 localScale = HealthBar.transform.localScale;
					float x2;
					localScale.x = (x2 = x);
					Vector3 localScale2;
					HealthBar.transform.localScale = (localScale2 = localScale);
					if (!(difCurHealth > 0f))
					{
						// Clearing the stacks first means the rest of this loop finds no live
						// slot.
						DOTTimer = new float[10];
						DOTStack = 0;
						DOTDamage = 0f;
						Explode();
					}
					DOTTimer[i] -= Time.deltaTime;
					if (!(DOTTimer[i] > 0f))
					{
						DOTStack--;
					}
				}
			}
		}
	}

	public virtual void AddjustCurrentHealth(float adj)
	{
		difCurHealth += adj;
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "Bullet")
		{
			difCurHealth -= GameModel.GetInstance().GetBulletDamage();
		}
		if (hit.gameObject.tag == "MiniGunBullet")
		{
			difCurHealth -= GameModel.GetInstance().GetMiniGunBulletDamage();
		}
		if (hit.gameObject.tag == "StickyBullet")
		{
			difCurHealth -= GameModel.GetInstance().GetStickyBulletDamage();
		}
		if (hit.gameObject.tag == "RailGunBullet")
		{
			difCurHealth -= GameModel.GetInstance().GetStickyBulletDamage();
		}
		if (hit.gameObject.tag == "HealthBullet")
		{
			difCurHealth -= GameModel.GetInstance().GetHealthBulletDamage();
		}
		HealthBarBG.SetActive(true);
		float x = difCurHealth / difMaxHealth;
		Vector3 localScale = HealthBar.transform.localScale;
		float x2;
		localScale.x = (x2 = x);
		Vector3 localScale2;
		HealthBar.transform.localScale = (localScale2 = localScale);
		Transform explosionTransform;
		// This death path awards score directly, not through Explode, and sets isDead so a later
		// blast or DOT tick before destruction does not award the score again.
		if ((!(difCurHealth > 0f)) && !HealthAmountCounting.GameOver && !isDead)
		{
			isDead = true;
			MusicManager.PlayClipAtPoint(deathSound, gameObject.transform.position);
			GameModel.GetInstance().AddScore(deathScore);
			if (inGameNGUI != null)
			{
				inGameNGUI.ShowHudText(Localizer.Get("disp.points2", InGameNGUI.plusNumber(deathScore)));
			}
			BossChild03Died = true;
			Destroy(hit.gameObject);
			explosionTransform = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		// A hit sound plays only while at least 11 health remains for a Bullet or 20 for a
		// HealthBullet; other bullet tags play none here.
		if (hit.gameObject.tag == "Bullet" && !(difCurHealth < 11f))
		{
			MusicManager.PlayClipAtPoint(hitSound, transform.position);
		}
		if (hit.gameObject.tag == "HealthBullet" && !(difCurHealth < 20f))
		{
			MusicManager.PlayClipAtPoint(hitSound, transform.position);
		}
	}

	public virtual void OnDetonatorForceHitRange(int damage)
	{
		difCurHealth -= (float)damage;
		HealthBarBG.SetActive(true);
		HealthBar.SetActive(true);
		float x = difCurHealth / difMaxHealth;
		Vector3 localScale = HealthBar.transform.localScale;
		float x2;
		localScale.x = (x2 = x);
		Vector3 localScale2;
		HealthBar.transform.localScale = (localScale2 = localScale);
		// Blast, missile and raycast deaths go through Explode, and none of them fire while
		// HealthAmountCounting.GameOver is set.
		if ((!(difCurHealth > 0f) && !HealthAmountCounting.GameOver))
		{
			global::EVDEFEN.MyGame.AchievementManager.AchievementValueInc("thunder", 1);
			Explode();
		}
	}

	public virtual void OnMissileHitRange(int damage)
	{
		difCurHealth -= (float)damage;
		HealthBarBG.SetActive(true);
		HealthBar.SetActive(true);
		float x = difCurHealth / difMaxHealth;
		Vector3 localScale = HealthBar.transform.localScale;
		float x2;
		localScale.x = (x2 = x);
		Vector3 localScale2;
		HealthBar.transform.localScale = (localScale2 = localScale);
		if ((!(difCurHealth > 0f) && !HealthAmountCounting.GameOver))
		{
			Explode();
		}
	}

	public virtual void OnRaycastWeaponHit(int damage)
	{
		// Tells this object and its children that it was hit, before damage is applied; receivers
		// are optional.
		gameObject.BroadcastMessage("SetBeenHit", true, SendMessageOptions.DontRequireReceiver);
		difCurHealth -= (float)damage;
		HealthBarBG.SetActive(true);
		HealthBar.SetActive(true);
		float x = difCurHealth / difMaxHealth;
		Vector3 localScale = HealthBar.transform.localScale;
		float x2;
		localScale.x = (x2 = x);
		Vector3 localScale2;
		HealthBar.transform.localScale = (localScale2 = localScale);
		if ((!(difCurHealth > 0f) && !HealthAmountCounting.GameOver))
		{
			Explode();
		}
	}

	public virtual void OnDOTHit(int damage)
	{
		// This fills the first free slot only, so one call raises DOTStack by at most one.
		for (int i = 0; i < DOTTimer.Length - 1; i++)
		{
			if (!(DOTTimer[i] > 0f))
			{
				// Adds rather than sets, so a slot whose timer ended slightly below zero restarts
				// just under 5 seconds; -0.02 gives 4.98.
				DOTTimer[i] += 5f;
				DOTStack++;
				DOTDamage = damage;
				break;
			}
		}
	}

	public virtual void Explode()
	{
		// isDead makes repeated calls, such as several DOT slots reaching zero in one frame, award
		// the score and spawn the explosion only once.
		if (!isDead)
		{
			isDead = true;
			GameModel.GetInstance().AddScore(deathScore);
			if (inGameNGUI != null)
			{
				inGameNGUI.ShowHudText(Localizer.Get("disp.points2", InGameNGUI.plusNumber(deathScore)));
			}
			if (GameData.INSTANCE.IsLevelUp)
			{
				LevelUpTexts.ShowPlayerLevelUpHudText(inGameNGUI, transform);
			}
			BossChild03Died = true;
			MusicManager.PlayClipAtPoint(deathSound, gameObject.transform.position);
			Transform explosionTransform = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
