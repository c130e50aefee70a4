/*
 * Level 1 overrides of the StoryGUIlvl0 hooks: the first-time hook hides the upgrade guide, and
 * the OK hook restores the HUD, joysticks and NGUI, enables detonators and the turret, hides the
 * tactical AI, and activates three enemies. The OK hook also grants a one-time training bonus and
 * turns on player raycasts.
 */
using System;
using UnityEngine;

[Serializable]
public class StoryGUIlvl1 : StoryGUIlvl0
{
    public GameObject TacticalAi;

    public GameObject NavMeshAgent00;

    public GameObject NavMeshAgent02;

    public GameObject NavMeshAgent03;

    public float timerDelay;

    public StoryGUIlvl1()
    {
        // Default delay in seconds.
        this.timerDelay = 9f;
    }

    public override void OnGUIChildFirstTime()
    {
        StoryGUIlvlUpgradeGuide.showGUI = false;
    }

    public override void OnButtonOk()
    {
        bool flag = true;
        // Joysticks are shown only if hidden, so a second call is skipped.
        if (!JoystickProxy.AreJoysticksVisible())
        {
            JoystickProxy.ShowJoysticks(this);
        }
        ObjectActivation.SendResumeMessage();
        TGEventProxy.ShowNGUI(this);
        MenuButtonPlayingLevels.showMenuButton = true;
        HealthBarGUI.showHealthBar = true;
        AmmoAmountCounting.showAmmoBar = true;
        DetonatorInstantiation.DetonatorPossible = true;
        DetonatorInstantiation2.Detonator02Possible = true;
        Turret_script_mechs.TurrentAlive = true;
        LoadingScreen.showGUI = false;
        InGameUI.showGUI = true;
        this.TacticalAi.SetActive(false);
        Player_Collisions_Base.ActivateEnemy(this.NavMeshAgent00);
        Player_Collisions_Base.ActivateEnemy(this.NavMeshAgent02);
        Player_Collisions_Base.ActivateEnemy(this.NavMeshAgent03);
        // Pays one electrical and one mechanical scrap only when training has passed and no bonus
        // has been paid; setting TrainingBonusRecieved keeps it to a single payment.
        if (LevelEndScreen.TrainingLevelPassed == flag && !LevelEndScreen.TrainingBonusRecieved)
        {
            ScrapScoring.AddElectrical(1);
            ScrapScoring.AddMechanical(1);
            LevelEndScreen.TrainingBonusRecieved = true;
        }
        Player_Collisions.raycastOn = true;
        // Disabling the component stops its Unity callbacks, so the OK handling is not repeated.
        this.enabled = false;
    }
}
