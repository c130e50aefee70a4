/*
 * Handles the training level's player triggers and its door hint. Update throttles a 120-unit
 * forward ray and shows a localized hint at a Door while ExplodeTurrent01.TurretExploded is false.
 * OnTriggerEnter starts a mech spawn, or opens the door once ExplodeTurrent01.TurrentAlive is
 * false. LevelEnd marks training passed and restores the static turret and door flags, so a replay
 * starts from the same state.
 */
using UnityEngine;

using System;

using Boo.Lang;

using UnityScript.Lang;

[System.Serializable]
public class Player_Collisions_Practice : Player_Collisions_Base
{
    [NonSerialized]
    public static bool CheckPoint00 = true;
    public GameObject SilentMechCollider01;
    public GameObject mechPrefab01;
    public AudioClip DoorOpenSound;
    public GameObject DoorSoundActivatonCollider;
    public GameObject DoorInfoPlate;
    public bool ShowSkillLevel1Text = true;
    public bool ShowSkillLevel2Text = true;
    float nextTime;
    RaycastHit hit;

    public override void Awake()
    {
      base.Awake();
      LevelNumber = 1;
    }

    public override void Update()
    {
      if (!(Time.time <= nextTime))
      {
        if (Physics.Raycast(this.transform.position, transform.forward, out hit, 120) && hit.collider.gameObject.tag == "Door")
          if (inGameNGUI!=null && !ExplodeTurrent01.TurretExploded)
          {
            inGameNGUI.ShowHudText(Localizer.Get("disp.this"));
            nextTime = Time.time + 3f;
          }
      }
    }


    public override void OnTriggerEnter(Collider collisionInfo)
    {
      if (OnTriggerEnterBase(collisionInfo)) return;

      if (collisionInfo.gameObject.tag == "LoadMech01")
      {
        StartCoroutine(ActivateMech("01", mechPrefab01, SilentMechCollider01));
      }
      else if (collisionInfo.gameObject.tag == "SoundColliderDoor")
      {
        // While the turret is alive nothing happens, and the collider stays in place, so entering
        // it again after the turret dies still opens the door.
        if (!ExplodeTurrent01.TurrentAlive)
        {
          MusicManager.PlayOneShot(this.audio, DoorOpenSound);
          LevelPracticeDoorCrash.DoorOpen = true;
          // Destroying the activation collider makes the sound and the door opening happen only
          // once.
          Destroy(DoorSoundActivatonCollider);
          DoorInfoPlate.SetActive(false);
        }
      }
      else
        TriggerNotHandled(collisionInfo);
    }

    override protected void LevelEnd()
    {
      LevelEndScreen.TrainingLevelPassed = true;
      LevelEndScreen.Level01Passed = false;
      LevelEndScreen.Level02Passed = false;
      LevelEndScreen.Level03Passed = false;
      LevelEndScreen.Level04Passed = false;
      LevelEndScreen.Level05Passed = false;
      LevelEndScreen.showGUI = true;

      ObjectActivationTurret01.Turret01Active = false;
      ObjectActivationTurret01.TurretTimerActivated = false;
      ObjectActivationTurret01.playerReachedLevelEnd = true;
      ExplodeTurrent01.TurrentAlive = true;
      LevelPracticeDoorCrash.DoorOpen = false;
     // SendMessage reaches the components on this object. DontRequireReceiver avoids an error when
     // none of them defines OnPauseGame.
     gameObject.SendMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
    }

}
