/*
 * Level 4 overrides of the StoryGUIlvl0 hooks. The first-time hook does nothing. The OK hook
 * restores the HUD and input, re-arms detonators 6 to 8 and turret 3, clears the level-end flag,
 * hides the tactical AI and the boss object, and closes the base class's screen.
 */
using System;
using UnityEngine;

[Serializable]
public class StoryGUIlvl4 : StoryGUIlvl0
{
    public override void OnGUIChildFirstTime()
    {
    }

    public override void OnButtonOk()
    {
        if (!JoystickProxy.AreJoysticksVisible())
        {
            JoystickProxy.ShowJoysticks(this);
        }
        ObjectActivation.SendResumeMessage();
        TGEventProxy.ShowNGUI(this);
        // Cleared here so that the level-end screen, which sets it to true, starts from false.
        ObjectActivationTurret03.playerReachedLevelEnd = false;
        // Each detonator has a blasted flag and an enemy-blasted flag; both are cleared before the
        // Possible flags below enable them.
        DetonatorInstantiation6.beenBlasted6 = false;
        DetonatorInstantiation6.enemyBeenBlasted6 = false;
        DetonatorInstantiation7.beenBlasted7 = false;
        DetonatorInstantiation7.enemyBeenBlasted7 = false;
        DetonatorInstantiation8.beenBlasted8 = false;
        DetonatorInstantiation8.enemyBeenBlasted8 = false;
        DetonatorInstantiation6.Detonator06Possible = true;
        DetonatorInstantiation7.Detonator07Possible = true;
        DetonatorInstantiation8.Detonator08Possible = true;
        MenuButtonPlayingLevels.showMenuButton = true;
        HealthBarGUI.showHealthBar = true;
        AmmoAmountCounting.showAmmoBar = true;
        ObjectActivationTurret03.Turret03Active = true;
        ObjectActivationTurret03.TurretTimerActivated = false;
        TurretShooting.TurretSootinTimerStarted = true;
        ExplodeTurrent01.TurrentAlive = true;
        Turret_script_mechs.TurrentAlive = true;
        this.TacticalAI.SetActive(false);
        // Clears the base class's shared flag so its screen stops drawing.
        StoryGUIlvl0.showGUI = false;
        InGameUI.showGUI = true;
        GameObject gameObject = null;
        // GameObject.Find returns only active objects, so the boss must still be active in the
        // scene when this runs.
        gameObject = GameObject.Find("Level_06_Boss");
        gameObject.SetActive(false);
        TGEventProxy.ShowNGUI(this);
        this.enabled = false;
    }
}
