/*
 * Draws the options menu screen with Unity's immediate-mode GUI: toggles on the right, guide and
 * menu buttons in the middle, and a promo picture, gift-code button and back button on the left.
 * Every button has a fixed selection index from 1 to 17, so a gamepad can move one shared
 * selectedIndex with the arrow keys and press the selected button with face button A. setSelected
 * wraps the index and skips buttons that are hidden in the current build or state. OnGUI takes
 * input focus on the first visible frame and starts a REST request for a promotion. The reply is
 * stored by the callback and parsed on a later frame. Pressing a menu button clears the static
 * showGUI and sets the target screen's flag.
 */
using UnityEngine;
using System.Collections.Generic;
using EVDEFEN;
using System;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class MainMenuOptions : MonoBehaviour
	{
	/// <summary>
	/// Read by OnGUI as this frame's GUI.depth, then set to 10.
	/// </summary>
	public static int guiDepth;
	/// <summary>
	/// Set to false by this class when another screen opens or Back is pressed; OnGUI takes or
	/// releases input focus as it changes.
	/// </summary>
	public static bool showGUI = false;
	public Texture ButtonOnTexture;
	public Texture ButtonOffTexture;
	public Texture ButtonSelected;
	public Texture MiddleButtonTexture;
	public Texture MiddleButtonSelected;
	public Texture FacebookbtnTexture;
	public Texture TwitterkbtnTexture;
	public Texture2D EveryplayBtnTexture;
	public Texture2D EveryplayBtnTextureSelected;
	public GUISkin menuSkin;
	public Texture2D launcherUpgrade1;
	public Texture2D promoPicture;
    /// <summary>
    /// Gamepad selection index, 1 to 17: 1 promo picture, 2 gift code, 3 back, 4 to 10 middle
    /// column, 11 to 13 social buttons, 14 to 17 toggles.
    /// </summary>
    public int selectedIndex;
	
	public GunGuiButtons gunButtons;
	GUIStyle centeredLabelStyle;
	Texture2D promoPictureHighlight;
	Texture2D FacebookbtnSelected;
	Texture2D TwitterkbtnSelected;
	public static bool QualityHigh = true;
	public static float sWidth = Scaling.originalWidth;
	public static float sHeight = Scaling.originalHeight;
	Vector3 scale;
	tInput myInput;
	/// <summary>
	/// True while this menu holds tInput focus; OnGUI and OnDestroy use it to release focus exactly
	/// once.
	/// </summary>
	bool hasFocus;
	/// <summary>
	/// Recomputed every visible frame; it controls both the gamepad guide button and whether
	/// setSelected skips index 8.
	/// </summary>
	bool gamepadVisible;
    bool isSmartTV;
	bool isReplays;
	bool showGiftCode;
	bool showPromoPicture;
	/// <summary>
	/// Non-null only after a valid promotion was parsed; while it is null, setSelected skips index
	/// 1 and OnGUI may parse a pending reply.
	/// </summary>
	string promoShortDescr;
	string promoLink;
	string promoProduct;
	float pollingTime;
	RestClient client;
	/// <summary>
	/// Raw reply stored by getPromoLinkCallback and cleared by parsePromolink, so it is parsed at
	/// most once.
	/// </summary>
	string promoResponse;
	
	#region Monobehaviour Functions
	public virtual void Awake ()
	{
		EVDEFEN.Crypto.Debug.Log ("MainMenuOptions Awake");
		isSmartTV = BootLoader.IsSmartTV;
		// Nulling the social textures hides those buttons and makes setSelected skip indices 11
		// and 12.
		if (BootLoader.IsMyGamezLoaded || BootLoader.IsMiniGame || isSmartTV) {
			FacebookbtnTexture = null;
			TwitterkbtnTexture = null;
		}
		else {
			// The cast assumes the assigned inspector textures are Texture2D.
			FacebookbtnSelected = OG.GetHighlightTexture ((Texture2D) FacebookbtnTexture);
			TwitterkbtnSelected = OG.GetHighlightTexture ((Texture2D) TwitterkbtnTexture);
		}
		myInput = tInput.Instance;
		gunButtons = GunGuiButtons.GetGunGuiButtons();
		centeredLabelStyle = gunButtons.centeredLabelStyle;
		client = new RestClient();
		// Starts gamepad selection on the first middle button, the user guide.
		selectedIndex = 4;
	}
	
	public virtual void OnDestroy ()
	{
		// Releases input focus if the object is destroyed while the menu is still shown.
		if (hasFocus) {
			myInput.UnsetFocus (this);
			hasFocus = false;
		}
		client = null;
	}
	#endregion
	
	#region Button Creation Functions
	/// <summary>
	/// Draws the selection overlay on top of the toggle after the button. A mouse click goes
	/// through setSelected with KeyCode.None, which moves selection to this index without skipping
	/// further.
	/// </summary>
	bool OPT_Button (Rect rect1, Texture texture, int index)
	{
		bool pressed = GUI.Button (rect1, texture);
		if (tInput.hasController && index == selectedIndex)
			GUI.Label (rect1, ButtonSelected);
		if (pressed)
			setSelected (KeyCode.None, index);
		else if (index == selectedIndex && myInput.GetFaceButtonA1 (this)) {
			pressed = true;
		}
		return pressed;
	}	
	
	bool MIDDLE_Button (Rect rect1, Texture texture, int index)
	{
		Texture highlight;
		Rect rect2;
		// Draws the highlight before the button, enlarged by OG.hlOffset on every side, so it
		// shows as a frame behind the button.
		if (tInput.hasController && index == selectedIndex) {
			highlight = MiddleButtonSelected;
			rect2 = new Rect (rect1.x - OG.hlOffset, rect1.y - OG.hlOffset,
			                  rect1.width + 2 * OG.hlOffset, rect1.height + 2 * OG.hlOffset);
			GUI.Label (rect2, highlight);
		}
		bool pressed = GUI.Button (rect1, texture);
		if (pressed) 
			selectedIndex = index;
		else if (index == selectedIndex && myInput.GetFaceButtonA1 (this)) {
			pressed = true;
		}
		return pressed;
	}
	
	/// <summary>
	/// Offsets the highlight up and left by OG.hlOffset and sizes it to the highlight texture's own
	/// size, not to rect1.
	/// </summary>
	bool SOCIAL_Button (Rect rect1, Texture texture1, Texture texture2, int index)
	{
		Texture highlight;
		Rect rect2;
		if (tInput.hasController && index == selectedIndex) {
			highlight = texture2;
			rect2 = new Rect (rect1.x - OG.hlOffset, rect1.y - OG.hlOffset,
			                  texture2.width, texture2.height);
			GUI.Label (rect2, highlight);
		}
		bool pressed = GUI.Button (rect1, texture1);
		if (pressed) 
			selectedIndex = index;
		else if (index == selectedIndex && myInput.GetFaceButtonA1 (this)) {
			pressed = true;
		}
		return pressed;
	}
	
	/// <summary>
	/// Draws the highlight texture in the button's own rect before the button.
	/// </summary>
	bool SOCIAL_Button2 (Rect rect1, Texture texture1, Texture texture2, int index)
	{
		if (tInput.hasController && index == selectedIndex)
			GUI.Label (rect1, texture2);
		bool pressed = GUI.Button (rect1, texture1);
		if (pressed) 
			selectedIndex = index;
		else if (index == selectedIndex && myInput.GetFaceButtonA1 (this)) {
			pressed = true;
		}
		return pressed;
	}
	#endregion
	
	#region Key Handling Functions
	void handleArrowKeys ()
	{
		// Plays the beep only when tInput reports a direction this frame.
		KeyCode key = myInput.OnGUIDirectionKey (this);
		if (key != KeyCode.None) {
			MenuBeep.PlayMenuBeep ();
			moveArrowKey (key);
		}
	}
	
	/// <summary>
	/// Up and down step through the indices in order; left and right jump between columns through
	/// fixed tables.
	/// </summary>
	void moveArrowKey ( KeyCode key )
	{
		switch (key) {
		case KeyCode.UpArrow:
			setSelected (key, selectedIndex - 1);
			break;
		case KeyCode.DownArrow:
			setSelected (key, selectedIndex + 1);
			break;
		case KeyCode.RightArrow:
			moveRight ();
			break;
		case KeyCode.LeftArrow:
			moveLeft ();
			break;
		}
	}
	
	/// <summary>
	/// Passes DownArrow as the key, so landing on a hidden button continues downward. Example: from
	/// 5 the selection goes to 14, the music toggle; from 14 it goes to 1, and if no promo is shown
	/// it skips on to 2.
	/// </summary>
	void moveRight ()
	{
		KeyCode key = KeyCode.DownArrow;
		if (selectedIndex == 1)
			setSelected (key, 4);
		else if (selectedIndex == 2)
			setSelected (key, 10);
		else if (selectedIndex == 3)
			setSelected (key, 11);
		else if (selectedIndex >= 4 && selectedIndex <= 6)
			setSelected (key, 14);
		else if (selectedIndex >= 7 && selectedIndex <= 8)
			setSelected (key, 15);
		else if (selectedIndex >= 9 && selectedIndex <= 10)
			setSelected (key, 16);
		else if (selectedIndex >= 11 && selectedIndex <= 12)
			setSelected (key, selectedIndex + 1);
		else if (selectedIndex == 13)
			setSelected (key, 17);
		else if (selectedIndex == 14)
			setSelected (key, 1);
		else if (selectedIndex == 15)
			setSelected (key, 1);
		else if (selectedIndex == 16)
			setSelected (key, 2);
		else if (selectedIndex == 17)
			setSelected (key, 3);
	}
	
	/// <summary>
	/// Maps each index to the item in the next column to the left. Example: from 15 the target is
	/// 8; if the gamepad guide is hidden, setSelected moves on down to 9.
	/// </summary>
	void moveLeft ()
	{
		KeyCode key = KeyCode.DownArrow;
		if (selectedIndex == 1)
			setSelected (key, 14);
		else if (selectedIndex == 2)
			setSelected (key, 16);
		else if (selectedIndex == 3)
			setSelected (key, 17);
		else if (selectedIndex >= 4 && selectedIndex <= 9)
			setSelected (key, 1);
		else if (selectedIndex == 10)
			setSelected (key, 3);
		else if (selectedIndex == 11)
			setSelected (key, 2);
		else if (selectedIndex >= 11 && selectedIndex <= 13)
			setSelected (key, selectedIndex - 1);
		else if (selectedIndex == 14)
			setSelected (key, 4);
		else if (selectedIndex == 15)
			setSelected (key, 8);
		else if (selectedIndex == 16)
			setSelected (key, 10);
		else if (selectedIndex == 17)
			setSelected (key, 13);
	}
	
	/// <summary>
	/// Wraps out-of-range values into 1..17. A skippable target is still stored first, then
	/// moveArrowKey repeats the move in the same direction. Example: Down from 17 gives 18, which
	/// wraps to 1; with no promo it moves to 2; with no gift code it moves to 3.
	/// </summary>
	void setSelected (KeyCode key, int index)
	{
		if (index <= 0)
			index = 18 - 1;
		else if (index >= 18)
			index = 1;
		if (selectedIndex != index) {
			// These branches list the buttons that can be hidden. If key is KeyCode.None,
			// moveArrowKey does nothing and the hidden index stays selected.
			if (index == 1 && promoShortDescr == null) {
				selectedIndex = index;
				moveArrowKey (key);
			}
			else if (index == 2 && showGiftCode == false) {
				selectedIndex = index;
				moveArrowKey (key);
			}
            else if (index == 5 && isSmartTV) {
                selectedIndex = index;
                moveArrowKey(key);
            }
            else if (index == 8 && !gamepadVisible) {
				selectedIndex = index;
				moveArrowKey (key);
			}
			else if (index == 11 && FacebookbtnTexture == null) {
				selectedIndex = index;
				moveArrowKey (key);
			}
			else if (index == 12 && TwitterkbtnTexture == null) {
				selectedIndex = index;
				moveArrowKey (key);
			}
			else if (index == 13 && BootLoader.IsEveryplay == false) {
				selectedIndex = index;
				moveArrowKey (key);
			}
			else
				selectedIndex = index;
		}
	}
	#endregion
	
	#region Promo Picture Functions
	void getPromoLink ()
	{
		// Returns without a request while the client is not ready. promoResponse is left
		// untouched.
		if (client._Ready == false)
			return;
		promoResponse = null;
		string method = "GET";
		string Url = BootLoader.RestApiServer + "/api/promotions/";
		Url += Localizer.LanguageCode;
		// The array alternates parameter names and values. It is appended as the query string of
		// the language-specific promotions URL.
		string data = RestClient.UrlEncode (new[] {
			"save_id", Melrotor.GameData.GameGuid.ToString (),
			"package", BootLoader.bundleIdentifier,
			"version", BootLoader.bundleVersion
		});
		Url += "?" + data;
		if (client.StartCommand (method, Url, null, null, getPromoLinkCallback)) {
			if (A.Log)
				Debug.Log ("REST " + method + " " + Url + " " + data);
		}
		else
			Debug.LogError ("Failed to execute REST command: " + Url);
	}
	
	void getPromoLinkCallback (System.Net.HttpStatusCode httpStatus)
	{		
		if (A.Log)
			Debug.Log ("getPromoLinkCallback httpStatus=" + client.getStatusText ());
		if (A.Log)
			Debug.Log ("Response: " + client.getResponse ());
		// Only an OK status stores the body. showPromoPicture becomes true only for a non-empty
		// reply.
		if (httpStatus == System.Net.HttpStatusCode.OK) {
			promoResponse = client.getResponse ();
			showPromoPicture = (promoResponse != null && promoResponse.Length > 0);
		}
	}
	
	void parsePromolink ()
	{
		if (A.Log)
			Debug.Log ("promoResponse: " + promoResponse);
		Dictionary<string,string> promoDict = PromotionParser.Parse (promoResponse);
		// Only these three keys are read; any other key is ignored.
		foreach (string key in promoDict.Keys) {
			if (key == "short_description") {
				promoShortDescr = promoDict[key];
			}
			else if (key == "search_query") {
				promoLink = promoDict[key];
			}
			else if (key == "product_id") {
				promoProduct = promoDict[key];
			}
		}
		promoResponse = null;
		// A promotion needs a description plus at least one target, a search query or a product
		// id. Otherwise all three fields are cleared and the picture stays hidden.
		if (promoShortDescr == null
		    || (promoLink == null && promoProduct == null)) {
			if (A.Log)
				Debug.LogWarning ("Invalid PROMO: descr=" + promoShortDescr
				                  + " link=" + promoLink + " product=" + promoProduct);
			promoShortDescr = null;
			promoLink = null;
			promoProduct = null;
			showPromoPicture = false;
		}
	}
	
	void openPromolink ()
	{
	}
	#endregion
	
	#region OnGUI
	public virtual void OnGUI ()
	{
		// Uses the depth requested for this frame, then restores the default of 10 for later
		// frames. It also resets the depth of the three guide screens.
		GUI.depth = guiDepth;
		guiDepth = 10;
		StoryGUIlvlControlGuide.guiDepth = 0;
		StoryGUIlvlUpgradeGuide.guiDepth = 0;
		StoryGUIlvlScrapGuide.guiDepth = 0;
		sWidth = Screen.width;
		sHeight = Screen.height;
		// Everything below is laid out in reference coordinates. Example: a screen twice
		// Scaling.originalWidth wide gives scale.x = 2, so a rect at x = 720 draws at 1440 pixels.
		scale.x = sWidth / Scaling.originalWidth;
		scale.y = sHeight / Scaling.originalHeight;
		scale.z = 1;
		Matrix4x4 svMatrix = GUI.matrix;	//Save current matrix
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		if (showGUI) {
			// First visible frame: take input focus and read the replay and gift-code flags from
			// game data. A promo request is started only if there is a picture and no promotion
			// has been parsed yet.
			if (hasFocus == false) {
				myInput.SetFocus (this);
				hasFocus = true;
				isReplays = Melrotor.GameData.INSTANCE.IsReplays;
				showGiftCode = Melrotor.GameData.INSTANCE.ShowGiftCode;
				if (showGiftCode && promoPicture != null && promoShortDescr == null) {
					showPromoPicture = false;
					getPromoLink ();
				}
			}
			gamepadVisible = tInput.hasController
							 || BootLoader.IsMyGamezLoaded
							 || BootLoader.IsMiniGame
							 || Application.platform == RuntimePlatform.Android;
			GUI.skin = menuSkin;
			GUI.Box (new Rect (0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent (launcherUpgrade1));
			if (tInput.hasController)
				handleArrowKeys ();
			//
			// Display promo picture or gift redeem button
			//
			if (showGiftCode) {
				// The picture appears only after a successful reply. Until parsing sets
				// promoShortDescr, a pending reply is parsed instead of drawing anything.
				if (showPromoPicture) {
					if (promoShortDescr == null) {
						if (promoResponse != null)
							parsePromolink ();
					} else {
						if (typeof(tInput) != null && promoPictureHighlight == null)
							promoPictureHighlight = OG.GetHighlightTexture (promoPicture);
						if (selectedIndex == 1)
							GUI.Label (new Rect (30 - OG.hlOffset, 60 - OG.hlOffset, 
	                                 promoPictureHighlight.width, promoPictureHighlight.height), promoPictureHighlight);
						if (GUI.Button (new Rect (30, 60, promoPicture.width, promoPicture.height), promoPicture)
							|| ((selectedIndex == 1 && myInput.GetFaceButtonA1 (this)))) {
							MenuBeep.PlayMenuBeep ();
							selectedIndex = 1;
							openPromolink ();
						}
						GUI.Label (new Rect (25, 330, 180, 400), promoShortDescr, centeredLabelStyle);
					}
				}
				// The gift-code button opens the gift-code screen through its static flag and
				// hides this one.
				if (OG.DONE_BUTTON (new Rect (18, 415, 0, 0), null, selectedIndex == 2)
					|| (selectedIndex == 2) && myInput.GetFaceButtonA1 (this)) {
					MenuBeep.PlayMenuBeep ();
					selectedIndex = 2;
					MainMenuGiftCode.showGUI = true;
					showGUI = false;
				}
				OG.CENTERED_LABEL (Localizer.Get ("button.redeem.code"));
			}
			//
			// Back button
			//
			if (OG.BACK_BUTTON (new Rect (18, 492, 128, 128), null, selectedIndex == 3) 
				|| (selectedIndex == 3 && myInput.GetFaceButtonA1 (this))
				|| myInput.GetFaceButtonB2 (this) || myInput.GetEscapeOrSelectButton (this)) {
				MenuBeep.PlayMenuBeep ();
				MainMenuRotatingMech.ShowMainButtons = true;
				showGUI = false;
				TGEventProxy.ShowNGUI(this);
			}
			OG.CENTERED_LABEL (Localizer.Get ("button.back"));
			GUI.Label (new Rect (46, 20, 500, 200), Localizer.Get ("menu.options"));
			GUI.Label (new Rect (280, 20, 200, 128), Localizer.Get ("menu.guides"));
			SetupMiddleButtons (222, 60);
			SetupOptionButtons (720, 60);
		}
		else if (hasFocus) {
			myInput.UnsetFocus (this);
			hasFocus = false;
		}
		// Restores the matrix saved before scaling, so later GUI code draws unscaled.
		GUI.matrix = svMatrix;	//Restore saved matrix
	}
	#endregion
	
	#region SetupOptionButtons
	public virtual void SetupOptionButtons (int baseX, int baseY)
	{
		// Used as the "on" value when comparing the current setting.
		bool btnPressed = true;
		MainMenuOptions obj = this;
		//
		// Music Button
		//
		GUI.Label (new Rect (baseX + 30, baseY + 10, 200, 128), Localizer.Get ("menu.music"));
		// Each toggle shows the opposite texture of the current state and a label with the current
		// state. Pressing it switches the setting.
		if (MusicManager.IsPlayingAllowed == btnPressed) {
			if (obj.OPT_Button (new Rect (baseX, baseY, 128, 128), ButtonOffTexture, 14)) {
				MenuBeep.PlayMenuBeep ();
				MusicManager.SetMusic (false);
			}
			GUI.Label (new Rect (baseX + 30, baseY + 40, 200, 128), Localizer.Get ("button.on"));
		}
		else {
			if (obj.OPT_Button (new Rect (baseX, baseY, 128, 128), ButtonOnTexture, 14)) {
				MenuBeep.PlayMenuBeep ();
				MusicManager.SetMusic (true);
			}
			GUI.Label (new Rect (baseX + 30, baseY + 40, 200, 128), Localizer.Get ("button.off"));
		}
		// The quality row is omitted in the mini-game build, so the later rows move up by 140.
		if( BootLoader.IsMiniGame == false)
		{
			baseY += 140;
			GUI.Label (new Rect (baseX + 30, baseY + 10, 200, 128), Localizer.Get ("menu.quality"));
			if (QualityHigh == btnPressed) {
				if (obj.OPT_Button (new Rect (baseX, baseY, 128, 128), ButtonOffTexture, 15)) {
					MenuBeep.PlayMenuBeep ();
					// Switches between quality level indices 1 and 0 of the project's quality
					// settings and records the choice in the static QualityHigh.
					QualitySettings.SetQualityLevel (1);
					QualityHigh = false;
				}
				GUI.Label (new Rect (baseX + 30, baseY + 40, 200, 128), Localizer.Get ("button.high"));
			}
			if (QualityHigh == false) {
				if (obj.OPT_Button (new Rect (baseX, baseY, 128, 128), ButtonOnTexture, 15)) {
					MenuBeep.PlayMenuBeep ();
					QualitySettings.SetQualityLevel (0);
					QualityHigh = true;
				}
				GUI.Label (new Rect (baseX + 30, baseY + 40, 200, 128), Localizer.Get ("button.low"));
			}
		}
		//
		// PlayMode : FPS or Normal
		//
		baseY += 140;
		GUI.Label (new Rect (baseX + 30, baseY + 10, 200, 128), Localizer.Get ("menu.select.playmode"));
		if (GameModel.GetInstance ().UseFpsMode () == true) {
			if (obj.OPT_Button (new Rect (baseX, baseY, 128, 128), ButtonOffTexture, 16)) {
				MenuBeep.PlayMenuBeep ();
				GameModel.GetInstance ().SetNormalMode ();
			}
			GUI.Label (new Rect (baseX + 30, baseY + 40, 200, 128), Localizer.Get ("button.playmode.fps"));
		}
		else {
			if (obj.OPT_Button (new Rect (baseX, baseY, 128, 128), ButtonOnTexture, 16)) {
				MenuBeep.PlayMenuBeep ();
				GameModel.GetInstance ().SetFpsMode ();
			}
			GUI.Label (new Rect (baseX + 30, baseY + 40, 200, 128), Localizer.Get ("button.playmode.normal"));
		}
		// The replay row is index 17. It writes the new value straight to game data and mirrors it
		// in isReplays.
		if (BootLoader.IsEveryplay) {
			//
			// Replays On/Off
			//
			baseY += 140;
			GUI.Label (new Rect (baseX + 30, baseY + 10, 200, 128), Localizer.Get ("menu.select.replays"));
			if (Melrotor.GameData.INSTANCE.IsReplays) {
				if (obj.OPT_Button (new Rect (baseX, baseY, 128, 128), ButtonOffTexture, 17)) {
					MenuBeep.PlayMenuBeep ();
					isReplays = false;
					Melrotor.GameData.INSTANCE.IsReplays = isReplays;
				}
				GUI.Label (new Rect (baseX + 30, baseY + 40, 200, 128), Localizer.Get ("button.on"));
			}
			else {
				if (obj.OPT_Button (new Rect (baseX, baseY, 128, 128), ButtonOnTexture, 17)) {
					MenuBeep.PlayMenuBeep ();
					isReplays = true;
					Melrotor.GameData.INSTANCE.IsReplays = isReplays;
				}
				GUI.Label (new Rect (baseX + 30, baseY + 40, 200, 128), Localizer.Get ("button.off"));
			}
		}
	}
	#endregion
	
	#region SetupMiddleButtons
	/// <summary>
	/// Lays out the middle column in rows 53 apart. Hidden rows add no offset, so the buttons below
	/// them move up.
	/// </summary>
	public virtual void SetupMiddleButtons (int baseX, int baseY)
	{
		MainMenuOptions obj = this;
		//
		// User Guide
		//
		if (obj.MIDDLE_Button (new Rect (baseX, baseY, 438, 39), MiddleButtonTexture, 4)) {
			MenuBeep.PlayMenuBeep ();
			MainMenuUserGuide.showGUI = true;
			showGUI = false;
		}
		GUI.Label (new Rect (baseX + 58, baseY + 6, 500, 128), Localizer.Get ("button.user.guide"));
		if (BootLoader.IsMiniGame) {
			//
			// MiniGame Version
			//
		}
		else {
            // The control guide is left out on smart TVs; setSelected skips index 5 for the same
            // condition.
            if (!isSmartTV) {
                //
                // Control Guide
                //
                baseY += 53;
                if (obj.MIDDLE_Button(new Rect(baseX, baseY, 438, 39), MiddleButtonTexture, 5))
                {
                    MenuBeep.PlayMenuBeep();
                    StoryGUIlvlControlGuide.showGUI = true;
                    showGUI = false;
                }
                GUI.Label(new Rect(baseX + 58, baseY + 6, 500, 128), Localizer.Get("menu.control"));
            }
            //
            // Scrap Guide
            //
            baseY += 53;
			if (obj.MIDDLE_Button (new Rect (baseX, baseY, 438, 39), MiddleButtonTexture, 6)) {
				MenuBeep.PlayMenuBeep ();
				StoryGUIlvlScrapGuide.showGUI = true;
				showGUI = false;
			}
			if (BootLoader.IsPremiumGame)
				GUI.Label (new Rect (baseX + 58, baseY + 6, 500, 128), Localizer.Get ("menu.scrap.system2"));
			else
				GUI.Label (new Rect (baseX + 58, baseY + 6, 500, 128), Localizer.Get ("menu.scrap.system1"));
			//
			// Upgrade Guide
			//
			baseY += 53;
			if (obj.MIDDLE_Button (new Rect (baseX, baseY, 438, 39), MiddleButtonTexture, 7)) {
				MenuBeep.PlayMenuBeep ();
				StoryGUIlvlUpgradeGuide.showGUI = true;
				showGUI = false;
			}
			GUI.Label (new Rect (baseX + 58, baseY + 6, 500, 128), Localizer.Get ("menu.weapon"));
		}
		
		// Drawn only when gamepadVisible was set this frame in OnGUI.
		if (gamepadVisible) {
			//
			// Gamepad Guide
			//
			baseY += 53;
			if (obj.MIDDLE_Button (new Rect (baseX, baseY, 438, 39), MiddleButtonTexture, 8)) {
				MenuBeep.PlayMenuBeep ();
				StoryGUIlvlGamePadGuide.showGUI = true;
				showGUI = false;
			}
			GUI.Label (new Rect (baseX + 58, baseY + 6, 500, 128), Localizer.Get ("menu.gamepad.guide"));
		}
		//
		// Language Menu
		//
		baseY += 55;
		GUI.Label (new Rect (baseX + 58, baseY, 200, 128), Localizer.Get ("menu.language"));
		baseY += 33;
		if (obj.MIDDLE_Button (new Rect (baseX, baseY + 10, 438, 39), MiddleButtonTexture, 9)) {
			MenuBeep.PlayMenuBeep ();
			MainMenuLanguage.showGUI = true;
			showGUI = false;
		}
		GUI.Label (new Rect (baseX + 58, baseY + 15, 500, 128), Localizer.Get ("name"));
		//
		// About Menu
		//
		baseY += 55;
		GUI.Label (new Rect (baseX + 58, baseY + 6, 200, 128), Localizer.Get ("menu.about"));
		if (obj.MIDDLE_Button (new Rect (baseX, baseY + 44, 438, 39), MiddleButtonTexture, 10)) {
			MenuBeep.PlayMenuBeep ();
			MainMenuAbout.showGUI = true;
			showGUI = false;
		}
		GUI.Label (new Rect (baseX + 58, baseY + 48, 500, 128), Localizer.Get ("game.name"));
		//
		// Social links
		//
		baseY += 95;
		// The heading is drawn when at least one social button is available. Both textures are
		// null together when Awake cleared them.
		if( FacebookbtnTexture != null || TwitterkbtnTexture != null) 
			GUI.Label (new Rect (baseX + 58, baseY + 4, 200, 128), Localizer.Get ("menu.social"));
		if (FacebookbtnTexture != null && obj.SOCIAL_Button (new Rect (baseX + 58, baseY + 44, 62, 62), FacebookbtnTexture, FacebookbtnSelected, 11)) {
			MenuBeep.PlayMenuBeep ();
			Application.OpenURL ("http://facebook.com/examplestudio");
		}
		if (TwitterkbtnTexture != null && obj.SOCIAL_Button (new Rect (baseX + 138, baseY + 44, 62, 62), TwitterkbtnTexture, TwitterkbtnSelected, 12)) {
			MenuBeep.PlayMenuBeep ();
			Application.OpenURL ("https://twitter.com/ExampleStudio");
		}
		// Shown only when BootLoader.IsEveryplay is set. It is index 13, which setSelected skips
		// otherwise.
		if (BootLoader.IsEveryplay && obj.SOCIAL_Button2(new Rect(baseX + 238, baseY + 4, 128, 128), EveryplayBtnTexture, EveryplayBtnTextureSelected, 13))
		{
			MenuBeep.PlayMenuBeep();
			EveryPlayManager.Show();
		}
	}
	#endregion
	
	public virtual void Main ()
	{
	}
}
