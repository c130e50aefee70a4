/*
 * Damageable object: ApplyDamage subtracts from myHealth, which is 10 by default. The first drop
 * to zero or below plays deathSound at the object's position and destroys it.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class SoundAtlas : MonoBehaviour {
	public int myHealth;
	public Transform spawnPoint;
	public AudioClip deathSound;
	
	bool isDead;
	
	public SoundAtlas() {
		myHealth = 10;
	}
	
	public virtual void ApplyDamage(int damage) {
		print("damage dealt to " + gameObject.name);
		myHealth -= damage;
		// isDead keeps later hits from repeating the death sequence.
		if (!isDead && (myHealth <= 0)) {
			OnDeath();
		}
	}
	
	public virtual void OnDeath() {
		isDead = true;
		MusicManager.PlayClipAtPoint(deathSound, transform.position);
		// Destroy takes effect at the end of the frame, so transform is still usable on the next
		// line.
		Destroy(gameObject);
		transform.position = spawnPoint.position;
	}
	
	public void Main() {}
}
