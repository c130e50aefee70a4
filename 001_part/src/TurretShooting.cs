/*
 * Fires bullets along the turret's forward axis, with a speed and fire rate taken from difficulty
 * tables chosen by BotWeapon. Shooting waits on shared statics. Once TurretSootinTimerStarted is
 * set elsewhere, this instance's timer counts to 10 seconds and sets TurretSootinAction for all
 * turrets. Each shot also needs ExplodeTurrent01.TurrentAlive and a ray that hits the Player.
 * OnNitrogenBlastHitRange freezes the turret: it broadcasts OnPauseGame, counts FreezeTimer down,
 * and broadcasts OnResumeGame once the timer falls below zero.
 */
using UnityEngine;

using System;

using Boo.Lang;

using UnityScript.Lang;

[System.Serializable]
public class TurretShooting : MonoBehaviour
{
    /// <summary>
    /// These statics are shared by every turret, and each instance's Start clears
    /// TurretSootinAction.
    /// </summary>
    public static bool TurretSootinAction;
    public static bool TurretSootinTimerStarted;

    public int BotWeapon;
    public AudioClip EnemySootSound;
    public Rigidbody EnemybulletObject;
    public float FreezeTimer;
    private float EnemyshootForce;
    private float fireRate = 0.5F;
    private float nextFire;
    public bool paused;
    public float timer;

    public virtual void OnPauseGame()
    {
      paused = true;
    }


    public virtual void OnResumeGame()
    {
      paused = false;
    }


    public virtual void Start()
    {
      paused = false;
      TurretSootinAction = false;
      timer = 0;

    }


    public virtual void Awake()
    {
      switch (BotWeapon)
      {
        case 1:
          // Tables are indexed by difficulty minus one, so difficulty 1 reads element 0. A
          // BotWeapon value with no case keeps a shoot force of 0 and a fire rate of 0.5.
          EnemyshootForce = (float)EVDEFEN.GameConstants.ShootForces1[GameModel.GetInstance().GetDifficultyLevel() - 1];
          fireRate = (float)EVDEFEN.GameConstants.FireRates1[GameModel.GetInstance().GetDifficultyLevel() - 1];
          break;

        case 2:
          EnemyshootForce = (float)EVDEFEN.GameConstants.ShootForces2[GameModel.GetInstance().GetDifficultyLevel() - 1];
          fireRate = (float)EVDEFEN.GameConstants.FireRates2[GameModel.GetInstance().GetDifficultyLevel() - 1];
          break;

        case 3:
          EnemyshootForce = (float)EVDEFEN.GameConstants.ShootForces3[GameModel.GetInstance().GetDifficultyLevel() - 1];
          fireRate = (float)EVDEFEN.GameConstants.FireRates3[GameModel.GetInstance().GetDifficultyLevel() - 1];
          break;

        case 4:
          EnemyshootForce = (float)EVDEFEN.GameConstants.ShootForces4[GameModel.GetInstance().GetDifficultyLevel() - 1];
          fireRate = (float)EVDEFEN.GameConstants.FireRates4[GameModel.GetInstance().GetDifficultyLevel() - 1];
          break;

        case 5:
          EnemyshootForce = (float)EVDEFEN.GameConstants.ShootForces5[GameModel.GetInstance().GetDifficultyLevel() - 1];
          fireRate = (float)EVDEFEN.GameConstants.FireRates5[GameModel.GetInstance().GetDifficultyLevel() - 1];
          break;

        case 9:
          EnemyshootForce = (float)EVDEFEN.GameConstants.ShootForces9[GameModel.GetInstance().GetDifficultyLevel() - 1];
          fireRate = (float)EVDEFEN.GameConstants.FireRates9[GameModel.GetInstance().GetDifficultyLevel() - 1];
          break;

        case 10:
          EnemyshootForce = (float)EVDEFEN.GameConstants.ShootForces10[GameModel.GetInstance().GetDifficultyLevel() - 1];
          fireRate = (float)EVDEFEN.GameConstants.FireRates10[GameModel.GetInstance().GetDifficultyLevel() - 1];
          break;
      }

    }


    public virtual void Update()
    {
      if (Melrotor.GameData.INSTANCE.ShowNewTutorial)
      {
        return;
      }

      if (TurretSootinTimerStarted)
      {
        timer += Time.deltaTime;
        // The timer keeps accumulating, so once it reaches 10 the flag is set again on every
        // frame.
        if (timer >= 10)
          TurretSootinAction = true;
      }



      // When the turret is paused and not frozen, nothing runs. When it is frozen, the countdown
      // runs; otherwise it tries to shoot.
      if (!paused || FreezeTimer > 0)
        if (FreezeTimer <= 0)
        {
          if (TurretSootinAction == true && ExplodeTurrent01.TurrentAlive == true)
          {
            RaycastHit hit = default(RaycastHit);
            Vector3 fwd = transform.TransformDirection(Vector3.forward);
            if (Physics.Raycast(transform.position, transform.forward, out hit, 800) && hit.collider.gameObject.tag == "Player")
              if (Time.time > nextFire && !HealthAmountCounting.GameOver)
              {
                MusicManager.PlayOneShot(this.audio, EnemySootSound);
                Rigidbody bulletInstance = (Rigidbody)Instantiate(EnemybulletObject, transform.position, transform.rotation);
                // The bullet's velocity is EnemyshootForce along the turret's forward direction,
                // in world space.
                bulletInstance.rigidbody.velocity = transform.TransformDirection(new Vector3(0, 0, EnemyshootForce));
                // For example, a shot at time 4.0 with a fire rate of 0.5 allows the next shot
                // only after 4.5.
                nextFire = Time.time + fireRate;
              }
          }
        }
        else
        {
          FreezeTimer -= Time.deltaTime;
          if (FreezeTimer < 0)
            gameObject.BroadcastMessage("OnResumeGame", SendMessageOptions.DontRequireReceiver);
        }
    }


    public virtual void OnNitrogenBlastHitRange(float freezeTime)
    {
      // BroadcastMessage also reaches this component, so its own OnPauseGame sets paused, and the
      // frozen branch in Update takes over.
      gameObject.BroadcastMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
      FreezeTimer = freezeTime;

    }


}
