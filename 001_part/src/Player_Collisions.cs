/*
 * Level-two player trigger handling layered on Player_Collisions_Base. Shared pickups and the
 * level end are tried first; then level tags spawn mechs, toggle the dome, start the boss intro or
 * pick up gear. The boss intro runs as a timed sequence in Update on one timer. The ActivatBoss01
 * trigger zeroes the timer, pauses all objects and sets SetBossDetonator. At 1.2 seconds the
 * spider detonator appears and cameraSwitchActivated is set, and at 3.5 seconds cameraSwitch
 * restores the player view and resumes play. Each frame a forward raycast also checks whether the
 * player faces a door after enough generators have been blasted.
 */
using UnityEngine;

/// <summary>
/// Player_ collisions.
/// </summary>
[System.Serializable]
public class Player_Collisions :Player_Collisions_Base 
{

    public static bool raycastOn = true;
	public static bool SetBossDetonator;
	public  GameObject SilentMechCollider01 ;
	public  GameObject SilentMechCollider02 ;
	public  GameObject SilentMechCollider03 ;
	public  GameObject mechPrefab01;
	public  GameObject mechPrefab02;
	public  GameObject mechPrefab03;
	public  GameObject MissionTextObject;
	public  GameObject Dome;
	public  GameObject Boss01;
	public  GameObject cinematicCamera;
	public  GameObject playerCamera;
	public GameObject TacticalAI;
	public  GameObject PlayerArmature;
	public  GameObject Hall01Particles;
	public  GameObject DetocHallParticles;
	public  GameObject DetocHallParticles02;
	public  GameObject BossHallParticles;
	public  GameObject DustStorm;
    public  GameObject DetocBot;
	public  GameObject NavMeshAgent05;
	public  GameObject NavMeshAgent06;
	public  GameObject NavMeshAgent01;
	public  GameObject NavMeshAgent04;
	public  GameObject UnLoadObject01Collider;
	public  GameObject Boss01FightModel;
	public  GameObject BossMechActivationCollider;
	public  GameObject PreAnimationBoss;	
	public  bool cameraSwitchActivated;
	public  GameObject SpiderBossDetonator;
	public  AudioClip SpiderFloorHitSound;
	public  bool SpiderDetonatorActivated;
	public  GameObject ShootTheLegsInfoCollider;
	public GameObject DoorBackSlide;
	public GameObject DoorBackSlidingDoorArmature;

	public static bool MenuLoadObjects00 = true ;

	public override void Awake()
	{
		base.Awake();
	    // Set in Awake so it is in place before any trigger can reach LevelEndBase, which reads it
	    // for the bonus, story progress and area text.
	    this.LevelNumber = 2;
	}

	public override void Start()
	{	
		base.Start();
		raycastOn = true;
		Dome.SetActive(false);
		Boss01.SetActive(false);
		SpiderDetonatorActivated = false;
		cameraSwitchActivated = false;
	}
	
	private float nextTime =0.0f ;
	private RaycastHit hit;
	private float timer=0; 

	public override void Update()
	{
        // falseVariable holds true, so each comparison against it below tests whether a flag is
        // set.
        bool falseVariable = true;
		Player_Collisions x = this;

		timer += Time.deltaTime; 
	
		if(SetBossDetonator == falseVariable)
		{
			// The timer is zeroed by the ActivatBoss01 trigger, so this fires 1.2 seconds after
			// it; clearing SetBossDetonator stops it firing again.
			if(timer >= 1.2f)
			{
				cameraSwitchActivated = true;
			    SpiderBossDetonator.SetActive(true);
				MusicManager.PlayClipAtPoint(SpiderFloorHitSound,transform.position);
				SetBossDetonator = false;
			}
		}
		if(cameraSwitchActivated == falseVariable)
		{			
			// The timer keeps running from the same zero, so the camera switch comes about 2.3
			// seconds after the detonator appears.
			if(timer >= 3.5f)
			{
				Boss01FightModel.SetActive(true);
				PreAnimationBoss.SetActive(false);
			    x.cameraSwitch();
				cameraSwitchActivated = false;
			}
		}

		Vector3 fwd = transform.TransformDirection (Vector3.forward);

		int max;
		// Generators required before the door info appears: 5 above difficulty 1, otherwise 3.
		if(GameModel.GetInstance().GetDifficultyLevel() >1) 
		{ 
			max=5; 
		}
		else  { max=3; }

		if ( Physics.Raycast ( transform.position, fwd, out hit, 80))
		{
			if(hit.collider.gameObject.tag == "Door")
			{
				if(raycastOn == falseVariable)
				{
				// Greater than max-1 means at least max blasts, e.g. 5 or more at difficulty 2;
				// the mission info is then switched on every frame the player faces the door
				// within 80 units.
				if(GameModel.GetInstance().GeneratorBlastAmount> max-1)
					{
						MissionInfoTextActivation.LoadMissionInfoText = true;
						TacticalAI.SetActive(true);
						DoorInfo.showGUI = true;
				        
					}
				    
				}
			}		    		    
		}
			



		// Below the requirement, the HUD hint naming max is shown at most once every 6 seconds;
		// nextTime only advances when the HUD exists.
		if(Time.time > nextTime	 )
		{		
			if ( Physics.Raycast ( transform.position, fwd, out hit, 80))
			{
				if(hit.collider.gameObject.tag == "Door")
				{
					if(raycastOn == falseVariable)
					{
                        if (GameModel.GetInstance().GeneratorBlastAmount < max)
                        {
                            if (inGameNGUI != null)
                            {
                                inGameNGUI.ShowHudText(Localizer.Get("disp.this2",max));
                                nextTime = (Time.time + 6.0f);
                            }
                        }
					}
				}
				
				
			}
		}
		
		
	}
	
	public override void OnTriggerEnter(Collider collisionInfo)
	{
		// The base consumes sticky bullets, scrap, ammo, health and the first level-end contact,
		// so those tags stop here.
		if (base.OnTriggerEnterBase(collisionInfo))
		{
			return;
		}
		string tag = collisionInfo.gameObject.tag;
		if (tag == "LoadMech01") 
		{
			// No silent collider is passed here, so none is disabled after these spawns; the other
			// two mech triggers also wake two enemies each.
			StartCoroutine(ActivateMech("01", mechPrefab01, null));
			
		} 
		else if (tag == "LoadMech02") 
		{
			StartCoroutine(ActivateMech("02",mechPrefab02, SilentMechCollider02));
			ActivateEnemy(NavMeshAgent01);
			ActivateEnemy(NavMeshAgent04);
		} 
		else if (tag == "LoadMech03") 
		{
			StartCoroutine(ActivateMech("03",mechPrefab03, SilentMechCollider03));
			ActivateEnemy(NavMeshAgent05);
			ActivateEnemy(NavMeshAgent06);
		}

		else if (tag == "LoadDome") 
		{
			Dome.SetActive(true);
		} 
		else if (tag == "UnLoadDome") 
		{
			Dome.SetActive(false);
			
		} 
		else if (tag == "ActivatBoss01") 
		{
			// The boss intro is skipped entirely on difficulty 1.
			if (GameModel.GetInstance().GetDifficultyLevel() != 1)
			{
                timer = 0;
				Boss01.SetActive(true);
				playerCamera.SetActive(false);
				if(GameModel.GetInstance().UseFpsMode())
				{
					Mech01Helper.SetNormalMode(this);
				}
				cinematicCamera.SetActive(true);
				DetocHallParticles.SetActive(false);
				DetocHallParticles02.SetActive(false);
				SetBossDetonator = true;
				DoorBackSlide.SetActive(true);
				DoorBackSlidingDoorArmature.SetActive(true);
				PlayerArmature.SetActive(false);
			    JoystickProxy.HideJoysticks(this);
	            // Pauses every active GameObject by message; cameraSwitch later sends the matching
	            // resume to all active objects.
	            var allObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
	            for(int i = 0, length = allObjects.Length; i < length; i++)
		            allObjects[i].SendMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
			
            }
			
		} 
		else if (tag == "BossInfo01") 
		{
			if (inGameNGUI != null) 
			{
				if (GameModel.GetInstance().GetDifficultyLevel() != 1)
				{
			        inGameNGUI.ShowHudText(Localizer.Get("boss1.text1"));
				    ShootTheLegsInfoCollider.SetActive(false);
				}
			}
		} 
		else if (tag == "UnLoadObject01") 
		{	
			Hall01Particles.SetActive(false);
			DetocHallParticles.SetActive(true);
			DetocHallParticles02.SetActive(false);
			BossHallParticles.SetActive(true);
			DustStorm.SetActive(false);
			UnLoadObject01Collider.SetActive(false);
		} 
		else if (tag == "Canon") 
		{
			PickUpGear (collisionInfo);
		}
		else if (tag == "LaserBeamer") 
		{
			PickUpGear (collisionInfo);
		}
		else if (tag == "RadarItem") 
		{
			PickUpGear (collisionInfo);
		}
		else
		{
			TriggerNotHandled(collisionInfo);
		}
	}

    /// <summary>
    /// Ends the boss intro by swapping back to the player camera and controls, resuming all active
    /// objects and destroying BossMechActivationCollider. Zeroing the timer here does not restart
    /// the steps in Update, because both flags are already cleared by then.
    /// </summary>
    private void cameraSwitch()
    {
        cinematicCamera.SetActive(false);
        if(GameModel.GetInstance().UseFpsMode())
		{
		    Mech01Helper.SetFpsMode(this);
		}
		playerCamera.SetActive(true);
		Boss01FightModel.SetActive(true);
		timer = 0;
		DestroyObject(BossMechActivationCollider);
		JoystickProxy.ShowJoysticks(this);	
		var allObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		for(int i = 0, length = allObjects.Length; i < length; i++)
			allObjects[i].SendMessage("OnResumeGame", SendMessageOptions.DontRequireReceiver);
		
		PlayerArmature.SetActive(true);
    }
	
	/// <summary>
	/// Runs from the base LevelEndBase after scoring and before the end-screen texts. It removes
	/// the dome and boss, sets only Level01Passed among the pass flags, and zeroes the generator
	/// count.
	/// </summary>
	protected override void LevelEnd() {
		DestroyObject (Dome);
		DestroyObject(Boss01);
		
		DetonatorInstantiation.DetonatorPossible = true;
		GeneratorDetonatorInstantiation.enemyBeenBlasted =false;
		LevelEndScreen.TrainingLevelPassed = false;
		LevelEndScreen.Level01Passed = true;
		LevelEndScreen.Level02Passed = false;
		LevelEndScreen.Level03Passed = false;
		LevelEndScreen.Level04Passed = false;
		LevelEndScreen.Level05Passed = false;
		LevelEndScreen.showGUI = true;
		GameModel.GetInstance().GeneratorBlastAmount =0;
		
		MissionInfoTextActivation.LoadMissionInfoText = false;
	}
}
