/*
 * Handles the player's trigger contacts for one level and stages its encounters. The shared base
 * handler sees each trigger first, and only unhandled tags reach the branches here, which switch
 * scene objects on or off, start mech spawns or pick up gear. Start puts the scene in its opening
 * state: effects are hidden, activation colliders are armed and AtLevelEnd is cleared. Most
 * branches also switch off an activation collider field once it has been used. LevelEnd writes
 * static flags that the loading and level-end screens read. ActivateBossMech is a coroutine that
 * spawns one mech per difficulty step, five seconds apart.
 */
using UnityEngine;
using System.Collections;

using System;

using Boo.Lang;

using UnityScript.Lang;


[System.Serializable]
public class Player_Collisions_Level4 : Player_Collisions_Base
{
    /// <summary>
    /// Set only in LevelEnd. Because it is static, it is shared by every instance and keeps its
    /// value across scene loads.
    /// </summary>
    [NonSerialized]
    public static bool playerReachedLevelEnd;
    public GameObject SilentBossMechCollider01;
    public GameObject SilentBossMechCollider02;
    public GameObject TacticalAI;
    public GameObject TacticalAILensFlare;
    public GameObject ParticleSystems;
    public GameObject Tube;
    public GameObject Dome;
    public GameObject DomePlane01;
    public GameObject DomePlane02;
    public GameObject mechPrefab01;
    public GameObject mechPrefab02;
    public GameObject Bot01;
    public GameObject Bot01ActivationCollider;
    public GameObject NavMeshBotActivationCollider;
    public GameObject EnemyNavMesh01;
    public GameObject EnemyNavMesh02;
    public GameObject EnemyNavMesh03;
    public GameObject EnemyNavMesh04;
    public GameObject humanoidBoss;
    public GameObject humanoidBossActivationCollider;
    public GameObject humanoidBossActivationCollider2;
    public GameObject TactileCollider;
    public GameObject BackToLevelBlocker;
    public GameObject CorridorParticles;
    [NonSerialized]
    public static bool Lvl4MenuLoadObjects00 = true;

    public override void Awake()
    {
      base.Awake();
      // Assigned after base.Awake, so this value is the one in place once the base setup has run.
      LevelNumber = 5;
    }

    public override void Start()
    {
      base.Start();
      ParticleSystems.SetActive(false);
      TacticalAILensFlare.SetActive(false);
      // Another class's static flag is cleared here, because statics survive scene reloads and
      // would otherwise keep a previous run's value.
      ObjectActivationTurret03.playerReachedLevelEnd = false;
      SilentBossMechCollider01.SetActive(true);
      SilentBossMechCollider02.SetActive(true);
      Bot01ActivationCollider.SetActive(true);
      // AtLevelEnd gates the LoadTacticalAI and LoadBoss branches below.
      AtLevelEnd = false;
    }

    public override void OnTriggerEnter(Collider collisionInfo)
    {
      // When the base handler reports the trigger as consumed, none of the level-specific tags are
      // checked.
      if (OnTriggerEnterBase(collisionInfo)) return;
      if (collisionInfo.gameObject.tag == "LoadBossMech01")
      {
        // The suffix "01" limits the spawn points to objects tagged SilentMech01.
        StartCoroutine(ActivateBossMech("01", mechPrefab01));
        SilentBossMechCollider01.SetActive(false);
      }
      else if (collisionInfo.gameObject.tag == "LoadNavMeshAgents01")
      {
        EnemyNavMesh01.SetActive(true);
        EnemyNavMesh02.SetActive(true);
        EnemyNavMesh03.SetActive(true);
        EnemyNavMesh04.SetActive(true);
        NavMeshBotActivationCollider.SetActive(false);
      }
      else if (collisionInfo.gameObject.tag == "LoadBossMech02")
      {
        StartCoroutine(ActivateBossMech("02", mechPrefab02));
        SilentBossMechCollider02.SetActive(false);
      }
      else if (collisionInfo.gameObject.tag == "ActivatBoss01")
      {
        Bot01.SetActive(true);
        Bot01ActivationCollider.SetActive(false);
      }
      else if (collisionInfo.gameObject.tag == "LoadTacticalAI" && !AtLevelEnd)
      {
        TacticalAILensFlare.SetActive(true);
        TacticalAI.SetActive(true);
        ParticleSystems.SetActive(true);
        Tube.SetActive(true);
        Dome.SetActive(true);
        DomePlane01.SetActive(true);
        DomePlane02.SetActive(true);
        TactileCollider.SetActive(false);
      }
      else if (collisionInfo.gameObject.tag == "LoadBoss" && !AtLevelEnd)
      {
        humanoidBoss.SetActive(true);
        humanoidBossActivationCollider.SetActive(false);
        humanoidBossActivationCollider2.SetActive(false);
        BackToLevelBlocker.SetActive(true);
        CorridorParticles.SetActive(false);
        // Unity's overloaded == also treats destroyed objects as null, so these guards skip
        // navmesh objects that are already gone.
        if (EnemyNavMesh01 != null) EnemyNavMesh01.SetActive(false);
        if (EnemyNavMesh02 != null) EnemyNavMesh02.SetActive(false);
        if (EnemyNavMesh03 != null) EnemyNavMesh03.SetActive(false);
        if (EnemyNavMesh04 != null) EnemyNavMesh04.SetActive(false);

        if (GameModel.GetInstance().UseFpsMode())
        {
          Mech01Helper.SetNormalMode(this);
        }

      }
      else if (collisionInfo.gameObject.tag == "CoreD")
      {
        PickUpGear(collisionInfo);
      }
      else
        TriggerNotHandled(collisionInfo);
    }

    override protected void LevelEnd()
    {
      // Exactly one Passed flag is set true and the others are cleared, so a result left in these
      // statics by an earlier level cannot show.
      LoadingScreen.showGUI = true;
      ObjectActivationSilentBossMech1.BossMechActive = false;
      playerReachedLevelEnd = true;
      LevelEndScreen.TrainingLevelPassed = false;
      LevelEndScreen.Level01Passed = false;
      LevelEndScreen.Level02Passed = false;
      LevelEndScreen.Level03Passed = false;
      LevelEndScreen.Level04Passed = true;
      LevelEndScreen.Level05Passed = false;
      LevelEndScreen.showGUI = true;
    }

    public override IEnumerator ActivateBossMech(string colliderNumber, GameObject mechPrefab)
    {
      // Runs once per difficulty step. For example, difficulty 3 spawns at 0, 5 and 10 seconds,
      // and a difficulty of 0 or less spawns nothing.
      for (int i = 1; i <= GameModel.GetInstance().GetDifficultyLevel(); i++)
      {
        GameObject[] botActivation;
        int randomBot;
        GameObject newBot;

        // The search is repeated on each pass because FindGameObjectsWithTag returns only active
        // objects. A placeholder deactivated on an earlier pass is therefore never picked again.
        botActivation = GameObject.FindGameObjectsWithTag("SilentMech" + colliderNumber);
        if (botActivation.Length > 0)
        {
          // Both arguments are ints, so the int overload is used, with an exclusive maximum. With
          // 4 placeholders the index is 0 to 3, and FloorToInt leaves it unchanged.
          randomBot = Mathf.FloorToInt(UnityEngine.Random.Range(0, botActivation.Length));
          botActivation[randomBot].SetActive(false);
          // The new mech takes the chosen placeholder's position and rotation.
          newBot = (GameObject)GameObject.Instantiate(mechPrefab, botActivation[randomBot].transform.position, botActivation[randomBot].transform.rotation);
          newBot.SetActive(true);
        }
        // The wait also happens after the last spawn and on passes where no placeholder was found.
        yield return new WaitForSeconds(5);
      }
    }

}
