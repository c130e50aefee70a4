/*
 * Enemy turret logic: each unpaused frame it raycasts forward and, when a Player-tagged collider
 * is within 220 units, fires a bullet rigidbody no more than once per fireRate seconds while the
 * game is not over.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class ES : MonoBehaviour
{
	public AudioClip EnemySootSound;
	public Rigidbody EnemybulletObject;
	public float EnemyshootForce;
	public float fireRate;
	private float nextFire;
	protected bool paused;

	public ES()
	{
		fireRate = 0.5f;
		// The first shot waits until Time.time passes 2 seconds.
		nextFire = 2;
	}

	public virtual void OnPauseGame()
	{
		paused = true;
	}

	public virtual void OnResumeGame()
	{
		paused = false;
	}

	public virtual void Start()
	{
		paused = false;
	}

	public virtual void Update()
	{
		if (!paused)
		{
			RaycastHit hit = default(RaycastHit);
			// The time check requires strictly greater: with fireRate 0.5, a shot at Time.time 3.0
			// blocks the next one until after 3.5.
			if (Physics.Raycast(transform.position, transform.forward, out hit, 220f) && hit.collider.gameObject.tag == "Player" && !(Time.time <= nextFire) && !HealthAmountCounting.GameOver)
			{
				MusicManager.PlayOneShot(audio, EnemySootSound);
				Rigidbody bullet = (Rigidbody)Instantiate(EnemybulletObject, transform.position, transform.rotation);
				bullet.rigidbody.velocity = transform.TransformDirection(new Vector3(0f, 0f, EnemyshootForce));
				// Stops the bullet from colliding with the shooter's own root collider.
				Physics.IgnoreCollision(transform.root.collider, bullet.collider, true);
				nextFire = Time.time + fireRate;
			}
		}
	}
}
