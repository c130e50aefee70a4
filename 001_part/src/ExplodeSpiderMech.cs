/*
 * Boss mech built on EnemyBase that ignores trigger hits until its static leg armour count is
 * zero, then passes them to the base handler. Its ExplodeEnemy override silences the guns and the
 * map marker and runs the base explosion. It then opens the return door, removes the door slide
 * after four seconds, disables all colliders and grants bonus scrap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EVDEFEN;
using Melrotor;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ExplodeSpiderMech : EnemyBase
{
	[NonSerialized]
	public static int legArmourCounter;

	public GameObject gunMaster;

	public MonoBehaviour turretLook;

	public GameObject BackToLevelDoor;

	public GameObject BackToLevelDoorSlide;

	public GameObject SpiderColliderObject;

	public GameObject LegCollider01;

	public GameObject LegCollider02;

	public GameObject LegCollider03;

	public GameObject LegCollider04;

	public GameObject Player;

	private MaskValue bossMaskValue = MaskValue.FB_SPIDER_BOSS_KILLED;

	public override void Awake()
	{
		// Static and reset on each Awake, so the mech that woke last sets it to 4 for all
		// instances.
		legArmourCounter = 4;
		turretLook = (Turret_script_bossMech)gameObject.GetComponent(typeof(Turret_script_bossMech));
	}

	public override void OnTriggerEnter(Collider hit)
	{
		if (legArmourCounter != 0)
		{
			return;
		}
		OnTriggerEnterBase(hit);
	}

	public override void ExplodeEnemy()
	{
		if (gunMaster != null)
		{
			gunMaster.SetActive(false);
		}
		if (turretLook != null)
		{
			turretLook.SendMessage("ExplodeTurret", SendMessageOptions.DontRequireReceiver);
		}
		GameObject gameObject = base.gameObject;
		gameObject.SendMessageUpwards("StopAgent", SendMessageOptions.DontRequireReceiver);
		// Walks from this object up through its parents and disables only the first NJGMapItem
		// found; the parent check below ends the loop at the root before the step would read a
		// missing parent.
		for (GameObject gameObject2 = gameObject; gameObject2 != null; gameObject2 = gameObject2.transform.parent.gameObject)
		{
			NJGMapItem nJGMapItem = gameObject2.GetComponent(typeof(NJGMapItem)) as NJGMapItem;
			if (nJGMapItem != null)
			{
				nJGMapItem.enabled = false;
				break;
			}
			if (gameObject2.transform.parent == null)
			{
				break;
			}
		}
		global::EVDEFEN.MyGame.AchievementManager.AchievementValueInc("bosses", 1);
		base.ExplodeEnemy();
		BackToLevelDoor.animation.Play("DoorOpen");
		StartCoroutine_Auto(DestroyBackDoorSlide());
		DeActivateSpiderCollider();
		// Fixed bonus of 5 mechanical and 5 electrical scrap, shown in the HUD text and added to
		// scrap scoring.
		int num = 5;
		int num2 = 5;
		if (EnemyBase.inGameNGUI != null)
		{
			EnemyBase.inGameNGUI.ShowHudText(Localizer.Get("disp.bonus", num, num2));
		}
		ScrapScoring.AddMechanical(num);
		ScrapScoring.AddElectrical(num2);
		TGEventProxy.OpenSharing(bossMaskValue);
	}

	public virtual IEnumerator DestroyBackDoorSlide()
	{
		yield return new WaitForSeconds(4f);
		UnityEngine.Object.Destroy(BackToLevelDoorSlide);
	}

	public virtual void DeActivateSpiderCollider()
	{
		LegCollider01.collider.enabled = false;
		LegCollider02.collider.enabled = false;
		LegCollider03.collider.enabled = false;
		LegCollider04.collider.enabled = false;
		SpiderColliderObject.collider.enabled = false;
	}
}
