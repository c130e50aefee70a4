/*
 * Level 6 overrides of the StoryGUIlvl0 hooks. The first-time hook shows a floor object while the
 * briefing is up. The OK hook hides that floor again, restores the HUD and input, plays a beep,
 * hides the tactical AI and requests loading of the transition pipe floor.
 */
using System;
using UnityEngine;

[Serializable]
public class StoryGUIlvl6 : StoryGUIlvl0
{
    public GameObject TransformFloor;

    public override void OnGUIChildFirstTime()
    {
        // Shown only while the briefing is open; it is turned off again when OK is pressed.
        this.TransformFloor.SetActive(true);
    }

    public override void OnButtonOk()
    {
        if (!JoystickProxy.AreJoysticksVisible())
        {
            JoystickProxy.ShowJoysticks(this);
        }
        ObjectActivation.SendResumeMessage();
        TGEventProxy.ShowNGUI(this);
        this.TransformFloor.SetActive(false);
        LoadingScreen.showGUI = false;
        // The beep field comes from the base class and plays through this object's AudioSource.
        MusicManager.PlayOneShot(this.audio, this.beep);
        LoadingScreenGoToLevel.showGUI = false;
        MenuButtonPlayingLevels.showMenuButton = true;
        HealthBarGUI.showHealthBar = true;
        AmmoAmountCounting.showAmmoBar = true;
        StoryGUIlvl0.showGUI = false;
        this.TacticalAI.SetActive(false);
        ObjectActivationLevel06EnvFloor objectActivationLevel06EnvFloor = (ObjectActivationLevel06EnvFloor)this.gameObject.GetComponent(typeof(ObjectActivationLevel06EnvFloor));
        // Sets a static flag on the type, so it holds no matter which instance reads it.
        ObjectActivationLevel06EnvFloor.LoadObjectsTransitionPipeFloor = true;
        InGameUI.showGUI = true;
        TGEventProxy.ShowNGUI(this);
        this.enabled = false;
    }
}
