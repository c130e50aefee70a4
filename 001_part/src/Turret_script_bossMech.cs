/*
 * Boss turret that snaps to face its target whenever the target is within seeRange, with no angle
 * limit, and after ExplodeTurret holds the last rotation it computed.
 */
using UnityEngine;
[System.Serializable]
public class Turret_script_bossMech : MonoBehaviour
	{
  public Transform target;
  public int    seeRange = 700;
  public int    shootRange = 220;
  private GameObject PlayerPosition;
  public int sightAngle = 360;
  public int rotationSpeed = 1;

  public Quaternion finalRotation = Quaternion.identity;

  public bool isDead = false;


    public virtual  void LateUpdate (){

        if (!isDead){
	        Vector3 distToTarget = target.position - transform.position;
	        float angle = Vector3.Angle(distToTarget, transform.forward);
	        if ((Vector3.Distance (transform.position, target.position) < seeRange)) {
		        RotateTowardsTarget();
		    }
        }
        else{
            // Reapplied on every LateUpdate so the dead turret keeps facing its final aim.
            transform.rotation = finalRotation;
        }
    }



    public virtual  void RotateTowardsTarget (){
  	    Vector3 direction = target.position - transform.position; 
  	    finalRotation = Quaternion.LookRotation(direction); 
  	    transform.rotation = finalRotation; 
    }

    /// <summary>
    /// Sets isDead; from then on, LateUpdate stops aiming.
    /// </summary>
    public virtual  void ExplodeTurret (){
        isDead = true;
        if (A.Log) Debug.Log("isDead = " + isDead);
    }
    public virtual  void Main (){}
}
