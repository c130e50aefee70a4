/*
 * At Start, this either shows or removes a rotating menu display made of lights, a camera, scrap
 * text, a mech rig, patrol car parts, a junk pile and level decor. The display is shown if any one
 * of four static flags on the Player_Collisions classes is true. In that case the twenty objects
 * are activated and MusicFix is called. Otherwise the same twenty objects are destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public partial class ObjectActivationRotatingMenu : MonoBehaviour
{
	public GameObject RotatingMechGround;

	public GameObject MainPit;

	public GameObject MotorCenter;

	public GameObject SpiderParticleSystem;

	public GameObject MechMotorLight;

	public GameObject armature;

	public GameObject HandLeft;

	public GameObject HandRight;

	public GameObject PatrolCarBody;

	public GameObject PatrolCarFenders;

	public GameObject PatrolCarMotor;

	public GameObject PatrolCarTire1;

	public GameObject PatrolCarTire2;

	public GameObject PatrolCarTire3;

	public GameObject PatrolCarTire4;

	public GameObject JunkPile01;

	public GameObject LevelDecor;

	public GameObject lights;

	public GameObject cameraObject;

	public GameObject ScrapTextxMechanicalObject;

	public virtual void Start()
	{
		bool flag = true;
		// The || stops at the first true flag. For example, with MenuLoadObjects00 false and
		// Lvl3MenuLoadObjects00 true, the display is shown and Lvl4MenuLoadObjects00 is never
		// read. The flags are read only once, in Start.
		if (Player_Collisions.MenuLoadObjects00 == flag || Player_Collisions_Level2.Lvl2MenuLoadObjects00 == flag || Player_Collisions_Level3.Lvl3MenuLoadObjects00 == flag || Player_Collisions_Level4.Lvl4MenuLoadObjects00 == flag)
		{
			lights.SetActive(true);
			cameraObject.SetActive(true);
			ScrapTextxMechanicalObject.SetActive(true);
			RotatingMechGround.SetActive(true);
			MainPit.SetActive(true);
			MotorCenter.SetActive(true);
			SpiderParticleSystem.SetActive(true);
			MechMotorLight.SetActive(true);
			armature.SetActive(true);
			HandLeft.SetActive(true);
			HandRight.SetActive(true);
			PatrolCarBody.SetActive(true);
			PatrolCarFenders.SetActive(true);
			PatrolCarMotor.SetActive(true);
			PatrolCarTire1.SetActive(true);
			PatrolCarTire2.SetActive(true);
			PatrolCarTire3.SetActive(true);
			PatrolCarTire4.SetActive(true);
			JunkPile01.SetActive(true);
			LevelDecor.SetActive(true);
			// MusicFix runs only when the display is shown, after all twenty objects are active.
			MusicFix();
		}
		else
		{
			// The destroy order differs from the activation order, but both branches cover the
			// same twenty objects.
			UnityEngine.Object.Destroy(cameraObject);
			UnityEngine.Object.Destroy(ScrapTextxMechanicalObject);
			UnityEngine.Object.Destroy(lights);
			UnityEngine.Object.Destroy(RotatingMechGround);
			UnityEngine.Object.Destroy(MainPit);
			UnityEngine.Object.Destroy(MotorCenter);
			UnityEngine.Object.Destroy(armature);
			UnityEngine.Object.Destroy(HandLeft);
			UnityEngine.Object.Destroy(HandRight);
			UnityEngine.Object.Destroy(SpiderParticleSystem);
			UnityEngine.Object.Destroy(MechMotorLight);
			UnityEngine.Object.Destroy(PatrolCarBody);
			UnityEngine.Object.Destroy(PatrolCarFenders);
			UnityEngine.Object.Destroy(PatrolCarMotor);
			UnityEngine.Object.Destroy(PatrolCarTire1);
			UnityEngine.Object.Destroy(PatrolCarTire2);
			UnityEngine.Object.Destroy(PatrolCarTire3);
			UnityEngine.Object.Destroy(PatrolCarTire4);
			UnityEngine.Object.Destroy(JunkPile01);
			UnityEngine.Object.Destroy(LevelDecor);
		}
	}

	public virtual void Main()
	{
	}
}
