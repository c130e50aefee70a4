/*
 * Shows or hides a turret and all its parts according to the static flag Turret03Active, checked
 * every frame. While the flag is true, the timer adds frame time and every part is enabled each
 * frame. Animations stay stopped until the timer passes 10 seconds; after that the turret and door
 * animations are played each frame. While the flag is false, every part is disabled each frame.
 * The timer is set to zero only in Start, so it keeps counting from where it stopped when the
 * turret is re-enabled. Start also stops both animations when the scene loads.
 */
using UnityEngine;

public class ObjectActivationTurret03 : MonoBehaviour {
	static public bool Turret03Active = false;
	static public bool TurretTimerActivated = false;
	static public bool playerReachedLevelEnd;
	public GameObject turret;
	public GameObject turretDoor;
	public GameObject  TurretHole;
	public GameObject TurretCollider;
    public GameObject TurretBody;
    public GameObject TurretLeftShied;
    public GameObject TurretRightShield;
    public GameObject TurretLeftGunBody;
    public GameObject TurretRightGunBody;
    public GameObject TurretLeftGunBarrel;
    public GameObject TurretRightGunBarrel;
    public GameObject ShootingInstantiation01;
    public GameObject ShootingInstantiation02;
	public GameObject armature;
	public GameObject RightDoor;
	public GameObject LeftDoor;
	public GameObject RightLight;
	public GameObject TLeftLight;
	public GameObject Empty1;
	public GameObject Empty2;
    /// <summary>
    /// Seconds spent active since Start; it only grows.
    /// </summary>
    private float timer;
	// Use this for initialization
	void Start () {
        animationsStop();
        timer= 0;
	}
	
    // Update is called once per frame
    void Update () {
        bool a = true;
        if (Turret03Active == true)
        {
            timer += Time.deltaTime;
            // Trace: at 9.98 s the flag is false and the animations stay stopped; at 10.02 s it is
            // true and Play runs. At exactly 10 both tests pass and the second one wins, so the
            // flag is false.
            if (timer >= 10) { TurretTimerActivated = true;}
            if (timer <= 10) { TurretTimerActivated = false; }
            // Compared with a, which is always true.
            if (TurretTimerActivated == a ) { animationsStart(); }
            if (TurretTimerActivated == false)  { animationsStop(); TurretCollider.SetActive(true); }

            // Enabled again on every active frame, not only when the flag changes.
            TurretBody.SetActive(true);
            TurretLeftShied.SetActive(true);
            TurretRightShield.SetActive(true);
            TurretLeftGunBody.SetActive(true);
            TurretRightGunBody.SetActive(true);
            TurretLeftGunBarrel.SetActive(true);
            TurretRightGunBarrel.SetActive(true);
            ShootingInstantiation01.SetActive(true);
            ShootingInstantiation02.SetActive(true);
            armature.SetActive(true);
            RightDoor.SetActive(true);
            LeftDoor.SetActive(true);
            RightLight.SetActive(true);
            TLeftLight.SetActive(true);
            Empty1.SetActive(true);
            Empty2.SetActive(true);
            TurretHole.SetActive(true);
            TurretCollider.SetActive(true);
        }
        if (Turret03Active == false)
        {
            TurretBody.SetActive(false);
            TurretLeftShied.SetActive(false);
            TurretRightShield.SetActive(false);
            TurretLeftGunBody.SetActive(false);
            TurretRightGunBody.SetActive(false);
            TurretLeftGunBarrel.SetActive(false);
            TurretRightGunBarrel.SetActive(false);
            ShootingInstantiation01.SetActive(false);
            ShootingInstantiation02.SetActive(false);
            armature.SetActive(false);
            RightDoor.SetActive(false);
            LeftDoor.SetActive(false);
            RightLight.SetActive(false);
            TLeftLight.SetActive(false);
            Empty1.SetActive(false);
            Empty2.SetActive(false);
            TurretHole.SetActive(false);
            TurretCollider.SetActive(false);
        }

    }
    /// <summary>
    /// Called every frame once the timer is past 10 seconds.
    /// </summary>
    public void animationsStart()
    {
		turret.animation.Play();
		turretDoor.animation.Play();
	}
	public void animationsStop()
    {
       
  
		turret.animation.Stop();
		turretDoor.animation.Stop();
        // Stopping also leaves the collider enabled, including in the call from Start.
        TurretCollider.SetActive( true);
	}
}
