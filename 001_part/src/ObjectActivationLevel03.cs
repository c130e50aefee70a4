/*
 * Once, at scene start, the static flag LoadObjects00Lvl03 decides whether the Level 03 content
 * assigned in the Inspector is kept or removed. When the flag is true, Start first calls
 * GameController.InitializeGear and then enables the waypoint root, the generators, the elevator
 * parts, the command center, the pit and motor parts, the raycast points, the cameras, the level
 * end and the light probes. It then sets the plasma gun from the difficulty level and calls
 * MusicFix last. When the flag is false, it destroys these objects together with Cube, Cylinder
 * and Plane_.
 */
using UnityEngine;				//namespace for all things related to Unity

public partial class ObjectActivationLevel03 : MonoBehaviour //the class name has to be the same as the filename the scripting is going to be appied to.
{
	/// <summary>
	/// The field is static, so its value carries across scene loads and every instance shares it.
	/// Start reads it only once, so a change made after Start takes effect on the next load.
	/// </summary>
	public static bool LoadObjects00Lvl03 = false;	// Inicializes static boolean var that determines to load LEVEL 03

	public GameObject Generator00Body;
	public GameObject Generator00LargePipe;
	public GameObject Generator00SmallPipe2;
	public GameObject Generator04;
	public GameObject Generator05;
	public GameObject Generator06;
	public GameObject Generator07;
	public GameObject Generator08;
	public GameObject Generator09;
	public GameObject Generator10;
	public GameObject Generator11;
	public GameObject Generator12;
	public GameObject Generator13;
	public GameObject Generator14;
	public GameObject Generator15;
	public GameObject Generator16;
	public GameObject GeneratorMEGA;

	public GameObject ElevatorPlane;
	public GameObject ElevatorPlane_001;
	public GameObject ElevatorArmature;
	public GameObject ElevatorBone;
	public GameObject CommandCenter;
	public GameObject Cube;
	public GameObject Cylinder;
	
	public GameObject MainPit;
	public GameObject MotorCenter;
	public GameObject Plane_;
	public GameObject armature;
	public GameObject HandLeft;
	public GameObject HandRight;
	public GameObject MotorLight;
	public GameObject MuzzleLeft01;
	public GameObject MuzzleLeft02;
	public GameObject MuzzleRight01;
	public GameObject MuzzleRight02;
	
	public GameObject RaycastLeft01;
	public GameObject RaycastRight01;
	public GameObject RaycastLeft02;
	public GameObject RaycastRight02;
	public GameObject waypointmaster;
	public GameObject cameraObject;
	public GameObject tacticalAiCameraObject;
	public GameObject LevelEnd;
    public GameObject LightProbes;

    public GameObject Plasma01Gun;
	
	/// <summary>
	/// Start runs once, before this component's first frame update. Every reference used in the
	/// chosen branch must be assigned in the Inspector, or that SetActive call throws.
	/// </summary>
	void Start () 
	{
	    if (LoadObjects00Lvl03 == true)		// Activates game objects when returning to level 01
	    {
	     	// This is called before any SetActive here, so whatever it prepares is in place when
	     	// the enabled objects run their Awake and OnEnable inside those calls.
	     	GameController.InitializeGear();
			waypointmaster.SetActive(true);
			
			Generator00Body.SetActive(true);
			Generator00LargePipe.SetActive(true);
			Generator00SmallPipe2.SetActive(true);
			Generator04.SetActive(true);
			Generator05.SetActive(true);
			Generator06.SetActive(true);
			Generator07.SetActive(true);
			Generator08.SetActive(true);
			Generator09.SetActive(true);
			Generator10.SetActive(true);
			Generator11.SetActive(true);
			Generator12.SetActive(true);
			Generator13.SetActive(true);
			Generator14.SetActive(true);
			Generator15.SetActive(true);
			Generator16.SetActive(true);
			GeneratorMEGA.SetActive(true);
				
			// Cube, Cylinder and Plane_ are not touched in this branch, so they keep the active
			// state the scene was saved with.
			ElevatorPlane.SetActive(true);
			ElevatorPlane_001.SetActive(true);
			ElevatorArmature.SetActive(true);
		  	ElevatorBone.SetActive(true);
			
			CommandCenter.SetActive(true);
			
			MainPit.SetActive(true);
			MotorCenter.SetActive(true);
			armature.SetActive(true);
			HandLeft.SetActive(true);
			HandRight.SetActive(true);
			MotorLight.SetActive(true);
			MuzzleLeft01.SetActive(true);
			MuzzleLeft02.SetActive(true);
			MuzzleRight01.SetActive(true);
			MuzzleRight02.SetActive(true);
			
			RaycastLeft01.SetActive(true);
			RaycastRight01.SetActive(true);
			RaycastLeft02.SetActive(true);
			RaycastRight02.SetActive(true);
			cameraObject.SetActive(true);
			tacticalAiCameraObject.SetActive(true);
			LevelEnd.SetActive(true);
            LightProbes.SetActive(true);

            // A difficulty of 3 or higher enables the gun: level 3 shows it and level 2 hides it.
            // The explicit false also turns it off if the scene saved it active.
            if (GameModel.GetInstance().GetDifficultyLevel() >= 3)
                Plasma01Gun.SetActive(true);
            else
                Plasma01Gun.SetActive(false);

            // This runs only after every object in this branch has been enabled.
            MusicFix();
		}
	    else
	    {
			// Destroy is deferred to the end of the current frame, so these objects still exist
			// for the rest of it. Destroying a parent also removes its children.
			Destroy(waypointmaster);
	 
	        Destroy(Generator00Body);
			Destroy(Generator00LargePipe);
			Destroy(Generator00SmallPipe2);
			Destroy(Generator04);
			Destroy(Generator05);
			Destroy(Generator06);
			Destroy(Generator07);
			Destroy(Generator08);
			Destroy(Generator09);
			Destroy(Generator10);
			Destroy(Generator11);
			Destroy(Generator12);
			Destroy(Generator13);
			Destroy(Generator14);
			Destroy(Generator15);
			Destroy(Generator16);
			Destroy(GeneratorMEGA);
		
			Destroy(ElevatorPlane);
			Destroy(ElevatorPlane_001);
			Destroy(ElevatorArmature);
			Destroy(ElevatorBone);
			
			Destroy(CommandCenter);
	        Destroy(Cube);
			Destroy(Cylinder);

	        Destroy(MainPit);
			Destroy(MotorCenter);
			Destroy(Plane_);
	        Destroy(armature);
			Destroy(HandLeft);
			Destroy(HandRight);
			Destroy(MotorLight);
			
			Destroy(RaycastLeft01);
			Destroy(RaycastRight01);
			Destroy(RaycastLeft02);
			Destroy(RaycastRight02);
			
			Destroy(MuzzleLeft01);
			Destroy(MuzzleLeft02);
			Destroy(MuzzleRight01);
			Destroy(MuzzleRight02);
			
			Destroy(cameraObject);
			Destroy(tacticalAiCameraObject);
			Destroy(LevelEnd);
            Destroy(LightProbes);

            // The gun is destroyed whatever the difficulty level.
            Destroy(Plasma01Gun);
		}
		
	}	
}
