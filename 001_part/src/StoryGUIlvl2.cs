/*
 * Level 2 overrides of the StoryGUIlvl0 hooks. The first-time hook requests loading of the level's
 * objects. The OK hook restores the HUD and input, re-arms detonator 2 and the generator
 * detonator, activates the first enemy mech and hides the inherited TacticalAI object.
 */
using System;
using UnityEngine;

[Serializable]
public class StoryGUIlvl2 : StoryGUIlvl0
{
    public GameObject FirstEnemyMech;

    public override void OnGUIChildFirstTime()
    {
        ObjectActivation2.lvl2LoadObjects00 = true;
    }

    public override void OnButtonOk()
    {
        if (!JoystickProxy.AreJoysticksVisible())
        {
            JoystickProxy.ShowJoysticks(this);
        }
        ObjectActivation.SendResumeMessage();
        TGEventProxy.ShowNGUI(this);
        DetonatorInstantiation2.Detonator02Possible = true;
        // Clears the blast flags of both detonators so each can fire again in this level.
        DetonatorInstantiation2.beenBlasted2 = false;
        DetonatorInstantiation2.enemyBeenBlasted2 = false;
        GeneratorDetonatorInstantiation.beenBlasted = false;
        GeneratorDetonatorInstantiation.enemyBeenBlasted = false;
        MenuButtonPlayingLevels.showMenuButton = true;
        HealthBarGUI.showHealthBar = true;
        AmmoAmountCounting.showAmmoBar = true;
        LoadingScreen.showGUI = false;
        Turret_script_mechs.TurrentAlive = true;
        // The enemy stays inactive until the briefing is confirmed.
        this.FirstEnemyMech.SetActive(true);
        InGameUI.showGUI = true;
        this.TacticalAI.SetActive(false);
        TGEventProxy.ShowNGUI(this);
        this.enabled = false;
    }
}
