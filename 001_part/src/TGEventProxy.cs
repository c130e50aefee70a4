/*
 * Keeps one proxy object alive across scene loads and registers it in GameData.INSTANCE so other
 * code can reach it. It polls SaveGame's dirty flag on a repeating invoke and saves once the
 * pending change is older than saveGameWaitTime. It also saves at once on focus change, on quit
 * and on every frame while time is paused. It runs a timed AI boost that costs sanity, re-checking
 * itself every 0.3 s and updating InGameNGUI's fill sprite. It relays NGUI show, hide and sharing
 * requests to GameData's dispatcher component. Static wrappers route callers to the single
 * Instance, and the remaining methods forward joystick, scrap and gift-code requests.
 */
using UnityEngine;
using Melrotor;

public class TGEventProxy : MonoBehaviour {

	/// <summary>
	/// This is assigned from outside: InGameNGUI.Awake lists this type and writes itself into this
	/// field by reflection.
	/// </summary>
	public                   static InGameNGUI inGameNGUI;          // only for AI_BOOST features
	
	/// <summary>
	/// Holds the first proxy to wake. Later copies destroy themselves in Awake.
	/// </summary>
	private                  static TGEventProxy Instance;

	/// <summary>
	/// The poll period in seconds and the minimum age of a dirty save. For example, dirty at t=100
	/// with checks at 103, 106, 109 and 112: 112 - 100 = 12 &gt; 10, so the save happens at 112.
	/// </summary>
	public float saveCheckInterval = 3F;
	public float saveGameWaitTime = 10F;
	/// <summary>
	/// These copy SaveGame's state on each poll; of them, only deltaTime feeds the save decision.
	/// </summary>
	public bool IsDirty;
	public float DirtyTime;
	public float LastInvokeTime;
	public float deltaTime;
	
	/// <summary>
	/// Both are in Time.time seconds and are reset to 0 whenever the boost ends.
	/// </summary>
	private float aiBoostStarted;
	private float aiBoostEndTime;
	
	////////////////////////////

	public virtual void Awake() {
		if (Instance == null) {
			// The next line dereferences GameData.INSTANCE, so this relies on
			// GameModel.GetInstance() leaving it set.
			if (Melrotor.GameData.INSTANCE == null) GameModel.GetInstance();
			Melrotor.GameData.INSTANCE.proxyParent = this.gameObject;
			Melrotor.GameData.INSTANCE.proxyComponent = this;
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else {
			// A scene loaded again brings a new copy. Destroying it keeps exactly one proxy
			// registered.
			DestroyObject(this.gameObject);
		}
	}
	
	public virtual void Start() {
		// The first poll runs after one interval. The interval is read only here, so changing
		// saveCheckInterval later has no effect.
		InvokeRepeating("SaveGameSaveWatch", saveCheckInterval, saveCheckInterval);
	}
	
	public virtual void OnLevelWasLoaded(int level) {
		// Runs after every scene load to clear the game-over flag and unfreeze time.
		HealthAmountCounting.GameOver = false;
		if (A.Log) Debug.LogWarning("OnLevelWasLoaded: "+Application.loadedLevelName+" timeScale="+Time.timeScale);
		if (Time.timeScale == 0) Time.timeScale = 1F;		// just to be save (e.g. coming from webplayer)    
	}
	
	public virtual void OnApplicationFocus(bool focusStatus) {
		var __this__ = this;
		if (A.Log) Debug.Log("OnApplicationFocus:focusStatus="+focusStatus+", SaveGame.IsDirty="+SaveGame.IsDirty);
		// Joystick state is reset on both focus gain and focus loss.
		JoystickProxy.ResetState();
		
		// Losing or regaining focus saves immediately, whatever the age of the change.
		if (SaveGame.IsDirty)
			__this__.DoSaveGameSave();
	}

	public virtual void OnApplicationQuit() {
		var __this__ = this;
		if (A.Log) Debug.Log("OnApplicationQuit, SaveGame.IsDirty="+SaveGame.IsDirty);
		if (SaveGame.IsDirty)
			__this__.DoSaveGameSave();
	}
	
	public virtual void SaveGameSaveWatch() {
		var __this__ = this;
		__this__.IsDirty = SaveGame.IsDirty;
		__this__.DirtyTime = SaveGame.DirtyTime;
		__this__.LastInvokeTime = Time.time;
		if (SaveGame.IsDirty) {
			// Computed only while dirty, so it keeps its last value otherwise.
			__this__.deltaTime = __this__.LastInvokeTime - SaveGame.DirtyTime;
			if (deltaTime > __this__.saveGameWaitTime)
				__this__.DoSaveGameSave();
		}
	}
	
	private void DoSaveGameSave() {
		this.deltaTime = 0;
		GameModel.SaveGameModel();
	}

	/// <summary>
	/// Invoke timers follow scaled time and stop when timeScale is 0, so this per-frame check keeps
	/// saving while paused.
	/// </summary>
	public virtual void Update() {
		var __this__ = this;
		if (Time.timeScale == 0 && SaveGame.IsDirty)
			__this__.DoSaveGameSave();
	}

	/// <summary>
	/// The dispatcher's parent is activated first. ShowNGUI follows a frame later, and
	/// RequireReceiver logs an error if nothing handles it.
	/// </summary>
	public virtual void _ShowNGUI() {
		MonoBehaviour ngui = Melrotor.GameData.INSTANCE.dispatcherComponent;
		if (A.Log) Debug.Log("ShowNGUI = " + ngui);
		if (ngui != null) {
			GameObject dispatcherParent = Melrotor.GameData.INSTANCE.dispatcherParent;
			dispatcherParent.SetActive(true);
			StartCoroutine(sendShowNGUIMessage(ngui));
		}
		else if (A.Log) Debug.LogWarning("GameData.INSTANCE.dispatcherComponent is NULL");
	}

	public virtual System.Collections.IEnumerator sendShowNGUIMessage(MonoBehaviour dispatcher) {
		yield return null;
		// The message is skipped if the dispatcher's own object is inactive by then.
		if (dispatcher.gameObject.activeSelf) dispatcher.SendMessage("ShowNGUI", SendMessageOptions.RequireReceiver);
	}

	public virtual void _HideNGUI() {
		MonoBehaviour ngui = Melrotor.GameData.INSTANCE.dispatcherComponent;
		if (A.Log) Debug.Log("HideNGUI = " + ngui);
		if (ngui != null) {
			// Hiding happens only when the dispatcher is active: HideNGUI is sent, then the parent
			// is deactivated.
			if (ngui.gameObject.activeSelf) {
				ngui.SendMessage("HideNGUI", SendMessageOptions.RequireReceiver);
				// !!! ngui.gameObject komischerweise bekomme ich inactive-GO und nicht NULL
				GameObject dispatcherParent = Melrotor.GameData.INSTANCE.dispatcherParent;
				dispatcherParent.SetActive(false);
			}
		}
		else if (A.Log) Debug.LogWarning("GameData.INSTANCE.dispatcherComponent is NULL");
	}
	
	public virtual void ShowGunMenu() {
		GunMenuGUI.showGUI = true;
		GunMenuGUI.eventProxy = this;
	}
	
	/// <summary>
	/// The tutorial flag is cleared after resuming, so a second call does nothing.
	/// </summary>
	public virtual void EndTutorial() {
        if (GameData.INSTANCE.ShowNewTutorial)
        {
            ResumeLevel();
            GameData.INSTANCE.ShowNewTutorial = false;
        }
	}
	
	public virtual void ResumeLevel() {
		TurretShooting.TurretSootinTimerStarted = true;
		InGameUI.timerActive = true;
	}
	
	
	/// <summary>
	/// Requires sanity of at least 6 and always costs 6. The first call sets multiplier 2 for 10 s,
	/// and each call during a boost adds 10 s. For example, starting at t=50 ends at 60, and
	/// calling again at t=55 moves the end to 70.
	/// </summary>
	public virtual void _StartAIBoost() {
		if (GameData.INSTANCE.GetSanity() < 6) return;
		
		if (GameData.INSTANCE.IsAiBoostEnabled) {
			aiBoostEndTime += 10F;
		}
		else {
			aiBoostStarted = Time.time;
			aiBoostEndTime = aiBoostStarted + 10F;
			GameModel.GetInstance().SetAIBoostMultiplier(2F);
			GameData.INSTANCE.IsAiBoostEnabled = true;
		}
		GameData.INSTANCE.AddSanity(-6);
		// The fill is remaining/10, so 15 s remaining passes 1.5.
		if (inGameNGUI != null) inGameNGUI.UpdateSanityTime(aiBoostEndTime - Time.time);
		// Cancelling first leaves a single polling chain however often the boost is started.
		if (IsInvoking("_StopAIBoost")) CancelInvoke("_StopAIBoost");
		Invoke("_StopAIBoost", 0.3F);
	}
	
	/// <summary>
	/// Stops the boost at once. Unlike timed expiry, it sends ShowStopAIBoost with false.
	/// </summary>
	public virtual void _StopAIBoostNow() {
		if (A.Log) Debug.Log("_StopAIBoostNow, IsAiBoostEnabled = " + GameData.INSTANCE.IsAiBoostEnabled);
		if (GameData.INSTANCE.IsAiBoostEnabled) {
			CancelInvoke("_StopAIBoost");
			if (A.Log) Debug.Log("TACTICAL_AI_BOOST duration is " + (aiBoostEndTime - Time.time));
			if (inGameNGUI != null) inGameNGUI.UpdateSanityTime(0F);
			aiBoostStarted = 0;
			aiBoostEndTime = 0;
			GameModel.GetInstance().SetAIBoostMultiplier(1F);
			GameData.INSTANCE.IsAiBoostEnabled = false;
			MonoBehaviour dispatcher = Melrotor.GameData.INSTANCE.dispatcherComponent;
			if (dispatcher != null && dispatcher.gameObject.activeInHierarchy)
				dispatcher.SendMessage("ShowStopAIBoost", false, SendMessageOptions.RequireReceiver);
		}
	}
	
	/// <summary>
	/// Polls every 0.3 s. It updates the fill until Time.time passes the end, then resets the boost
	/// and sends true. The chain ends once IsAiBoostEnabled is false, because nothing re-invokes
	/// it.
	/// </summary>
	public virtual void _StopAIBoost() {
		if (GameData.INSTANCE.IsAiBoostEnabled) {
			if (Time.time > aiBoostEndTime) {
				if (inGameNGUI != null) inGameNGUI.UpdateSanityTime(0F);
				aiBoostStarted = 0;
				aiBoostEndTime = 0;
				GameModel.GetInstance().SetAIBoostMultiplier(1F);
				GameData.INSTANCE.IsAiBoostEnabled = false;
				MonoBehaviour dispatcher = Melrotor.GameData.INSTANCE.dispatcherComponent;
				if (dispatcher != null && dispatcher.gameObject.activeInHierarchy)
					dispatcher.SendMessage("ShowStopAIBoost", true, SendMessageOptions.RequireReceiver);
			}
			else {
				if (inGameNGUI != null) inGameNGUI.UpdateSanityTime(aiBoostEndTime - Time.time);
				Invoke("_StopAIBoost", 0.3F);
			}
		}
	}
	
	public virtual void _OpenSharing(MaskValue bossMaskValue) {
		MonoBehaviour dispatcher = Melrotor.GameData.INSTANCE.dispatcherComponent;		// this is used to leverage the NGUI_CallAsCooperativFunction call
		if (dispatcher != null) 
			dispatcher.SendMessage("showOpenSharingButton", bossMaskValue, SendMessageOptions.RequireReceiver);
		else 
			if (A.Log) Debug.LogWarning("GameData.INSTANCE.dispatcherComponent is NULL");
	}

	/// <summary>
	/// Only the registered instance clears GameData, so a destroyed duplicate leaves the live
	/// proxy's registration intact.
	/// </summary>
	public virtual void OnDestroy() {
		if (Instance == this) {
			Melrotor.GameData.INSTANCE.proxyParent = null;
			Melrotor.GameData.INSTANCE.proxyComponent = null;
			Instance = null;
		}
	}
	
	public virtual void ShowJoysticks2(MonoBehaviour sender) {
		if (A.Log) Debug.Log("TGEventProxy - ShowJoysticks2 GameData.IsJoystickEnabled=" + Melrotor.GameData.IsJoystickEnabled);
		JoystickProxy.ShowJoysticks(sender);
	}
	
	public virtual void HideJoysticks2(MonoBehaviour sender) {
		JoystickProxy.HideJoysticks(sender);
	}
	
	/// <summary>
	/// Logs an error but still forwards the call.
	/// </summary>
	public virtual void ShowJoysticks() {
		Debug.LogError("DO NOT CALL TGEventProxy.ShowJoysticks() - use JoystickProxy");
		JoystickProxy.ShowJoysticks(this);
	}
	
	public virtual void HideJoysticks() {
		Debug.LogError("DO NOT CALL TGEventProxy.HideJoysticks() - use JoystickProxy");
		JoystickProxy.HideJoysticks(this);
	}
	
	public virtual void PlaceJoystick() {
		if (A.Log) Debug.Log("TGEventProxy - PlaceJoystick GameData.IsJoystickEnabled=" + Melrotor.GameData.IsJoystickEnabled);
		Vector2 firstPosition = Melrotor.GameData.INSTANCE.GameSettings.GetPosition("FireJoystick");
		Vector2 secondPosition = Melrotor.GameData.INSTANCE.GameSettings.GetPosition("LeftJoystick");
		// The saved left position is passed first and the fire position second.
		JoystickProxy.SetJoystickPosition(secondPosition, firstPosition);		// see Bugzilla #2067 
	}
	
	public virtual void ShowJoystickPlaceholder() {
		if (A.Log) Debug.Log("TGEventProxy - ShowJoystickPlaceholder GameData.IsJoystickEnabled=" + Melrotor.GameData.IsJoystickEnabled);
		JoystickProxy.ShowJoystickPlaceholder();
	}
	
	public virtual void HideJoystickPlaceholder() {
		if (A.Log) Debug.Log("TGEventProxy - HideJoystickPlaceholder GameData.IsJoystickEnabled=" + Melrotor.GameData.IsJoystickEnabled);
		JoystickProxy.HideJoystickPlaceholder();
	}
	
	public virtual void AddMechanicalScrap(int scrapAmount) {
		ScrapScoring.AddMechanical(scrapAmount);
	}
	
	public virtual void AddElectricalScrap(int scrapAmount) {
		ScrapScoring.AddElectrical(scrapAmount);
	}
	
	/// <summary>
	/// giftCodes must be non-null, since its Length is read first. Null or empty codes are skipped
	/// without counting. Any other string except the single recognized one counts as an error. For
	/// example, ["", the recognized code, "x"] gives success 1 and error 1.
	/// </summary>
	public virtual void RedeemGiftCodes(string[] giftCodes) {
		if (A.Log) Debug.Log("RedeemGiftCodes: count=" + giftCodes.Length);
		int successCount = 0;
		int errorCount = 0;
		GameModel gameModel = GameModel.GetInstance();
		Inventory inventory = gameModel.Inventory;
		for (int i=0; i<giftCodes.Length; i++) {
			string giftCode = giftCodes[i];
			if (giftCode == null || giftCode.Length == 0) {
				continue;
			}
			if (giftCode == "dl.wld.mngn") {
				if (!inventory.HasWeaponType(WeaponType.RO88)) {
					if (A.Log) Debug.Log("Redeem: "+giftCode+" add gun");
					gameModel.AddGun(WeaponType.RO88);
				}
				
				// The weapon is looked up again after a possible AddGun. If it is still missing,
				// the code counts as an error.
				WeaponBase gun = inventory.GetWeaponByType(WeaponType.RO88);
				if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(gun, null)) {
					if (A.Log) Debug.Log("Redeem: "+giftCode+" set attribute DUAL_WIELD");
					gun.SetAttribute(WeaponAttribute.DUAL_WIELD);
					successCount++;
				}
				else errorCount++;
			}
			else errorCount++;
			
			if (A.Log) Debug.Log("Redeem: "+giftCode+" successCount="+successCount+" errorCount="+errorCount);
		}
		
		// Any success marks the save dirty, so the watch loop persists the granted weapon. The
		// executing flag is cleared in every case.
		if (successCount > 0) { EVDEFEN.RedeemGiftCode.success = true; SaveGame.SetDirty(); }
		else EVDEFEN.RedeemGiftCode.success = false;
		
		if (A.Log) Debug.Log("RedeemGiftCodes: successCount="+successCount+" errorCount="+errorCount+" success="+EVDEFEN.RedeemGiftCode.success);
		EVDEFEN.RedeemGiftCode.executing = false;
	}
	
	//// static helpers for C# scripts
	// Notice: they return void, so they can be used like a normal method within Boo.
	
	public static void ShowNGUI(MonoBehaviour sender) {
		// These static wrappers log the caller's path and type, then forward to Instance, or log
		// an error when none exists.
		if (A.Log) Debug.Log("ShowNGUI for " + ((sender == null) ? "NULL" : (TGExtensionMethods.FullName(sender.gameObject) + "/" + sender.GetType().Name)));
		if (Instance != null) Instance._ShowNGUI();
		else Debug.LogError("TGEventProxy.Instance is NULL");
	}
	
	public static void HideNGUI(MonoBehaviour sender) {
		if (A.Log) Debug.Log("HideNGUI for " + ((sender == null) ? "NULL" : (TGExtensionMethods.FullName(sender.gameObject) + "/" + sender.GetType().Name)));
		if (Instance != null) Instance._HideNGUI();
		else Debug.LogError("TGEventProxy.Instance is NULL");
	}
	
	/// <summary>
	/// Does nothing when no proxy exists.
	/// </summary>
	public static void StartAIBoost() {
		if (Instance != null) Instance._StartAIBoost();
	}
	
	public static void OpenSharing(MaskValue bossMaskValue) {
		if (Instance != null) {
			if (A.Log) Debug.Log("OpenSharing for " + bossMaskValue);
			Instance._OpenSharing(bossMaskValue);
		}
	}
}
