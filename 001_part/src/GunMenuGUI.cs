/*
 * Shows a paused, upgrade-selection overlay whenever the static showGUI flag is set, drawn through
 * Unity's immediate-mode OnGUI in design coordinates scaled to the screen. Twelve item buttons are
 * split into four pools of three, and the pool shown follows from selectedIndex, which both mouse
 * clicks and controller arrow navigation change through setSelected. On first display it stops
 * game time, takes input focus from tInput and picks the tutorial or normal starting selection.
 * Choosing an item hands off to UniversalUpgrade, and the back button restores time, the other HUD
 * elements and NGUI.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class GunMenuGUI : MonoBehaviour
{
	/// <summary>
	/// Static so other scripts can open the menu without a reference; OnGUI draws nothing while it
	/// is false and drops input focus.
	/// </summary>
	[NonSerialized]
	public static bool showGUI;
	/// <summary>
	/// One-shot request, consumed on the next visible frame, to hide NGUI through eventProxy.
	/// </summary>
	[NonSerialized]
	public static bool hideNGUI;
	[NonSerialized]
	public static TGEventProxy eventProxy;
	public Texture DefaultgunbtnTexture;
	public Texture MinigunbtnTexture;
	public Texture CanongunbtnTexture;
	public Texture MinigunbtnTextureOff;
	public Texture CanongunbtnTextureOff;
	public Texture2D launcherUpgrade1;
	public GUISkin menuSkin;
	public bool hasLaser;
	public bool hasRadar;
	public bool hasArmor;
	public bool hasScrapeX;
	public bool hasFrame;
	public bool hasStorage;
	public bool hasMiniGun;
	public bool hasCanon;
	public bool hasMPx3;
	public bool hasPlasma01;
	public bool hasCoreD;
	public Texture PoolNextBtnTexture;
	public int selectedIndex;
	/// <summary>
	/// Pixel margin added on every side of the selected button when drawing the controller
	/// highlight.
	/// </summary>
	public int hlOffset = 4;
	public GunGuiButtons gunButtons;
	/// <summary>
	/// Pool visibility flags: setSelected keeps at most one true, and all false means the first
	/// pool (default, mini, canon) is shown.
	/// </summary>
	bool GearsPool2on;
	bool GearsPool3on;
	bool GearsPool4on;
	Vector3 scale;
	public bool newTutorial;
	public bool openUpgradeTutorial;
	/// <summary>
	/// Reset to true by the back button so each new opening re-pauses time and reselects its
	/// starting button.
	/// </summary>
	bool firstTime = true;
	Component store;
	tInput myInput;
	bool hasFocus;
	int menuButtonIdx;
	int backButtonIdx;
	/// <summary>
	/// Remembers the item the controller cursor left so up, down, left or right can return to it
	/// from the menu or back button.
	/// </summary>
	int itemSaveButtonIdx;
	Rect buttonPos;
	bool hasItem;
	/// <summary>
	/// Back button area in design coordinates, the same space as the scaled GUI matrix.
	/// </summary>
	Rect rectBack = new Rect(36, 507, 128, 128);
	bool backSelected;

	/// <summary>
	/// Menu and back buttons get the two indices just above the last item index, so item indices
	/// and navigation indices never collide.
	/// </summary>
	public virtual void Awake()
	{
		myInput = tInput.Instance;
		gunButtons = GunGuiButtons.GetGunGuiButtons();
		menuButtonIdx = GunGuiButtons.idxMaxInd + 1;
		backButtonIdx = GunGuiButtons.idxMaxInd + 2;
	}

	public virtual void OnDestroy()
	{
		if (hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
	}

	/// <summary>
	/// The store is taken only when exactly one camera matches; with none tagged "Camera" the
	/// search falls back to "MainCamera". SendMessage with DontRequireReceiver ignores a store that
	/// lacks SetBackMenu.
	/// </summary>
	public virtual void Start()
	{
		GameObject[] cams = GameObject.FindGameObjectsWithTag("Camera");
		if (cams.Length == 0) cams = GameObject.FindGameObjectsWithTag("MainCamera");
		if (cams.Length == 1) store = ((Component)cams[0].GetComponent("ExampleMKStore"));
		if (store != null) store.SendMessage("SetBackMenu", BackMenu.PlayingLevel, SendMessageOptions.DontRequireReceiver);
		else if (A.Log) Debug.LogWarning("STORE not found, unable to set SetBackMenu");
		// Starts on the menu button with the back button as the remembered item, matching the
		// non-tutorial branch in OnGUI.
		itemSaveButtonIdx = backButtonIdx;
		setSelected(menuButtonIdx);
	}

	public virtual Texture GetTextureOn(int index)
	{
		return gunButtons.GetTextureOn(index);
	}

	public virtual Texture GetTextureOff(int index)
	{
		return gunButtons.GetTextureOff(index);
	}

	/// <summary>
	/// Returns true on a mouse click, or on a controller A press while this index is selected and
	/// the menu holds focus; either way the index becomes selected. With hlOffset 4, a 128x128
	/// button at (215, 507) gets a highlight at (211, 503) sized 136x136.
	/// </summary>
	bool GUI_Button(Rect rect1, int index, bool hasItem)
	{
		if (tInput.hasController && index == selectedIndex)
		{
			Texture hlTexture = gunButtons.GetHighlightedGunTexture();
			Rect hlRect = new Rect(rect1.x - hlOffset, rect1.y - hlOffset, rect1.width + 2 * hlOffset, rect1.height + 2 * hlOffset);
			GUI.Label(hlRect, hlTexture);
		}
		// Locked items draw the Off texture but still respond, so a locked item can still open its
		// upgrade view with unlocked false.
		Texture texture = hasItem ? this.GetTextureOn(index) : this.GetTextureOff(index);
		bool flag = GUI.Button(rect1, texture);
		if (!flag)
		{
			flag = index == selectedIndex;
			if (flag) flag = myInput.HasFocus(this);
			if (flag) flag = tInput.hasController;
			if (flag) flag = myInput.GetFaceButtonA1(this);
		}
		bool _result = flag;
		if (_result) setSelected(index);
		return _result;
	}

	/// <summary>
	/// Same click-or-controller rule as GUI_Button, but drawn with the shared back-button style and
	/// highlighted when selected.
	/// </summary>
	bool GUI_Button2(Rect rect1, int index)
	{
		bool flag = OG.BACK_BUTTON(rect1, null, index == selectedIndex);
		if (!flag)
		{
			flag = index == selectedIndex;
			if (flag) flag = myInput.HasFocus(this);
			if (flag) flag = tInput.hasController;
			if (flag) flag = myInput.GetFaceButtonA1(this);
		}
		bool _result = flag;
		if (_result) setSelected(index);
		return _result;
	}

	/// <summary>
	/// Menu and back indices return early so the pool of the last item stays on screen while those
	/// buttons are selected. Otherwise the index range picks the pool: below idxMPx3 is pool one,
	/// below idxLaser pool two, below idxScrapeX pool three, and the rest pool four.
	/// </summary>
	void setSelected(int index)
	{
		if (selectedIndex != index)
		{
			if (A.Log) Debug.Log("setSelected old=" + selectedIndex + " new=" + index);
			selectedIndex = index;
			if (selectedIndex == menuButtonIdx || selectedIndex == backButtonIdx) return;
			if (selectedIndex < GunGuiButtons.idxMPx3) // basic gear pool 0
			{
				GearsPool2on = false;
				GearsPool3on = false;
				GearsPool4on = false;
			}
			else if (selectedIndex < GunGuiButtons.idxLaser) // pool 2
			{
				if (GearsPool2on == false)
				{
					GearsPool2on = true;
					GearsPool3on = false;
					GearsPool4on = false;
				}
			}
			else if (selectedIndex < GunGuiButtons.idxScrapeX) // pool 3
			{
				if (GearsPool3on == false)
				{
					GearsPool2on = false;
					GearsPool3on = true;
					GearsPool4on = false;
				}
			}
			else 
			{
				if (GearsPool4on == false)
				{
					GearsPool2on = false;
					GearsPool3on = false;
					GearsPool4on = true;
				}
			}
		}
	}

	/// <summary>
	/// Left and right step through item indices, passing through the back button at either end, so
	/// left from idxDefault lands on back and right from idxMaxInd lands on back. Leaving back
	/// returns to the remembered item, or to idxDefault if none was remembered. Up and down always
	/// toggle between the menu button and the remembered item.
	/// </summary>
	void handleArrowKeys()
	{
		KeyCode currentKey = myInput.OnGUIDirectionKey(this);
		if (currentKey != 0)
		{
			PlayBeep();
			KeyCode pressedKey = currentKey;
			if (pressedKey == KeyCode.LeftArrow) //left
			{
				if (this.selectedIndex == this.menuButtonIdx) { }
				else if (this.selectedIndex == this.backButtonIdx)
				{
					if (this.itemSaveButtonIdx == this.backButtonIdx) this.itemSaveButtonIdx = GunGuiButtons.idxDefault;
					this.setSelected(this.itemSaveButtonIdx);
				}
				else if (this.selectedIndex == GunGuiButtons.idxDefault)
				{
					this.itemSaveButtonIdx = this.selectedIndex;
					this.setSelected(this.backButtonIdx);
				}
				else this.setSelected(this.selectedIndex - 1);
			}
			else if (pressedKey == KeyCode.RightArrow) //right
			{
				if (this.selectedIndex == this.menuButtonIdx) { }
				else if (this.selectedIndex == this.backButtonIdx)
				{
					if (this.itemSaveButtonIdx == this.backButtonIdx) this.itemSaveButtonIdx = GunGuiButtons.idxDefault;
					this.setSelected(this.itemSaveButtonIdx);
				}
				else if (this.selectedIndex < GunGuiButtons.idxMaxInd) this.setSelected(this.selectedIndex + 1);
				else
				{
					this.itemSaveButtonIdx = this.selectedIndex;
					this.setSelected(this.backButtonIdx);
				}
			}
			else if (pressedKey == KeyCode.UpArrow) //up
			{
				if (this.selectedIndex == this.menuButtonIdx) this.setSelected(this.itemSaveButtonIdx);
				else if (this.selectedIndex == this.backButtonIdx)
				{
					// Stores backButtonIdx itself, so coming back down from the menu button
					// returns to the back button.
					this.itemSaveButtonIdx = this.selectedIndex;
					this.setSelected(this.menuButtonIdx);
				}
				else
				{
					this.itemSaveButtonIdx = this.selectedIndex;
					this.setSelected(this.menuButtonIdx);
				}
			}
			else if (pressedKey == KeyCode.DownArrow) //down
			{
				if (this.selectedIndex == this.menuButtonIdx) this.setSelected(this.itemSaveButtonIdx);
				else if (this.selectedIndex == this.backButtonIdx)
				{
					this.itemSaveButtonIdx = this.selectedIndex;
					this.setSelected(this.menuButtonIdx);
				}
				else
				{
					this.itemSaveButtonIdx = this.selectedIndex;
					this.setSelected(this.menuButtonIdx);
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		// The cast truncates 0.5 to depth 0.
		float pauseDepth = 0.5f;
		bool OK = true;
		GUI.depth = (int)pauseDepth;
		// Scale factors map the fixed design layout onto the current screen; the old matrix is
		// saved and restored at the end so other GUI code is unaffected.
		scale.x = Screen.width / Scaling.originalWidth;
		scale.y = Screen.height / Scaling.originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if (showGUI == OK)
		{
			if (hideNGUI)
			{
				hideNGUI = false;
				if (eventProxy != null) eventProxy._HideNGUI();
			}
			if (firstTime)
			{
				firstTime = false;
				// Time is frozen while the menu is open; only the back button sets it back to 1.
				Time.timeScale = 0;
				// Tutorial mode selects the default gun and hides the main-menu button until the
				// tutorial upgrade is opened.
				if (Melrotor.GameData.INSTANCE.ShowNewTutorial == OK)
				{
					newTutorial = true;
					openUpgradeTutorial = true;
					itemSaveButtonIdx = GunGuiButtons.idxDefault;
					setSelected(GunGuiButtons.idxDefault);
				}
				else
				{
					newTutorial = false;
					openUpgradeTutorial = false;
					itemSaveButtonIdx = backButtonIdx;
					setSelected(menuButtonIdx);
				}
			}

			// Focus is taken once per opening; resetting OG guides here clears stale button guides
			// from the previous screen.
			if (!hasFocus)
			{
				myInput.SetFocus(this);
				hasFocus = true;
				OG.RESET_GUIDES();
				//Every Play integration
				EveryPlayManager.PauseRecording ();
			}

			MenuButtonPlayingLevels.showMenuButton = false;
			NodeTexts.showGUI = false;
			GUI.skin = this.menuSkin;
			GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(this.launcherUpgrade1));
			// The main-menu button is hidden while the upgrade screen is enabled, so it cannot be
			// pressed behind it.
			if (UniversalUpgrade.INSTANCE == null || !UniversalUpgrade.INSTANCE.enabled)
			{
				if (!newTutorial)
				{
					this.buttonPos = new Rect(36, 300, 0, 0);
					if (this.GUI_Button2(this.buttonPos, this.menuButtonIdx))
					{
						Time.timeScale = 0;
						PlayBeep();
						GuiGoToMainMenu.showGUI = true;
						showGUI = false;
					}
					OG.CENTERED_LABEL(Localizer.Get("button.mainmenu"));
				}
			}
			// Arrow handling is skipped in tutorial mode, which keeps the selection fixed on the
			// default gun.
			if (myInput.HasFocus(this) && tInput.hasController && !newTutorial) handleArrowKeys();
			if (GearsPool2on == false && GearsPool3on == false && GearsPool4on == false)
			{
				this.buttonPos = new Rect(215, 507, 128, 128);
				hasItem = true;
				// During the upgrade tutorial an A press opens the default gun even without the
				// button being selected.
				if (this.GUI_Button(this.buttonPos, GunGuiButtons.idxDefault, this.hasItem) || (openUpgradeTutorial && myInput.HasFocus(this) && myInput.GetFaceButtonA1(this)))
				{
					PlayBeep();
					if (UniversalUpgrade.INSTANCE != null)
					{
						// The tutorial path clears both tutorial flags first, so later frames draw
						// normally, then opens the upgrade screen in its in-game form.
						if (newTutorial)
						{
							newTutorial = false;
							openUpgradeTutorial = false;
							ShowUpgradeScreenInGame(Melrotor.SubItemType.MK108G);
						}
						else ShowUpgradeFromGunMenu(Melrotor.SubItemType.MK108G, true);
					}
				}

				buttonPos = new Rect(398, 507, 128, 128);
				// While the tutorial is open, the other items are drawn as plain Off-texture
				// buttons whose clicks are ignored.
				if (openUpgradeTutorial)
					GUI.Button(this.buttonPos, GetTextureOff(GunGuiButtons.idxMini));
				else
				{
					// Ownership is re-read from the inventory every frame, so the texture updates
					// as soon as an item is bought.
					hasItem = GameModel.GetInstance().Inventory.HasWeaponType(Melrotor.WeaponType.RO88);
					if (this.GUI_Button(buttonPos, GunGuiButtons.idxMini, hasItem))
					{
						PlayBeep();
						ShowUpgradeFromGunMenu(Melrotor.SubItemType.RO88, hasItem);
					}
				}
				buttonPos = new Rect(580, 507, 128, 128);
				if (openUpgradeTutorial)
					GUI.Button(buttonPos, GetTextureOff(GunGuiButtons.idxCanon));
				else
				{
					hasItem = GameModel.GetInstance().Inventory.HasWeaponType(Melrotor.WeaponType.Detoc);
					if (this.GUI_Button(buttonPos, GunGuiButtons.idxCanon, hasItem))
					{
						PlayBeep();
						ShowUpgradeFromGunMenu(Melrotor.SubItemType.Detoc, hasItem);
					}
				}
				// Mouse users switch pools with this button by selecting the first index of the
				// next pool; controller users reach the next pool by arrowing past the last index
				// of the current one.
				if (!tInput.hasController)
				{
					if (GUI.Button(new Rect(796, 507, 128, 128), PoolNextBtnTexture))
					{
						PlayBeep();
						setSelected(GunGuiButtons.idxMPx3);
					}
				}
			}
			else if (GearsPool2on == OK) // second gun pool
			{
				buttonPos = new Rect(215, 507, 128, 128);
				if (openUpgradeTutorial)
					GUI.Button(this.buttonPos, GetTextureOff(GunGuiButtons.idxMPx3));
				else
				{
					hasItem = GameModel.GetInstance().Inventory.HasWeaponType(Melrotor.WeaponType.MPx3);
					if (this.GUI_Button(new Rect(215, 507, 128, 128), GunGuiButtons.idxMPx3, hasItem))
					{
						PlayBeep();
						ShowUpgradeFromGunMenu(Melrotor.SubItemType.MPx3, hasItem);
					}
				}
				// Plasma0
				buttonPos = new Rect(398, 507, 128, 128);
				if (openUpgradeTutorial)
					GUI.Button(this.buttonPos, GetTextureOff(GunGuiButtons.idxPlasma));
				else
				{
					hasItem = GameModel.GetInstance().Inventory.HasWeaponType(Melrotor.WeaponType.Plasma01);
					if (this.GUI_Button(buttonPos, GunGuiButtons.idxPlasma, hasItem))
					{
						PlayBeep();
						ShowUpgradeFromGunMenu(Melrotor.SubItemType.Plasma, hasItem);
					}
				}
				//CoreD

				buttonPos = new Rect(580, 507, 128, 128);
				if (openUpgradeTutorial)
					GUI.Button(this.buttonPos, GetTextureOff(GunGuiButtons.idxCoreD));
				else
				{
					hasItem = GameModel.GetInstance().Inventory.HasWeaponType(Melrotor.WeaponType.CoreD);
					if (this.GUI_Button(buttonPos, GunGuiButtons.idxCoreD, hasItem))
					{
						PlayBeep();
						ShowUpgradeFromGunMenu(Melrotor.SubItemType.CoreD, hasItem);
					}
				}
				if (!tInput.hasController)
				{
					if (GUI.Button(new Rect(796, 507, 128, 128), PoolNextBtnTexture))
					{
						PlayBeep();
						// idxLaser is the first index of pool three, so setSelected switches the
						// flags to it.
						setSelected(GunGuiButtons.idxLaser);
					}
				}
			}
			else if (GearsPool3on == OK) // third gun pool
			{
				buttonPos = new Rect(215, 507, 128, 128);
				if (openUpgradeTutorial)
					GUI.Button(this.buttonPos, GetTextureOff(GunGuiButtons.idxLaser));
				else
				{
					hasItem = GameModel.GetInstance().HasLaser();
					if (this.GUI_Button(buttonPos, GunGuiButtons.idxLaser, hasItem))
					{
						PlayBeep();
						ShowUpgradeFromGunMenu(Melrotor.SubItemType.Laser, hasItem);
					}
				}
				buttonPos = new Rect(398, 507, 128, 128);
				if (openUpgradeTutorial)
					GUI.Button(this.buttonPos, GetTextureOff(GunGuiButtons.idxRadar));
				else
				{
					hasItem = GameModel.GetInstance().HasRadar();
					if (this.GUI_Button(buttonPos, GunGuiButtons.idxRadar, hasItem))
					{
						PlayBeep();
						ShowUpgradeFromGunMenu(Melrotor.SubItemType.Radar, hasItem);
					}
				}
				buttonPos = new Rect(580, 507, 128, 128);
				if (openUpgradeTutorial)
					GUI.Button(this.buttonPos, GetTextureOff(GunGuiButtons.idxArmour));
				else
				{
					hasItem = GameModel.GetInstance().HasArmor();
					if (this.GUI_Button(buttonPos, GunGuiButtons.idxArmour, hasItem))
					{
						PlayBeep();
						ShowUpgradeFromGunMenu(Melrotor.SubItemType.Plate, hasItem);
					}
				}
				if (!tInput.hasController)
				{
					if (GUI.Button(new Rect(796, 507, 128, 128), PoolNextBtnTexture))
					{
						PlayBeep();
						setSelected(GunGuiButtons.idxScrapeX);
					}
				}
			}
			else if (GearsPool4on == OK) // fourth gun pool
			{
				buttonPos = new Rect(215, 507, 128, 128);
				if (openUpgradeTutorial)
					GUI.Button(this.buttonPos, GetTextureOff(GunGuiButtons.idxScrapeX));
				else
				{
					hasItem = GameModel.GetInstance().HasScrapeX();
					if (this.GUI_Button(this.buttonPos, GunGuiButtons.idxScrapeX, this.hasItem))
					{
						PlayBeep();
						ShowUpgradeFromGunMenu(Melrotor.SubItemType.ScrapeX, hasItem);
					}
				}
				buttonPos = new Rect(580, 507, 128, 128);
				if (openUpgradeTutorial)
					GUI.Button(this.buttonPos, GetTextureOff(GunGuiButtons.idxFrame));
				else
				{
					hasItem = GameModel.GetInstance().HasFrame();
					if (this.GUI_Button(buttonPos, GunGuiButtons.idxFrame, hasItem))
					{
						PlayBeep();
						ShowUpgradeFromGunMenu(Melrotor.SubItemType.Frame, hasItem);
					}
				}
				// Storage is placed in the middle slot even though it is drawn after Frame; only
				// the rectangle decides the position.
				buttonPos = new Rect(398, 507, 128, 128);
				if (openUpgradeTutorial)
					GUI.Button(this.buttonPos, GetTextureOff(GunGuiButtons.idxStorage));
				else
				{
					hasItem = GameModel.GetInstance().HasStorage();
					if (this.GUI_Button(buttonPos, GunGuiButtons.idxStorage, hasItem))
					{
						PlayBeep();
						ShowUpgradeFromGunMenu(Melrotor.SubItemType.Storage, hasItem);
					}
				}
				if (!tInput.hasController)
				{
					if (GUI.Button(new Rect(796, 507, 128, 128), PoolNextBtnTexture))
					{
						PlayBeep();
						// Selecting idxDefault clears all pool flags, wrapping pool four back to
						// pool one.
						setSelected(GunGuiButtons.idxDefault);
					}
				}
			}

			// Back is unavailable until the tutorial upgrade has been opened, so the tutorial
			// cannot be skipped from here.
			if (!this.openUpgradeTutorial)
			{
				if (UniversalUpgrade.INSTANCE == null || !UniversalUpgrade.INSTANCE.enabled)
				{
					this.backSelected = (this.selectedIndex == this.backButtonIdx);
					// Back also fires on the controller B button or escape/select, even when the
					// back button is not selected.
					if (OG.BACK_BUTTON(this.rectBack, null, this.backSelected) ||
						(this.backSelected && myInput.GetFaceButtonA1(this)) ||
						myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this))
					{
						// Finishing the tutorial clears the saved tutorial flag so the next
						// opening uses the normal layout.
						if (this.newTutorial == OK)
						{
							Melrotor.GameData.INSTANCE.ShowNewTutorial = false;
							//Turret start shooting at checkpoint 1
							TurretShooting.TurretSootinTimerStarted = true;
						}
						InGameUI.showGUI = true;
						this.PlayBeep();
						showGUI = false;
						NodeTexts.showGUI = true;
						Time.timeScale = 1;
						// Game time resumes, the in-game HUD and node texts return, and firstTime
						// is reset so the next opening pauses and reselects again.
						firstTime = true;
						ObjectActivation.SendResumeMessage();
						if (UniversalUpgrade.INSTANCE != null && UniversalUpgrade.INSTANCE.enabled)
						{
							UniversalUpgrade.INSTANCE.HideUpgradeScreen();
							showGUI = false;
						}
						// NGUI is shown again and the proxy is released; hideNGUI is set for the
						// next opening, which only has an effect if a new proxy is assigned by
						// then.
						if (eventProxy != null)
						{
							eventProxy._ShowNGUI();
							eventProxy = null;
						}
						hideNGUI = true;
						//Every Play integration
						EveryPlayManager.ResumeRecording ();
					}
					OG.CENTERED_LABEL(Localizer.Get("button.done"));
				}
			}
		}
        // Runs even when the menu is not drawn, so focus is released on the first frame after any
        // path clears showGUI.
        if (showGUI == false && hasFocus)
        {
            myInput.UnsetFocus(this);
            hasFocus = false;
        }
		GUI.matrix = svMat;
	}
	
	public virtual void PlayBeep()
	{
		MenuBeep.PlayMenuBeep();
	}

	/// <summary>
	/// Hides this menu and releases input focus before opening the upgrade screen, so controller
	/// input goes to the upgrade screen.
	/// </summary>
	public virtual void ShowUpgradeScreenInGame(Melrotor.SubItemType itemType)
	{
		if (A.Log) Debug.LogWarning("TUTORIAL: ShowUpgradeScreenInGame(Melrotor.SubItemType.MK108G)");
		showGUI = false;
		myInput.UnsetFocus(this);
		hasFocus = false;
		hideNGUI = true;
		if (UniversalUpgrade.INSTANCE != null)UniversalUpgrade.INSTANCE.ShowUpgradeScreenInGame(itemType);
	}
	
	/// <summary>
	/// Only the in-game HUD is hidden; this menu keeps showGUI and focus, and OnGUI hides its
	/// main-menu and back buttons while the upgrade screen is enabled.
	/// </summary>
	public virtual void ShowUpgradeFromGunMenu(Melrotor.SubItemType itemType, bool unlocked)
	{
		InGameUI.showGUI = false;
		if (UniversalUpgrade.INSTANCE != null)UniversalUpgrade.INSTANCE.ShowUpgradeFromGunMenu(itemType, unlocked);
	}
	
	public virtual void Main()
	{
	}
}
