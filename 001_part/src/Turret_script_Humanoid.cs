/*
 * Same patrol-and-chase turret as Turret_script, but without the global alive check or the freeze
 * timer; paused is still set through the OnPauseGame and OnResumeGame messages.
 * TacAiHumanoidAnimations enables and disables this component on the boss and on ShootingMaster
 * during attacks, which stops its LateUpdate steering while it is off.
 */
using UnityEngine;
[System.Serializable]
public class Turret_script_Humanoid : MonoBehaviour{

  	  public int currentWP = 0;
  	  private Graph graph = new Graph();
  	  public Transform target;
  	  public int seeRange = 60;
  	  public int    shootRange = 220;
  	  private int keepDistance = 120;
  	  private GameObject PlayerPosition;
  	  public int sightAngle = 30;
  	  private bool beenHit = false;
  	  public float heightOffset = 10;
  	  public GameObject[] waypoints;
  	  public int speed = 5;
  	  public int rotationSpeed = 1;
  	  public double accuracy = 1;
  	  public bool paused = false;



    /// <summary>
    /// Sets the same defaults as the field initializers.
    /// </summary>
    public Turret_script_Humanoid() {
        graph = new Graph();
        seeRange = 60;
        shootRange = 220;
        keepDistance = 120;
        sightAngle = 30;
        heightOffset = 10;
        speed = 5;
        rotationSpeed = 1;
        accuracy = 1;
    }


    public virtual  void OnPauseGame (){
		paused = true;
	}

    public virtual  void OnResumeGame (){
		paused = false;
	}

	public virtual  void Start (){
		paused = false;
	}


    public virtual  void LateUpdate (){
	  if (paused) return;
	  bool TurrentAlive = true;
	  Vector3 distToTarget = target.position - transform.position;
	  float    angle        = Vector3.Angle(distToTarget, transform.forward);
	  // The target counts as seen within seeRange and under sightAngle degrees off forward, or at
	  // any distance once beenHit is set.
	  if ((Vector3.Distance (transform.position, target.position) < seeRange && angle < sightAngle) || beenHit == TurrentAlive){
		RotateTowardsTarget();
	  }else{
            // Reached only when beenHit is false, so an empty waypoint array stops movement here
            // before any index is used.
            if (waypoints.Length == 0 && !beenHit){
                return;
            }
            // Moves on to the next waypoint once within accuracy units, and wraps to the first
            // after the last.
            if (Vector3.Distance(waypoints[currentWP].transform.position, transform.position) < accuracy)
            { 
                currentWP++;
                if (currentWP >= waypoints.Length){
					currentWP = 0;
				}
			}
            Vector3 direction = waypoints[currentWP].transform.position - transform.position;
	        // Turns part of the way toward the waypoint each frame, then moves forward at speed
	        // units per second.
	        transform.rotation = Quaternion.Slerp(transform.rotation, 
	                                        Quaternion.LookRotation(direction), 
	                                        rotationSpeed * Time.deltaTime);
	          // walk       
			transform.Translate(0,0, Time.deltaTime * speed);
		}
	}

    public virtual  void OnCollisionEnter ( Collision theObject  ){
		RaycastHit hit;
	  // The first hit by a "Bullet" or "StickyBullet" snaps the aim to the target and raises
	  // seeRange to 800.
	  if (!beenHit && theObject.gameObject.name == "Bullet"){
      	  RotateTowardsTarget();
		  beenHit = true;
		  seeRange = 800;
	  }else if (!beenHit && theObject.gameObject.name == "StickyBullet"){
      	  RotateTowardsTarget();
		  beenHit = true;
		  seeRange = 800;
	  }else{	
	    // Otherwise, a wall within 160 units ahead clears beenHit and sets seeRange to 300, which
	    // returns the turret to patrol.
	    if (Physics.Raycast ( transform.position, transform.forward , out  hit , 160 )  && hit.collider.gameObject.tag == "Wall")   {
		    beenHit = false;
		    seeRange = 300;
            if (waypoints.Length > 0){
            Vector3 direction = waypoints[currentWP].transform.position - transform.position;
            transform.rotation = Quaternion.Slerp(transform.rotation, 
                                            Quaternion.LookRotation(direction), 
                                            rotationSpeed * Time.deltaTime);
            }
	    }
	}
}

    public virtual  void RotateTowardsTarget (){
  	// Aims heightOffset units above the target's pivot and rotates instantly.
  	Vector3 direction = (target.position + new Vector3(0,heightOffset,0)) - transform.position; 
  	Quaternion rotation = Quaternion.LookRotation(direction); 
  	transform.rotation = rotation; 
}
    public virtual  void Main (){}
}
