/*
 * Runs an OnGUI upgrade screen for a single weapon, armor or gear item. Each Show entry point
 * records where to return to, then calls _ShowUpgradeScreen. That method pauses the game, takes
 * input focus, loads the item from the inventory and fills in the header, text and image fields.
 * Each frame, OnGUI draws the background, the scrap totals and the item info. It then calls
 * OnGUIItem for the equip, unlock, upgrade and store buttons, and handles controller selection
 * across four button slots. Actions spend scrap, mark the save dirty and re-run _ShowUpgradeScreen
 * to refresh. The store round trip gives up focus and restores it through
 * StoreClosedForUniversalUpgrade, and HideUpgradeScreen saves if dirty and returns to the recorded
 * caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Melrotor;
using UnityEngine;
using static EVDEFEN.MyGame;

[Serializable]
public class UniversalUpgrade : MonoBehaviour {

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, but only while it still points at the instance being
	/// destroyed.
	/// </summary>
	[System.NonSerialized]
	public static UniversalUpgrade INSTANCE;

	/// <summary>
	/// Assigned to GUI.depth at the start of every OnGUI pass.
	/// </summary>
	[System.NonSerialized]
	public static int guiDepth = 10;

	/// <summary>
	/// Slot numbers shared by selectedIndex and validSelection: 0 top-left, 1 top-right, 2
	/// bottom-left, 3 bottom-right (the Close button).
	/// </summary>
	[System.NonSerialized]
	private static int idxButtonTopLeft = 0;

	[System.NonSerialized]
	private static int idxButtonTopRight = 1;

	[System.NonSerialized]
	private static int idxButtonBottomLeft = 2;

	[System.NonSerialized]
	private static int idxButtonBottomRight = 3;

	/// <summary>
	/// Static, so it is shared by every instance. With a controller, slots 0 to 2 are cleared each
	/// frame and set again by GUI_Button when drawn, while slot 3 is set in Awake and is never
	/// cleared here.
	/// </summary>
	[System.NonSerialized]
	private static bool[] validSelection = new bool[4];
	
	public Texture BtnWeaponScreenButton;
	public Texture BtnWeaponScreenButtonHighlight;
	public Texture[] WeaponImageTexture;
	public Texture TutorialArrowTexture;
	public Texture ElectricalScrapIcon;
	public Texture MechanicalScrapIcon;
	public Texture2D BackgroundTexture;
	public GUISkin menuSkin;
	
	/// <summary>
	/// -2 means no selection and -1 means an initial pick is pending; OnGUI turns -2 into -1 on one
	/// controller frame and -1 into the first valid slot on the next.
	/// </summary>
	public int selectedIndex = -2;
	private GunGuiButtons gunButtons;
	/// <summary>
	/// -1 means no item; prevItemType lets _ShowUpgradeScreen reset the selection only when a
	/// different item is opened.
	/// </summary>
	public SubItemType ItemType = (SubItemType)(-1);
	public SubItemType prevItemType = (SubItemType)(-1);
	private Melrotor.ItemType ItemClass;
	/// <summary>
	/// Exactly one of the three return flags is set by each Show entry point; HideUpgradeScreen
	/// reads and clears it.
	/// </summary>
	private bool _returnMainMenu;
	private bool _returnGunMenu;
	private bool _returnInGame;
	/// <summary>
	/// Makes the first focused OnGUI pass hide the NGUI layer again after an in-game open.
	/// </summary>
	private bool _hideInGame;
	private bool IsUnlocked;
	private bool IsRemoveable;
	private bool IsEquipped;
	/// <summary>
	/// Index into WeaponImageTexture; -1 (default case) suppresses the image.
	/// </summary>
	private int WeaponImageIndex;
	private WeaponBase weapon;
	private ArmorBase armor;
	private MiscBase gear;
	/// <summary>
	/// Set when the store is opened from here; HideUpgradeScreen then forces the gun menu GUI back
	/// on.
	/// </summary>
	private bool storeVisited;
	private bool isStoreEnabled;
	private string gearTypeHeader;
	private string WeaponInfoHeader;
	private string WeaponInfoText;
	private string WeaponLabelText;
	private Vector3 scale;
	private tInput myInput;
	/// <summary>
	/// Tracks whether SetFocus was called, so SetFocus and UnsetFocus stay paired.
	/// </summary>
	private bool hasFocus;

    /// <summary>
    /// Disables the component so OnGUI stays silent until a Show call enables it. The scene needs
    /// an object named "GunGuiButtons", or the GetComponent call dereferences null.
    /// </summary>
    public virtual void Awake() {
		INSTANCE = this;
		this.enabled = false;
		this.myInput = tInput.Instance;
		// The store button and the store fallbacks appear only in non-premium builds.
		this.isStoreEnabled = !BootLoader.IsPremiumGame;
		GameObject gunGuiButtons = GameObject.Find("GunGuiButtons");
		this.gunButtons = (GunGuiButtons)gunGuiButtons.GetComponent(typeof(GunGuiButtons));
		// The Close slot is always drawn, so it is always a valid controller target.
		validSelection[3] = true;
	}

	public virtual void OnDestroy() {
		// Releases focus only if held, keeping tInput's focus calls balanced.
		if(this.hasFocus) {
			this.myInput.UnsetFocus(this);
			this.hasFocus = false;
		}
		if(INSTANCE == this) INSTANCE = null;
	}

	/// <summary>
	/// The X3 face button is a keyboard and controller shortcut for the store, polled each OnGUI
	/// frame.
	/// </summary>
	public virtual bool getStoreKey() {
		return this.myInput.GetFaceButtonX3(this);
	}

	/// <summary>
	/// The main-menu entry hides NGUI right away; the gun-menu entry leaves it alone.
	/// </summary>
	public virtual void ShowUpgradeFromMainMenu(SubItemType itemType, bool unlocked) {
		TGEventProxy.HideNGUI(this);
		this._returnMainMenu = true;
		this._returnGunMenu = false;
		this._returnInGame = false;
		this._hideInGame = false;
		this._ShowUpgradeScreen(itemType, unlocked);
	}

	public virtual void ShowUpgradeFromGunMenu(SubItemType itemType, bool unlocked) {
		this._returnMainMenu = false;
		this._returnGunMenu = true;
		this._returnInGame = false;
		this._hideInGame = false;
		this._ShowUpgradeScreen(itemType, unlocked);
	}

	/// <summary>
	/// In-game opens always treat the item as unlocked and defer one more HideNGUI to the first
	/// drawn frame through _hideInGame.
	/// </summary>
	public virtual void ShowUpgradeScreenInGame(SubItemType itemType) {
		TGEventProxy.HideNGUI(this);
		this._returnMainMenu = false;
		this._returnGunMenu = false;
		this._returnInGame = true;
		this._hideInGame = true;
		this._ShowUpgradeScreen(itemType, true);
	}

	/// <summary>
	/// Used both for first display and as a refresh after every action, so it sends a pause message
	/// and rebuilds all item state each time. The selection is reset only when the item changes, so
	/// a refresh keeps the controller cursor where it is.
	/// </summary>
	private void _ShowUpgradeScreen(SubItemType itemType, bool unlocked) {
		ObjectActivation.SendPauseMessage();
		if(!this.hasFocus) {
			this.myInput.SetFocus(this);
			this.hasFocus = true;
		}
		storeVisited = false;
		if(prevItemType != itemType) {
			prevItemType = itemType;
			this.setSelected(-2);
		}
		this.ItemType = itemType;
		this.enabled = true;
		this.IsUnlocked = unlocked;
		this.IsRemoveable = true;
		this.IsEquipped = false;
		GameModel instance = GameModel.GetInstance();
		// Clearing all three ensures only the one matching the item class is non-null; the Do and
		// Unlock methods test weapon, then gear, then armor in that order.
		weapon = null;
		armor = null;
		gear = null;
		// Each case picks the item class, looks up or previews the item, and sets the image slot
		// and localized texts. For example, RO88 gives Weapon, image 1 and the RO88 strings.
		switch(itemType) {
			case SubItemType.MK108G:
				ItemClass = Melrotor.ItemType.Weapon;
				weapon = GetWeaponByType(instance.GetInventory(), WeaponType.MK108G, IsUnlocked);
				WeaponImageIndex = 0;
				// GetWeaponInfoHeader reads weapon.isSingleWield, so weapon must be assigned on
				// the line before.
				WeaponInfoHeader = GetWeaponInfoHeader(Localizer.Get("disp.weapon.mk108g"));
				WeaponInfoText = Localizer.Get("menu.weapon.mk108g");
				break;
			case SubItemType.RO88:
				ItemClass = Melrotor.ItemType.Weapon;
				weapon = GetWeaponByType(instance.GetInventory(), WeaponType.RO88, IsUnlocked);
				WeaponImageIndex = 1;
				WeaponInfoHeader = GetWeaponInfoHeader(Localizer.Get("disp.weapon.ro88"));
				WeaponInfoText = Localizer.Get("menu.weapon.ro88");
				break;
			case SubItemType.Detoc:
				ItemClass = Melrotor.ItemType.Weapon;
				weapon = GetWeaponByType(instance.GetInventory(), WeaponType.Detoc, IsUnlocked);
				WeaponImageIndex = 2;
				WeaponInfoHeader = GetWeaponInfoHeader(Localizer.Get("disp.weapon.detoc"));
				WeaponInfoText = Localizer.Get("menu.weapon.detoc");
				break;
			case SubItemType.MPx3:
				ItemClass = Melrotor.ItemType.Weapon;
				weapon = GetWeaponByType(instance.GetInventory(), WeaponType.MPx3, IsUnlocked);
				WeaponImageIndex = 3;
				WeaponInfoHeader = GetWeaponInfoHeader(Localizer.Get("disp.weapon.mpx3"));
				WeaponInfoText = Localizer.Get("menu.weapon.mpx3");
				break;
			case SubItemType.Plasma:
				ItemClass = Melrotor.ItemType.Weapon;
				weapon = GetWeaponByType(instance.GetInventory(), WeaponType.Plasma01, IsUnlocked);
				WeaponImageIndex = 4;
				WeaponInfoHeader = GetWeaponInfoHeader(Localizer.Get("disp.weapon.plasma"));
				WeaponInfoText = Localizer.Get("menu.weapon.plasma");
				break;
			case SubItemType.CoreD:
				ItemClass = Melrotor.ItemType.Weapon;
				weapon = GetWeaponByType(instance.GetInventory(), WeaponType.CoreD, IsUnlocked);
				WeaponImageIndex = 5;
				WeaponInfoHeader = GetWeaponInfoHeader(Localizer.Get("disp.weapon.cored"));
				WeaponInfoText = Localizer.Get("menu.weapon.cored");
				break;
			case SubItemType.Plate:
				ItemClass = Melrotor.ItemType.Armor;
				armor = GetArmorByType(instance.GetInventory(), ArmorType.Plate, IsUnlocked);
				IsEquipped = instance.HasArmorEquipped();
				WeaponImageIndex = 6;
				WeaponInfoHeader = Localizer.Get("menu.plate");
				// The damage description is formatted with the value 50.
				WeaponInfoText = Localizer.Get("menu.damage", 50);
				break;
			case SubItemType.Laser:
				ItemClass = Melrotor.ItemType.Misc;
				gear = GetMiscByType(instance.GetInventory(), MiscType.Laser, IsUnlocked);
				IsEquipped = instance.HasLaserEquipped();
				WeaponImageIndex = 7;
				WeaponInfoHeader = Localizer.Get("menu.laser");
				WeaponInfoText = Localizer.Get("menu.aim");
				break;
			case SubItemType.Radar:
				ItemClass = Melrotor.ItemType.Misc;
				gear = GetMiscByType(instance.GetInventory(), MiscType.Radar, IsUnlocked);
				IsEquipped = instance.HasRadarEquipped();
				WeaponImageIndex = 8;
				WeaponInfoHeader = Localizer.Get("menu.sensor");
				WeaponInfoText = Localizer.Get("menu.detects");
				break;
			case SubItemType.ScrapeX:
				ItemClass = Melrotor.ItemType.Misc;
				gear = GetMiscByType(instance.GetInventory(), MiscType.ScrapeX, IsUnlocked);
				IsEquipped = instance.HasScrapeXEquipped();
				// ScrapeX, Frame and Storage are not removable, so OnGUIItem draws no Equip or
				// Remove buttons for them.
				IsRemoveable = false;
				WeaponImageIndex = 9;
				WeaponInfoHeader = Localizer.Get("menu.scrapex");
				WeaponInfoText = Localizer.Get("menu.designed");
				// Marks the level-up notice for this item as seen; UnlockGear sets the same index
				// (1 ScrapeX, 5 Frame, 3 Storage) back to false.
				GameData.INSTANCE.IsLevelUpUnlockSeen[1] = true;
				break;
			case SubItemType.Frame:
				ItemClass = Melrotor.ItemType.Misc;
				gear = GetMiscByType(instance.GetInventory(), MiscType.Frame, IsUnlocked);
				IsEquipped = instance.HasFrameEquipped();
				IsRemoveable = false;
				WeaponImageIndex = 10;
				WeaponInfoHeader = Localizer.Get("menu.frame");
				WeaponInfoText = Localizer.Get("menu.one");
				GameData.INSTANCE.IsLevelUpUnlockSeen[5] = true;
				break;
			case SubItemType.Storage:
				ItemClass = Melrotor.ItemType.Misc;
				gear = GetMiscByType(instance.GetInventory(), MiscType.Storage, IsUnlocked);
				IsEquipped = instance.HasStorageEquipped();
				IsRemoveable = false;
				WeaponImageIndex = 11;
				WeaponInfoHeader = Localizer.Get("menu.storage");
				WeaponInfoText = Localizer.Get("menu.even");
				GameData.INSTANCE.IsLevelUpUnlockSeen[3] = true;
				break;
			default:
				ItemClass = (Melrotor.ItemType)(-1);
				WeaponImageIndex = -1;
				gearTypeHeader = null;
				WeaponInfoText = null;
				break;
		}
		// Weapon equip state can only be checked once weapon is set, and only for an unlocked
		// weapon; a locked preview is never shown as equipped.
		if(ItemClass == Melrotor.ItemType.Weapon) {
			this.IsEquipped = this.IsUnlocked && instance.IsWeaponEquipped(weapon.weaponType);
			gearTypeHeader = Localizer.Get("menu.weapons");
		}
		else if(ItemClass == Melrotor.ItemType.Misc) {
			gearTypeHeader = Localizer.Get("button.gear");
			WeaponLabelText = WeaponInfoHeader;
		}
		else {
			gearTypeHeader = Localizer.Get("menu.armor");
			WeaponLabelText = WeaponInfoHeader;
		}
	}

	/// <summary>
	/// Stores the plain name in WeaponLabelText for the Left and Right labels. For weapons that are
	/// not single-wield, it returns the dual-wield prefix, a space and the name; otherwise it
	/// returns the name as is.
	/// </summary>
	private string GetWeaponInfoHeader(string baseHeader) {
		WeaponLabelText = baseHeader;
		if(!weapon.isSingleWield) {
			return RuntimeServices.op_Addition(RuntimeServices.op_Addition(Localizer.Get("disp.dualwield.attr"), " "), baseHeader);
		}
		return baseHeader;
	}

	/// <summary>
	/// Draws nothing unless this component holds input focus, so the store or another focus owner
	/// suppresses this screen.
	/// </summary>
	public virtual void OnGUI() {
		if(!this.myInput.HasFocus(this)) return;
		if(_hideInGame) {
			_hideInGame = false;
			TGEventProxy.HideNGUI(this);
		}
		// Layout is written in a fixed virtual resolution of Scaling.originalWidth by
		// Scaling.originalHeight, scaled to the real screen through GUI.matrix. The previous
		// matrix is saved here and restored at the end.
		GUI.depth = guiDepth;
		scale.x = (Screen.width / Scaling.originalWidth);
		scale.y = (Screen.height / Scaling.originalHeight);
		scale.z = 1;
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin = menuSkin;
		GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(BackgroundTexture));
		GUI.Box(new Rect(870, 15, 64, 64), new GUIContent(ElectricalScrapIcon));
		GUI.Box(new Rect(870, 85, 64, 64), new GUIContent(MechanicalScrapIcon));
		GUI.Label(new Rect(810, 40, 190, 125), ScrapScoring.getElectricalScrapAmount());
		GUI.Label(new Rect(810, 112, 190, 125), ScrapScoring.getMechanicalScrapAmount());
		if(isStoreEnabled) {
			// An empty-caption button over the scrap panel acts as the store hit area; after
			// opening the store the frame ends at once.
			if(GUI.Button(new Rect(800, 5, 160, 180), string.Empty) || this.getStoreKey()) {
				MenuBeep.PlayMenuBeep();
				OpenStore();
				return;
			}
		}
		if(gearTypeHeader != null) {
			GUI.Label(new Rect(20, 15, 170, 500), gearTypeHeader);
		}
		if(WeaponImageIndex >= 0 && WeaponImageIndex < WeaponImageTexture.Length) {
			GUI.Box(new Rect(20, 15, 128, 128), WeaponImageTexture[WeaponImageIndex]);
		}
		if(WeaponInfoHeader != null) {
			GUI.Label(new Rect(200, 15, 500, 50), WeaponInfoHeader);
		}
		if(WeaponInfoText != null) {
			GUI.Label(new Rect(200, 40, 740, 300), WeaponInfoText);
		}
		// With a controller, slots 0 to 2 are cleared before OnGUIItem, so only the buttons drawn
		// this frame count as valid targets.
		if(tInput.hasController) {
			validSelection[0] = false;
			validSelection[1] = false;
			validSelection[2] = false;
		}
		OnGUIItem();
		// When -1, the pick runs after OnGUIItem has filled validSelection for this frame,
		// choosing 0, then 1, then 2, and falling back to 3.
		if(tInput.hasController && selectedIndex < 0) {
			if(selectedIndex == -1) {
				if(validSelection[0]) {
					selectedIndex = 0;
				}
				else if(validSelection[1]) {
					selectedIndex = 1;
				}
				else if(validSelection[2]) {
					selectedIndex = 2;
				}
				else {
					selectedIndex = 3;
				}
			}
			else {
				selectedIndex = -1;
			}
			if(A.Log) Debug.Log(RuntimeServices.op_Addition("INIT selectedIndex=", selectedIndex));
		}
		// The Close button is slot 3. It also fires on B2 or escape/select, and closing clears
		// both the selection and prevItemType so the next open starts fresh.
		Rect rect4 = new Rect(610, 330, 167, 76);
		if(GUI_Button_Back(rect4, gunButtons.GetBtnWeaponScreenButton(), GunGuiButtons.idxButtonRight)) {
			MenuBeep.PlayMenuBeep();
			HideUpgradeScreen();
			this.setSelected(-2);
			prevItemType = (SubItemType)(-1);
		}
		OG.CENTERED_LABEL(rect4, Localizer.Get("menu.close"));
		// Arrow navigation waits until the initial pick has left -1.
		if(tInput.hasController && selectedIndex != -1) {
			this.handleArrowKeys();
		}
		GUI.matrix = matrix;
	}

	/// <summary>
	/// Returns true on a mouse click, or on controller A1 while this slot is selected; a click also
	/// moves the selection to this slot. Each call marks its slot valid for navigation.
	/// </summary>
	private bool GUI_Button(Rect rect1, Texture texture, int index, int highlightIndex) {
		OG.SET_BUTTON_POS(rect1);
		bool result = GUI.Button(rect1, texture);
		if(tInput.hasController && index == selectedIndex) {
			GUI.Label(rect1, gunButtons.GetBtnWeaponScreenButtonHighlight());
		}
		if(result) {
			this.setSelected(index);
		}
		else if(index == selectedIndex && tInput.hasController && this.myInput.GetFaceButtonA1(this)) {
			result = true;
		}
		validSelection[index] = true;
		return result;
	}

	/// <summary>
	/// Checked in order: click, A1 on slot 3, B2, escape/select. Any of these selects slot 3 and
	/// closes.
	/// </summary>
	private bool GUI_Button_Back(Rect rect1, Texture texture, int highlightIndex) {
		bool flag = GUI.Button(rect1, texture);
		if(!flag &&
				idxButtonBottomRight == selectedIndex && 
				tInput.hasController &&
				this.myInput.GetFaceButtonA1(this)) {
			flag = true;
		}
		if(!flag) {
			flag = this.myInput.GetFaceButtonB2(this);
		}
		if(!flag) {
			flag = this.myInput.GetEscapeOrSelectButton(this);
		}
		bool result = flag;
		if(tInput.hasController && idxButtonBottomRight == selectedIndex) {
			GUI.Label(rect1, gunButtons.GetBtnWeaponScreenButtonHighlight());
		}
		if(result) {
			this.setSelected(idxButtonBottomRight);
		}
		return result;
	}

	private void setSelected(int index) {
		if(selectedIndex != index) {
			selectedIndex = index;
		}
	}

	/// <summary>
	/// Slots form a 2x2 grid (0 1 / 2 3), and moves skip slots not drawn this frame. For example,
	/// Left from 1 with slot 0 hidden goes to 2, and Right from 0 with slot 1 hidden goes to 3.
	/// Every direction key beeps, even when no move happens.
	/// </summary>
	private void handleArrowKeys() {
		KeyCode keyCode = this.myInput.OnGUIDirectionKey(this);
		if(keyCode != KeyCode.None) {
			MenuBeep.PlayMenuBeep();
			switch(keyCode) {
				case KeyCode.LeftArrow:
					if(selectedIndex == 1) {
						if(validSelection[0]) {
							this.setSelected(0);
						}
						else if(validSelection[2]) {
							this.setSelected(2);
						}
					}
					else if(selectedIndex == 3) {
						if(validSelection[2]) {
							this.setSelected(2);
						}
						else if(validSelection[0]) {
							this.setSelected(0);
						}
					}
					break;
				case KeyCode.RightArrow:
					if(selectedIndex == 0) {
						if(validSelection[1]) {
							this.setSelected(1);
						}
						else {
							this.setSelected(3);
						}
					}
					else if(selectedIndex == 2) {
						this.setSelected(3);
					}
					break;
				case KeyCode.UpArrow:
					if(selectedIndex == 2 || selectedIndex == 3) {
						if(validSelection[0]) {
							this.setSelected(0);
						}
						else if(validSelection[1]) {
							this.setSelected(1);
						}
					}
					break;
				case KeyCode.DownArrow:
					if(selectedIndex == 0) {
						if(validSelection[2]) {
							this.setSelected(2);
						}
						else {
							this.setSelected(3);
						}
					}
					else if(selectedIndex == 1) {
						this.setSelected(3);
					}
					break;
			}
		}
	}

	/// <summary>
	/// Draws the top row (Add Left and Add Right for weapons, Equip and Remove for removable gear
	/// or armor), then the bottom-left slot as Unlock, Upgrade or Store, depending on lock state
	/// and scrap.
	/// </summary>
	public virtual void OnGUIItem() {
		if(ItemClass == Melrotor.ItemType.Weapon) {
			if(IsUnlocked) {
				var gameModel = GameModel.GetInstance();
				// The Add Left button is offered only when this weapon is not already on the left;
				// otherwise a "Left: name" label replaces it.
				if(weapon.weaponType != gameModel.GetLeftWeapon().weaponType) {
					if(this.GUI_Button(new Rect(121, 155, 167, 76), this.gunButtons.GetBtnWeaponScreenButton(), idxButtonTopLeft, 0)) {
						MenuBeep.PlayMenuBeep();
						SetWeaponLeft();
						this.setSelected(idxButtonBottomRight);
					}
					OG.CENTERED_LABEL(Localizer.Get("menu.addl"));
				}
				else {
					GUI.Label(new Rect(136, 180, 200, 128), RuntimeServices.op_Addition(RuntimeServices.op_Addition(Localizer.Get("disp.left"), ": "), WeaponLabelText));
				}
				if(weapon.weaponType != gameModel.GetRightWeapon().weaponType) {
					if(this.GUI_Button(new Rect(664, 155, 167, 76), this.gunButtons.GetBtnWeaponScreenButton(), idxButtonTopRight, 0)) {
						MenuBeep.PlayMenuBeep();
						SetWeaponRight();
						this.setSelected(idxButtonBottomRight);
					}
					OG.CENTERED_LABEL(Localizer.Get("menu.addr"));
				}
				else {
					GUI.Label(new Rect(679, 180, 200, 128), RuntimeServices.op_Addition(RuntimeServices.op_Addition(Localizer.Get("disp.right"), ": "), WeaponLabelText));
				}
				if(!RuntimeServices.EqualityOperator(weapon, null)) {
					// Shows the upgrade tutorial hint and arrow only for MK108G at upgrade level 0
					// while the new-player tutorial is active.
					if(GameData.INSTANCE.ShowNewTutorial && weapon.weaponType == WeaponType.MK108G && weapon.upgradeLevel == 0) {
						GUI.Label(new Rect(52, 330, 560, 525), Localizer.Get("menu.upgrade"));
						GUI.Box(new Rect(50, 360, 80, 80), new GUIContent(TutorialArrowTexture));
					}
				}
			}
		}
		else if(IsRemoveable && IsUnlocked) {
			Rect rect2 = new Rect(121, 155, 167, 76);
			// Equip is clickable only while unequipped and Remove only while equipped, but both
			// captions are drawn at their rects either way.
			if(!this.IsEquipped && this.GUI_Button(rect2, this.gunButtons.GetBtnWeaponScreenButton(), idxButtonTopLeft, 0)) {
				MenuBeep.PlayMenuBeep();
				DoItemEquip();
				this.setSelected(idxButtonBottomRight);
			}
			OG.CENTERED_LABEL(rect2, Localizer.Get("menu.equip"));
			Rect rect1 = new Rect(664, 155, 167, 76);
			if(this.IsEquipped && this.GUI_Button(rect1, this.gunButtons.GetBtnWeaponScreenButton(), idxButtonTopRight, 0)) {
				MenuBeep.PlayMenuBeep();
				DoItemRemove();
				this.setSelected(idxButtonBottomRight);
			}
			OG.CENTERED_LABEL(rect1, Localizer.Get("menu.remove"));
		}
		// Set in the branches below when the bottom-left slot should become a store button instead
		// of Unlock or Upgrade.
		bool useStoreButton = false;
		// In the locked path, the first non-null of weapon, gear and armor decides. Cost text and
		// scrap icons appear only when CanUnlock is true, and the Unlock button appears only with
		// enough scrap.
		if(!this.IsUnlocked) {
			bool flag = false;
			bool hasScrap = false;
			if(!RuntimeServices.EqualityOperator(weapon, null)) {
				flag = weapon.CanUnlock();
				if(flag) {
					hasScrap = weapon.HasScrapForUnlock();
					GUI.Label(new Rect(400, 110, 560, 525), weapon.GetUpgradeText(false));
				}
			}
			else if(!RuntimeServices.EqualityOperator(gear, null)) {
				flag = gear.CanUnlock();
				if(flag) {
					hasScrap = gear.HasScrapForUnlock();
					GUI.Label(new Rect(400, 110, 560, 525), gear.GetUpgradeText(false));
				}
			}
			else if(!RuntimeServices.EqualityOperator(armor, null)) {
				flag = armor.CanUnlock();
				if(flag) {
					hasScrap = armor.HasScrapForUnlock();
					GUI.Label(new Rect(400, 110, 560, 525), armor.GetUpgradeText(false));
				}
			}
			if(flag) {
				GUI.Box(new Rect(390, 410, 42, 42), new GUIContent(this.MechanicalScrapIcon));
				GUI.Box(new Rect(390, 357, 42, 42), new GUIContent(this.ElectricalScrapIcon));
				if(hasScrap) {
					if(this.GUI_Button(new Rect(195, 330, 167, 76), this.gunButtons.GetBtnWeaponScreenButton(), idxButtonBottomLeft, 0)) {
						MenuBeep.PlayMenuBeep();
						if(hasScrap) {
							DoItemUnlock();
						}
						else if(isStoreEnabled) {
							OpenStore();
						}
					}
					if(hasScrap) {
						OG.CENTERED_LABEL(Localizer.Get("menu.unlock"));
					}
					else {
						if(isStoreEnabled) OG.CENTERED_LABEL(Localizer.Get("menu.store"));
					}
				}
				else {
					if(isStoreEnabled) useStoreButton = true;
					GUI.Label(new Rect(40, 420, 330, 128), Localizer.Get("button.no.scrap.unlock"));
				}
			}
		}
		else {
			// Armor has no upgrade check, so flag2 stays false for it. The upgrade text is still
			// shown, and the slot falls through to the store.
			bool flag2 = false;
			bool hasScrap = false;
			if(!RuntimeServices.EqualityOperator(weapon, null)) {
				flag2 = weapon.CanUpgrade();
				if(flag2) {
					hasScrap = weapon.HasScrapForUpgrade();
				}
			}
			else if(!RuntimeServices.EqualityOperator(gear, null)) {
				flag2 = gear.CanUpgrade();
				if(flag2) {
					hasScrap = gear.HasScrapForUpgrade();
				}
			}
			if(!RuntimeServices.EqualityOperator(weapon, null)) {
				GUI.Label(new Rect(400, 110, 560, 525), weapon.GetUpgradeText(true));
			}
			else if(!RuntimeServices.EqualityOperator(gear, null)) {
				GUI.Label(new Rect(400, 110, 560, 525), gear.GetUpgradeText(true));
			}
			else if(!RuntimeServices.EqualityOperator(armor, null)) {
				GUI.Label(new Rect(400, 110, 560, 525), armor.GetUpgradeText(true));
			}
			if(flag2) {
				GUI.Box(new Rect(390, 410, 42, 42), new GUIContent(this.MechanicalScrapIcon));
				GUI.Box(new Rect(390, 357, 42, 42), new GUIContent(this.ElectricalScrapIcon));
				if(hasScrap) {
					if(this.GUI_Button(new Rect(195, 330, 167, 76), this.gunButtons.GetBtnWeaponScreenButton(), idxButtonBottomLeft, 0)) {
						MenuBeep.PlayMenuBeep();
						if(hasScrap) {
							DoItemUpgrade();
						}
						else if(isStoreEnabled) {
							OpenStore();
						}
					}
					if(hasScrap) {
						OG.CENTERED_LABEL(Localizer.Get("menu.upgrade"));
					}
					else {
						if(isStoreEnabled) OG.CENTERED_LABEL(Localizer.Get("menu.store"));
					}
				}
				else {
					if(isStoreEnabled) useStoreButton = true;
					GUI.Label(new Rect(40, 420, 330, 128), Localizer.Get("button.no.scrap.upgrade"));
				}
			}
			else {
				useStoreButton = true;
			}
		}
		if(useStoreButton) {
			if(isStoreEnabled) {
				// The store button reuses the bottom-left slot, so controller navigation treats it
				// like Unlock or Upgrade.
				if(this.GUI_Button(new Rect(195, 330, 167, 76), this.gunButtons.GetBtnWeaponScreenButton(), idxButtonBottomLeft, GunGuiButtons.idxButtonLeft)) {
					MenuBeep.PlayMenuBeep();
					OpenStore();
				}
				OG.CENTERED_LABEL(Localizer.Get("menu.store"));
			}
		}
	}

	/// <summary>
	/// Does nothing if the weapon is already on the left. After a change, it marks the save dirty
	/// and refreshes so the button turns into a label.
	/// </summary>
	public virtual void SetWeaponLeft() {
		if(!RuntimeServices.EqualityOperator(weapon, null)) {
			GameModel gameModel = GameModel.GetInstance();
			if(weapon.weaponType != gameModel.GetLeftWeapon().weaponType) {
				gameModel.SetLeftGun(weapon.weaponType);
				SaveGame.SetDirty();
				this._ShowUpgradeScreen(ItemType, true);
			}
		}
	}

	public virtual void SetWeaponRight() {
		if(!RuntimeServices.EqualityOperator(weapon, null)) {
			GameModel gameModel = GameModel.GetInstance();
			if(weapon.weaponType != gameModel.GetRightWeapon().weaponType) {
				gameModel.SetRightGun(weapon.weaponType);
				SaveGame.SetDirty();
				this._ShowUpgradeScreen(ItemType, true);
			}
		}
	}

	/// <summary>
	/// Armor has no upgrade path here. The save is marked dirty only when an upgrade succeeds, and
	/// no refresh follows.
	/// </summary>
	public virtual void DoItemUpgrade() {
		if(!RuntimeServices.EqualityOperator(weapon, null)) {
			if(UpgradeWeapon()) {
				SaveGame.SetDirty();
			}
		}
		else if(!RuntimeServices.EqualityOperator(gear, null)) {
			if(UpgradeGear()) {
				SaveGame.SetDirty();
			}
		}
	}

	/// <summary>
	/// On success, it refreshes with unlocked set to true, switching the screen from unlock mode to
	/// upgrade and equip mode.
	/// </summary>
	public virtual void DoItemUnlock() {
		if(!RuntimeServices.EqualityOperator(weapon, null)) {
			if(A.Log) Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("DoUnlock ", ItemClass), " : "), ItemType), " = "), weapon));
			if(UnlockWeapon()) {
				SaveGame.SetDirty();
				this._ShowUpgradeScreen(ItemType, true);
			}
		}
		else if(!RuntimeServices.EqualityOperator(gear, null)) {
			if(A.Log) Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("DoUnlock ", ItemClass), " : "), ItemType), " = "), gear));
			if(UnlockGear()) {
				SaveGame.SetDirty();
				this._ShowUpgradeScreen(ItemType, true);
			}
		}
		else if(!RuntimeServices.EqualityOperator(armor, null)) {
			if(A.Log) Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("DoUnlock ", ItemClass), " : "), ItemType), " = "), armor));
			if(UnlockArmor()) {
				SaveGame.SetDirty();
				this._ShowUpgradeScreen(ItemType, true);
			}
		}
	}

	/// <summary>
	/// Armor is tried only when gear is null, matching the single-item rule set in
	/// _ShowUpgradeScreen.
	/// </summary>
	public virtual void DoItemEquip() {
		if(!RuntimeServices.EqualityOperator(gear, null)) {
			if(EquipGear()) {
				SaveGame.SetDirty();
			}
		}
		else if(!RuntimeServices.EqualityOperator(armor, null)) {
			if(EquipArmor()) {
				SaveGame.SetDirty();
			}
		}
	}

	public virtual void DoItemRemove() {
		if(!RuntimeServices.EqualityOperator(gear, null)) {
			if(RemoveGear()) {
				SaveGame.SetDirty();
			}
		}
		else if(!RuntimeServices.EqualityOperator(armor, null)) {
			if(RemoveArmor()) {
				SaveGame.SetDirty();
			}
		}
	}

	/// <summary>
	/// Looks for the camera tag "Camera", then "MainCamera", and does nothing if neither exists. It
	/// gives up focus, disables this component and records whether the gun menu GUI was showing as
	/// "1" or "0". It also sets itself as messageTarget and asks the ExampleMKStore component to
	/// return to the weapon screen and show itself.
	/// </summary>
	public virtual void OpenStore() {
		GameObject camera = GameObject.FindWithTag("Camera");
		if(camera == null) camera = GameObject.FindWithTag("MainCamera");
		if(A.Log) Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("OpenStore, camera='", camera), "' GunMenuGUI.showGUI="), GunMenuGUI.showGUI));
		if(camera != null) {
		   this.enabled = false;
		   this.myInput.UnsetFocus(this);
		   this.hasFocus = false;
		   this.storeVisited = true;
		   GameData.INSTANCE.messageContext = GunMenuGUI.showGUI ? "1" : "0";
		   GunMenuGUI.showGUI = false;
		   GameData.INSTANCE.messageTarget = this;
		   var component = camera.GetComponent("ExampleMKStore");
		   component.SendMessage("SetBackMenu", BackMenu.WeaponScreen, SendMessageOptions.RequireReceiver);
		   component.SendMessage("show", true, SendMessageOptions.RequireReceiver);
		}
	}

	/// <summary>
	/// Restores the gun menu GUI unless "0" was stored, clears the message context and target, then
	/// rebuilds this screen through a coroutine.
	/// </summary>
	public virtual void StoreClosedForUniversalUpgrade(object context) {
		storeVisited = false;
		if(GameData.INSTANCE.messageContext != null) {
			string parms = GameData.INSTANCE.messageContext.ToString();
			if(!parms.Equals("0")) GunMenuGUI.showGUI = true;
			GameData.INSTANCE.messageContext = null;
		}
		GameData.INSTANCE.messageTarget = null;
		StartCoroutine(this.restoreUpgrade());
	}

	/// <summary>
	/// After the yield, it retakes focus and rebuilds with the stored ItemType and IsUnlocked.
	/// </summary>
	public virtual IEnumerator restoreUpgrade() {
		yield return typeof(WaitForEndOfFrame);
		if(!this.hasFocus) {
			this.myInput.SetFocus(this);
			this.hasFocus = true;
		}
		_ShowUpgradeScreen(ItemType, IsUnlocked);
	}

	/// <summary>
	/// ShowNewTutorial is read before any state changes. The save is written only if dirty. The
	/// return path follows the flag set at open: the main menu gets its buttons and NGUI back, the
	/// gun menu gets its GUI and skips the resume, and in-game shows NGUI unless the tutorial is
	/// active. With the tutorial active, EndTutorial is sent instead of a resume message.
	/// </summary>
	public virtual void HideUpgradeScreen() {
		bool showNewTutorial = GameData.INSTANCE.ShowNewTutorial;
		if(this.hasFocus) {
			this.myInput.UnsetFocus(this);
			this.hasFocus = false;
		}
		if(SaveGame.IsDirty) {
			GameModel.SaveGameModel();
		}
		this.enabled = false;
		this.ItemType = (SubItemType)(-1);
		bool pauseProcessing = true;
		if(_returnMainMenu) {
			_returnMainMenu = false;
			MainMenuRotatingMech.ShowMainButtons = true;
			TGEventProxy.ShowNGUI(this);
		}
		else if(_returnGunMenu) {
			_returnGunMenu = false;
			GunMenuGUI.showGUI = true;
			GunMenuGUI.hideNGUI = true;
			pauseProcessing = false;
		}
		else if(_returnInGame) {
			_returnInGame = false;
			if(!showNewTutorial) TGEventProxy.ShowNGUI(this);
		}
		if(storeVisited && !GunMenuGUI.showGUI) GunMenuGUI.showGUI = true;
		if(showNewTutorial) {
			if(GameData.INSTANCE.proxyComponent != null) {
				GameData.INSTANCE.proxyComponent.SendMessage("EndTutorial", SendMessageOptions.RequireReceiver);
			}
			else {
				Debug.LogError("Unable to close tutorial because Melrotor.GameData.INSTANCE.proxyComponent is NULL");
			}
		}
		else if(pauseProcessing) {
			ObjectActivation.SendResumeMessage();
		}
	}

	/// <summary>
	/// Works only below level 10, so levels 0 to 9 can rise to at most 10. Costs are read at the
	/// current level before it is raised; for example, level 3 charges getUpgradeCost(3) and then
	/// sets level 4. The per-weapon achievement is set to the new level and "fix" is incremented.
	/// </summary>
	public virtual bool UpgradeWeapon() {
		if(!RuntimeServices.EqualityOperator(weapon, null) && weapon.CanUpgrade() && weapon.HasScrapForUpgrade()) {
			int upgradeLevel = weapon.upgradeLevel;
			if(upgradeLevel < 10) {
				WeaponType weaponType = weapon.weaponType;
				if(weaponType == WeaponType.MK108G) {
					AchievementManager.AchievementValueSet("mk108", upgradeLevel + 1);
				}
				else if(weaponType == WeaponType.RO88) {
					AchievementManager.AchievementValueSet("minigun", upgradeLevel + 1);
				}
				else if(weaponType == WeaponType.Detoc) {
					AchievementManager.AchievementValueSet("detoc", upgradeLevel + 1);
				}
				else if(weaponType == WeaponType.MPx3) {
					AchievementManager.AchievementValueSet("mpx3", upgradeLevel + 1);
				}
				else if(weaponType == WeaponType.Plasma01) {
					AchievementManager.AchievementValueSet("plasma", upgradeLevel + 1);
				}
				else if(weaponType == WeaponType.CoreD) {
					AchievementManager.AchievementValueSet("cored", upgradeLevel + 1);
				}
				AchievementManager.AchievementValueInc("fix", 1);
				ScrapScoring.AddMechanical(-weapon.getUpgradeCostMechanical(upgradeLevel));
				ScrapScoring.AddElectrical(-weapon.getUpgradeCostElectrical(upgradeLevel));
				weapon.SetUpgradeLevel(upgradeLevel+1);
				PlayerTracker.GearUpgraded(Inventory.GetWeaponType(weapon.weaponType).ToString(), upgradeLevel + 1);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Gear has one upgrade step, from 0 to 1, which also equips Frame, Storage or ScrapeX. This
	/// method does not check CanUpgrade or scrap itself; OnGUIItem checks both before drawing the
	/// button.
	/// </summary>
	public virtual bool UpgradeGear() {
		if(!RuntimeServices.EqualityOperator(gear, null)) {
			int upgradeLevel = gear.upgradeLevel;
			if(upgradeLevel < 1) {
				ScrapScoring.AddMechanical(-gear.getUpgradeCostMechanical(upgradeLevel));
				ScrapScoring.AddElectrical(-gear.getUpgradeCostElectrical(upgradeLevel));
				gear.SetUpgradeLevel(1);
				if(gear.miscType == MiscType.Frame) {
					GameModel.GetInstance().EquipFrame(true);
				}
				else if(gear.miscType == MiscType.Storage) {
					GameModel.GetInstance().EquipStorage(true);
				}
				else if(gear.miscType == MiscType.ScrapeX) {
					GameModel.GetInstance().EquipScrapeX(true);
				}
				PlayerTracker.GearUpgraded(Inventory.GetMiscType(gear.miscType).ToString(), 1);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Skips weapons already in the inventory; otherwise it deducts both unlock costs and adds the
	/// gun. An RO88 unlock also raises LevelEndScreen.MiniGunUnlocked.
	/// </summary>
	public virtual bool UnlockWeapon() {
		if(!RuntimeServices.EqualityOperator(weapon, null)) {
			GameModel gameModel = GameModel.GetInstance();
			Inventory inventory = gameModel.Inventory;
			if(!inventory.HasWeaponType(weapon.weaponType)) {
				ScrapScoring.AddMechanical(-weapon.GetUnlockCostMechanical());
				ScrapScoring.AddElectrical(-weapon.GetUnlockCostElectrical());
				gameModel.AddGun(weapon.weaponType);
				if(weapon.weaponType == WeaponType.RO88) {
					LevelEndScreen.MiniGunUnlocked = true;
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Each known type is added, equipped in the model and equipped on the controller. Scrap is
	/// deducted only when one of the five types matched, and Frame, Storage and ScrapeX get their
	/// level-up notice flag reset.
	/// </summary>
	public virtual bool UnlockGear() {
		if(!RuntimeServices.EqualityOperator(gear, null)) {
			GameModel gameModel = GameModel.GetInstance();
			Inventory inventory = gameModel.Inventory;
			if(!inventory.HasMiscType(gear.miscType)) {
				bool flag = false;
				if(gear.miscType == MiscType.Laser) {
					gameModel.AddLaser();
					gameModel.EquipLaser(true);
					GameController.EquipLaser();
					flag = true;
				}
				else if(gear.miscType == MiscType.Radar) {
					gameModel.AddRadar();
					gameModel.EquipRadar(true);
					GameController.EquipRadar();
					flag = true;
				}
				else if(gear.miscType == MiscType.Frame) {
					gameModel.AddFrame();
					gameModel.EquipFrame(true);
					GameController.EquipFrame();
					flag = true;
					GameData.INSTANCE.IsLevelUpUnlockSeen[5] = false;
				}
				else if(gear.miscType == MiscType.Storage) {
					gameModel.AddStorage();
					gameModel.EquipStorage(true);
					GameController.EquipStorage();
					flag = true;
					GameData.INSTANCE.IsLevelUpUnlockSeen[3] = false;
				}
				else if(gear.miscType == MiscType.ScrapeX) {
					gameModel.AddScrapeX();
					gameModel.EquipScrapeX(true);
					GameController.EquipScrapeX();
					flag = true;
					GameData.INSTANCE.IsLevelUpUnlockSeen[1] = false;
				}
				if(flag) {
					ScrapScoring.AddMechanical(-gear.GetUnlockCostMechanical());
					ScrapScoring.AddElectrical(-gear.GetUnlockCostElectrical());
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Unlocks only when the model has no armor yet, then equips it in the model and on the
	/// controller.
	/// </summary>
	public virtual bool UnlockArmor() {
		if(!RuntimeServices.EqualityOperator(armor, null)) {
			GameModel gameModel = GameModel.GetInstance();
			if(!gameModel.HasArmor()) {
				ScrapScoring.AddMechanical(-armor.GetUnlockCostMechanical());
				ScrapScoring.AddElectrical(-armor.GetUnlockCostElectrical());
				gameModel.AddArmor();
				gameModel.EquipArmor(true);
				GameController.EquipArmor();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// After equipping, it refreshes so IsEquipped is recomputed from the model and the Equip and
	/// Remove buttons swap.
	/// </summary>
	public virtual bool EquipArmor() {
		GameModel gameModel = GameModel.GetInstance();
		if(gameModel.HasArmor()) {
			GameController.EquipArmor();
			this._ShowUpgradeScreen(ItemType, true);
			return true;
		}
		return false;
	}

	public virtual bool RemoveArmor() {
		GameModel gameModel = GameModel.GetInstance();
		if(gameModel.HasArmor()) {
			GameController.UnequipArmor();
			this._ShowUpgradeScreen(ItemType, true);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only Laser and Radar can be equipped here; other gear types return false.
	/// </summary>
	public virtual bool EquipGear() {
		if(!RuntimeServices.EqualityOperator(gear, null)) {
			GameModel gameModel = GameModel.GetInstance();
			if(gear.miscType == MiscType.Laser) {
				if(gameModel.HasLaser()) {
					GameController.EquipLaser();
					this._ShowUpgradeScreen(ItemType, true);
					return true;
				}
			}
			else if(gear.miscType == MiscType.Radar && gameModel.HasRadar()) {
				GameController.EquipRadar();
				this._ShowUpgradeScreen(ItemType, true);
				return true;
			}
		}
		return false;
	}

	public virtual bool RemoveGear() {
		if(!RuntimeServices.EqualityOperator(gear, null)) {
			GameModel gameModel = GameModel.GetInstance();
			if(gear.miscType == MiscType.Laser) {
				if(gameModel.HasLaser()) {
					GameController.UnequipLaser();
					this._ShowUpgradeScreen(ItemType, true);
					return true;
				}
			}
			else if(gear.miscType == MiscType.Radar && gameModel.HasRadar()) {
				GameController.UnequipRadar();
				this._ShowUpgradeScreen(ItemType, true);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the inventory copy when owned. If it is absent and the screen is in locked mode, it
	/// builds a preview item for mission 0, so unlock costs and text can still be shown; if it is
	/// absent and unlocked is true, the result is null.
	/// </summary>
	public virtual WeaponBase GetWeaponByType(Inventory inventory, WeaponType weaponType, bool unlocked) {
		WeaponBase weapon = inventory.GetWeaponByType(weaponType);
		if(RuntimeServices.EqualityOperator(weapon, null) && !unlocked) {
			SubItemType kind = Inventory.GetWeaponType(weaponType);
			int missionNum = 0;
			weapon = Inventory.InstantiateItem(kind, missionNum).weapon;
		}
		return weapon;
	}

	/// <summary>
	/// Same lookup and locked-preview fallback as GetWeaponByType, for armor.
	/// </summary>
	public virtual ArmorBase GetArmorByType(Inventory inventory, ArmorType armorType, bool unlocked) {
		ArmorBase armor = inventory.GetArmorByType(armorType);
		if(RuntimeServices.EqualityOperator(armor, null) && !unlocked) {
			SubItemType kind = Inventory.GetArmorType(armorType);
			int missionNum = 0;
			armor = Inventory.InstantiateItem(kind, missionNum).armor;
		}
		return armor;
	}

	/// <summary>
	/// Same lookup and locked-preview fallback as GetWeaponByType, for gear.
	/// </summary>
	public virtual MiscBase GetMiscByType(Inventory inventory, MiscType miscType, bool unlocked) {
		MiscBase gear = inventory.GetMiscByType(miscType);
		if(RuntimeServices.EqualityOperator(gear, null) && !unlocked) {
			SubItemType kind = Inventory.GetMiscType(miscType);
			int missionNum = 0;
			gear = Inventory.InstantiateItem(kind, missionNum).misc;
		}
		return gear;
	}

}
