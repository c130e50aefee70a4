/*
 * Runs the level-start story screen on top of StoryGUIlvl0, whose OnGUI calls OnGUIChildFirstTime
 * on the first visible frame and OnButtonOk when the done button or face button A1 is pressed. On
 * confirm it takes one of three paths: on difficulty 1 with the strafing tutorial it resumes play
 * at once; on difficulty 1 with the new tutorial it runs CloseTutorial, which plays a cinematic
 * and then StartNewTutorial; otherwise it plays a cinematic and then ContinueLevel. Both delayed
 * steps are scheduled with Invoke by method name after timerDelay seconds, so renaming those
 * methods silently breaks them.
 */
using UnityEngine;

[System.Serializable]public class StoryGUIPlayingStart : StoryGUIlvl0    {
	
	public bool showTexts = true;
	public GameObject KillZoneTexts;
	public GameObject TurretActivationSoundEmpty;
	
	
	public GameObject playerCamera;
	public GameObject cinematicCamera;
	
	
	public AudioClip ActivationSound;
	
	/// <summary>
	/// Seconds the cinematic camera stays active before Invoke calls ContinueLevel or
	/// StartNewTutorial; with the default of 9 the player camera returns 9 scaled seconds after
	/// confirming.
	/// </summary>
	public float timerDelay = 9;
	
	/// <summary>
	/// Clears the turret flags so the turret stays inactive while the story screen is up; the base
	/// class has already hidden the HUD and sent the pause message before calling this.
	/// </summary>
	override public void OnGUIChildFirstTime() {
		ObjectActivationTurret01.Turret01Active    = false;
		ObjectActivationTurret01.TurretTimerActivated = false;
		
		TurretShooting.TurretSootinTimerStarted = false;
		
		if (A.Log) Debug.Log("*");
		if (A.Log) Debug.LogWarning("StoryGUIPlayingStart - OnGUIChildFirstTime for "+this.gameObject.FullName()+" MA.QuickGuide01On="+MA.QuickGuide01On+" ShowStrafingTutorial="+GameModel.GetInstance().ShowStrafingTutorial+
				                              " ShowNewTutorial="+Melrotor.GameData.INSTANCE.ShowNewTutorial+
				                              " Turret01Active="+ObjectActivationTurret01.Turret01Active+" TurretTimerActivated="+ObjectActivationTurret01.TurretTimerActivated);
	}
	
	override public void OnButtonOk() {
		if (A.Log) Debug.Log("*");
		if (A.Log) Debug.LogWarning("StoryGUIPlayingStart - Button OK for "+this.gameObject.FullName()+" MA.QuickGuide01On="+MA.QuickGuide01On+" ShowStrafingTutorial="+GameModel.GetInstance().ShowStrafingTutorial+
				                            " ShowNewTutorial="+Melrotor.GameData.INSTANCE.ShowNewTutorial+
				                            " Turret01Active="+ObjectActivationTurret01.Turret01Active+" TurretTimerActivated="+ObjectActivationTurret01.TurretTimerActivated+
				                            " DifficultyLevel="+GameModel.GetInstance().GetDifficultyLevel());
		
		// The strafing tutorial takes priority: the new-tutorial branch is reached only on
		// difficulty 1 when ShowStrafingTutorial is false.
		if (GameModel.GetInstance().GetDifficultyLevel() == 1 && GameModel.GetInstance().ShowStrafingTutorial)
		{
			TGEventProxy.HideNGUI(this);
			ObjectActivation.SendResumeMessage();
			
			// The base class hid the joysticks on the first frame if they were visible, so they
			// are brought back here for the tutorial.
			if (!JoystickProxy.AreJoysticksVisible())
				JoystickProxy.ShowJoysticks(this);
		}
		else if (GameModel.GetInstance().GetDifficultyLevel() == 1 && Melrotor.GameData.INSTANCE.ShowNewTutorial)
			CloseTutorial();
		else
		{
			// Swaps to the cinematic view; ContinueLevel undoes each step in reverse, including
			// returning to FPS mode if UseFpsMode is true.
			playerCamera.SetActive(false);
			
			if (GameModel.GetInstance().UseFpsMode())
				Mech01Helper.SetNormalMode(this);
			
			Mech01Helper.StartCinematic(this);
			
			cinematicCamera.SetActive(true);
			
			TGEventProxy.HideNGUI(this);
			
			// ContinueLevel runs after timerDelay and sends ResumeLevel to end the pause started
			// by the base class.
			Invoke("ContinueLevel", timerDelay);
			
			
			ObjectActivationTurret01.Turret01Active    = true;
			ExplodeTurrent01.TurrentAlive        = true;
			
			TurretShooting.TurretSootinAction = false;
			TurretShooting.TurretSootinTimerStarted = true;
			
			TurretActivationSoundEmpty.SetActive(true);
		}

		
		// Everything from here on runs after all three branches, so the HUD flags and turret state
		// are set the same way whichever path was taken.
		LevelPracticeDoorCrash.DoorOpen = false;

		MenuButtonPlayingLevels.showMenuButton = true;
		HealthBarGUI.showHealthBar = true;
		AmmoAmountCounting.showAmmoBar = true;
		LoadingScreen.showGUI = false;
		
		
		LevelPracticeDoorCrash.DoorOpen = false;
		
		ObjectActivationTurret01.Turret01Active    = true;
		ExplodeTurrent01.TurrentAlive        = true;
		ObjectActivationTurret01.TurretTimerActivated = false;
		
		TurretShooting.TurretSootinAction = false;
		
		TurretShooting.TurretSootinTimerStarted = true;
		ExplodeTurrent01.TurrentAlive        = true;
		
		TacticalAI.SetActive(false);
		
		InGameUI.showGUI = true;
		
		// Disabling the component stops Unity from calling OnGUI; the base class also sets showGUI
		// false once this method returns.
		showTexts = false;
		enabled = false;
		
	}
	/// <summary>
	/// Clears the tutorial flags, plays the beep and activation sound, removes the kill-zone texts,
	/// switches to the cinematic camera with joysticks and NGUI hidden, pauses objects, and
	/// schedules StartNewTutorial after timerDelay seconds.
	/// </summary>
	public virtual void CloseTutorial()
	{
		if (A.Log) Debug.LogWarning("StoryGUIPlayingStart - CloseTutorial");
			
		GameModel.GetInstance().SetStrafingTutorial(false);
		MA.QuickGuide01On = false;
		MA.QuickGuide02On = false;
		Melrotor.GameData.INSTANCE.ShowNewTutorial = true;
		
		MusicManager.PlayOneShot(audio, beep);
		
		Destroy(KillZoneTexts);
		
		MusicManager.PlayOneShot(audio, ActivationSound);
		
		
		TurretActivationSoundEmpty.SetActive(true);
		
		playerCamera.SetActive(false);
		
		if (GameModel.GetInstance().UseFpsMode())
			Mech01Helper.SetNormalMode(this);
		
		Mech01Helper.StartCinematic(this);
		
		cinematicCamera.SetActive(true);
		
		JoystickProxy.HideJoysticks(this);
		
		TGEventProxy.HideNGUI(this);
	
		ObjectActivation.SendPauseMessage();
		
		Invoke("StartNewTutorial", timerDelay);
	}
	/// <summary>
	/// Reverses the camera switch from CloseTutorial and shows NGUI again, leaving the tutorial in
	/// control.
	/// </summary>
	public virtual void StartNewTutorial()
	{
		if (A.Log) Debug.LogWarning("StoryGUIPlayingStart - StartNewTutorial");
		
		Mech01Helper.StopCinematic(this);
		
		cinematicCamera.SetActive(false);
		
		if (GameModel.GetInstance().UseFpsMode())
			Mech01Helper.SetFpsMode(this);
		
		playerCamera.SetActive(true);
		
		
		TGEventProxy.ShowNGUI(this);
		
	}
	/// <summary>
	/// If proxyComponent is null, only an error is logged and no ResumeLevel message is sent;
	/// DontRequireReceiver avoids an error when the object has no ResumeLevel handler.
	/// </summary>
	public virtual void ContinueLevel()
	{
		Mech01Helper.StopCinematic(this);
		
		cinematicCamera.SetActive(false);
		
		if (GameModel.GetInstance().UseFpsMode())
			Mech01Helper.SetFpsMode(this);
		
		playerCamera.SetActive(true);
		
		if (A.Log) Debug.LogWarning("StoryGUIPlayingStart - ContinueLevel");
		
		if (Melrotor.GameData.INSTANCE.proxyComponent != null)
			Melrotor.GameData.INSTANCE.proxyComponent.gameObject.SendMessage("ResumeLevel", SendMessageOptions.DontRequireReceiver);
		else
			Debug.LogError("Unable to Continue level after cinematic because GameData.INSTANCE.proxyComponent is NULL");
	}
	
}
