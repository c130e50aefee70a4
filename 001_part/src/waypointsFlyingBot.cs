/*
 * Drives a flying bot that walks a waypoint loop until it sees the player or is shot. It then
 * chases, aiming heightOffset units above the target. The chase runs RotateTowardsTarget and then
 * MoveTowardsTarget, which share obstacleTurnTimer and keepDistance to steer around walls and
 * mechs by reflecting the heading. A bullet hit also raises speed to 280 from then on.
 */
using UnityEngine;

[System.Serializable]
public class waypointsFlyingBot : MonoBehaviour {
	public int currentWP = 0;
	private Graph graph;
	public Transform target;
	public int seeRange = 60;
	public int shootRange = 220;
	/// <summary>
	/// The chase stops within this distance. It drops to 10 after a deflection and returns to 80
	/// when the turn ends.
	/// </summary>
	private int keepDistance = 80;
	private GameObject PlayerPosition;
	public int sightAngle = 30;
	private bool beenHit;
	private bool detected;
	public float obstacleTurnTimerMax = 0.3f;
	/// <summary>
	/// Seconds left of a deflection turn; while this is positive, aiming at the target and obstacle
	/// checks are skipped.
	/// </summary>
	private float obstacleTurnTimer;
	public GameObject[] waypoints;
	public int speed = 5;
	public int rotationSpeed = 1;
	public double accuracy = 1.0;
	private float heightOffset = 15;
	
	public waypointsFlyingBot () {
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
		if (!paused)
		{		
			//moving following a sight detection (player close ahead)
			Vector3 diff = (target.position - transform.position);
			float diffAngle = Vector3.Angle(diff, transform.forward);
			// With default values: within 60 units, within 30° of forward, and less than 5 units
			// above. detected is never reset here, so one sighting starts a lasting chase.
			if((Vector3.Distance(transform.position,target.position) < seeRange) 
			&& 
			(diffAngle < sightAngle)
			&& 
			(diff.y < 5.0f))
			{detected=true;}
		
	
			//if something was detected
			if (detected || beenHit)
			{
				RotateTowardsTarget();
				MoveTowardsTarget();
			} else {
				
				//moving following a waypoint route
				//waypoints
				if ((((waypoints != null ? waypoints.Length : 0))) == 0 && beenHit == false)
				{ return;
					
				}
	
				// Only reached with beenHit false, so the return above fires for a null or empty
				// route. Within accuracy, the bot advances, wrapping to 0 after the last waypoint.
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
				animation.CrossFade("WalkForward");
			}
		}
		else animation.Stop();
	}

     //check for collision with a bullet
	//if yes set beenHit to true and move towards target
	public virtual void OnCollisionEnter (Collision theObject) {
		RaycastHit obstacle = new RaycastHit();
	
		// With && binding tighter than ||, only "Bullet" needs beenHit to be false; every other
		// listed name matches on each hit.
		if(beenHit == false && theObject.gameObject.name == "Bullet" || 
			theObject.gameObject.name == "Bullet2"||
			theObject.gameObject.name == "MinigunBullet"|| 
			theObject.gameObject.name == "MinigunBullet2"|| 
			theObject.gameObject.name == "StickyBullet" || 
			theObject.gameObject.name == "StickyBullet2" ||
			theObject.gameObject.name == "RailGunBullet" ||
		    theObject.gameObject.name == "HealthBullet")
		{				
		    if (paused == false)
			{
			RotateTowardsTarget();
			MoveTowardsTarget();
			}
			
			beenHit = true;
			seeRange = 800;
			// At 280 the bot moves 5.6 units in a 0.02 s frame, against 0.1 units at the default
			// 5.
			speed = 280;
			
		} else
		 if (Physics.Raycast(transform.position, transform.forward, out obstacle, 160))
			if (((obstacle.collider.gameObject.tag == "Wall") || (obstacle.collider.gameObject.tag == "SilentMech01") || (obstacle.collider.gameObject.tag == "SilentMech02")))
				{
		
		        Vector3 reflection = Vector3.Reflect(transform.forward, obstacle.normal);
				Vector3 ranVec = new Vector3(Random.value,Random.value,Random.value);

				// The heading lies between forward and its reflection, plus a random push of up to
				// 20% of its length per axis, flattened to y = 0.
				Vector3 newForward = transform.forward + reflection;
				newForward = newForward + 0.2f * newForward.magnitude * ranVec;
				newForward.y = 0;
				Debug.DrawLine(transform.position + new Vector3(0.0f, 15.0f, 0.0f),
				transform.position + new Vector3(0.0f, 15.0f, 0.0f) + newForward * 10,
				Color.green, 1);
				transform.rotation = Quaternion.LookRotation(newForward);
				transform.Translate(0, 0, Time.deltaTime * speed );
				animation.CrossFade("WalkForward");	
					
				// Starts a deflection turn of up to obstacleTurnTimerMax seconds and lets the bot
				// close to 10 units.
				obstacleTurnTimer = obstacleTurnTimerMax * Random.value;
				keepDistance = 10;	
				}
		}
	
	public virtual void MoveTowardsTarget () {
		RaycastHit hit = new RaycastHit();
		float distToPlayer = Vector3.Distance(transform.position,target.position);
	    // Looks only as far as the player, and only after any deflection turn has ended.
	    if (Physics.Raycast(transform.position, transform.forward, out hit, distToPlayer) && obstacleTurnTimer <= 0) 
			if (((hit.collider.gameObject.tag == "Wall") || (hit.collider.gameObject.tag == "SilentMech01") || (hit.collider.gameObject.tag == "SilentMech02") ))
				{
		 
				if (A.Log) Debug.Log("Wall ahead");
				
				float obstacleDist = Vector3.Distance(transform.position,hit.point);
				if (obstacleDist < 50){
	
					Vector3 reflection = Vector3.Reflect(transform.forward, hit.normal);
					
					Vector3 ranVec = new Vector3(Random.value,Random.value,Random.value);
						
					Debug.DrawLine(transform.position, transform.position + new Vector3(0.0f, 15.0f, 0.0f) + transform.forward * 10, Color.blue, 1);
					Debug.DrawLine(hit.point, hit.point + reflection * 10, Color.yellow, 1);
				
						// Example: forward (0,0,1) hitting a normal of (-0.707,0,-0.707) reflects
						// to (-1,0,0). The normalized sum (-0.707,0,0.707) is a 45° turn, then a
						// random nudge of up to 0.1 per axis is added and the result is
						// renormalized.
						Vector3 newForward = transform.forward + reflection;
						newForward.Normalize();
						newForward = newForward + 0.1f * ranVec;
						newForward.y = 0;
						newForward.Normalize();
	
						Debug.DrawLine(transform.position + new Vector3(0.0f, 15.0f, 0.0f),
						transform.position + new Vector3(0.0f, 15.0f, 0.0f) + newForward * 10,
						Color.red, 1);
						transform.rotation = Quaternion.LookRotation(newForward);
						transform.Translate(Vector3.forward * speed * Time.smoothDeltaTime);
						animation.CrossFade("WalkForward");
		
					
					}
					// Runs for any matching hit within the player distance, even when the wall is
					// 50 units or more away.
					obstacleTurnTimer = obstacleTurnTimerMax * Random.value;
					keepDistance = 10;	
				}
	
			if (distToPlayer > keepDistance)
			{
				transform.Translate(Vector3.forward * speed * Time.smoothDeltaTime);	
				animation.CrossFade("WalkForward");
			} else {
				animation.CrossFade("idle");
			}
	}
	
	public virtual void RotateTowardsTarget () {	
	
		       
				if (obstacleTurnTimer > 0)
				{
					obstacleTurnTimer -= Time.deltaTime;
					// Once the turn ends, the chase distance goes back to the starting 80.
					if (obstacleTurnTimer <= 0)
						keepDistance = 80;	
				}
				if (obstacleTurnTimer <= 0)
				{
			       // A smoothed turn toward a point heightOffset above the target.
			       Vector3 direction = target.position + new Vector3(0, heightOffset, 0) - transform.position;
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), rotationSpeed * Time.deltaTime);
				}
    }

	public virtual void Main() {
	}
}
