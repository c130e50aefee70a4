/*
 * Turret that scales its health by difficulty in Start and takes damage from bullets, blasts,
 * missiles, raycast hits and damage-over-time, calling TurretDestroy when that health reaches
 * zero. TurretDestroy turns the turret into a Wall-tagged wreck, shows the explosion and smoke,
 * pays the score and destroys HealthBarBG. A null HealthBarBG then marks the turret as dead: every
 * path that can kill it checks this, so each turret is destroyed once. TurretExploded and
 * TurrentAlive are static and shared by all turrets.
 */
using Boo.Lang.Runtime;
using System;
using System.Linq;
using EVDEFEN;
using Melrotor;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Turret with difficulty-scaled health. Its alive flags are static, so every turret
/// in the scene shares them.
/// </summary>
[Serializable]
[RequireComponent(typeof(AudioSource))]
public class ExplodeTurrent01 : MonoBehaviour
{
	[NonSerialized]
	public static InGameNGUI inGameNGUI;

	/// <summary>
	/// DOT fields are kept per turret, so Start and DOT hits affect only the turret they belong to.
	/// </summary>
	[NonSerialized]
	public float[] DOTTimer;

	[NonSerialized]
	public int DOTStack;

	[NonSerialized]
	public float DOTDamage;

	public float maxHealth = 100f;

	public float curHealth = 100f;

	public GameObject DoorMalfunctionInfoPlate;

	public float deathScore = 500f;

	public GameObject explosion;

	public GameObject smoke;

	public AudioClip deathSound;

	public AudioClip hitSound;

	public GameObject turret;

	public GameObject turretCollider;

	public GameObject HealthBar;

	public GameObject HealthBarBG;

	[NonSerialized]
	public static bool TurretExploded;

	/// <summary>
	/// TurretDestroy sets this false; OnTriggerEnter plays hit sounds only while it is true, and
	/// Start does not reset it.
	/// </summary>
	[NonSerialized]
	public static bool TurrentAlive = true;

	private float difMaxHealth;

	private float difCurHealth;

	public virtual void Start()
	{
		difMaxHealth = maxHealth * EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel() - 1];
		difCurHealth = curHealth * EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[GameModel.GetInstance().GetDifficultyLevel() - 1];
		// Static, so this also clears the flag when another turret has already exploded.
		TurretExploded = false;
		HealthBarBG.SetActive(false);
		// The enemyTurret tag marks a live target; TurretDestroy swaps it to Wall.
		turret.gameObject.tag = "enemyTurret";
		turretCollider.gameObject.tag = "enemyTurret";
		explosion.SetActive(false);
		smoke.SetActive(false);
		// DOT state is created here, so an OnDOTHit before Start would find DOTTimer null.
		DOTTimer = new float[10];
		DOTStack = 0;
		DOTDamage = 0f;
	}

	public virtual void Update()
	{
		// Ticking stops for good once TurretDestroy has cleared HealthBarBG.
		if (!(HealthBarBG == null) && DOTStack > 0 && !(HealthBar == null))
		{
			for (int i = 0; i < DOTTimer.Length - 1; i++)
			{
				if (DOTTimer[i] > 0f)
				{
					// Each live slot subtracts DOTDamage per second with no multiplier: three live
					// slots at 6 damage cost 18 health per second.
					difCurHealth -= DOTDamage * Time.deltaTime;
					float x = difCurHealth / difMaxHealth;
					Vector3 localScale = HealthBar.transform.localScale;
					float x2;
					localScale.x = (x2 = x);
					Vector3 localScale2;
					HealthBar.transform.localScale = (localScale2 = localScale);
					// HealthBarBG is cleared on destruction, so the turret is destroyed and pays its
					// score once, not once for each active slot.
					if (!(difCurHealth > 0f) && !(HealthBarBG == null) && !HealthAmountCounting.GameOver)
					{
						TurretDestroy();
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

	public virtual void AddjustCurrentHealth(int adj)
	{
		difCurHealth += adj;
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		// Compared with the static TurrentAlive below, so hit sounds play only while no turret has
		// been destroyed.
		bool flag = true;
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
		// The bar is redrawn only while no turret in the scene has exploded, since TurretExploded
		// is shared.
		if (!TurretExploded && !(HealthBarBG == null))
		{
			HealthBarBG.SetActive(true);
			HealthBar.SetActive(true);
			float x = difCurHealth / difMaxHealth;
			Vector3 localScale = HealthBar.transform.localScale;
			float x2;
			localScale.x = (x2 = x);
			Vector3 localScale2;
			HealthBar.transform.localScale = (localScale2 = localScale);
		}
		// HealthBarBG is cleared on destruction, so only a turret still standing can die
		// through this path.
		if ((!(difCurHealth > 0f) && !(HealthBarBG == null)) && !HealthAmountCounting.GameOver)
		{
			TurretDestroy();
		}
		// Each sound needs the remaining health to be at least that bullet's damage; with a bullet
		// damage of 10, 12 health left after the hit plays the sound and 8 does not.
		if (hit.gameObject.tag == "Bullet" && !(difCurHealth < GameModel.GetInstance().GetBulletDamage()) && TurrentAlive == flag)
		{
			MusicManager.PlayClipAtPoint(hitSound, transform.position);
		}
		if (hit.gameObject.tag == "MiniGunBullet" && !(difCurHealth < GameModel.GetInstance().GetMiniGunBulletDamage()) && TurrentAlive == flag)
		{
			MusicManager.PlayClipAtPoint(hitSound, transform.position);
		}
		if (hit.gameObject.tag == "StickyBullet" && !(difCurHealth < GameModel.GetInstance().GetStickyBulletDamage()) && TurrentAlive == flag)
		{
			MusicManager.PlayClipAtPoint(hitSound, transform.position);
		}
		if (hit.gameObject.tag == "RailGunBullet" && !(difCurHealth < GameModel.GetInstance().GetStickyBulletDamage()) && TurrentAlive == flag)
		{
			MusicManager.PlayClipAtPoint(hitSound, transform.position);
		}
		if (hit.gameObject.tag == "HealthBullet" && !(difCurHealth < GameModel.GetInstance().GetHealthBulletDamage()) && TurrentAlive == flag)
		{
			MusicManager.PlayClipAtPoint(hitSound, transform.position);
		}
	}

	public virtual void OnDetonatorForceHitRange(int damage)
	{
		if (HealthBarBG == null)
		{
			return;
		}
		difCurHealth -= damage;
		HealthBarBG.SetActive(true);
		HealthBar.SetActive(true);
		float x = difCurHealth / difMaxHealth;
		Vector3 localScale = HealthBar.transform.localScale;
		float x2;
		localScale.x = (x2 = x);
		Vector3 localScale2;
		HealthBar.transform.localScale = (localScale2 = localScale);
		// The thunder achievement counts only kills made by a detonator blast.
		if ((!(difCurHealth > 0f) && !HealthAmountCounting.GameOver))
		{
			global::EVDEFEN.MyGame.AchievementManager.AchievementValueInc("thunder", 1);
			TurretDestroy();
		}
	}

	public virtual void OnMissileHitRange(int damage)
	{
		if (HealthBarBG == null)
		{
			return;
		}
		difCurHealth -= damage;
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
			TurretDestroy();
		}
	}

	public virtual void OnRaycastWeaponHit(int damage)
	{
		if (!(HealthBarBG == null))
		{
			difCurHealth -= damage;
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
				TurretDestroy();
			}
		}
	}

	public virtual void OnDOTHit(int damage)
	{
		// Takes only the first expired slot, so one call adds at most one stack and does nothing
		// when no slot is free.
		for (int i = 0; i < DOTTimer.Length - 1; i++)
		{
			if (!(DOTTimer[i] > 0f))
			{
				// Sets the slot to exactly 5 seconds, and the latest damage replaces DOTDamage for
				// all stacks.
				DOTTimer[i] = 5f;
				DOTStack++;
				DOTDamage = damage;
				break;
			}
		}
	}

	public virtual void TurretDestroy()
	{
		ExplodeTurrent01 explodeTurrent = this;
		turret.gameObject.tag = "Wall";
		turretCollider.gameObject.tag = "Wall";
		TurretExploded = true;
		MusicManager.PlayClipAtPoint(deathSound, transform.position);
		explosion.SetActive(true);
		smoke.SetActive(true);
		TurrentAlive = false;
		// Stops shooting through a static flag on TurretShooting, which is not per turret.
		TurretShooting.TurretSootinAction = false;
		GameModel.GetInstance().AddScore((int)deathScore);
		if (inGameNGUI != null)
		{
			inGameNGUI.ShowHudText(Localizer.Get("disp.points2", InGameNGUI.plusNumber((int)deathScore)));
		}
		if (GameData.INSTANCE.IsLevelUp)
		{
			LevelUpTexts.ShowPlayerLevelUpHudText(inGameNGUI, turret.transform);
		}
		// Nulling the field marks the turret dead for every other damage path at once; Destroy
		// alone would leave the reference non-null until the end of the frame.
		UnityEngine.Object.Destroy(HealthBarBG);
		HealthBarBG = null;
		DoorMalfunctionInfoPlate.SetActive(true);
		// Removes the map marker from the collider and from each of its ancestors.
		explodeTurrent.RemoveComponent(turretCollider.gameObject, typeof(NJGMapItem));
	}

	private void RemoveComponent(GameObject current, Type type)
	{
		if (A.Log)
		{
			Debug.LogWarning("RemoveComponent of type " + type.Name + " from " + current.name);
		}
		// Walks all the way to the root and destroys the component at every level that has one.
		while (current != null && current.transform != null)
		{
			MonoBehaviour monoBehaviour = current.GetComponent(type) as MonoBehaviour;
			if (monoBehaviour != null)
			{
				if (A.Log)
				{
					Debug.Log("Destroyed component " + monoBehaviour);
				}
				UnityEngine.Object.Destroy(monoBehaviour);
			}
			// Stopping at a null parent keeps the loop from reading gameObject off a missing
			// transform.
			if (current.transform.parent == null)
			{
				break;
			}
			current = current.transform.parent.gameObject;
		}
	}
}
