/*
 * Patrolling turret that walks a loop of waypoints and snaps to face its target when the target is
 * in its sight cone, or after being shot until a wall ahead resets it. LateUpdate moves it only
 * while the static ExplodeTurrent01.TurrentAlive is true and the paused flag is clear. A nitrogen
 * blast broadcasts OnPauseGame, which sets paused, and Update broadcasts OnResumeGame when the
 * freeze runs out.
 */
using UnityEngine;
[System.Serializable]
public class Turret_script : MonoBehaviour{
  public int currentWP = 0;
  private Graph graph = new Graph();
  public Transform target;
  public int seeRange = 60;
  public int    shootRange = 220;
  private int keepDistance = 120;
  private GameObject PlayerPosition;
  public int sightAngle = 30;
  public float heightOffset = 10;
  private bool beenHit = false;
  public float FreezeTimer;								// n2b freeze time
  public GameObject[] waypoints;
  public int speed = 5;
  public int rotationSpeed = 1;
  public double accuracy = 1;
  public bool paused = false;

    public virtual  void OnPauseGame (){
		paused = true;
	}

    public virtual  void OnResumeGame (){
		paused = false;
	}

    public virtual  void Start (){
	  paused = false;
  }




  //Update is called once per frame

  public virtual  void Update (){
		// Counts the freeze down; OnResumeGame is broadcast only on the frame the timer drops
		// below zero, after which the timer stays negative and this block is skipped.
		if (FreezeTimer > 0){
			FreezeTimer -= Time.deltaTime;   
			if (FreezeTimer < 0){
				gameObject.BroadcastMessage( "OnResumeGame" , SendMessageOptions.DontRequireReceiver );
			}
		}
	}

    public virtual  void LateUpdate (){
	  if (paused) return;
	  bool TurrentAlive = true;						// dont want to transmit this, as otherwise if bomb dies - all turrets die
	  if (ExplodeTurrent01.TurrentAlive == TurrentAlive){
		Vector3 distToTarget = target.position - transform.position;
		float    angle        = Vector3.Angle(distToTarget, transform.forward);
		// The target counts as seen when it is closer than seeRange and within sightAngle degrees
		// of forward; after a hit, beenHit alone keeps the turret aimed.
		if ((Vector3.Distance (transform.position, target.position) < seeRange && angle < sightAngle) || beenHit == TurrentAlive){
			RotateTowardsTarget();
		}else{
                // This branch is reached only when beenHit is false, so it returns whenever there
                // are no waypoints, before any index is used.
                if(this.waypoints.Length == 0 && !beenHit)
                {
                    return;
                }
            // Within accuracy units of the current waypoint, it moves on to the next one and wraps
            // to 0 after the last.
            if (Vector3.Distance(this.waypoints[currentWP].transform.position, transform.position) < accuracy){ 
                currentWP++;
                if (currentWP >= this.waypoints.Length){
					currentWP = 0;
				}
			}
                Vector3 direction = this.waypoints[currentWP].transform.position - transform.position;
        
            // Slerp with rotationSpeed * deltaTime turns part of the way each frame; the turret
            // then moves forward at speed units per second, so a speed of 5 at 60 fps is about
            // 0.083 units per frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, 
                                            Quaternion.LookRotation(direction), 
                                            rotationSpeed * Time.deltaTime);
            // walk       
			transform.Translate(0,0, Time.deltaTime * speed);
		} 
	  }
}


    public virtual  void OnCollisionEnter ( Collision theObject  ){
	  bool TurrentAlive = true;											// dont want to transmit this, as otherwise if bomb dies - all turrets die
		RaycastHit hit;
	  // Only the first bullet hit counts; it widens seeRange to 800 so the turret keeps tracking.
	  if (!beenHit && theObject.gameObject.name == "Bullet" && ExplodeTurrent01.TurrentAlive == TurrentAlive){
      	  RotateTowardsTarget();
		  beenHit = true;
		  seeRange = 800;
	  }else if (!beenHit && theObject.gameObject.name == "StickyBullet" && ExplodeTurrent01.TurrentAlive == TurrentAlive){
      	  RotateTowardsTarget();
		  beenHit = true;
		  seeRange = 800;
	  }else{	
	  // Any other collision casts a ray 160 units ahead; a hit on a "Wall" clears beenHit, sets
	  // seeRange to 300 and turns the turret back toward the current waypoint.
	  if (Physics.Raycast ( transform.position, transform.forward , out  hit , 160 )  && hit.collider.gameObject.tag == "Wall")   {
		beenHit = false;
		seeRange = 300;
		if (this.waypoints.Length == 0) return;
        Vector3 direction = this.waypoints[currentWP].transform.position - transform.position;
        transform.rotation = Quaternion.Slerp(transform.rotation, 
                                            Quaternion.LookRotation(direction), 
                                            rotationSpeed * Time.deltaTime);
	  }
	}
}

    public virtual  void RotateTowardsTarget (){
  	// Aims heightOffset units above the target's pivot and sets the rotation at once, unlike the
  	// gradual patrol turn.
  	Vector3 direction = (target.position + new Vector3(0,heightOffset,0)) - transform.position; 
  	Quaternion rotation = Quaternion.LookRotation(direction); 
  	transform.rotation = rotation; 
}

    public virtual  void  OnNitrogenBlastHitRange ( float freezeTime  ){
				// BroadcastMessage reaches components on this object and its children, so they all
				// pause until the resume broadcast from Update.
				gameObject.BroadcastMessage( "OnPauseGame" , SendMessageOptions.DontRequireReceiver ); 
				FreezeTimer = freezeTime;
	}	

    public virtual  void Main (){}
}
