/*
 * Drives one level's scripted encounters from the player's triggers. After the base handler, each
 * tag switches on a group of boss mechs, their navmesh agents or effects, and most switch off the
 * bot collider that fired them. Update casts a forward ray to show a localized hint when a
 * Door-tagged object is within 80 units, and repeats the hint no sooner than three seconds later.
 * LevelEnd destroys the boss objects, clears static state that other classes read, and marks level
 * 5 passed for the end screen.
 */
using UnityEngine;

using System;

using Boo.Lang;

using UnityScript.Lang;

[System.Serializable]
public class Player_Collisions_Level5 : Player_Collisions_Base
{
    [NonSerialized]
    public static bool DifficultyLevelIncreased;
    public GameObject BossMechBot01;
    public GameObject BossMechBot02;
    public GameObject BossMechBot03;
    public GameObject BossMechBot04;
    public GameObject BossMechBot01NavMeshAgent;
    public GameObject BossMechBot02NavMeshAgent;
    public GameObject BossMechBot03NavMeshAgent;
    public GameObject BossMechBot04NavMeshAgent;
    public GameObject BossMechBot05NavMeshAgent;
    public GameObject BossMechBot06NavMeshAgent;
    public GameObject BossMechBot07NavMeshAgent;
    public GameObject BossMechBot08NavMeshAgent;
    public GameObject BossMechBot09NavMeshAgent;
    public GameObject BotCollider1;
    public GameObject BotCollider2;
    public GameObject BotCollider3;
    public GameObject RotateTextureMech;
    public GameObject RotateTextureBot;
    public GameObject TeleportParticles;
    public GameObject FinalBossChild01;
    public GameObject FinalBossChild02;
    public GameObject FinalBossChild03;
    public GameObject FinalBoss;
    public GameObject Dome;
    public GameObject TeleportTube;
    /// <summary>
    /// The earliest Time.time at which the door ray is cast again. It starts at 0, so checking
    /// begins on the first frame.
    /// </summary>
    float nextTime;
    RaycastHit hit;
    [NonSerialized]
    public static bool Lvl5MenuLoadObjects00 = true;


    public override void Awake()
    {
      base.Awake();
      LevelNumber = 6;
    }

    public override void Update()
    {
      // The throttle only moves forward when a hint is shown, so while no door is in view the ray
      // is cast every frame.
      if (!(Time.time <= nextTime))
      {
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        if ((Physics.Raycast(transform.position, fwd, out hit, 80) && hit.collider.gameObject.tag == "Door"))
          if (inGameNGUI!=null)
          {
            inGameNGUI.ShowHudText(Localizer.Get("disp.an"));
            nextTime = Time.time + 3f;
          }
      }
    }


    public override void OnTriggerEnter(Collider collisionInfo)
    {
      if (OnTriggerEnterBase(collisionInfo)) return;
      if (collisionInfo.gameObject.tag == "TeleporterFrom")
      {
        NodeTexts.showGUI = false;
        Dome.SetActive(true);
        Camera currentCamera = Mech01Helper.GetCurrentCamera();
        // Raising the far clip plane lets geometry up to 4500 units away render after this
        // trigger.
        if (currentCamera!=null) currentCamera.farClipPlane = 4500;
        FinalBoss.SetActive(true);
      }
      else if (collisionInfo.gameObject.tag == "UnLoadHiddenObjects")
        TeleportTube.SetActive(false);
      else if (collisionInfo.gameObject.tag == "LoadMech01")
      {
        BossMechBot02.SetActive(true);
        BossMechBot01NavMeshAgent.SetActive(true);
        BossMechBot02NavMeshAgent.SetActive(true);
        BotCollider1.SetActive(false);
        RotateTextureMech.SetActive(true);
      }
      else if (collisionInfo.gameObject.tag == "LoadMech02")
      {
        BossMechBot03.SetActive(true);
        BossMechBot03NavMeshAgent.SetActive(true);
        BossMechBot04NavMeshAgent.SetActive(true);
        BotCollider2.SetActive(false);
      }
      else if (collisionInfo.gameObject.tag == "LoadMech03")
      {
        BossMechBot04.SetActive(true);
        TeleportParticles.SetActive(true);
        BossMechBot05NavMeshAgent.SetActive(true);
        BossMechBot06NavMeshAgent.SetActive(true);
        BossMechBot07NavMeshAgent.SetActive(true);
        BossMechBot08NavMeshAgent.SetActive(true);
        BossMechBot09NavMeshAgent.SetActive(true);
        BotCollider3.SetActive(false);
      }
      else if (collisionInfo.gameObject.tag == "SilentMech03")
        RotateTextureBot.SetActive(true);
      else if (collisionInfo.gameObject.tag == "MPx3")
        PickUpGear(collisionInfo);
      else
        TriggerNotHandled(collisionInfo);
    }

    override protected void LevelEnd()
    {
      // Destroy is deferred to the end of the frame, so these objects still exist while the
      // statics below are reset.
      Destroy(BossMechBot01);
      Destroy(BossMechBot02);
      Destroy(BossMechBot03);
      Destroy(BossMechBot04);
      Destroy(FinalBossChild01);
      Destroy(FinalBossChild02);
      Destroy(FinalBossChild03);
      Destroy(FinalBoss);
      // The shared GameModel singleton's node blast count is cleared here, so it does not carry
      // past this level.
      GameModel.GetInstance().NodeBlastAmount = 0;
      ActivateFinalBoss.finalBossActive = false;
      ObjectActivationBossMechChilds.LoadBossMechChilds = false;

      LevelEndScreen.showGUI = true;
      LevelEndScreen.TrainingLevelPassed = false;
      LevelEndScreen.Level01Passed = false;
      LevelEndScreen.Level02Passed = false;
      LevelEndScreen.Level03Passed = false;
      LevelEndScreen.Level04Passed = false;
      LevelEndScreen.Level05Passed = true;
      LevelEndScreen.showGUI = true;
    }

}
