/*
 * Drives a boss that walks a waypoint loop until the player is in sight or it has been hit, then
 * snaps to face the player and closes to keepDistance. A bullet collision starts the chase. A wall
 * ahead on collision clears it and steps the boss back toward its current waypoint. keepDistance
 * is static, so every instance shares it.
 */
using UnityEngine;

[System.Serializable]
public class waypointsBossLvl06 : MonoBehaviour {
	public int currentWP = 0;
	private Graph graph;
	public Transform target;
	public int seeRange = 60;
	public int shootRange = 220;
	/// <summary>
	/// Shared by all instances: the boss stops advancing once it is within this many units of the
	/// target.
	/// </summary>
	[System.NonSerialized]
	public static int keepDistance = 350;
	private GameObject PlayerPosition;
	public int sightAngle = 30;
	private bool beenHit;
	public GameObject[] waypoints;
	public int speed = 5;
	public int rotationSpeed = 1;
	public double accuracy = 1.0;
	
	public waypointsBossLvl06 () {
		graph = new Graph();
	}
	
	protected bool paused = false;
	public virtual void OnPauseGame () {
		paused = true;
	}
	public virtual void OnResumeGame () {
		paused = false;
	}
	
	// Use this for initialization
	public virtual void Start () {
		paused = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// detected is always true, so the test below means "in range and within sightAngle, or
		// beenHit set". && binds tighter than ||, and there is no height test.
		bool detected = true;
		if (!paused)
		{		
			Vector3 diff = (target.position - transform.position);
			float diffAngle = Vector3.Angle(diff, transform.forward);
			
			//moving following a sight detection (player close ahead)
	
		if(
			(Vector3.Distance(transform.position,target.position) < seeRange) 
			&& 
			(diffAngle < sightAngle)
           ||
		   beenHit == detected)
			
		{
			RotateTowardsTarget();
			MoveTowardsTarget();
		} else {
			
			//moving following a waypoint route
			//waypoints
			if ((((waypoints != null ? waypoints.Length : 0))) == 0 && beenHit == false)
			{ return;
				
			}

			// When it gets within accuracy, the boss advances to the next waypoint, wrapping to 0
			// after the last.
			if(Vector3.Distance(waypoints[currentWP].transform.position, transform.position) < accuracy)
			{
				currentWP++;
				if(currentWP >= (((waypoints != null ? waypoints.Length : 0))))
				{
					currentWP = 0;
				}
			}
		
		    // rotate towards the next waypoint
			Vector3 disp = waypoints[currentWP].transform.position - transform.position;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(disp), rotationSpeed * Time.deltaTime);		
			// move towards the next waypoint
			transform.Translate(0, 0, Time.deltaTime * speed );
		}
		}
	}

	public virtual void SetBeenHit (bool bH) {
		beenHit = bH;	}
		
	//check for collision with a bullet
	//if yes set beenHit to true and move towards target
	public virtual void OnCollisionEnter (Collision theObject) {
		RaycastHit obstacle = new RaycastHit();

		// Only "Bullet" is gated on beenHit being false, because && binds tighter than ||. This
		// path does not consult paused.
		if(beenHit == false && theObject.gameObject.name == "Bullet" || 
			theObject.gameObject.name == "Bullet2"||
			theObject.gameObject.name == "MinigunBullet"|| 
			theObject.gameObject.name == "MinigunBullet2"|| 
			theObject.gameObject.name == "StickyBullet" || 
			theObject.gameObject.name == "StickyBullet2")
		{				
			RotateTowardsTarget();
			MoveTowardsTarget();
			beenHit = true;
			seeRange = 800;
		} else
		 if (Physics.Raycast(transform.position, transform.forward, out obstacle, 160))
			if ((obstacle.collider.gameObject.tag == "Wall"))
				{
					// Ends the chase and narrows seeRange to 300, then takes one turning step
					// toward the current waypoint.
					beenHit = false;
					seeRange = 300;
					if (waypoints.Length == 0) return;
			
					Vector3 disp = waypoints[currentWP].transform.position - transform.position;
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(disp), rotationSpeed * Time.deltaTime);		
					// move towards the next waypoint
					transform.Translate(0, 0, Time.deltaTime * speed );
				}
		}
	
	public virtual void MoveTowardsTarget () {
            // Example: a target 400 units away moves the boss forward; at 300 units it holds
            // position.
            if (Vector3.Distance(transform.position, target.position) > keepDistance)
            {
            transform.Translate(Vector3.forward * speed * Time.smoothDeltaTime);
            }
	}
	
	public virtual void RotateTowardsTarget () {
		//rotate towards target
		Vector3 direction = target.position - transform.position;
		Quaternion rotation = Quaternion.LookRotation (direction);
		// Faces the target at once on each call, with no smoothing and no height offset.
		transform.rotation = rotation;	
    }

	public virtual void Main() {
	}
}
