/*
 * Turns a reactor into its blasted version the first time it is hit by a bullet-type trigger or a
 * raycast weapon, or by a blast or missile over 30000 damage. Each of these paths swaps
 * ActiveReactor for BlastedReactor, clears DetonatorPossible, spawns the explosion and sends
 * distance-scaled blast damage to nearby Player and Enemy objects through checkForHealth. On level
 * 2, or for missiles when HealthAmountCounting.enteredLevel01 is set, it also raises the shared
 * GeneratorBlastAmount and can refresh the quest text.
 */
using Boo.Lang.Runtime;
using System;
using EVDEFEN;
using Melrotor;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GeneratorDetonatorInstantiation : MonoBehaviour
{
	[NonSerialized]
	public static InGameNGUI inGameNGUI;

	[NonSerialized]
	public static bool beenBlasted;

	[NonSerialized]
	public static bool enemyBeenBlasted;

	public Transform explosion;

	public bool DetonatorPossible;

	public bool IsNitrogenTank;

	public GameObject ActiveReactor;

	public GameObject BlastedReactor;

	public bool UpdateGeneratorBlasts;

	public GeneratorDetonatorInstantiation() => this.DetonatorPossible = true;

	static GeneratorDetonatorInstantiation()
	{
	}

	public virtual void Start()
	{
		// Every instance resets the shared counter in Start, so blasts are counted correctly only
		// after all generators in the scene have started.
		GameModel.GetInstance().GeneratorBlastAmount = 0;
		if (UpdateGeneratorBlasts)
		{
			updateQuestInfo();
		}
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		// HealthBullet is not in this list, so it never sets off a blast.
		if (!DetonatorPossible || (!(hit.gameObject.tag == "Bullet") && !(hit.gameObject.tag == "MiniGunBullet") && !(hit.gameObject.tag == "StickyBullet") && !(hit.gameObject.tag == "RailGunBullet") && !(hit.gameObject.tag == "Missile")))
		{
			return;
		}
		Transform transform = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
		ActiveReactor.SetActive(false);
		BlastedReactor.SetActive(true);
		DetonatorPossible = false;
		checkForHealth(transform);
		if (GameModel.GetInstance().GetActiveLevel() == 2)
		{
			GameModel.GetInstance().GeneratorBlastAmount++;
			if (UpdateGeneratorBlasts)
			{
				updateQuestInfo();
			}
		}
	}

	/// <summary>
	/// Guarded by DetonatorPossible, as the blast and missile paths are, so raycast hits blast the
	/// reactor and count it only once.
	/// </summary>
	public virtual void OnRaycastWeaponHit(int damage)
	{
		if (!DetonatorPossible)
		{
			return;
		}
		Transform transform = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
		ActiveReactor.SetActive(false);
		BlastedReactor.SetActive(true);
		DetonatorPossible = false;
		checkForHealth(transform);
		if (GameModel.GetInstance().GetActiveLevel() == 2)
		{
			GameModel.GetInstance().GeneratorBlastAmount++;
			if (UpdateGeneratorBlasts)
			{
				updateQuestInfo();
			}
		}
	}

	public virtual void OnDetonatorForceHitRange(int damage)
	{
		// Smaller blasts are ignored; by checkForHealth's formula, a value over 30000 needs a
		// distance under about 10 units.
		if (!DetonatorPossible || damage <= 30000)
		{
			return;
		}
		Transform transform = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
		ActiveReactor.SetActive(false);
		BlastedReactor.SetActive(true);
		DetonatorPossible = false;
		checkForHealth(transform);
		if (GameModel.GetInstance().GetActiveLevel() == 2)
		{
			GameModel.GetInstance().GeneratorBlastAmount++;
			if (UpdateGeneratorBlasts)
			{
				updateQuestInfo();
			}
		}
	}

	public virtual void OnMissileHitRange(int damage)
	{
		bool flag = true;
		if (!DetonatorPossible || damage <= 30000)
		{
			return;
		}
		Transform transform = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
		ActiveReactor.SetActive(false);
		BlastedReactor.SetActive(true);
		DetonatorPossible = false;
		checkForHealth(transform);
		if (HealthAmountCounting.enteredLevel01 == flag)
		{
			GameModel.GetInstance().GeneratorBlastAmount++;
			if (UpdateGeneratorBlasts)
			{
				updateQuestInfo();
			}
		}
	}

	public virtual void checkForHealth(Transform exp)
	{
		global::EVDEFEN.MyGame.AchievementManager.AchievementValueInc("reactors", 1);
		// Only colliders within 300 units are tested, and only those tagged Player or Enemy
		// receive damage.
		Collider[] array = Physics.OverlapSphere(transform.position, 300f);
		Collider[] array2 = array;
		int i = 0;
		for (int length = array2.Length; i < length; i++)
		{
			Collider collider = array2[i];
			GameObject gameObject = collider.gameObject;
			if (!(gameObject.tag == "Player") && !(gameObject.tag == "Enemy"))
			{
				continue;
			}
			Vector3 vector = gameObject.transform.position - exp.position;
			float magnitude = vector.magnitude;
			// Damage falls with the square of the distance, minus 30: 10 units gives 29970, 100
			// units gives 270 and 300 units about 3.3.
			float num = (float)(3000000.0 / (double)(magnitude * magnitude) - 30.0);
			gameObject.SendMessage("OnDetonatorForceHitRange", num, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void updateQuestInfo()
	{
		if (!(inGameNGUI == null))
		{
			int num = 0;
			// The target count is 3 on difficulty 1 or lower and 5 above it.
			num = ((GameModel.GetInstance().GetDifficultyLevel() <= 1) ? 3 : 5);
			int generatorBlastAmount = GameModel.GetInstance().GeneratorBlastAmount;
			string text = Localizer.Get("disp.reactors.destroyed", generatorBlastAmount, num);
			inGameNGUI.UpdateQuestInfo(text);
			// The quest line is refreshed every time, but the HUD popup appears only once at least
			// one reactor is counted, so the Start call at a count of 0 stays silent.
			if (generatorBlastAmount > 0)
			{
				inGameNGUI.ShowHudText(text);
			}
		}
	}
}
