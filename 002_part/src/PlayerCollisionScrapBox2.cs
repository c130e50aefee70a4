/*
 * When the Player enters this box's trigger, the box plays a kick sound, hides itself, spawns
 * particles and scatters a random number of scrap pieces pushed away from the player. It then
 * destroys itself after destroyDelay.
 */
using UnityEngine;
public class PlayerCollisionScrapBox2 : MonoBehaviour
{
	public GameObject ScrapElectrical;
	public GameObject ScrapMechanical;
	
	private Vector3 positionOffset = new Vector3(0,5,0); //Verschieben um 5

    public AudioClip kick; 
    public Transform particleEffect; 
    
	public int minAmount; 
	public int maxAmount = 3; 
	public float destroyDelay = 0.3f; 
	
	TGEventDispatcher stats;

    

	// Use this for initialization
    void Start()
    {
        
	}
    void OnTriggerEnter(Collider collisionInfo) {


        Vector3 collisionPosition = collisionInfo.gameObject.transform.position;

        if (collisionInfo.gameObject.tag == "Player") { 
            MusicManager.PlayOneShot(this.audio, kick);
			// The collider is turned off first, so the trigger cannot fire again during the
			// destroy delay.
			transform.collider.enabled = false;
			this.renderer.enabled=false;
			Instantiate(particleEffect, gameObject.transform.position, Quaternion.identity);
			
			// Integer Random.Range excludes its maximum, hence the +1: with min 0 and max 3 this
			// gives 0 to 3 pieces.
			int split = Random.Range(minAmount, maxAmount+1); 
			for (int i=0; i<split; i++) { 
				// Random.Range(0, 2) yields 0 or 1, so each scrap type is equally likely.
				int randomBreak = Random.Range(0, 2); 
				GameObject breakCopy; 
				
				switch (randomBreak) { 
                
				case 0: breakCopy = ScrapElectrical; break; 
				default: breakCopy = ScrapMechanical; break; 
				} 
                // Each piece spawns 5 units above the box and needs a Rigidbody to take a force of
                // 100 from the player's position within a radius of 20.
                GameObject tempObj = (GameObject)Instantiate(breakCopy, transform.position + positionOffset, transform.rotation);
                tempObj.rigidbody.AddExplosionForce(100, collisionPosition, 20);
			}
			Destroy(gameObject, destroyDelay);

		}
	}
}
