/*
 * Decides once, when the component starts, whether a large set of level objects survives: if the
 * shared static flag lvl2LoadObjects00 is true it calls GameController.InitializeGear, switches on
 * the assigned objects and calls MusicFix; otherwise it destroys them. The flag is read only in
 * Start, so it has to be set before this component starts, and a later change has no effect on
 * this instance. Each branch uses its fields without null checks, so every object it touches must
 * be assigned in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public partial class ObjectActivation2 : MonoBehaviour
{
	/// <summary>
	/// Static, so one value is shared by every instance and keeps its value across scene loads for
	/// the life of the process; with the default false, the destroy branch runs unless something
	/// sets the flag first.
	/// </summary>
	public static bool lvl2LoadObjects00 = false;

	/// <summary>
	/// Level
	/// </summary>
	public GameObject Level02Roof;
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
	public GameObject armatureBoss;
	public GameObject CubeBoss;
	public GameObject Cube_001Boss;
	public GameObject Cube_002Boss;
	public GameObject Cube_003Boss;
	public GameObject Cylinder_001Boss;
	public GameObject Cylinder_002Boss;
	public GameObject Cylinder_003Boss;
	public GameObject Cylinder_004Boss;
	public GameObject Cylinder_005Boss;
	public GameObject Cylinder_006Boss;
	public GameObject Cylinder_007Boss;
	public GameObject PointLightBoss;
	public GameObject LevelEndCollider01;
	public GameObject LevelEndCollider02;
	public GameObject waypointmaster;
	public GameObject cameraObject;
	public GameObject tacticalAiCameraObject;
	public GameObject LightProbes;
	public GameObject LightProbesUpper;
	public GameObject particles;
	
	public virtual void Start ()
	{

		bool b = true;

		// Comparing against b, which is always true, is the same as testing the flag directly.
		if(lvl2LoadObjects00 == b)
		{
			// Called before any object is activated, so it runs ahead of the Awake and OnEnable
			// calls that SetActive(true) triggers on those objects.
			GameController.InitializeGear();
			waypointmaster.SetActive(true);
			Level02Roof.SetActive(true);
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
			armatureBoss.SetActive(true);
			CubeBoss.SetActive(true);
			Cube_001Boss.SetActive(true);
			Cube_002Boss.SetActive(true);
			Cube_003Boss.SetActive(true);
			Cylinder_001Boss.SetActive(true);
			Cylinder_002Boss.SetActive(true);
			Cylinder_003Boss.SetActive(true);
			Cylinder_004Boss.SetActive(true);
			Cylinder_005Boss.SetActive(true);
			Cylinder_006Boss.SetActive(true);
			Cylinder_007Boss.SetActive(true);
			PointLightBoss.SetActive(true);
			LevelEndCollider01.SetActive(true);
			LevelEndCollider02.SetActive(true);
			cameraObject.SetActive(true);
			tacticalAiCameraObject.SetActive(true);
			LightProbes.SetActive(true);
			LightProbesUpper.SetActive(true);
			particles.SetActive(true);

			MusicFix();
		}

		else
		{
			// Destroy takes effect at the end of the current frame, so these objects still exist
			// for the rest of this frame's updates.
			Destroy(waypointmaster);
			Destroy(Level02Roof);
			// Cube, Cylinder and Plane_ are handled only in this branch; when the flag is true
			// they are left in whatever active state the scene gives them.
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
			Destroy(armatureBoss);
			Destroy(CubeBoss);
			Destroy(Cube_001Boss);
			Destroy(Cube_002Boss);
			Destroy(Cube_003Boss);
			Destroy(Cylinder_001Boss);
			Destroy(Cylinder_002Boss);
			Destroy(Cylinder_003Boss);
			Destroy(Cylinder_004Boss);
			Destroy(Cylinder_005Boss);
			Destroy(Cylinder_006Boss);
			Destroy(Cylinder_007Boss);
			Destroy(PointLightBoss);
			Destroy(LevelEndCollider01);
			Destroy(LevelEndCollider02);
			Destroy(cameraObject);
			Destroy(tacticalAiCameraObject);
			Destroy(LightProbes);
			Destroy(LightProbesUpper);
			Destroy(particles);
		}
	}


}
