/*
 * Reacts to any non-health projectile or raycast hit on this object. It sets a static shot marker,
 * passes int.MinValue to GameModel's health adjustment and sets an achievement. It then asks every
 * Enemy-tagged object within 3000 units to InstantiateGear.
 */
using static EVDEFEN.MyGame;
using UnityEngine;

[System.Serializable]
public class MegaGeneratorGameover : MonoBehaviour {
	[System.NonSerialized]
	public static bool MegageneratorShot = false;

	public void Start(){
		// Static fields survive scene reloads, so this resets the marker for each new run.
		MegageneratorShot = false;
	}

	public void OnTriggerEnter( Collider hit )
	{
		if( hit.gameObject.tag == "Bullet" || hit.gameObject.tag == "MiniGunBullet" || hit.gameObject.tag == "StickyBullet" || hit.gameObject.tag == "RailGunBullet" || hit.gameObject.tag == "Missile")
			HandleMegageneratorShot();	
	}

	public void OnRaycastWeaponHit(int damage){
		HandleMegageneratorShot();
	}

	public void HandleMegageneratorShot(){
		MegageneratorShot = true;
		GameModel.GetInstance().AddjustCurrentHealth(int.MinValue);
		AchievementManager.AchievementValueSet("com.melrotor.tg.expert.2", 1);

		//Normal work needed to instatiate gears via GameModel
		Collider[] hitColliders = Physics.OverlapSphere( transform.position, 3000 );
		GameObject eobject = null;
		foreach (Collider enemy in hitColliders) {
			eobject = enemy.gameObject;

			if( eobject.tag == "Enemy" ) {
				if (A.Log) Debug.Log("send InstantiateGear for " + eobject.FullName());
				// DontRequireReceiver lets enemies that have no InstantiateGear method pass
				// without an error.
				eobject.SendMessage("InstantiateGear", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
