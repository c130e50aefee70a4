/*
 * Boss behaviour loop that picks attacks at random and times them with one shared timer.
 * doNextAnimation chooses a squish (70%, left or right with even odds) or an orb hurl (30%) and
 * starts a delayed sound. Update then runs the chosen phase: about 3 seconds of Idle with the info
 * plate shown, then the attack animation with the boss's Turret_script_Humanoid disabled. From 6
 * seconds on, the turret is re-enabled and the next attack is chosen. A nitrogen blast freezes the
 * cycle and restarts the current phase, and once the boss's ExplodeEnemiesGenerator reports death,
 * the teleport object is shown, Death plays and the loop stops.
 */
using UnityEngine;
using System.Collections;

     [System.Serializable]
public class TacAiHumanoidAnimations : MonoBehaviour
    {
	
	    public GameObject TacAiObject;
	    public ExplodeEnemiesGenerator explodeEnemiesGenerator;
	    public GameObject ShootingMasterEmpty;
	    public GameObject infoPlate;
        public GameObject TeleportFrom ;
        public GameObject gunMaster;
	    public float        orbTimer = 1.5f;
	    public float        orbSoundTimer = 1.0f;
	    public float        squishTimer = 1.0f;						
	    public AudioClip SquishSound;
	    public AudioClip OrbSound;
        public GameObject squishSoundObject;
        public GameObject orbSoundObject;
	    public float 	FreezeTimer;							// n2b freeze time
	    private bool squishActivated;
	    private bool squishLeft;
	    private bool squishRight;
	    private bool hurlActivated;
	    private bool hurlTurretOrb;
	    private float timer;
	    private bool infoPlateActivate;
        private bool bossAlive = true;
        private TurretShooting_mechs turretShooting;
        private bool BossDead;
        public static bool playerReachedLevelEnd;
        public static bool BossTimerActivated = true;
        public virtual  void Awake (){
            // Caches the gun's turret component so shootOrb can fire through it; rapid fire is
            // switched off for this boss.
            turretShooting = (TurretShooting_mechs)gunMaster.GetComponent(typeof(TurretShooting_mechs));
            turretShooting.shootsRapid = false;
            if (A.Log) Debug.Log("turretShooting = " + turretShooting);
        }


	    public virtual  void Start (){
			// Looked up by name, which replaces any value set in the inspector.
			TacAiObject = GameObject.Find ("TacAiHumanoidBoss");
            explodeEnemiesGenerator = (ExplodeEnemiesGenerator)TacAiObject.GetComponent(typeof(ExplodeEnemiesGenerator));
            ShootingMasterEmpty = GameObject.Find("ShootingMaster");
		    doNextAnimation();
	    }


	    public virtual  void doNextAnimation (){
		    // Both sound objects are hidden first, so the coroutine can show only the one for the
		    // new attack after its delay.
		    squishSoundObject.SetActive(false);
		    orbSoundObject.SetActive(false);
		    if (Random.value < 0.7f){
			    squishActivation();
                StartCoroutine_Auto(squishSound());
		    }
		    else{
			    hurlActivated = true;
                StartCoroutine_Auto(orbSound());
		    }
	    }



	    public virtual  void squishActivation (){
		    if (Random.value < 0.5f){
			    squishLeft = true;
			    squishActivated = true;
		    }
		    else{
			    squishRight = true;
			    squishActivated = true;
		    }
	    }


	    public virtual  void Update (){
            if (TacAiObject != null){
                BossDead = ((ExplodeEnemiesGenerator)TacAiObject.GetComponent(typeof(ExplodeEnemiesGenerator))).isDead;
                // The active TeleportFrom object marks that death has been handled, so the
                // activation and the Death crossfade happen once.
                if (BossDead && !TeleportFrom.activeSelf){
                    TeleportFrom.SetActive(true);
                    animation.CrossFade("Death");
                }
            }
            if (BossDead) return;
		    if (FreezeTimer > 0){
			    FreezeTimer -= Time.deltaTime;   
			    // When the freeze ends, the timer is zeroed, so the interrupted phase restarts
			    // from its Idle part.
			    if (FreezeTimer <= 0){
				    FreezeTimer = 0;
				    timer = 0;
			    }
			    else return ; // still frozen so exit
		    }
		    if (squishActivated == true){
			    // While the game is over, the timer is zeroed before this frame's deltaTime is
			    // added, so it never reaches 3 and the boss stays in the Idle part.
			    if(HealthAmountCounting.GameOver == true){
				    timer = 0;
				    animation.CrossFade("Idle");
			    }

		        infoPlateActivate = true;
			    if (squishLeft == true){
				    timer = timer + Time.deltaTime;
				    // Worked example: at timer 1.2, Idle plays with the plate shown; at 4.2, the
				    // plate is hidden, the boss turret is off and SquishLeft plays; at 6.0 or
				    // later, Idle resumes and a new attack is picked.
				    if (timer < 3 && infoPlateActivate == true){
					    infoPlate.SetActive(true);
				    }if (timer > 3){
					    infoPlateActivate = false;
					    infoPlate.SetActive(false);
					    ((Turret_script_Humanoid)TacAiObject.GetComponent(typeof(Turret_script_Humanoid))).enabled = false;
	                }if (timer < 3){
				        animation.CrossFade("Idle");
                    }
				    if (timer >= 3){
				        animation.CrossFade("SquishLeft");
                    }
				    if (timer > 6){
					    ((Turret_script_Humanoid)TacAiObject.GetComponent(typeof(Turret_script_Humanoid))).enabled = true;
                    }
				    if (timer >= 6){
				        animation.CrossFade("Idle");
					    timer = 0;
					    hurlActivated = false;
					    squishActivated = false;
					    squishLeft = false;
				        doNextAnimation();
				    }
			    }
			    // Same timing as the left squish, with SquishRight as the attack clip.
			    if (squishRight == true){
				    timer = timer + Time.deltaTime;
				    if (timer < 3 && infoPlateActivate == true){
					    infoPlate.SetActive(true);
				    }if (timer > 3){
					    infoPlateActivate = false;
					    infoPlate.SetActive(false);
					    ((Turret_script_Humanoid)TacAiObject.GetComponent(typeof(Turret_script_Humanoid))).enabled = false;
	                }if (timer < 3){
				        animation.CrossFade("Idle");
                    }
				    if (timer >= 3){
				        animation.CrossFade("SquishRight");
                    }
				    if (timer > 6){
					    ((Turret_script_Humanoid)TacAiObject.GetComponent(typeof(Turret_script_Humanoid))).enabled = true;
                    }
				    if (timer >= 6){
				        animation.CrossFade("Idle");
					    timer = 0;
					    hurlActivated = false;
					    squishActivated = false;
					    squishRight = false;
				        doNextAnimation();
				    }
			    }	
		    }
		
		    if (hurlActivated == true){
			    if(HealthAmountCounting.GameOver == true){
				    timer = 0;
				    animation.CrossFade("Idle");
				    }
			    timer = timer + Time.deltaTime;
			    if (timer < 3 ){
				    infoPlate.SetActive(true);
			    }if (timer > 3){
				    infoPlateActivate = false;
				    infoPlate.SetActive(false);
				    ((Turret_script_Humanoid)TacAiObject.GetComponent(typeof(Turret_script_Humanoid))).enabled = false;
				    ((Turret_script_Humanoid)ShootingMasterEmpty.GetComponent(typeof(Turret_script_Humanoid))).enabled = false;
	            }if (timer < 3 && animation.isPlaying == false){
			        animation.CrossFade("Idle");
                }
			    if (timer >= 3 && animation.isPlaying == false){
			        animation.CrossFade("Hurl");
				    // Marks an orb as pending; the check below consumes the flag.
				    hurlTurretOrb = true;
                }
                // Clearing the flag means that one shootOrb is scheduled, orbTimer seconds later,
                // each time Hurl is started.
                if (turretShooting != null && hurlTurretOrb == true){
                    hurlTurretOrb = false;
                    Invoke("shootOrb", orbTimer);
                }	
			    if (timer > 6){
				    ((Turret_script_Humanoid)TacAiObject.GetComponent(typeof(Turret_script_Humanoid))).enabled = true;
				    ((Turret_script_Humanoid)ShootingMasterEmpty.GetComponent(typeof(Turret_script_Humanoid))).enabled = true;
                }
			    if (timer >= 6){
				    if(animation.isPlaying == false){
					    animation.CrossFade("Idle");
                    }
				    timer = 0;
				    hurlActivated = false;
				    squishActivated = false;
			        doNextAnimation();
			    }
		    }
	    }


	    /// <summary>
	    /// Called through Invoke from the hurl phase, and fires through the cached
	    /// TurretShooting_mechs.
	    /// </summary>
	    public virtual  void shootOrb (){
            turretShooting.shootOrb();
	    }

	    /// <summary>
	    /// Coroutine started by doNextAnimation: it waits squishTimer seconds and then activates
	    /// the squish sound object.
	    /// </summary>
	    public virtual IEnumerator squishSound (){
		    yield return new WaitForSeconds( squishTimer );
		    squishSoundObject.SetActive(true);
        }

	    public virtual IEnumerator orbSound (){
		    yield return new WaitForSeconds( orbSoundTimer );
		    orbSoundObject.SetActive(true);
        }

	    /// <summary>
	    /// Sets the freeze length that Update counts down, and zeroes the timer so the current
	    /// phase starts over after the freeze.
	    /// </summary>
	    public virtual  void OnNitrogenBlastHitRange ( float freezeTime  ){
		    FreezeTimer = freezeTime;
		    if(animation.isPlaying == false){
			    animation.CrossFade("Idle");
		    }
		    timer = 0;
	    }

	    public virtual  void Main (){}
    }
