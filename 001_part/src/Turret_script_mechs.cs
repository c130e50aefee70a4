/*
 * Turret that turns to face its target on each Update when the target is within seeRange, inside
 * sightAngle of forward, and less than 40 units above it.
 */
using UnityEngine;

[System.Serializable]
public class Turret_script_mechs : MonoBehaviour{


	public static bool TurrentAlive = true;
  public int currentWP = 0;
  private Graph graph = new Graph();
  public Transform target;
  public int seeRange = 60;
  public int shootRange = 220;
  private int keepDistance = 120;
  private GameObject PlayerPosition;
  public int sightAngle = 30;
  public GameObject[] waypoints;
  public int speed = 5;
  public int rotationSpeed = 1;
  public double accuracy = 1;




    public virtual  void Update (){
	  Vector3 distToTarget = target.position - transform.position;
	  float    angle        = Vector3.Angle(distToTarget, transform.forward);
	  // For example, a target 50 units higher gives distToTarget.y of 50, so the turret does not
	  // turn even when the target is near and in front.
	  if ((Vector3.Distance (transform.position, target.position) < seeRange) && !(angle >= sightAngle) && !(distToTarget.y >= 40 )) {
		RotateTowardsTarget();
	  }
}



    public virtual  void RotateTowardsTarget (){
  	Vector3 direction = target.position - transform.position; 
  	Quaternion rotation = Quaternion.LookRotation(direction); 
  	transform.rotation = rotation; 
}
    public virtual  void Main (){}
}
