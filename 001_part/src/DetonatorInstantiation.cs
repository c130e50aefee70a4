using System;
using UnityEngine;

/// <summary>
/// An explosive that a projectile, raycast or strong blast sets off once, as
/// GeneratorDetonatorInstantiation does for reactors: the explosion is spawned and the player and
/// enemies within 300 get OnDetonatorForceHitRange. Level starts set the flags back. The numbered
/// subclasses keep their own flags.
/// </summary>
[Serializable]
public class DetonatorInstantiation : MonoBehaviour
{
	[NonSerialized]
	public static bool DetonatorPossible = true;
	[NonSerialized]
	public static bool beenBlasted;
	[NonSerialized]
	public static bool enemyBeenBlasted;

	public Transform explosion;

	public virtual void OnTriggerEnter(Collider hit)
	{
		string tag = hit.gameObject.tag;
		if (tag == "Bullet" || tag == "MiniGunBullet" || tag == "StickyBullet" || tag == "RailGunBullet" || tag == "Missile")
			Blast();
	}
	public virtual void OnRaycastWeaponHit(int damage)
	{
		Blast();
	}
	// Only blasts above 30000 chain into another detonator, as for the reactors.
	public virtual void OnDetonatorForceHitRange(int damage)
	{
		if (damage > 30000) Blast();
	}
	public virtual void OnMissileHitRange(int damage)
	{
		if (damage > 30000) Blast();
	}

	/// <summary>
	/// Damage falls off as 3,000,000 / d² − 30, like the reactors'; the flags are set before the
	/// messages go out, so a chained blast cannot set this one off again.
	/// </summary>
	void Blast()
	{
		if (!IsPossible()) return;
		if (explosion != null) Instantiate(explosion, transform.position, Quaternion.identity);
		Collider[] hits = Physics.OverlapSphere(transform.position, 300f);
		bool enemyHit = false;
		foreach (Collider c in hits)
			if (c.gameObject.tag == "Enemy") enemyHit = true;
		if (A.Log) Debug.Log(GetType().Name+" blasted, enemy hit="+enemyHit);
		SetBlasted(enemyHit);
		foreach (Collider c in hits) {
			GameObject go = c.gameObject;
			if (go.tag != "Player" && go.tag != "Enemy") continue;
			float d = (go.transform.position - transform.position).magnitude;
			go.SendMessage("OnDetonatorForceHitRange", (int)(3000000f / Mathf.Max(d * d, 1f) - 30f), SendMessageOptions.DontRequireReceiver);
		}
	}
	protected virtual bool IsPossible()
	{
		return DetonatorPossible;
	}
	protected virtual void SetBlasted(bool enemyHit)
	{
		DetonatorPossible = false;
		beenBlasted = true;
		if (enemyHit) enemyBeenBlasted = true;
	}
}
