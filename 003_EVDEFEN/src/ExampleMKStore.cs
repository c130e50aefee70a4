/*
 * Draws a full-screen in-app store menu with Unity's immediate-mode GUI and lists scrap packs as
 * purchase buttons. The first time the store is shown, it starts initializing the store backend.
 * Packs sit on a grid of three size rows and two scrap-kind columns. With a gamepad, selectedIndex
 * walks that grid plus a social button (6) and Back (7). Pressing a pack calls BeginPurchase and
 * sets purchaseOn, which greys the buttons and hides Back until PurchaseComplete raises a success
 * or error overlay and the player dismisses it. Closing returns to whatever menu was last passed
 * to SetBackMenu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using EVDEFEN;
using Melrotor;
using System.Timers;

public class ExampleMKStore : MonoBehaviour
{
	/// <summary>
	/// Gamepad selection: 0–2 are the electrical rows, 3–5 the mechanical rows, 6 the social button
	/// and 7 Back. Mouse clicks on a button also move it there.
	/// </summary>
	public int selectedIndex = 0;
	/// <summary>
	/// True from the Initialize call until InitializeComplete runs or Back cancels it. OnGUI checks
	/// it so only one Initialize is in flight.
	/// </summary>
	public bool StoreInitializing = false;
	public bool StoreInitialized = false;

	private StoreInterface store;

	private bool showGUI;
	private BackMenu backMenu;
	private bool setPurchaseSuccesfullScreen = false;
	private bool setPurchaseErrorScreen = false;
	/// <summary>
	/// Set when a purchase starts and cleared only when a result overlay or Back is dismissed.
	/// While set, scrap buttons are greyed and return false.
	/// </summary>
	public bool purchaseOn = false;
	private bool storeOpened = false;

	/// <summary>
	/// Recomputed on frames where products are valid. setSelected reads it to steer around index 6
	/// when that button is hidden.
	/// </summary>
	private bool showFacebook = false;

	/// <summary>
	/// Filled by ref from GetProductDescriptions for the product being drawn and reused across the
	/// loop.
	/// </summary>
	private string line1;
	private string line2;

	public GUISkin menuSkin;
	public Texture2D launcherUpgrade1;
	public Texture MechanicalScrapIcon;
	public Texture ElectricalScrapIcon;
	public Texture PurchaseSuccesfull;
	public Texture PurchaseCancelled;
	public Texture PurchaseError;
	public Texture ScrapButton;
	public Texture ScrapButtonGrey;
	public Texture FbButtonTexture;
	public Texture FbButtonHighlight;

	private tInput myInput;
	private bool hasFocus;
	/// <summary>
	/// Static cache built from the first button rect that needs a highlight, then shared by every
	/// button and instance.
	/// </summary>
	private static Texture HighlightedStoreButton;
	/// <summary>
	/// Vertical step between product rows in the 960x640 layout, e.g. row 2's button top is 175 +
	/// 2*113 = 401.
	/// </summary>
	static int BUTTON_SPACING = 113;

	Rect rectb = new Rect(796, 507, 128, 128);
	private bool isSelected;

	void Awake()
	{
		// The factory can return null. Every later use checks store, and OnGUI then shows a
		// disabled error button instead of products.
		store = StoreFactory.CreateStore(gameObject);
		if (store != null)
		{
			StoreInitialized = store.IsInitialized;
			StoreInitializing = false;
		}
		else
		{
			StoreInitialized = false;
			StoreInitializing = false;
		}
		// clean
		setPurchaseSuccesfullScreen = false;
		setPurchaseErrorScreen = false;
		purchaseOn = false;
		storeOpened = false;
		// (KeyCode)0 matches no arrow case and index 0 is not 6, so this just selects index 0.
		setSelected((KeyCode)0, 0);
		myInput = tInput.Instance;
		storeTitle = Localizer.Get("menu.store");
	}

	void OnDestroy()
	{
		// Releases the input focus taken in show(true) if the object is destroyed while the store
		// is still open.
		if (hasFocus)
		{
			myInput.UnsetFocus(this);
			hasFocus = false;
		}
	}

	public void show(Boolean show)
	{
		if (A.Log) Debug.Log("STORE show=" + show + " store=" + store);
		showGUI = show;
		if (showGUI)
		{
			// Focus is taken once per opening, so a repeated show(true) does not reset the
			// selection.
			if (!hasFocus)
			{
				myInput.SetFocus(this);
				hasFocus = true;
				setSelected((KeyCode)0, 0); // reset
			}
			// Recording stays paused while the store is visible and is resumed when it is hidden.
			EveryPlayManager.PauseRecording();
		}
		else
		{
			if (hasFocus)
			{
				myInput.UnsetFocus(this);
				hasFocus = false;
			}
			EveryPlayManager.ResumeRecording();
		}
	}


	public void SetBackMenu(BackMenu back)
	{
		backMenu = back;
	}

	/// <summary>
	/// Draws one scrap pack button and reports a purchase request. With a controller, the selected
	/// button gets the cached highlight behind it, offset by OG.hlOffset, and face button A counts
	/// as a press. A click moves the selection even while a purchase is pending, but the result is
	/// false whenever purchasePending is true.
	/// </summary>
	private bool GUI_Button(Rect rect1, bool purchasePending, int index)
	{
		if (tInput.hasController && index == selectedIndex)
		{
			if (HighlightedStoreButton == null)
			{
				HighlightedStoreButton = OG.GetHighlightTexture(rect1);
			}
			Texture tex = HighlightedStoreButton;
			Rect rect = new Rect(rect1.x - OG.hlOffset, rect1.y - OG.hlOffset, tex.width, tex.height);
			GUI.Label(rect, tex);
		}

		Texture use = (!purchasePending) ? ScrapButton : ScrapButtonGrey;
		bool ret = GUI.Button(rect1, use);
		if (ret)
		{
			setSelected((KeyCode)0, index);
		}
		else
		{
			if (tInput.hasController && !purchasePending && index == selectedIndex && myInput.GetFaceButtonA1(this))
			{
				ret = true;
			}
		}

		return (!purchasePending && ret);
	}

	/// <summary>
	/// Works like GUI_Button for the social button, except the highlight is a texture swap and
	/// there is no pending state.
	/// </summary>
	private bool GUI_Button_FB(Rect rect1, int index)
	{
		Texture use = (tInput.hasController && index == selectedIndex) ? FbButtonHighlight : FbButtonTexture;
		bool ret = GUI.Button(rect1, use);
		if (ret)
		{
			setSelected((KeyCode)0, index);
		}
		else if (tInput.hasController && index == selectedIndex && myInput.GetFaceButtonA1(this))
		{
			ret = true;
		}
		return ret;
	}

	/// <summary>
	/// Moves the selection unless it is already at index. When the social button is hidden, a move
	/// onto 6 is redirected by the key that led there: Up from 3 lands on 2, Down from 2 on 3,
	/// Right from 7 on 0, Left from 7 on 5. With any other key, a hidden 6 leaves the selection
	/// where it is.
	/// </summary>
	private void setSelected(KeyCode key, int index)
	{
		if (selectedIndex != index)
		{
			// special case for store facebook button
			if (index == 6 && !showFacebook)
			{
				switch (key)
				{
					case KeyCode.UpArrow:
						selectedIndex = 2;
						break;
					case KeyCode.DownArrow:
						selectedIndex = 3;
						break;
					case KeyCode.RightArrow:
						selectedIndex = 0;
						break;
					case KeyCode.LeftArrow:
						selectedIndex = 5;
						break;
				}
			}
			else
			{
				selectedIndex = index;
			}
		}
	}

	/// <summary>
	/// Applies one direction key per call. Down walks the cycle 0→1→2→6→3→4→5→7→0 and Up walks it
	/// in reverse. Left and Right both swap columns (1 ↔ 4) and toggle 6 ↔ 7.
	/// </summary>
	private void handleArrowKeys()
	{
		KeyCode key = myInput.OnGUIDirectionKey(this);
		if (key != KeyCode.None)
		{
			MenuBeep.PlayMenuBeep();
			switch (key)
			{
				case KeyCode.UpArrow:

					if (selectedIndex == 0)
					{
						this.setSelected(key, 7);
					}
					else if (selectedIndex == 3)
					{
						this.setSelected(key, 6);
					}
					else if (selectedIndex == 6)
					{
						this.setSelected(key, 2);
					}
					else if (selectedIndex == 7)
					{
						this.setSelected(key, 5);
					}
					else
					{
						this.setSelected(key, selectedIndex - 1);
					}
					break;
				case KeyCode.DownArrow:
					if (selectedIndex == 2)
					{
						this.setSelected(key, 6);
					}
					else if (selectedIndex == 5)
					{
						this.setSelected(key, 7);
					}
					else if (selectedIndex == 6)
					{
						this.setSelected(key, 3);
					}
					else if (selectedIndex == 7)
					{
						this.setSelected(key, 0);
					}
					else
					{
						this.setSelected(key, selectedIndex + 1);
					}
					break;
				case KeyCode.RightArrow:
					if (selectedIndex == 6)
					{
						this.setSelected(key, 7);
					}
					else if (selectedIndex == 7)
					{
						this.setSelected(key, 6);
					}
					else if (selectedIndex < 3)
					{
						this.setSelected(key, selectedIndex + 3);
					}
					else
					{
						this.setSelected(key, selectedIndex - 3);
					}
					break;
				case KeyCode.LeftArrow:
					if (selectedIndex == 6)
					{
						this.setSelected(key, 7);
					}
					else if (selectedIndex == 7)
					{
						this.setSelected(key, 6);
					}
					else if (selectedIndex < 3)
					{
						this.setSelected(key, selectedIndex + 3);
					}
					else
					{
						this.setSelected(key, selectedIndex - 3);
					}
					break;
			}
		}
	}

	private string storeTitle;
	/// <summary>
	/// Runs for every GUI event and draws only while showGUI is set. All rects use a fixed 960x640
	/// space mapped to the screen through GUI.matrix, and the saved matrix is restored at the end.
	/// Later draws sit on top of earlier ones, so the result overlays cover the grid.
	/// </summary>
	void OnGUI()
	{
		GUI.depth = 1;
		Vector3 scale = Vector3.zero;
		int dw = Screen.width;
		int dh = Screen.height;
		// E.g. a 1920x1080 screen gives scale (2, 1.6875), so x=508 draws at 1016 pixels.
		scale.x = (float)dw / 960f;
		scale.y = (float)dh / 640f;
		scale.z = 1f;

		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin = menuSkin;


		if (showGUI)
		{


			GUI.Box(new Rect(0, 0, 960, 640), launcherUpgrade1);

			GUI.Label(new Rect(435, 15, 500, 128), storeTitle);

			if (store != null && store.HasValidProducts)
			{
				if (!BootLoader.IsSmartTV)
				{
					// Hidden on smart TVs, when the loader disables it, or once the like has been
					// recorded.
					this.showFacebook = BootLoader.IsFacebookVisibleOnStore && !ScrapScoring.GetFaceBookLiked();
					if (this.showFacebook && !purchaseOn)
					{
						// here we know that index 6 is the facebook like button
						if (this.GUI_Button_FB(new Rect(30, 530, 100, 100), 6))
						{
							Application.OpenURL("fb://profile/000000000000000");
							Application.OpenURL("https://www.facebook.com/examplegame");
							// Grants 50 of each scrap, records the like and saves. The
							// showFacebook check above then hides the button once the liked flag
							// reads back true.
							ScrapScoring.AddElectricalReward(50);
							ScrapScoring.AddMechanicalReward(50);
							ScrapScoring.SetFaceBookLikedTrue();
							Melrotor.GameData.INSTANCE.SaveGame();
						}
						GUI.Label(new Rect(140, 550, 1000, 1000), Localizer.Get("disp.facebook"));
					}
				}

				// The remove-ads hint stays only until a scrap pack of either kind has been
				// bought.
				if (AdsManager.IsEnabled() && Melrotor.GameData.INSTANCE.GetBoughtMechScrapAmount() == 0 && Melrotor.GameData.INSTANCE.GetBoughtElecScrapAmount() == 0)
				{
					GUI.Label(new Rect(184, 530, 500, 40), Localizer.Get("disp.store.remove.ads"));
				}
			}

			// With no network, only this notice is drawn: no initialize call and no product
			// buttons that frame.
			if (store != null && store.RequireNetwork && Application.internetReachability == NetworkReachability.NotReachable)
			{
				GUI.Box(new Rect(100, 570, 760, 50), new GUIContent(Localizer.Get("error.net.noconnection")));
			}
			else
			{
				// Warn user that store is not ready
				if (store == null)
				{
					GUI.enabled = false;
					GUI.Button(new Rect(165, 170, 800, 50), Localizer.Get("disp.store.error"));
					GUI.Label(new Rect(165, 200, 800, 50), "Store not found");
					GUI.enabled = true;
				}
				else if (!this.storeOpened)
				{
					this.storeOpened = true;
				}

				// Initiate the store on first always
				this.StoreInitialized = store != null && store.IsInitialized;
				// Initialization starts here on the first shown frame with network. Once
				// InitializeComplete clears StoreInitializing, a store that is still not
				// initialized gets another Initialize call on the next frame.
				if (store != null && !store.IsInitialized)
				{
					// Initialize store once
					if (!this.StoreInitializing)
					{
						this.StoreInitializing = true;
						// Cleared so the message shown afterwards belongs to this attempt.
						lastStoreError = string.Empty;
						store.Initialize(
							new StorePurchase.StoreInitializeDelegate(InitializeComplete),
							new StorePurchase.PurchaseCallbackDelegate(PurchaseComplete)
						);
					}

					GUI.enabled = false;
					GUI.Button(new Rect(165, 170, 800, 50), Localizer.Get("disp.store.check"));
					GUI.enabled = true;

				}
				else if (store != null && !store.HasValidProducts)
				{
					// Warn user that store is not ready
					GUI.Label(new Rect(165, 170, 800, 50), Localizer.Get("disp.store.check") + " " + Localizer.Get("disp.store.error"));
					// Shows the message from the last InitializeComplete or PurchaseComplete.
					GUI.Label(new Rect(165, 200, 800, 50), lastStoreError);
				}
				else if (store != null)
				{
					// GAMEPAD SUPPORT -THE ARROW BUTTONS
					if (tInput.hasController)
					{
						handleArrowKeys();
					}
					// Row is chosen by pack size: pile 0, mound 1, mountain 2. Other ids are
					// skipped. Mechanical packs go in the right column with selection index row+3,
					// electrical packs in the left column with index row.
					foreach (string productId in store.GetProducts().Keys)
					{
						int i1;
						int i2;
						if (store.IsPile(productId))
						{
							i1 = 0;
							i2 = 0;
						}
						else if (store.IsMound(productId))
						{
							i1 = 1;
							i2 = 1;
						}
						else if (store.IsMountain(productId))
						{
							i1 = 2;
							i2 = 2;
						}
						else
						{
							continue;
						}
						// Description of product on 2 lines
						store.GetProductDescriptions(productId, ref line1, ref line2);

						int amount = store.GetProductAmount(productId);
						string price = store.GetProductPrice(productId);
						if (store.IsMechanicalScrap(productId))
						{
							// Button images					
							if (GUI_Button(new Rect(508, 175 + i1 * BUTTON_SPACING, 254, 104), purchaseOn, i1 + 3))
							{
								MenuBeep.PlayMenuBeep();
								// Start In-Store purchase
								StartPurchase(productId);
								this.purchaseOn = true;
							}
							// Mechanical Scrap Icon
							GUI.Box(new Rect(684, 185 + i1 * BUTTON_SPACING, 64, 64), MechanicalScrapIcon);

							GUI.Label(new Rect(524, 185 + i1 * BUTTON_SPACING, 254, 104), string.Format("{0}\n{1}", line1, line2));

							// menu.pcs is formatted with the pack amount and the store's price
							// string.
							GUI.Label(new Rect(524, 250 + i1 * BUTTON_SPACING, 254, 104), Localizer.Get("menu.pcs", amount, price));


						}
						else if (store.IsElectricalScrap(productId))
						{
							// Left column; selection index equals the row, e.g. a mound is index
							// 1.
							if (GUI_Button(new Rect(184, 175 + i2 * BUTTON_SPACING, 254, 104), purchaseOn, i2))
							{
								MenuBeep.PlayMenuBeep();
								// Start In-Store purchase
								StartPurchase(productId);
								this.purchaseOn = true;
							}

							// Electrical Scrap Icon
							GUI.Box(new Rect(360, 185 + i2 * BUTTON_SPACING, 64, 64), ElectricalScrapIcon);

							GUI.Label(new Rect(200, 185 + i2 * BUTTON_SPACING, 254, 104), string.Format("{0}\n{1}", line1, line2));

							GUI.Label(new Rect(200, 250 + i2 * BUTTON_SPACING, 254, 104), Localizer.Get("menu.pcs", amount, price));

						}
					}
				}
			}

			// Back is hidden while a purchase is pending or its result overlay is up, so the store
			// is not closed mid-purchase through this button.
			if (!purchaseOn)
			{
				// Back button
				SetDoneButton();
			}

			if (setPurchaseSuccesfullScreen)
			{

				GUI.Box(new Rect(0, 0, 960, 640), new GUIContent(PurchaseSuccesfull));
				GUI.Label(new Rect(435, 15, 500, 128), Localizer.Get("menu.store"));
				GUI.Label(new Rect(265, 170, 500, 128), Localizer.Get("purchase.succesful"));

				// The tracking flag is cleared before reporting, so later frames of the same
				// overlay do not report the purchase again.
				if (store.WappierData)
				{
					store.WappierData = false;
					Wappier.TrackPurchase(store.WappierPrice, store.WappierCurrency, store.WappierReceiptId);
				}

				// Done or face button A dismisses. Clearing purchaseOn re-enables the scrap
				// buttons and Back on the next frame.
				if (OG.DONE_BUTTON_SOLO(new Rect(796, 507, 128, 128), null) || myInput.GetFaceButtonA1(this))
				{
					MenuBeep.PlayMenuBeep();
					setPurchaseSuccesfullScreen = false;
					purchaseOn = false;
				}
				OG.CENTERED_LABEL(Localizer.Get("button.done"));
			}


			if (setPurchaseErrorScreen)
			{
				GUI.Box(new Rect(0, 0, 960, 640), new GUIContent(PurchaseError));
				GUI.Label(new Rect(435, 15, 500, 128), Localizer.Get("menu.store"));
				GUI.Label(new Rect(165, 170, 800, 50), Localizer.Get("purchase.error"));
				GUI.Label(new Rect(165, 200, 800, 50), lastStoreError);

				if (OG.DONE_BUTTON_SOLO(new Rect(796, 507, 128, 128), null) || myInput.GetFaceButtonA1(this))
				{
					MenuBeep.PlayMenuBeep();
					setPurchaseErrorScreen = false;
					purchaseOn = false;
				}

				OG.CENTERED_LABEL(Localizer.Get("button.done"));
			}

			// Help text appears only on the main grid, not under an overlay or a store error.
			if (!setPurchaseSuccesfullScreen && !setPurchaseErrorScreen && store != null && store.HasValidProducts)
			{
				Rect rect;

				// The help text position depends on the loader and the current language.
				if (BootLoader.IsMyGamezLoaded && Localizer.currentLanguage == "Chinese.zh-CN")
				{
					rect = new Rect(190, 100, 800, 128);
				}
				else
				{
					rect = new Rect(10, 40, 800, 128);
				}

				GUI.Label(rect, Localizer.Get("menu.scrap.help.store"));
			}

			// Scrap totals
			// Electrical
			GUI.Box(new Rect(870, 15, 64, 64), new GUIContent(ElectricalScrapIcon));
			GUI.Box(new Rect(870, 85, 64, 64), new GUIContent(MechanicalScrapIcon));

			// Totals are left-padded to 5 characters so their digits line up on the right.
			GUI.Label(new Rect(810, 40, 190, 125), rightAling(ScrapScoring.getElectricalScrapAmount(), 5));
			GUI.Label(new Rect(810, 112, 190, 125), rightAling(ScrapScoring.getMechanicalScrapAmount(), 5));
		}
		GUI.matrix = svMat;
	}

	/// <summary>
	/// Left-pads text with spaces up to maxLength, e.g. "42" with 5 becomes "   42". Text of that
	/// length or longer is returned unchanged.
	/// </summary>
	private string rightAling(string text, int maxLength)
	{
		if (text.Length < maxLength)
		{
			String prefix = "          ".Substring(0, maxLength - text.Length);
			text = prefix + text;
		}
		return text;
	}

	/// <summary>
	/// Last message from InitializeComplete or PurchaseComplete, shown under the store or purchase
	/// error text. It is cleared before each initialize or purchase attempt.
	/// </summary>
	private string lastStoreError = string.Empty;

	/*
	* START PURCHASE
	*/

	private void StartPurchase(string productId)
	{
		lastStoreError = string.Empty;
		MKStoreKitProduct product = store.GetProduct(productId);
		// The outcome arrives later through the PurchaseComplete callback that was registered with
		// Initialize.
		store.BeginPurchase(productId);
	}

	/*
	* BACK 
	*/
	private void SetDoneButton()
	{
		// Back (index 7) exists only on the main screen. It fires on a click, on A while selected,
		// or on B or Escape/Select regardless of selection, because && binds tighter than ||.
		if (!setPurchaseSuccesfullScreen && !setPurchaseErrorScreen)
		{

			isSelected = (selectedIndex == 7);
			if (OG.BACK_BUTTON(rectb, null, isSelected) || (isSelected && myInput.GetFaceButtonA1(this) || myInput.GetFaceButtonB2(this) || myInput.GetEscapeOrSelectButton(this)))
			{
				MenuBeep.PlayMenuBeep();
				// Clearing the flag means reopening the store calls Initialize again if the store
				// is still not initialized.
				if (StoreInitializing)
				{
					this.StoreInitializing = false;
					if (A.Log) Debug.LogWarning("Store initialize CANCELLED");
				}
				this.setPurchaseSuccesfullScreen = false;
				this.setPurchaseErrorScreen = false;
				this.purchaseOn = false;
				this.storeOpened = false;

				if (A.Log) Debug.Log("Close store backMenu=" + backMenu);
				// Level and rotating-mech returns restore the other UI through ShowNGUI. Launcher
				// and weapon-guide returns re-show their guide by message.
				if (backMenu == BackMenu.PlayingLevel)
				{
					StartCoroutine(ShowNGUI());
				}
				else if (backMenu == BackMenu.RotatingMech)
				{
					StartCoroutine(ShowNGUI());
				}
				else if (backMenu == BackMenu.Launcher)
				{
					if (Melrotor.GameData.INSTANCE.messageTarget != null)
					{
						Melrotor.GameData.INSTANCE.messageTarget.SendMessage("SetScrapGuideVisible", true, SendMessageOptions.RequireReceiver);
					}
				}
				else if (backMenu == BackMenu.WeaponGuide)
				{
					if (Melrotor.GameData.INSTANCE.messageTarget != null)
					{
						Melrotor.GameData.INSTANCE.messageTarget.SendMessage("SetGunUpgradeGuideVisible", true, SendMessageOptions.RequireReceiver);
					}
				}


				if (A.Log) Debug.Log("Hide store screen now");
				// Releases input focus and resumes recording.
				show(false);// hide store screen

				// For the weapon screen, the target is re-enabled and told the store closed only
				// after the store has hidden itself.
				if (backMenu == BackMenu.WeaponScreen)
				{
					var target = Melrotor.GameData.INSTANCE.messageTarget;
					if (target != null)
					{
						target.enabled = true;// restore main menu
						var message = Melrotor.GameData.INSTANCE.messageContext;
						target.SendMessage("StoreClosedForUniversalUpgrade", message, SendMessageOptions.RequireReceiver);
					}
				}
			}

			OG.CENTERED_LABEL(Localizer.Get("button.back"));
		}
	}

	/// <summary>
	/// Callback passed to store.Initialize. It keeps message as lastStoreError on success or
	/// failure, which OnGUI shows if no valid products follow, and clears StoreInitializing so the
	/// next frame re-reads IsInitialized.
	/// </summary>
	private void InitializeComplete(bool success, string message)
	{
		if (!string.IsNullOrEmpty(lastStoreError))
		{
			if (A.Log) Debug.Log("overwrite lastStoreError: " + lastStoreError);
		}
		lastStoreError = message;

		if (success)
		{
			if (A.Log) Debug.Log("ExampleMKStore:InitializeComplete success Products.Count = " + store.GetProducts().Count);
		}
		else
		{
			if (A.Log) Debug.Log("ExampleMKStore:InitializeComplete failed: " + lastStoreError);
		}

		this.StoreInitializing = false;
	}

	/// <summary>
	/// Callback for purchases. On success it credits the pack amount to the matching scrap total,
	/// records the bought amount, saves and raises the success overlay. On failure it raises the
	/// error overlay. purchaseOn stays set until the overlay's Done clears it.
	/// </summary>
	void PurchaseComplete(bool success, string productId, string message)
	{
		if (!string.IsNullOrEmpty(lastStoreError))
		{
			if (A.Log) Debug.Log("overwrite lastStoreError: " + lastStoreError);
		}
		lastStoreError = message;

		bool saveGameNeeded = false;
		int scrap1 = 0;
		int scrap2 = 0;
		if (success)
		{
			if (store.IsMechanicalScrap(productId))
			{
				scrap1 = store.GetProductAmount(productId);
				ScrapScoring.AddMechanicalReward(scrap1); // amount
				Melrotor.GameData.INSTANCE.SetBoughtMechScrapAmount(scrap1);
				saveGameNeeded = true;
			}
			else if (store.IsElectricalScrap(productId))
			{
				scrap2 = store.GetProductAmount(productId);
				ScrapScoring.AddElectricalReward(scrap2); // amount
				Melrotor.GameData.INSTANCE.SetBoughtElecScrapAmount(scrap2);
				saveGameNeeded = true;
			}

			if (saveGameNeeded)
			{
				Melrotor.GameData.INSTANCE.SaveGame();
			}

			setPurchaseSuccesfullScreen = true;
			setPurchaseErrorScreen = false;
			if (AdsManager.IsEnabled())
			{
				// Once any scrap has been bought, banner ads are switched off.
				if (Melrotor.GameData.INSTANCE.GetBoughtMechScrapAmount() > 0 || Melrotor.GameData.INSTANCE.GetBoughtElecScrapAmount() > 0)
				{
					AdsManager.DisableBanners();
					var objPos = this.gameObject.transform.localPosition;
					var newButtonPosition = new Vector2(objPos.x + scrap1, this.gameObject.transform.localPosition.y + scrap2);
					Melrotor.GameData.INSTANCE.GameSettings.SetPosition("defGamePadda", newButtonPosition);
					Melrotor.GameData.INSTANCE.GameSettings.Save();
				}
			}
		}
		else
		{
			// error in getting the purchase
			setPurchaseErrorScreen = true;
			setPurchaseSuccesfullScreen = false;
		}

		if (success)
		{
			MKStoreKitProduct p = store.GetProduct(productId);
		}

	}

	/// <summary>
	/// Re-activates the dispatcher and waits one frame. Then it sets time back to 1 if it was
	/// paused at 0, and asks the dispatcher component to show its UI.
	/// </summary>
	IEnumerator ShowNGUI()
	{
		// make dispatcher visible
		if (Melrotor.GameData.INSTANCE.dispatcherParent != null)
		{
			Melrotor.GameData.INSTANCE.dispatcherParent.SetActive(true);
		}
		// wait a frame restore timescale and enable the ui after
		yield return null;
		if (Time.timeScale == 0)
		{
			Time.timeScale = 1;
		}
		if (Melrotor.GameData.INSTANCE.dispatcherComponent != null)
		{
			Melrotor.GameData.INSTANCE.dispatcherComponent.SendMessage("ShowNGUI", SendMessageOptions.RequireReceiver);
		}
	}
}
