/*
 * Drives the level with LevelNumber 4, combining trigger handlers with an Update that raycasts 120
 * units ahead of the player at the DoorLevel03 door. Looking at that door with the static
 * haveCodeKey starts a timed boss sequence on BossTimer. At 2.5 seconds the boss mech, its sound
 * and the cinematic camera appear with the HUD hidden. At 8 seconds the camera goes off, the end
 * door is enabled and the HUD returns. With the key held, the OpenDoor trigger plays the door
 * animation and removes the slide through a coroutine. LevelEnd resets the static flags shared
 * with other scripts before opening the end screen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Player_Collisions_Level3 : Player_Collisions_Base
{
	/// <summary>
	/// Key state kept in a static field; this class mirrors it into Level03DoorCrash.haveCodeKey,
	/// and only LevelEnd clears it.
	/// </summary>
	[System.NonSerialized]
    public static bool haveCodeKey					= false;
    [System.NonSerialized]
    public static bool HasReachedLevelEndDoor       		= false;
    [System.NonSerialized]
    public static bool HasLevelEndDoorCodeKey       		= false;
    [System.NonSerialized]
    public static bool Lvl3MenuLoadObjects00 				= true;

    public GameObject LevelEndDoorSlide;
    public GameObject LevelEndDoor;
    public GameObject LevelEndDoorCollider;

    /// <summary>
    /// Set when the key has been used at the first door; a later key pickup then also removes the
    /// end-door malfunction plate.
    /// </summary>
    public bool OneKeyCollected  						= false;
    /// <summary>
    /// Lets the 8-second end of the cinematic run once; Start does not reset it.
    /// </summary>
    public bool BossTimerActivation						= true;

    public GameObject DoorMalfunctionInfoPlate;
    public GameObject DoorMalfunctionInfoPlateLevelEnd;
    public GameObject EndDoor;
    public GameObject MissionTextCollider;
    public GameObject MissionTextObject;

    public GameObject turret;
    public GameObject turretDoor;
    public GameObject turretHole;
    public GameObject Bot01;
    public GameObject Bot02;
    public GameObject Bot03;
    public GameObject Bot04;
    public GameObject Bot05;

    public GameObject TacticalAIObject;

    public GameObject EndRoomParticleSysyem;
    public GameObject TrainTunnelParticleSysyem;
    public GameObject StartTunnelParticlesystem;
    public GameObject StartTunnelParticlesystem2;

    public AudioClip DoorOpenSound;
    
    public GameObject BossMech;
    // references to NavMeshAgents to assign targets
    public GameObject NavMeshAgent01;
    public GameObject NavMeshAgent02;
    
    public GameObject BotCollider01;
    public GameObject BotCollider02;
    	
    public GameObject SoundCollider;
    
    public GameObject TunnelBlockRocks;

    public GameObject Dome01;
    public GameObject Dome02;
    
    public GameObject cinematicCamera;
    public GameObject playerCamera;
    /// <summary>
    /// Set by looking at the door with the key; makes Update count BossTimer up to the 2.5-second
    /// boss step.
    /// </summary>
    public bool	cameraSwitchActivated	= false;
    
    /// <summary>
    /// Seconds since the door was used: counted while cameraSwitchActivated until 2.5, then while
    /// the cinematic camera is on until 8.
    /// </summary>
    private float BossTimer=0;
  	                       
    public AudioClip BossMechSound;
    public bool  CinematicCameraWasActivated	= false;
    public bool  BossSoundActivated				= false;
    public bool  BossHasBeenActivated			= false;
    

    /// <summary>
    /// Reused by both raycasts in Update.
    /// </summary>
    private RaycastHit hit;
    /// <summary>
    /// Earliest Time.time the no-key hint may show again. Showing it pushes this 100000 seconds
    /// ahead, and entering the DoorLevel03 trigger resets it to 0.
    /// </summary>
    private float timer=0;
    
    public override void Awake()
    {
        base.Awake();
        // set level number
        LevelNumber = 4;
    }
    
    public override void Start()
    {
        base.Start();
        
        // Re-enables the mission trigger and resets the boss sequence state; TunnelBlockRocks
        // stays hidden until the door is used.
        MissionTextCollider.SetActive(true);
        AtLevelEnd = false;
        CinematicCameraWasActivated	= false;
	    BossTimer					= 0;
	    BossSoundActivated			= false;
	    BossHasBeenActivated		= false;   
	    TunnelBlockRocks.SetActive(false); 
	    cameraSwitchActivated = false;
	    HasLevelEndDoorCodeKey = false;     
    }

    public override void Update()
    {
    	// If the door is used at time t, BossTimer restarts at 0; after 2.5 seconds the counting
    	// switches to CinematicCameraWasActivated, so the camera returns 5.5 seconds later, at 8.
    	if(cameraSwitchActivated==true) BossTimer += Time.deltaTime;
    	
	    // BossHasBeenActivated makes this step run once: the boss and cinematic camera appear and
	    // the joysticks and HUD are hidden.
	    if (BossTimer >= 2.5f && BossHasBeenActivated == false)
	    {
	    	cameraSwitchActivated	= false;
	    	PlayBossSound();
	        cinematicCamera.SetActive(true);
	        CinematicCameraWasActivated	= true;
	        BossMech.SetActive(true);
	        BossHasBeenActivated		= true;
	        Level03DoorCrash.haveCodeKey = false;
	        // HUD off
            JoystickProxy.HideJoysticks(this);
            TGEventProxy.HideNGUI(this);
	    }
	    
	    if (CinematicCameraWasActivated==true) BossTimer += Time.deltaTime;
	    
	    // Runs once via BossTimerActivation; setting HasOpenedFirstOverseerDoor also stops the
	    // raycast block below from restarting the sequence.
	    if (BossTimer >= 8f && BossTimerActivation == true)
	    {
	        cinematicCamera.SetActive(false);
	        CinematicCameraWasActivated	= false;
	        EndDoor.SetActive(true);
	        if (DoorMalfunctionInfoPlateLevelEnd!=null)
	        	DoorMalfunctionInfoPlateLevelEnd.SetActive(true);
	        Level03DoorCrash.haveCodeKey = false;
	        Level03DoorCrash.HasOpenedFirstOverseerDoor = true;
	        // HUD on
            TGEventProxy.ShowNGUI(this);
            JoystickProxy.ShowJoysticks(this);
	        BossTimerActivation = false;
	    }
	    
	    // Without the key, looking at the door shows a hint, limited by timer.
	    if (haveCodeKey==false)						
       		if(Physics.Raycast(transform.position, transform.forward, out hit, 120))
       			if(hit.collider.gameObject.tag=="DoorLevel03")
		      		if (inGameNGUI!=null)
		      			if (Time.time > timer)
			       			{
				       			inGameNGUI.ShowHudText(Localizer.Get("disp.you2"));
				        		timer = Time.time + 100000;
				        	}
				        	
        // With the key, looking at the door before it counts as opened copies the key to
        // Level03DoorCrash, starts BossTimer from 0, shows the tunnel rocks and clears the HUD
        // key.
        if (Physics.Raycast(transform.position, transform.forward, out hit, 120))
        	if(haveCodeKey==true)
			    if (Level03DoorCrash.HasOpenedFirstOverseerDoor ==false)					
		       		if(hit.collider.gameObject.tag=="DoorLevel03")
				    {
				    	Level03DoorCrash.haveCodeKey				= true;
				    	OneKeyCollected 							= true;
				    	cameraSwitchActivated						= true;
				    	TunnelBlockRocks.SetActive(true);
		                
		                BossTimer = 0;
		                
		                if (inGameNGUI!=null)
		                    inGameNGUI.deactivateCodeKey(null);
				    }
    }
    
    public override void OnTriggerEnter(Collider collisionInfo)
    {
		if(OnTriggerEnterBase(collisionInfo)==true) return;

		switch(collisionInfo.gameObject.tag)
		{
        case "MissionInfo01":
            TacticalAIObject.SetActive(true);
            MissionTextCollider.SetActive(false);
            MissionTextObject.SetActive(true);
            break;
            
        case "codeKey":
            // Picking up a key plays the collect sound, removes the key object and marks it held.
            MusicManager.PlayOneShot(audio, Collect);
            Destroy (collisionInfo.gameObject);
            haveCodeKey = true;
            if (inGameNGUI!=null)
                inGameNGUI.activateCodeKey(Localizer.Get("disp.code.collected"));
                
            Destroy (DoorMalfunctionInfoPlate);
            // The end-door plate is removed only on a pickup after the first door was used.
            if(OneKeyCollected==true) Destroy(DoorMalfunctionInfoPlateLevelEnd);
            break;
            
        case "DoorLevel03":    
            // Re-entering the door trigger lets the no-key hint show again.
            timer=0;   
            break;
             
        case "LoadMech02":
            Bot01.SetActive(true);
            Bot02.SetActive(true);
            Bot03.SetActive(true);
            Dome01.SetActive(true);
            BotCollider01.SetActive(false);
            TrainTunnelParticleSysyem.SetActive(true);
            // Both nav-mesh agents are handed to ActivateEnemy along with the bots and dome for
            // this section.
            ActivateEnemy(NavMeshAgent01);
            ActivateEnemy(NavMeshAgent02);
            break;
            
        case "LoadMech03":
            Bot04.SetActive(true);
            Bot05.SetActive(true);
            Dome02.SetActive(true);
            BotCollider02.SetActive(false);
            EndRoomParticleSysyem.SetActive(true);
			// Entering the end-room section turns off the start tunnel particles and turns on the
			// end-room ones.
			StartTunnelParticlesystem.SetActive(false);
			StartTunnelParticlesystem2.SetActive(false);
            break;  
            
        case "SoundColliderDoor":
            // The door sound plays only with the key, and the sound collider is disabled so it
            // plays once.
            if(haveCodeKey==true) // sound for opening door
            {
                MusicManager.PlayOneShot(audio, DoorOpenSound);
                SoundCollider.SetActive(false);
                TunnelBlockRocks.SetActive(true);
            }    
            break;    
            
        // opening of level end door
        case "OpenDoor":    
       		if (haveCodeKey==true)
        	{
        		// Disabling the collider stops this case from repeating; the door animation plays
        		// and DestroyLevelEndDoorSlide removes the slide half a second later.
        		LevelEndDoorCollider.SetActive(false);
        		EVDEFEN.MyGame.AchievementManager.AchievementValueInc("doors", 1);
                LevelEndDoor.animation.Play("DoorOpen");
                
                if (inGameNGUI!=null)
                    inGameNGUI.deactivateCodeKey(null);
                    
                 StartCoroutine(DestroyLevelEndDoorSlide());
            }
            // Without the key the hint shares the same timer as the raycast hint in Update.
            if (haveCodeKey==false)
		            if (inGameNGUI!=null)
		            if (Time.time > timer)
		            {
		                inGameNGUI.ShowHudText(Localizer.Get("disp.you2"));
		                timer = Time.time + 100000;
		            }
            break;  
            
        // generic method in Player_Collisions_Base
        case "Plasma01":
	    	PickUpGear(collisionInfo); 
            break;
            	
        default:
        	TriggerNotHandled(collisionInfo);
        	break;
        }              
    }

    public override void PlayBossSound()
    {
        // BossSoundActivated limits the boss clip to one play per run.
        if(BossSoundActivated==false)
        {
    		MusicManager.PlayClipAtPoint(BossMechSound, transform.position);
        	BossSoundActivated		= true;
    	}
    }
    
    public override IEnumerator DestroyLevelEndDoorSlide()
    {
        yield return new WaitForSeconds(.5f);
        // remove game objects
        Destroy(LevelEndDoorSlide);
    }
    
    protected override void LevelEnd ()
    {
    	// Sets the turret script's end flag, removes the mission objects and clears both key
    	// flags. Then marks Level03Passed alone as passed, and resets the checkpoint death flags
    	// and turret state so a replay starts fresh.
    	ObjectActivationTurret02.playerReachedLevel03End = true;
    
        // remove game objects
        Destroy(MissionTextObject);
        Destroy(MissionTextCollider);
        haveCodeKey   							= false;
        Level03DoorCrash.haveCodeKey			= false;
        
        LevelEndScreen.TrainingLevelPassed      = false;
        LevelEndScreen.Level01Passed            = false;
        LevelEndScreen.Level02Passed            = false;
        LevelEndScreen.Level03Passed            = true;
        LevelEndScreen.Level04Passed            = false;
		LevelEndScreen.Level05Passed            = false;
        LevelEndScreen.showGUI                  = true;
        
        HealthAmountCounting.deathAfterCheckpoint01 = false;
        HealthAmountCounting.deathAfterCheckpoint02 = false;
        HealthAmountCounting.deathAfterCheckpoint03 = false;
        ObjectActivationTurret02.Turret02Active = false;
        ObjectActivationTurret02.TurretTimerActivated = false;
        ExplodeTurrent01.TurrentAlive = true;
    }
}
