/*
 * Drives the level with LevelNumber 3 by reacting to tagged trigger volumes the player enters.
 * Most activation colliders switch on enemies or effects, then switch themselves off so each fires
 * once. A collected code key, held in the static ElevatorWaypoints.haveCodeKey, lets the player
 * board the elevator. The LoadBossMech2 trigger starts the elevator boss sequence by swapping to
 * the cinematic camera and sending pause and idle messages to the objects it finds. Start re-arms
 * the colliders and flags for a fresh run, and LevelEnd destroys the level's enemies, clears
 * static flags and opens the end screen with Level02Passed set.
 */
using UnityEngine;

///////////////////////////////////////////////////////

[System.Serializable]
public class Player_Collisions_Level2 : Player_Collisions_Base
{
    [System.NonSerialized]
    public static bool Lvl2MenuLoadObjects00;

    public GameObject BlobShadowProjector;

    public GameObject MissionTextCollider;

    public GameObject TacticalAI;
    public GameObject ElevatorMalfunctionInfoPlate;
    public GameObject EnemyMech01Boss;
    public GameObject SmallBot;
    public GameObject EnemyMechActivationCollider;
    public GameObject ElevatorSoundEmpty;
    public GameObject ElevatorSoundEmpty2;
    public GameObject ElevatorSoundColliderObject;

    public GameObject EnemyMech02;
    public GameObject EnemyBot01;
    public GameObject EnemyBot02;
    public GameObject EnemyBotActivationCollider01;
    public GameObject EnemyBotActivationCollider02;
    public GameObject BossMechWithElevator;
    public GameObject BossActivationCollider;

    public GameObject playerCamera;
    public GameObject cinematicCamera;

    public GameObject ElevatorBolocker;
    public GameObject AnimationDeactivationObject;
    public GameObject MechArmarure;
    public GameObject Motor;
    public GameObject ShootingInstantion01;
    public GameObject ShootingInstantion02;
    
    // references to NavMeshAgents
    public GameObject EnemyBotNavMeshAgent01;
    public GameObject EnemyBotNavMeshAgent02;
    public GameObject EnemyBotNavMeshAgent03;
    public GameObject EnemyBotNavMeshAgent04;
    public GameObject EnemyBotNavMeshAgent05;
    public GameObject EnemyBotNavMeshAgent06;

    // references to the nav mesh activation colliders
    public GameObject NavMeshAgentCollider01;
    public GameObject NavMeshAgentCollider02;
    
    // references to the elevator warning signs
    public GameObject ElevatorSign01;
    public GameObject ElevatorSign02;
    
    /// <summary>
    /// Limits the elevator achievement to one increment per run; Start clears it.
    /// </summary>
    public bool receivedElevatorAchievement = false;

    public override void Awake()
    {
        base.Awake();
        // set level number
        LevelNumber = 3;
    }

    public override void Start()
    {
        base.Start();
        Screen.showCursor = false;
        // Re-enables the one-shot triggers and the elevator blocker, because earlier entries
        // switch them off. Also raises the static flag on BossMechFight_Collision_Level2 that the
        // LoadBossMech2 case requires.
        BossMechFight_Collision_Level2.ElevatorBossActivtionPossible = true;
        ElevatorBolocker.SetActive(true);
        EnemyBotActivationCollider01.SetActive(true);
        EnemyBotActivationCollider02.SetActive(true);
        NavMeshAgentCollider01.SetActive(true);
        NavMeshAgentCollider02.SetActive(true);
        BossActivationCollider.SetActive(true);
        MissionTextCollider.SetActive(true);
        
        // Clears the level-end flag and the achievement guard for a new run.
        AtLevelEnd = false;
        receivedElevatorAchievement = false;
    }

    public override void OnTriggerEnter(Collider collisionInfo)
    {
		if(OnTriggerEnterBase(collisionInfo)==true) return;

		switch(collisionInfo.gameObject.tag)
		{
    	case "codeKey":
    		// The key enables the elevator sound trigger and sets the static ElevatorWaypoints
    		// flag that the Elevator case checks; the malfunction plate is then destroyed.
    		ElevatorSoundColliderObject.SetActive(true);
       		ElevatorWaypoints.haveCodeKey = true;
	        MusicManager.PlayOneShot(audio, Collect);
	        Destroy (collisionInfo.gameObject);
	        if (inGameNGUI!=null)
	            inGameNGUI.activateCodeKey(Localizer.Get("disp.code.collected"));
	        Destroy(ElevatorMalfunctionInfoPlate);
	        break;
        	            
        case "Elevator":
            // Without the key the player only gets a HUD message; with it,
            // ElevatorWaypoints.playerOnBoard is set on every entry.
            if (!ElevatorWaypoints.haveCodeKey && inGameNGUI!=null)
                inGameNGUI.ShowHudText(Localizer.Get("disp.you"));             
            if (ElevatorWaypoints.haveCodeKey == true)
              {
                ElevatorWaypoints handleScript = (ElevatorWaypoints)gameObject.GetComponent(typeof(ElevatorWaypoints));
                ElevatorWaypoints.playerOnBoard=true;
                // The achievement is counted on the first boarding only.
                if (receivedElevatorAchievement == false)
                {
                	EVDEFEN.MyGame.AchievementManager.AchievementValueInc("elevator",1);
                	receivedElevatorAchievement = true;
                }
              }
            break;
               
        case "SoundColliderElevator":
            // Swaps to the second elevator sound and disables the trigger, so the swap happens
            // once.
            ElevatorSoundEmpty2.SetActive(true);
            ElevatorSoundColliderObject.SetActive(false);
            break;
               
        case "LoadBossMech":
            // Wakes the first boss mech and the small bot, then removes their activation collider.
            EnemyMech01Boss.SetActive(true);
            SmallBot.SetActive(true);
            EnemyMechActivationCollider.SetActive(false);
            break;
               
        case "LoadBossMech2":
          // Runs only while the static ElevatorBossActivtionPossible flag is true; disabling
          // BossActivationCollider keeps the sequence from starting twice.
          if (BossMechFight_Collision_Level2.ElevatorBossActivtionPossible == true)
          {
            BlobShadowProjector.SetActive(true);
            BossMechWithElevator.SetActive(true);
            BossActivationCollider.SetActive(false);
            // The player camera goes off before the cinematic one comes on, and FPS mode is
            // switched back through Mech01Helper.SetNormalMode.
            playerCamera.SetActive(false);
            if(GameModel.GetInstance().UseFpsMode()) Mech01Helper.SetNormalMode(this);
            cinematicCamera.SetActive(true);
            ElevatorBolocker.SetActive(true);
            AnimationDeactivationObject.SetActive(true);
            ElevatorSoundEmpty.SetActive(true);
            JoystickProxy.HideJoysticks(this);
            
            // FindObjectsOfType returns the loaded active GameObjects; each gets OnPauseGame then
            // ForceIdle, and DontRequireReceiver skips objects lacking those methods without an
            // error.
            GameObject[] rootObjects = (GameObject[])GameObject.FindObjectsOfType (typeof(GameObject));
            
          	for(int i=0, n=rootObjects.Length; i<n; ++i) 
          	{
          		rootObjects[i].SendMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
	          	rootObjects[i].SendMessage("ForceIdle", SendMessageOptions.DontRequireReceiver);
          	}
          }
		  break;
               
        case "LoadMech01":
            // Each mech collider wakes one enemy bot and disables itself.
            EnemyBot01.SetActive(true);
            EnemyBotActivationCollider01.SetActive(false);
            break;
               
        case "LoadMech02":
            EnemyBot02.SetActive(true);
            EnemyBotActivationCollider02.SetActive(false);
            break;
            
        // tactical AI loaded at mission info text
        case "MissionTextCollider":
            // Shows the tactical AI and turns on the elevator warning signs. Also sets the static
            // flag that MissionInfoTextActivationLvl2 reads, then disables this trigger.
            TacticalAI.SetActive(true); 
            MissionTextCollider.SetActive(false);
            MissionInfoTextActivationLvl2.LoadMissionInfoTextLvl02 = true;
            // set warning lights for elevator rotation on
            ElevatorSign01.SetActive(true);
            ElevatorSign02.SetActive(true);
            break;
            
        case "LoadNavMeshAgents01":
            // Each nav-mesh collider wakes three agents and disables itself.
            EnemyBotNavMeshAgent01.SetActive(true);
            EnemyBotNavMeshAgent02.SetActive(true);
            EnemyBotNavMeshAgent03.SetActive(true);
			NavMeshAgentCollider01.SetActive(false);
            break;

		case "LoadNavMeshAgents02":
            EnemyBotNavMeshAgent04.SetActive(true);
            EnemyBotNavMeshAgent05.SetActive(true);
            EnemyBotNavMeshAgent06.SetActive(true);
			NavMeshAgentCollider02.SetActive(false);
			break;
      
    	case "Armour01":
	    	// Armour, radar and minigun pickups all go through the shared PickUpGear.
	    	PickUpGear(collisionInfo); 
    		break;
    	
    	case "RadarItem":
    		PickUpGear(collisionInfo); 
    		break;
    	
    	case "MiniGun":
			PickUpGear(collisionInfo);
			break;
		
        default:
        	TriggerNotHandled(collisionInfo);
        	break;
        }        
    }

    protected override void LevelEnd ()
    {  
        // remove game objects
        Destroy(MechArmarure);
        // Removes the boss, the second mech and their helper objects before the end screen opens.
        Destroy(Motor);
        Destroy(ShootingInstantion01);
        Destroy(ShootingInstantion02);
        Destroy(EnemyMech01Boss);
        Destroy(EnemyMech02);
        
        // Static fields keep their values across scene loads, so the key and detonator flags are
        // cleared here for the next run.
        ElevatorWaypoints.haveCodeKey = false;
        GeneratorDetonatorInstantiation.beenBlasted = false;
        GeneratorDetonatorInstantiation.enemyBeenBlasted = false;
 
        // load end level information
        MenuButtonPlayingLevels.showMenuButton  = false;   
        // Exactly one pass flag, Level02Passed, is left true before showGUI opens the end screen.
        LevelEndScreen.TrainingLevelPassed      = false;
        LevelEndScreen.Level01Passed            = false;
        LevelEndScreen.Level02Passed            = true;
        LevelEndScreen.Level03Passed            = false;
        LevelEndScreen.Level04Passed            = false;
		LevelEndScreen.Level05Passed            = false;
        LevelEndScreen.showGUI                  = true;
    }
}
