/*
 * Level 3 overrides of the StoryGUIlvl0 hooks. The first-time hook keeps turret 2 and its timer
 * off while the briefing shows. The OK hook restores the HUD and input, activates turret 2 with
 * its shooting timer, plays an activation sound and hides the tactical AI.
 */
using System;
using UnityEngine;

[Serializable]
public class StoryGUIlvl3 : StoryGUIlvl0
{
    public AudioClip TurretActivationSound;

    public GameObject TacticalAi;

    public override void OnGUIChildFirstTime()
    {
        // Both flags are cleared here so turret 2 cannot act before OK is pressed.
        ObjectActivationTurret02.Turret02Active = false;
        ObjectActivationTurret02.TurretTimerActivated = false;
    }

    public override void OnButtonOk()
    {
        if (!JoystickProxy.AreJoysticksVisible())
        {
            JoystickProxy.ShowJoysticks(this);
        }
        ObjectActivation.SendResumeMessage();
        TGEventProxy.ShowNGUI(this);
        TurretShooting.TurretSootinAction = false;
        ObjectActivationTurret02.Turret02Active = true;
        ExplodeTurrent01.TurrentAlive = true;
        ObjectActivationTurret02.playerReachedLevel03End = false;
        // Plays through this object's AudioSource, so that component must exist for the sound to
        // be heard.
        MusicManager.PlayOneShot(this.audio, this.TurretActivationSound);
        MenuButtonPlayingLevels.showMenuButton = true;
        HealthBarGUI.showHealthBar = true;
        AmmoAmountCounting.showAmmoBar = true;
        ObjectActivationTurret02.Turret02Active = true;
        // The activation timer is reset while the shooting timer is marked started.
        ObjectActivationTurret02.TurretTimerActivated = false;
        TurretShooting.TurretSootinTimerStarted = true;
        ExplodeTurrent01.TurrentAlive = true;
        InGameUI.showGUI = true;
        Turret_script_mechs.TurrentAlive = true;
        this.TacticalAi.SetActive(false);
        TGEventProxy.ShowNGUI(this);
        this.enabled = false;
    }
}
