/*
 * Start keeps or removes a large set of scene objects (generators, two patrol cars, the pit, the
 * motor, mech parts, cameras and probes) according to the static LoadObjects00. When it is true
 * they are activated, then GameController.InitializeGear and MusicFix run; when it is false they
 * are destroyed. The static Send methods deliver pause, force-idle and resume messages to every
 * GameObject found, which is how handlers such as OnPauseGame and OnResumeGame on the AI get
 * called, and they hide or show the joysticks to match.
 */
using UnityEngine;

[System.Serializable]
public partial class ObjectActivation : MonoBehaviour
{
	/// <summary>
	/// Defaults to false, so Start takes the destroy path unless it is set true beforehand.
	/// </summary>
	public static bool LoadObjects00 = false;
	public static bool DoorActive = false;
	
	/// <summary>
	/// Each field activated below must be assigned in the Inspector, because SetActive on an
	/// unassigned one throws and ends the rest of Start.
	/// </summary>
	public GameObject PatrolCarBody;
	public GameObject PatrolCarFenders;
	public GameObject PatrolCarMotor;
	public GameObject PatrolCarTire1;
	public GameObject PatrolCarTire2;
	public GameObject PatrolCarTire3;
	public GameObject PatrolCarTire4;
	
	public GameObject PatrolCar02Body;
	public GameObject PatrolCar02Fenders;
	public GameObject PatrolCar02Motor;
	public GameObject PatrolCar02Tire1;
	public GameObject PatrolCar02Tire2;
	public GameObject PatrolCar02Tire3;
	public GameObject PatrolCar02Tire4;
	
	public GameObject Generator01Body;
	public GameObject Generator01LargePipe;
	public GameObject Generator01SmallPipe1;
	public GameObject Generator01SmallPipe2;
	
	public GameObject Generator02Body;
	public GameObject Generator02LargePipe;
	public GameObject Generator02SmallPipe1;
	public GameObject Generator02SmallPipe2;
	
	public GameObject Generator03Body;
	public GameObject Generator03LargePipe;
	
	public GameObject Generator04Body;
	public GameObject Generator04LargePipe;
	public GameObject Generator04SmallPipe1;
	public GameObject Generator04SmallPipe2;
	
	public GameObject Generator05Body;
	public GameObject Generator05LargePipe;
	public GameObject Generator05SmallPipe1;
	public GameObject Generator05SmallPipe2;
	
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
	public GameObject WaypointMaster;
	public GameObject CameraObject;
	public GameObject TacticalAiCameraObject;
	public GameObject MissionTextEmpty;
	public GameObject LightProbes;
	
	public virtual void Start () 
	{

		bool LoadObjects00Statement = true;
		
		// Cube, Cylinder and Plane_ are not activated on this path and keep their scene state,
		// although the other path destroys them.
		if( LoadObjects00 == LoadObjects00Statement )
		{
			// Patrol Car 00
			WaypointMaster.SetActive(true);

			// Generator001
			Generator01Body.SetActive(true);
			Generator01LargePipe.SetActive(true);
			Generator01SmallPipe1.SetActive(true);
			Generator01SmallPipe2.SetActive(true);
			
			// Generator02
			Generator02Body.SetActive(true);
			Generator02LargePipe.SetActive(true);
			Generator02SmallPipe1.SetActive(true);
			Generator02SmallPipe2.SetActive(true);
			
			// Generator03
			Generator03Body.SetActive(true);
			Generator03LargePipe.SetActive(true);
			
			// Generator04
			Generator04Body.SetActive(true);
			Generator04LargePipe.SetActive(true);
			Generator04SmallPipe1.SetActive(true);
			Generator04SmallPipe2.SetActive(true);
			
			// Generator05
			Generator05Body.SetActive(true);
			Generator05LargePipe.SetActive(true);
			Generator05SmallPipe1.SetActive(true);
			Generator05SmallPipe2.SetActive(true);
			
			// Patrol Car 00
			PatrolCarBody.SetActive(true);
			PatrolCarMotor.SetActive(true);
			PatrolCarFenders.SetActive(true);
			PatrolCarTire1.SetActive(true);
			PatrolCarTire2.SetActive(true);
			PatrolCarTire3.SetActive(true);
			PatrolCarTire4.SetActive(true);

			// Patrol Car 02
			PatrolCar02Body.SetActive(true);
			PatrolCar02Motor.SetActive(true);
			PatrolCar02Fenders.SetActive(true);
			PatrolCar02Tire1.SetActive(true);
			PatrolCar02Tire2.SetActive(true);
			PatrolCar02Tire3.SetActive(true);
			PatrolCar02Tire4.SetActive(true);
			
			// Pit Square
			MainPit.SetActive(true);
			
			// Center Motor
			MotorCenter.SetActive(true);
			
			// Player Mech with Nodes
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
	
			// Camera Objects
			CameraObject.SetActive(true);
			TacticalAiCameraObject.SetActive(true);
			
			// Misc
			MissionTextEmpty.SetActive(true);
			LightProbes.SetActive(true);
			
			// These two calls run only on the activation path, after every object above has been
			// switched on.
			GameController.InitializeGear();
			MusicFix();
		}
		else
		{
			
			// Generator001
			Destroy(Generator01Body);
			// Unity's Destroy is deferred until after the current frame's update loop, so these
			// objects still exist for the rest of the frame.
			Destroy(Generator01LargePipe);
			Destroy(Generator01SmallPipe1);
			Destroy(Generator01SmallPipe2);
			
			// Generator02
			Destroy(Generator02Body);
			Destroy(Generator02LargePipe);
			Destroy(Generator02SmallPipe1);
			Destroy(Generator02SmallPipe2);
			
			// Generator03
			Destroy(Generator03Body);
			Destroy(Generator03LargePipe);
			
			// Generator04
			Destroy(Generator04Body);
			Destroy(Generator04LargePipe);
			Destroy(Generator04SmallPipe1);
			Destroy(Generator04SmallPipe2);
			
			// Generator05
			Destroy(Generator05Body);
			Destroy(Generator05LargePipe);
			Destroy(Generator05SmallPipe1);
			Destroy(Generator05SmallPipe2);
		
			// Patrol Car 00
			Destroy(PatrolCarBody);
			Destroy(PatrolCarMotor);
			Destroy(PatrolCarFenders);
			Destroy(PatrolCarTire1);
			Destroy(PatrolCarTire2);
			Destroy(PatrolCarTire3);
			Destroy(PatrolCarTire4);
			
			// Patrol Car 02
			Destroy(PatrolCar02Body);
			Destroy(PatrolCar02Motor);
			Destroy(PatrolCar02Fenders);
			Destroy(PatrolCar02Tire1);
			Destroy(PatrolCar02Tire2);
			Destroy(PatrolCar02Tire3);
			Destroy(PatrolCar02Tire4);
			
			// Patrol Car 00
			Destroy(WaypointMaster);
			
			// Cube Machine That Moves Up
			Destroy(Cube);
			
			// Cylinder Inside Machine
			Destroy(Cylinder);
			
			// Pit Square
			Destroy(MainPit);
			
			// Center Motor
			Destroy(MotorCenter);
			
			// Player Mech with Nodes
			Destroy(Plane_);
			// The mech parts are destroyed here, including Plane_, which the activation path never
			// touches.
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
			
			// Camera Objects
			Destroy(CameraObject);
			Destroy(TacticalAiCameraObject);
			
			// Misc
			Destroy(MissionTextEmpty);
			Destroy(LightProbes);
		}
	}

	/// <summary>
	/// Sends OnPauseGame by SendMessage to each GameObject returned, including children, since each
	/// object is visited on its own. DontRequireReceiver skips objects with no handler. Unity's
	/// FindObjectsOfType leaves out inactive objects, so they miss the message.
	/// </summary>
	public static void SendPauseMessage()
	{
		GameObject[] gameObject = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
		// Logs how many objects were messaged, only when verbose.Log is set.
		if (verbose.Log) Debug.Log("Send OnPauseGame for " + gameObject.Length + " objects");
		foreach (GameObject go in gameObject) 
		{
			go.SendMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
		}
		// Hides the on-screen joysticks only if they are showing.
		if (JoystickProxy.AreJoysticksVisible()) JoystickProxy.HideJoysticks(null);
	}
	
	/// <summary>
	/// For each object, OnPauseGame goes first and ForceIdle second; unlike the plain pause, the
	/// joysticks are left as they are.
	/// </summary>
	public static void SendPauseAndForceIdleMessage()
	{
		GameObject[] gameObject = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
		if (verbose.Log) Debug.Log("Send OnPauseGame and ForceIdle for " + gameObject.Length + " objects");
		foreach (GameObject go in gameObject) 
		{
			go.SendMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
			go.SendMessage("ForceIdle", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public static void SendResumeMessage()
	{
		GameObject[] gameObject = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
		if (verbose.Log) Debug.Log("Send OnResumeGame for " + gameObject.Length + " objects");
		foreach (GameObject go in gameObject) 
		{
			go.SendMessage("OnResumeGame", SendMessageOptions.DontRequireReceiver);
		}
		// Shows the joysticks only if one exists and they are currently hidden, the reverse of the
		// pause path.
		if (JoystickProxy.HasJoystick() && !JoystickProxy.AreJoysticksVisible()) JoystickProxy.ShowJoysticks(null);
	}

}
