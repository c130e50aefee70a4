/*
 * Drives an enemy that walks a loop of waypoint objects until it sees the player or is shot, and
 * then chases the player. Each frame Update picks the mode. The chase runs RotateTowardsTarget and
 * then MoveTowardsTarget, which share obstacleTurnTimer and keepDistance so the enemy can steer
 * off walls and other mechs by reflecting its heading. While the game is paused, Update only stops
 * the animation.
 */
using UnityEngine;

[System.Serializable]
public class waypoints : MonoBehaviour {
	/// <summary>
	/// Index into dt of the waypoint being walked to; it wraps to 0 after the last one.
	/// </summary>
	public int currentWP = 0;
	private Graph graph;
	public Transform target;
	public int seeRange = 60;
	public int shootRange = 220;
	/// <summary>
	/// The chase stops closing in at this distance. It drops to obstacleDistance after a wall
	/// deflection and returns to contactDistance when obstacleTurnTimer runs out.
	/// </summary>
	private int keepDistance = 160;
	private int contactDistance = 160;
	private int obstacleDistance = 20;
	private bool beenHit;
	private bool detected;
	private bool freezed;
	private GameObject PlayerPosition;
	public int sightAngle = 30;
	public float obstacleTurnTimerMax = 0.3f;
	/// <summary>
	/// Seconds left in a deflection turn; while this is above zero the bot neither turns toward the
	/// target nor checks for obstacles.
	/// </summary>
	private float obstacleTurnTimer;
	public GameObject[] dt;
	public int speed = 5;
	public int rotationSpeed = 1;
	public double accuracy = 1.0;
	/// <summary>
	/// Added to the target's y when aiming, so the bot faces a point above or below the target's
	/// origin.
	/// </summary>
	public float heightOffset = 0.0f;
	
	public waypoints () {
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
		waypoints self = this;
		if (!paused)
		{		
			//moving following a sight detection (player close ahead)
			Vector3 diff = (target.position - transform.position);
			float diffAngle = Vector3.Angle(diff, transform.forward);
			
			// Sight test: closer than seeRange, within sightAngle of forward, and less than 40
			// units above. With the defaults, a player 50 units away at 20° is detected; detected
			// is never cleared here, so the chase then goes on every frame.
			if((Vector3.Distance(transform.position,target.position) < seeRange) 
				&& 
				(diffAngle < sightAngle) 
				&& 
				(diff.y < 40.0f))
			{detected = true;}
		
	
			//if something was detected
			if (detected || beenHit)
			{
				self.RotateTowardsTarget();
				self.MoveTowardsTarget();
				
			} else {
				
				//moving following a waypoint route
				//waypoints
				if ((((dt != null ? dt.Length : 0))) == 0 && beenHit == false)
				{ return;
					
				}
	
				// Here beenHit is false, so the check above returns only for a null or empty dt.
				// Within accuracy of the waypoint, advance: with three waypoints the index runs 0,
				// 1, 2, 0.
				if(Vector3.Distance(dt[currentWP].transform.position, transform.position) < accuracy)
				{
					currentWP++;
					if(currentWP >= (((dt != null ? dt.Length : 0))))
					{
						currentWP = 0;
					}
				}
			
			    // rotate towards the next waypoint
				Vector3 disp = dt[currentWP].transform.position - transform.position;
				// Slerp by rotationSpeed * deltaTime closes a fraction of the remaining angle each
				// frame; rotationSpeed 1 at 60 fps closes about 1.7%.
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(disp), rotationSpeed * Time.deltaTime);		
				// move towards the next waypoint
				transform.Translate(0, 0, Time.deltaTime * speed );
				animation.CrossFade("WalkForward");
			}
		}
		else {
			animation.Stop();
			}
		}

	public virtual void SetBeenHit (bool bH) {
		beenHit = bH;	}
		
	//check for collision with a bullet
	//if yes set beenHit to true and move towards target
	public virtual void OnCollisionEnter (Collision theObject) {
		waypoints self = this;
		RaycastHit obstacle = new RaycastHit();

		// Because && binds tighter than ||, only the name "Bullet" requires beenHit to be false;
		// the other names match on every hit.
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
				self.RotateTowardsTarget();
				self.MoveTowardsTarget();
			}	
			
			// Once beenHit is set, Update chases every frame. seeRange 800 widens the sight test
			// if SetBeenHit later clears beenHit.
			beenHit = true;
			seeRange = 800;

		} else
		 if (Physics.Raycast(transform.position, transform.forward, out obstacle, 160))
			if (((obstacle.collider.gameObject.tag == "Wall") || (obstacle.collider.gameObject.tag == "SilentMech01") || (obstacle.collider.gameObject.tag == "SilentMech02")))
				{
		
				Vector3 reflection = Vector3.Reflect(transform.forward, obstacle.normal);
				Vector3 ranVec = new Vector3(Random.value,Random.value,Random.value);
					
				

					// The sum points between forward and its reflection. A random push of up to
					// 20% of its length per axis follows, and y is zeroed so the bot stays level.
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
				// close to within obstacleDistance.
				obstacleTurnTimer = obstacleTurnTimerMax * Random.value;
				keepDistance = obstacleDistance;	
				}
		}
	
	void MoveTowardsTarget () {
		RaycastHit hit = new RaycastHit();
		float distToPlayer = Vector3.Distance(transform.position,target.position);
	    // Looks only as far as the player, and only after any deflection turn has ended.
	    if (Physics.Raycast(transform.position, transform.forward, out hit, distToPlayer) && obstacleTurnTimer <= 0) 
			if (((hit.collider.gameObject.tag == "Wall") || (hit.collider.gameObject.tag == "SilentMech01") || (hit.collider.gameObject.tag == "SilentMech02") ))
				{
		
				float obstacleDist = Vector3.Distance(transform.position,hit.point);
				if (obstacleDist < 50){

				// Example: forward (0,0,1) against a normal of (-0.707,0,-0.707) reflects to
				// (-1,0,0), and the normalized sum (-0.707,0,0.707) is a 45° turn. Head-on, the
				// sum is zero, so the heading becomes the random vector alone.
				Vector3 reflection = Vector3.Reflect(transform.forward, hit.normal);
				
				Vector3 ranVec = new Vector3(Random.value,Random.value,Random.value);
					
				Debug.DrawLine(transform.position, transform.position + new Vector3(0.0f, 15.0f, 0.0f) + transform.forward * 10, Color.blue, 1);
				Debug.DrawLine(hit.point, hit.point + reflection * 10, Color.yellow, 1);
			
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
				// This runs for any matching hit within the player distance, even when the
				// obstacle is 50 units or more away.
				obstacleTurnTimer = obstacleTurnTimerMax * Random.value;
				keepDistance = obstacleDistance;	
				}

		if (distToPlayer > keepDistance)
		{
			transform.Translate(Vector3.forward * speed * Time.smoothDeltaTime);
			animation.CrossFade("WalkForward");
		} else {
			animation.CrossFade("idle");
		}
	}
	
	void RotateTowardsTarget () {	
	
		        	// Counts the deflection down; when it expires, the close-in distance returns
		        	// to contactDistance.
		        	if (obstacleTurnTimer > 0)
				{
					obstacleTurnTimer -= Time.deltaTime;
					if (obstacleTurnTimer <= 0)
						keepDistance = contactDistance;	
				}
				if (obstacleTurnTimer <= 0)
				{
					Vector3 direction = target.position + new Vector3(0, heightOffset, 0) - transform.position;
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), rotationSpeed * Time.deltaTime);
				}
    }

	public virtual void Main() {
	}
}
