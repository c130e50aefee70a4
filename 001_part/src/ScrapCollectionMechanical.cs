/*
 * Pickup that awards the game model's mechanical scrap amount once the player stays in its trigger
 * after collectDelay. It also plays a sound, shows a HUD line and destroys itself after
 * destroyDelay. The collected flag and the disabled collider keep it from paying out twice before
 * it is gone.
 */
using UnityEngine;

using EVDEFEN;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class ScrapCollectionMechanical : MonoBehaviour {
	/// <summary>
	/// Static, so one HUD reference serves every pickup; when it is null the text is skipped.
	/// </summary>
	[System.NonSerialized]
	public static InGameNGUI inGameNGUI = null;

	public float startTime;
	public float collectDelay;
	public float destroyDelay;
	public bool collected;
	public AudioClip Collect;
	
	public ScrapCollectionMechanical() {
		collectDelay = 1f;
		destroyDelay = 0.3f;
	}
	
	public virtual void Start() {
		startTime = Time.time;
	}
	
	public virtual void OnTriggerStay(Collider collisionInfo) {
		// Example: Start at 2.0 s with collectDelay 1 ignores contact until after 3.0 s.
		if (collisionInfo.gameObject.tag == "Player" && (Time.time >
				(startTime + collectDelay)) && !collected) {
			collected = true;

			var amount = GameModel.GetInstance().GetMechanicalScrapFoundAmount();
			ScrapScoring.AddMechanical(amount);
			MusicManager.PlayOneShot(audio, Collect);
			collider.enabled = false;
			if (inGameNGUI != null) inGameNGUI.ShowHudText(Localizer.Get("disp.mechanical", InGameNGUI.plusNumber(amount)));

			Destroy(gameObject, destroyDelay);
		}
	}
	
	public void Main() {}
}
