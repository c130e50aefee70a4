/*
 * A destructible node that blows up once when struck. A trigger hit by one of five player
 * projectile tags, or a call to any of its three hit methods, starts the same sequence. That
 * sequence spawns the explosion prefab at the node's position, turns on the sound object, adds one
 * to the shared NodeBlastAmount counter, and destroys both the linked wall and the node itself.
 * The hasDetonated flag keeps these paths from running the sequence twice.
 */
using UnityEngine;
using EVDEFEN;


/// <summary>
/// Node detonator instantiation.
/// </summary>
[System.Serializable]
[RequireComponent(typeof (AudioSource))]
public class NodeDetonatorInstantiation : MonoBehaviour 
{
	private Graph graph = new Graph();
	public Transform explosion;
	public GameObject CoverExplodeSound;
	/// <summary>
	/// DetonatorPossible gates only the collision path; the three hit methods check hasDetonated
	/// alone.
	/// </summary>
	public  bool DetonatorPossible = true ;
	/// <summary>
	/// Set before the Destroy calls because Unity removes objects only at the end of the frame, so
	/// a second trigger or hit call in the same frame would otherwise spawn another explosion and
	/// count twice.
	/// </summary>
	private bool hasDetonated;
	public static bool beenBlasted;
	public  static bool enemyBeenBlasted;
	public GameObject ScrapAndEnemyWall;

	public virtual void Start()
	{
        ScrapAndEnemyWall.SetActive(true);
		// Every instance resets the shared counter in its own Start, so the count covers only
		// blasts after the scene's nodes have started.
		GameModel.GetInstance().NodeBlastAmount =0;

	}
	
	
	
	public virtual void OnTriggerEnter(Collider hit) 
	{
		
		if (DetonatorPossible && !hasDetonated) 
		{
		
		    // Any other tag, such as an enemy bullet, leaves the node intact.
		    if ((hit.gameObject.tag == ("Bullet")) ||  (hit.gameObject.tag == ("MiniGunBullet")) || ( hit.gameObject.tag == ("StickyBullet")) || ( hit.gameObject.tag == ("RailGunBullet")) || ( hit.gameObject.tag == ("Missile")))
			{
				Transform explosionObject = Instantiate(explosion, gameObject.transform.position, Quaternion.identity) as Transform;
				DetonatorPossible = false;
				hasDetonated = true;
				CoverExplodeSound.SetActive(true);
				GameModel.GetInstance().NodeBlastAmount +=1;
				Destroy(ScrapAndEnemyWall);
			    Destroy(this.gameObject);
			}
		}
	}
	
	public virtual void OnDetonatorForceHitRange(int damage)
	{
		if (hasDetonated) return;
		hasDetonated = true;
		
		Transform explosionObject = Instantiate(explosion, gameObject.transform.position, Quaternion.identity) as Transform;
		DetonatorPossible = false;
		CoverExplodeSound.SetActive(true);
		GameModel.GetInstance().NodeBlastAmount +=1;
		Destroy(ScrapAndEnemyWall);
		Destroy(this.gameObject);
	}
	
	public virtual void OnMissileHitRange(int damage)
	{
		if (hasDetonated) return;
		hasDetonated = true;

			Transform explosionObject = Instantiate(explosion, gameObject.transform.position, Quaternion.identity) as Transform;
			DetonatorPossible = false;
			CoverExplodeSound.SetActive(true);
			GameModel.GetInstance().NodeBlastAmount +=1;
			Destroy(ScrapAndEnemyWall);
		    Destroy(this.gameObject);

		
	}
	public virtual void OnRaycastWeaponHit(int damage)
	{
		if (hasDetonated) return;
		hasDetonated = true;

			Transform explosionObject = Instantiate(explosion, gameObject.transform.position, Quaternion.identity) as Transform;
			DetonatorPossible = false;
			CoverExplodeSound.SetActive(true);
			GameModel.GetInstance().NodeBlastAmount +=1;
			Destroy(ScrapAndEnemyWall);
		    Destroy(this.gameObject);

		
	}
	
	
}
