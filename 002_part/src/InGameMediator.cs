/*
 * Runs the in-game HUD: every frame it reads ammo, energy and score from GameData and redraws the
 * matching labels and progress bars, and it turns controller and keyboard buttons into dispatcher,
 * game-over or sharing actions. Awake registers the singleton and takes the shared input service.
 * Start finds the widgets by name under MyGameRoot and CustomizeLayoutRoot, sets the experience
 * range, then claims input focus, which Update needs before it does anything. The
 * layout-customizing methods pause the game while UIDragObject widgets can be dragged, keep
 * default and saved positions in GameSettings, and resume and save when editing ends.
 */
using UnityEngine;
using EVDEFEN;
using Melrotor;

public class InGameMediator : MonoBehaviour
{
	#region Singleton
	public static InGameMediator INSTANCE { get; private set; }
	#endregion
	
	#region Indices
	/// <summary>
	/// Slot indices shared by the labels and sliders arrays; ITEM_COUNT sizes both arrays, so any
	/// new slot needs an index below it.
	/// </summary>
	private const int AMMO_INDEX = 0;
	private const int ENERGY_INDEX = 1;
	private const int EXPERIENCE_INDEX = 2;
	private const int ITEM_COUNT = 3;
	#endregion
	
	#region Public Data
	public GameObject MyGameRoot;
	public GameObject CustomizeLayoutRoot;
	public HUDText hud;
	#endregion
	
	#region Private Data
	
	/// <summary>
	/// Filled by SetupObjects through Attach; Update refreshes a stat only when its label slot was
	/// filled.
	/// </summary>
	private UILabel[] labels = new UILabel[ITEM_COUNT];
	private UISlider[] sliders = new UISlider[ITEM_COUNT];

	private UISprite	lockedLock;
	private UISprite	unlockedLock;
	private UISprite	spriteReset;

	/// <summary>
	/// Set once PlaceDraggableUIElements has applied the saved positions, so later unlocks don't
	/// move widgets back over newer drags.
	/// </summary>
	public bool isUiElementsPositioned = false;
	
	private string mLanguage;
	#endregion
	
	private tInput myInput;
	private bool hasFocus;
	
	#region Game Logic Data
	private float curExp;
	private float maxExp;
	private float minExp;
	private int curPlayerLevel;
	private int nextPlayerLevel;
	/// <summary>
	/// The -1 starting values make the first comparison in updateAmmo and updateEnergy see a change
	/// unless the game reports exactly -1, so the first Update draws both bars.
	/// </summary>
	private float curAmmo = -1f;
	private float prevAmmo = -1f;
	private float maxAmmo = -1f;
	private float prevMaxAmmo = -1f;
	private float curHealth = -1f;
	private float prevHealth = -1f;
	private float maxHealth = -1f;
	private float prevMaxHealth = -1f;
	#endregion
	
	#region Initialization and monobehaviour life cycle
	private void Awake()
	{
		INSTANCE = this;
		// Focus taken through this shared service in Start decides whether Update and
		// handleKeyboard act at all; hasFocus records it so OnDestroy knows to release it.
		myInput = tInput.Instance;
	}

	private void OnDestroy()
	{
		// Clears the singleton only if no newer instance has already replaced it in its own Awake.
		if (INSTANCE == this) { INSTANCE = null; }
		if (hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
	}

	private void Start()
	{
		if (MyGameRoot == null)
		{
			MyGameRoot = gameObject;
		}		
		// SetupObjects fills the widget slots that Update's refresh methods write to;
		// UpdatePlayerLevelToExpBar then fixes the score range for the current level before the
		// first refresh.
		SetupObjects();
		UpdatePlayerLevelToExpBar();
		OnLocalize();
		if (!hasFocus)
		{
			myInput.SetFocus(this);

			hasFocus = true;
		}
	}
	#endregion
	
	#region Update
	private void Update()
	{
		// While another holder has input focus, neither the bars nor the buttons are handled.
		if (!myInput.HasFocus(this)) { return; }
		if (labels[EXPERIENCE_INDEX] != null) { updateExperience(); }
		if (labels[AMMO_INDEX] != null) { updateAmmo(); }
		if (labels[ENERGY_INDEX] != null) { updateEnergy(); }
		handleKeyboard();
	}
	
	/// <summary>
	/// The mapping depends on Time.timeScale: while the game runs, buttons go to the dispatcher; at
	/// 0, which ToggleDragState also sets, they go to the game-over and sharing screens. In the
	/// running branch at most one action fires per frame, because each match returns or ends the
	/// branch.
	/// </summary>
	private void handleKeyboard()
	{
		var dispatcher = (TGEventDispatcher)GameData.INSTANCE.dispatcherComponent;
		if (Time.timeScale != 0)
		{
			if (dispatcher != null)
			{
				// During the tutorial only A and escape/select act, and both open the menu.
				if (GameData.INSTANCE.ShowNewTutorial) {
					if (myInput.GetFaceButtonA1(this) || myInput.GetEscapeOrSelectButton(this)) {
						dispatcher.menuButtonClick();
					}

				} else {
					// One controller type uses face buttons for energy, ammo and boost. Other
					// input uses the bumpers for energy and ammo and B for the menu.
					if (myInput.SamsungGamepad) {
						if (myInput.GetEscapeOrSelectButton(this)) {
							dispatcher.menuButtonClick();
							return;
						} else if (myInput.GetFaceButtonA1(this)) { 					// left bumper face key 1 (x)
							dispatcher.energyButtonClick();
							return;
						} else if (myInput.GetFaceButtonB2(this)) {						// right bumper face key 2 (b)
							dispatcher.ammoButtonClick();
							return;
						} else if (myInput.GetFaceButtonY4(this)) {						// right bumper face key 4 (y)
							dispatcher.boostButtonCLick();
							return;
						}
					} else {
						if (myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this)) {
							dispatcher.menuButtonClick();
							return;
	
						} else if (myInput.GetBumperL1(this)) {							// left bumper center
							dispatcher.energyButtonClick();
							return;
	
						} else if (myInput.GetBumperR1(this)) {							// right bumper center
							dispatcher.ammoButtonClick();
							return;
	
						} else if (myInput.GetFaceButtonA1(this)) {						// right bumper face key 1 (x)
							dispatcher.boostButtonCLick();
							return;
						}
					}
					
					// Reached only when none of the buttons above matched. The store button is
					// ignored in the premium build.
					if (!BootLoader.IsPremiumGame && myInput.GetFaceButtonX3(this)) {	// right bumper face key 3 for Store
						dispatcher.storeButtonClick();
						return;
					}

					// Capture is checked last and only when the boot loader's screen-capture flag
					// is set.
					if (BootLoader.IsMyGamezScreenCapture && myInput.getCaptureButton(this, false)) {
						dispatcher.captureButtonCLick();
					}
				}
			}
		}
		else
		{
			// The game-over screen is handled first. If none of its buttons matched, the sharing
			// checks below still run in the same frame.
			var gameOverMediator = GameOverMediator.INSTANCE;
			if (gameOverMediator != null && gameOverMediator.IsVisible())
			{
				// if the camera is animating, then none of the keyboards do anything
				if (gameOverMediator.myCamera != null) { return; }
				
				if (myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this))
				{
					gameOverMediator.exitToMainMenuCLick();
					return;
				}
				else if (myInput.GetFaceButtonY4(this))
				{
					gameOverMediator.respawnNowCLick();
					return;
				}
				else if (myInput.GetFaceButtonA1(this))
				{
					gameOverMediator.restartLevelCLick();
					return;
				}
			}
			
			var sharingMediator = SharingMediator.INSTANCE;
			if(sharingMediator!=null)
			{
				// Start shows the sharing dialog only while its button is visible. Otherwise B,
				// escape/select and A act only while the dialog itself is visible.
				if (sharingMediator.IsButtonVisible() && myInput.GetStartButton(this))
				{
					// dispatcher can be null on this path, so it is checked here as well.
					if (dispatcher != null) { dispatcher.showSharingButtonCLick(); }
				}
				else if (sharingMediator.IsDialogVisible())
				{
					// if the camera is animating, then none of the keyboards do anything
					if (gameOverMediator != null && gameOverMediator.myCamera != null) { return; }
					
					if (myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this))
					{
						if (dispatcher != null) { dispatcher.hideSharingDialog(); }
					}
					else if (myInput.GetFaceButtonA1(this))
					{
						sharingMediator.shareCLick();
					}
				}
			}
		}
	}

	/// <summary>
	/// The locked sprite's active state is the mode flag: active means the layout is locked, so a
	/// click unlocks editing, and otherwise it locks again. Nothing happens until SetupObjects has
	/// found all three sprites.
	/// </summary>
	public void customizeLayoutButtonClick() {
		if (lockedLock != null && unlockedLock != null && spriteReset != null) {
			if (lockedLock.gameObject.activeSelf) {


				// Saved positions are applied only on the first unlock, after which
				// isUiElementsPositioned stays true.
				if (!isUiElementsPositioned) {
					PlaceDraggableUIElements();
				}
				lockedLock.gameObject.SetActive(false);
				unlockedLock.gameObject.SetActive(true);
				spriteReset.gameObject.SetActive(true);
				ToggleDragState(true);

			} else {
				unlockedLock.gameObject.SetActive(false);
				lockedLock.gameObject.SetActive(true);
				spriteReset.gameObject.SetActive(false);
				ToggleDragState(false);
			}
		}
	}

	/// <summary>
	/// Entering edit mode sets timeScale to 0 and records each widget's current position as its
	/// default, once. Leaving stores every position under the object's name, sets timeScale back to
	/// 1 and saves the settings. Widgets are found scene-wide, so every active UIDragObject is
	/// affected, not only this HUD's. RequireReceiver makes Unity log an error if the proxy has no
	/// method of that name.
	/// </summary>
	public void ToggleDragState(bool enabled) {

		if (A.Log) Debug.Log("customizeLayoutButtonClick - ToggleDragState enabled=" + enabled + " GameData.IsJoystickEnabled=" + GameData.IsJoystickEnabled + " isUiElementsPositioned=" + isUiElementsPositioned);

        if (enabled) 
		{
            Time.timeScale = 0;
			if (GameData.INSTANCE.proxyComponent != null) {
				GameData.INSTANCE.proxyComponent.SendMessage("ShowJoystickPlaceholder", SendMessageOptions.RequireReceiver);
			}
        }
        else 
		{
			if (GameData.INSTANCE.proxyComponent != null) {
				GameData.INSTANCE.proxyComponent.SendMessage("ShowJoysticks2", this, SendMessageOptions.RequireReceiver);
			}
            Time.timeScale = 1;
        }

		UIDragObject[] uiDragObjects = FindObjectsOfType(typeof(UIDragObject)) as UIDragObject[];

		foreach (UIDragObject uiDragObject in uiDragObjects) {

			uiDragObject.restrictWithinPanel = true;
			uiDragObject.dragEffect = UIDragObject.DragEffect.None;
			uiDragObject.enabled = enabled;

			// if the target is not defined, define that uiObjects transform at default
			if (enabled) {

				// The saved position is read from target, so a widget without one uses its own
				// transform.
				if (uiDragObject.target == null) {
					uiDragObject.target = uiDragObject.gameObject.transform;
				}

				// only store defaults once
				if (GameData.INSTANCE.GameSettings.GetDefault(uiDragObject.name) == Vector2.zero) {
					var p = new Vector2(uiDragObject.target.localPosition.x, uiDragObject.target.localPosition.y);
					GameData.INSTANCE.GameSettings.SetDefault(uiDragObject.name, p);
				}
			}
			else {
				// Positions are keyed by GameObject name, so draggables that share a name share
				// one stored slot.
				var p = new Vector2(uiDragObject.target.localPosition.x, uiDragObject.target.localPosition.y);
				GameData.INSTANCE.GameSettings.SetPosition(uiDragObject.name, p);
			}
		}

		// Settings are written to storage only when editing ends, not on each drag or reset.
		if (!enabled) {
			if (GameData.IsJoystickEnabled && GameData.INSTANCE.proxyComponent != null) {
				GameData.INSTANCE.proxyComponent.SendMessage("HideJoystickPlaceholder", SendMessageOptions.RequireReceiver);
			}
			GameData.INSTANCE.GameSettings.Save();
		}
	}

	/// <summary>
	/// Moves each draggable back to its recorded default. The two joystick-tagged objects are
	/// skipped here and are reset through the proxy instead. A zero default counts as none and
	/// leaves the widget in place. Nothing is saved until ToggleDragState(false).
	/// </summary>
	public void ResetDraggableUIElements() {

		if (A.Log) Debug.Log("ResetDraggableUIElements");

		UIDragObject[] uiDragObjects = FindObjectsOfType(typeof(UIDragObject)) as UIDragObject[];
		if (GameData.IsJoystickEnabled && GameData.INSTANCE.proxyComponent != null) {
			GameData.INSTANCE.proxyComponent.SendMessage("ResetJoystickPlaceholder", SendMessageOptions.RequireReceiver);
		}

		Vector2 v;
		foreach (UIDragObject uiDragObject in uiDragObjects) {
			v = GameData.INSTANCE.GameSettings.GetDefault(uiDragObject.name);
			if (v != Vector2.zero && uiDragObject.tag != "FireJoystick" && uiDragObject.tag != "MoveJoystick") {
				uiDragObject.transform.localPosition = v;
			}
		}
	}

	public void PlaceDraggableUIElements() {
		UIDragObject[] uiDragObjects = FindObjectsOfType(typeof(UIDragObject)) as UIDragObject[];
		// With no draggables in the scene this returns before setting isUiElementsPositioned, so
		// the next unlock tries again.
		if (uiDragObjects.Length == 0) return;

		if (A.Log) Debug.LogWarning("InGameMediator.PlaceDraggableUIElements : isUiElementsPositioned=" + isUiElementsPositioned + " draggables=" + uiDragObjects.Length);

		Vector2 v;
		foreach (UIDragObject uiDragObject in uiDragObjects) {
			v = GameData.INSTANCE.GameSettings.GetPosition(uiDragObject.name);
			// Same zero-means-unset rule and joystick exclusion as in ResetDraggableUIElements.
			// The joysticks are placed by the proxy below.
			if (v != Vector2.zero && uiDragObject.tag != "FireJoystick" && uiDragObject.tag != "MoveJoystick") {
				uiDragObject.transform.localPosition = v;
			}
		}

		if (GameData.IsJoystickEnabled && GameData.INSTANCE.proxyComponent != null) {
			GameData.INSTANCE.proxyComponent.SendMessage("PlaceJoystick", SendMessageOptions.RequireReceiver);
		}
		isUiElementsPositioned = true;
	}
	#endregion
	
	#region Interface
	public void ShowHudText(string text)
	{
		// hud may be the inspector value or the first HUDText that SetupObjects found under
		// MyGameRoot.
		HUDProxy.ShowHudText(hud, text);
	}

	public void ShowHudText(string text, Color color)
    {
        HUDProxy.ShowHudText(hud, text, color);
    }

	public void ShowHudText(string text, Color color, float stayDuration)
	{
		HUDProxy.ShowHudText(hud, text, color, stayDuration);
	}

	public void ShowNGUI()
	{
		DoUpdate();
	}

	public void OnLocalize()
	{
		if (Localizer.currentLanguage != mLanguage)
		{
			mLanguage = Localizer.currentLanguage;
		}
		DoUpdate();
	}
	#endregion
	
	#region Private Methods
	private void DoUpdate()
	{
	}
	
	/// <summary>
	/// Widgets are matched by exact GameObject name, inactive children included; a name that isn't
	/// found leaves its slot null, and with duplicates the last one found wins. The first HUDText
	/// found replaces the inspector's hud. CustomizeLayoutRoot must be assigned, because it is used
	/// without a check.
	/// </summary>
	private void SetupObjects()
	{
		bool includeInactive = true;
		UILabel[] uiLabels = MyGameRoot.GetComponentsInChildren<UILabel>(includeInactive);
		foreach (var uiLabel in uiLabels)
		{
			switch (uiLabel.name)
			{
				case "LabelExperience":
					Attach(uiLabel, EXPERIENCE_INDEX); break;
				case "LabelAmmo":
					Attach(uiLabel, AMMO_INDEX); break;
				case "LabelEnergy":
					Attach(uiLabel, ENERGY_INDEX); break;
			}
		}
		UISlider[] uiSliders = MyGameRoot.GetComponentsInChildren<UISlider>(includeInactive);
		foreach (var uiSlider in uiSliders)
		{
			switch (uiSlider.name)
			{
				case "ProgressBarExperience":
					Attach(uiSlider, EXPERIENCE_INDEX); break;
				case "ProgressBarAmmo":
					Attach(uiSlider, AMMO_INDEX); break;
				case "ProgressBarEnergy":
					Attach(uiSlider, ENERGY_INDEX); break;
			}
		}
		HUDText[] hudTexts = MyGameRoot.GetComponentsInChildren<HUDText>(includeInactive);
		if(hudTexts.Length>0) { hud = hudTexts[0]; }

		UISprite[] sprites = CustomizeLayoutRoot.GetComponentsInChildren<UISprite>(includeInactive);
		foreach (var sprite in sprites)
		{
			switch (sprite.name)
			{
			case "SpriteLocked":
				lockedLock = sprite;
				break;
			case "SpriteUnlocked":
				unlockedLock = sprite;
				break;
			case "SpriteReset":
				spriteReset = sprite;
				break;
			}
		}
	}

	private void Attach(UILabel label, int index) { labels[index] = label; }
	private void Attach(UISlider slider, int index) { sliders[index] = slider; }
	/// <summary>
	/// Redraws only when current or maximum ammo changed since the last redraw. The slider takes
	/// the fraction, for example 30 of 120 gives 0.25, and the label shows both values floored. The
	/// out-of-ammo text appears on the frame the value changes to 0 while the energy cannon is in
	/// use, not on every frame at 0.
	/// </summary>
	private void updateAmmo()
	{
		curAmmo = GameData.INSTANCE.GetAmmo();
		maxAmmo = GameData.INSTANCE.GetMaxAmmo();
		if (prevAmmo != curAmmo || prevMaxAmmo != maxAmmo)
		{
			prevAmmo = curAmmo;
			prevMaxAmmo = maxAmmo;
			labels[AMMO_INDEX].text = Localizer.Get("disp.ammo.info", Mathf.Floor(curAmmo), Mathf.Floor(maxAmmo));
			sliders[AMMO_INDEX].value = curAmmo/ maxAmmo;
			if(curAmmo==0f && GameData.INSTANCE.IsUsingEnergyCanon())
			{
				ShowHudText(Localizer.Get("disp.out"));
			}
		}
	}

	private void updateEnergy()
	{
		// Same change test as updateAmmo. A health of 45.7 out of 100 shows 45 in the label and
		// 0.457 on the slider.
		curHealth = GameData.INSTANCE.GetHealth();
		maxHealth = GameData.INSTANCE.GetMaxHealth();
		if (prevHealth != curHealth || prevMaxHealth != maxHealth)
		{
			prevHealth = curHealth;
			prevMaxHealth = maxHealth;
			labels[ENERGY_INDEX].text = Localizer.Get("disp.energy.info", Mathf.Floor(curHealth), Mathf.Floor(maxHealth));
			sliders[ENERGY_INDEX].value = curHealth / maxHealth;
		}
	}

	/// <summary>
	/// Public, so it can be called again after a level change. It takes the LevelUpScores
	/// thresholds for the current and the next level as the bar's range, and at the last table
	/// entry the maximum falls back to 1. Setting curExp to -1 makes updateExperience redraw on its
	/// next call.
	/// </summary>
	public void UpdatePlayerLevelToExpBar()
	{
		curExp = -1f;
		curPlayerLevel = GameData.INSTANCE.GetPlayerLevel();
		nextPlayerLevel = curPlayerLevel + 1;
		minExp = GameConstants.LevelUpScores[curPlayerLevel];
		if (nextPlayerLevel < GameConstants.LevelUpScores.Length)
		{
			maxExp = GameConstants.LevelUpScores[nextPlayerLevel];
		}
		else
		{
			maxExp = 1f;
		}
	}

	/// <summary>
	/// Progress is (score - min) / (max - min). With thresholds 100 and 300 and a score of 250 it
	/// gives 0.75, shown as 75 toward the next level. Above level 10 the label switches to a fixed
	/// text, but the slider still gets the computed value.
	/// </summary>
	private void updateExperience()
	{
		if (curExp != GameData.INSTANCE.GetScore())
		{
			curExp = GameData.INSTANCE.GetScore();
			float progress = (curExp - minExp) / (maxExp - minExp);
			if (nextPlayerLevel <= 10)
			{
				labels[EXPERIENCE_INDEX].text = Localizer.Get("disp.level.progress", nextPlayerLevel, Mathf.Floor(progress * 100));
			}
			else
			{
				labels[EXPERIENCE_INDEX].text = Localizer.Get("disp.levelup.3");
			}
			sliders[EXPERIENCE_INDEX].value = progress;
		}
	}

	/// <summary>
	/// Applies offsets to the fire button and the move joystick found by tag, with y inverted. A
	/// zero vector leaves that control's offset as it is. If either object or its component is
	/// missing, neither control is changed.
	/// </summary>
	private void SetJoystickPosition(Vector2 firePos, Vector2 movePos){

		if (A.Log) Debug.LogWarning("Set Joystick Position fire:" + firePos + "move: " + movePos);

		GameObject fireJoy = GameObject.FindGameObjectWithTag("FireJoystick");
		GameObject moveJoy = GameObject.FindGameObjectWithTag("MoveJoystick");
		if(fireJoy == null || moveJoy == null) return;
		EasyButton fire = fireJoy.GetComponent<EasyButton>();
		EasyJoystick move = moveJoy.GetComponent<EasyJoystick>();
		if(fire == null ||move == null) return;

		if(fire != null){
			if(firePos != Vector2.zero){
				fire.Offset = new Vector2(firePos.x, -firePos.y);
			}
			if(movePos != Vector2.zero){
				move.JoystickPositionOffset = new Vector2(movePos.x, -movePos.y);
			}
		}
	}
	#endregion
}
