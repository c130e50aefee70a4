/*
 * Builds or tears down a practice scene once, at Start, based on the static LoadObjects00 flag.
 * When the flag is true, gear is initialized through GameController first. The floor, walls, door
 * parts, pit and motor, the player rig (camera, hands, muzzles, raycast points), props and light
 * probes are then activated, and MusicFix runs last. When the flag is false, the same objects are
 * destroyed instead. The flag starts false, so unless other code sets it before this Start runs,
 * the destroy branch is taken.
 */
using System;
using UnityEngine;

[Serializable]
public partial class ObjectActivationPractice : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance and kept across scene loads, since statics are not reset by loading
	/// a scene. It must be set before Start runs to have any effect on this instance.
	/// </summary>
	[NonSerialized]
	public static bool LoadObjects00;

	public GameObject floor;

	public GameObject MainWall01;

	public GameObject MainWall02;

	public GameObject MainWall03;

	public GameObject MainWall04;

	public GameObject MainWall05;

	public GameObject MainWall06;

	public GameObject MainWall07;

	public GameObject MainWall08;

	public GameObject MainWall09;

	public GameObject MainWall10;

	public GameObject MainWall12;

	public GameObject MainWall13;

	public GameObject MainWall14;

	public GameObject MainWall15;

	public GameObject MainWall16;

	public GameObject Door;

	public GameObject DoorPlacing;

	public GameObject DoorSlide;

	public GameObject DoorArmature;

	public GameObject Bone;

	public GameObject DoorCollider;

	public GameObject Containers;

	public GameObject Junks;

	public GameObject HealthBox;

	public GameObject AmmoBox;

	public GameObject Cube;

	public GameObject Cylinder;

	public GameObject MainPit;

	public GameObject MotorCenter;

	public GameObject Plane_;

	public GameObject armature;

	public GameObject cameraObjectPlayer;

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

	public GameObject Scraps;

	public GameObject tacticalAICameraObject;

	public GameObject LightProbes;

	public virtual void Start()
	{
		bool flag = true;
		// The flag is read only here, so changing it after Start leaves this instance's objects as
		// they are. Destroy is deferred to the end of the frame, so in the false branch the
		// objects still exist for the rest of this frame.
		if (LoadObjects00 == flag)
		{
			// Gear is initialized only on the activating branch, and before any object is switched
			// on. The destroy branch never calls it.
			GameController.InitializeGear();
			Containers.SetActive(true);
			Junks.SetActive(true);
			floor.SetActive(true);
			MainWall01.SetActive(true);
			MainWall02.SetActive(true);
			MainWall03.SetActive(true);
			MainWall04.SetActive(true);
			MainWall05.SetActive(true);
			MainWall06.SetActive(true);
			MainWall07.SetActive(true);
			MainWall08.SetActive(true);
			MainWall09.SetActive(true);
			MainWall10.SetActive(true);
			MainWall12.SetActive(true);
			MainWall13.SetActive(true);
			MainWall14.SetActive(true);
			MainWall15.SetActive(true);
			MainWall16.SetActive(true);
			Door.SetActive(true);
			DoorPlacing.SetActive(true);
			DoorSlide.SetActive(true);
			DoorArmature.SetActive(true);
			Bone.SetActive(true);
			DoorCollider.SetActive(true);
			MainPit.SetActive(true);
			MotorCenter.SetActive(true);
			cameraObjectPlayer.SetActive(true);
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
			Scraps.SetActive(true);
			tacticalAICameraObject.SetActive(true);
			LightProbes.SetActive(true);
			HealthBox.SetActive(true);
			AmmoBox.SetActive(true);
			// Runs only on the activating branch, after every SetActive call above.
			MusicFix();
		}
		else
		{
			// This branch destroys Cube, Cylinder and Plane_, and the true branch never activates
			// them, so those three keep their scene state.
			UnityEngine.Object.Destroy(Scraps);
			UnityEngine.Object.Destroy(tacticalAICameraObject);
			UnityEngine.Object.Destroy(LightProbes);
			UnityEngine.Object.Destroy(Containers);
			UnityEngine.Object.Destroy(Junks);
			UnityEngine.Object.Destroy(floor);
			UnityEngine.Object.Destroy(MainWall01);
			UnityEngine.Object.Destroy(MainWall02);
			UnityEngine.Object.Destroy(MainWall03);
			UnityEngine.Object.Destroy(MainWall04);
			UnityEngine.Object.Destroy(MainWall05);
			UnityEngine.Object.Destroy(MainWall06);
			UnityEngine.Object.Destroy(MainWall07);
			UnityEngine.Object.Destroy(MainWall08);
			UnityEngine.Object.Destroy(MainWall09);
			UnityEngine.Object.Destroy(MainWall10);
			UnityEngine.Object.Destroy(MainWall12);
			UnityEngine.Object.Destroy(MainWall13);
			UnityEngine.Object.Destroy(MainWall14);
			UnityEngine.Object.Destroy(MainWall15);
			UnityEngine.Object.Destroy(MainWall16);
			UnityEngine.Object.Destroy(Door);
			UnityEngine.Object.Destroy(DoorPlacing);
			UnityEngine.Object.Destroy(DoorSlide);
			UnityEngine.Object.Destroy(DoorArmature);
			UnityEngine.Object.Destroy(Bone);
			UnityEngine.Object.Destroy(DoorCollider);
			UnityEngine.Object.Destroy(Cube);
			UnityEngine.Object.Destroy(Cylinder);
			UnityEngine.Object.Destroy(MainPit);
			UnityEngine.Object.Destroy(MotorCenter);
			UnityEngine.Object.Destroy(Plane_);
			UnityEngine.Object.Destroy(cameraObjectPlayer);
			UnityEngine.Object.Destroy(armature);
			UnityEngine.Object.Destroy(HandLeft);
			UnityEngine.Object.Destroy(HandRight);
			UnityEngine.Object.Destroy(MotorLight);
			UnityEngine.Object.Destroy(RaycastLeft01);
			UnityEngine.Object.Destroy(RaycastRight01);
			UnityEngine.Object.Destroy(RaycastLeft02);
			UnityEngine.Object.Destroy(RaycastRight02);
			UnityEngine.Object.Destroy(MuzzleLeft01);
			UnityEngine.Object.Destroy(MuzzleLeft02);
			UnityEngine.Object.Destroy(MuzzleRight01);
			UnityEngine.Object.Destroy(MuzzleRight02);
			UnityEngine.Object.Destroy(HealthBox);
			UnityEngine.Object.Destroy(AmmoBox);
		}
	}

	/// <summary>
	/// The type initializer runs once before the class is first used. It leaves LoadObjects00
	/// false, and it does not run again on later scene loads.
	/// </summary>
	static ObjectActivationPractice()
	{
		LoadObjects00 = false;
	}

	public virtual void Main()
	{
	}
}
