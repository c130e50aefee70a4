/*
 * Turns this object into a one-shot projectile: when its trigger touches an object carrying any of
 * eleven listed tags, it spawns the explosion prefab where it is and destroys itself. Touching
 * objects with any other tag does nothing, so the projectile keeps going. Each tag has its own
 * separate check, and every branch does the same thing. Only the tag decides the outcome.
 */
using System;
using UnityEngine;

[Serializable]
public class EB : MonoBehaviour
{
	public Transform explosion;

	/// <summary>
	/// A collider has one tag, so at most one branch matches per call. The checks are plain ifs
	/// rather than else-ifs, so every comparison still runs after a match.
	/// </summary>
	public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "Enemy")
		{
			// Spawned at the projectile's own position with no rotation. The returned Transform is
			// not used afterwards.
			Transform transform = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
		}
		if (hit.gameObject.tag == "enemyTurret")
		{
			Transform transform2 = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
		}
		if (hit.gameObject.tag == "PatrolCar")
		{
			Transform transform3 = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
		}
		if (hit.gameObject.tag == "SilentMech01")
		{
			Transform transform4 = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
		}
		if (hit.gameObject.tag == "SilentMech02")
		{
			Transform transform5 = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
		}
		// The player is in the list too, so these projectiles also burst on contact with the
		// player.
		if (hit.gameObject.tag == "Player")
		{
			Transform transform6 = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
		}
		if (hit.gameObject.tag == "Wall")
		{
			Transform transform7 = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
		}
		if (hit.gameObject.tag == "BlastedRandomSilo")
		{
			Transform transform8 = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
		}
		if (hit.gameObject.tag == "BlastedRandomGenerator")
		{
			Transform transform9 = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
		}
		if (hit.gameObject.tag == "Door")
		{
			Transform transform10 = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
		}
		if (hit.gameObject.tag == "DoorLevel03")
		{
			Transform transform11 = (Transform)UnityEngine.Object.Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
