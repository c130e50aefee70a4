/*
 * Draws the main menu every frame in immediate-mode GUI and turns mouse clicks, arrow keys and
 * controller face buttons into actions. Those actions start the active level, open the options,
 * difficulty, leaderboard, store or upgrade screens, or switch the bottom row between level
 * buttons and gear buttons. One static selectedIndex holds the controller selection. The button
 * helpers highlight the entry that matches it, setSelected moves it and flips the pool flags so
 * the trio holding it is the one drawn, and handleArrowKeys walks it around the screen. Awake must
 * run before Start and OnGUI, because it fetches the GunGuiButtons component and the input focus
 * that every button helper and every OnGUI pass depend on. Starting a level resets many static
 * flags on other classes, then asks the model to start the level and, for story levels, loads a
 * LinkLevel scene.
 */
using System;
using UnityEngine;
using Melrotor;

/// <summary>
/// Expects a scene that also holds objects named GunGuiButtons and Camera or MainCamera, because
/// Awake and Start look them up by name.
/// </summary>
[Serializable]
public class MainMenuRotatingMech : MonoBehaviour
{
	/// <summary>
	/// OnGUI sets GUI.depth from this value before assigning 15, so the first OnGUI call in the
	/// process draws at depth 0 and every later call draws at 15. Being static, the value carries
	/// over to any later instance.
	/// </summary>
	[System.NonSerialized] private static int guiDepth;
	/// <summary>
	/// Overwritten at the start of every OnGUI with the story level reached, so the inspector value
	/// only matters before the first draw. Level button n of the row is enabled when storyLevel + 1
	/// &gt; n + 2. For example, level 1 needs storyLevel 3 or more and level 5 needs 7 or more.
	/// </summary>
	public int storyLevel = 2;
    /// <summary>
    /// Highest row index in level mode: 0 is training and 1 to 5 are the story levels. setSelected
    /// treats any index above it as a non-row button and leaves the level pool alone.
    /// </summary>
    [System.NonSerialized] private static int maxLevelIdx = 5;
    /// <summary>
    /// Fixed selection indices for the buttons outside the bottom row. They sit above every level
    /// index, so setSelected and handleArrowKeys never mistake them for a level entry.
    /// </summary>
    [System.NonSerialized] private static int toggleButtonIdx = 12;
    [System.NonSerialized] private static int playButtonIdx = 13;
    [System.NonSerialized] private static int difficultyButtonIdx = 14;
    [System.NonSerialized] private static int leaderboardButtonIdx = 15;
    [System.NonSerialized] private static int optionsButtonIdx = 16;

	/// <summary>
	/// Ownership flags refreshed by LoadModelState. GEAR_Button uses them to pick the on or off
	/// texture, and they are passed on as the unlocked argument of the upgrade page.
	/// </summary>
	public bool hasMiniGun;
	public bool hasCanon;
	public bool hasMPx3;
	public bool hasPlasma01;
	public bool hasCoreD;
	public bool hasLaser;
	public bool hasRadar;
	public bool hasArmor;
    public bool hasScrapeX;
    public bool hasFrame;
    public bool hasStorage;
    /// <summary>
    /// Master switch for the whole menu. When it is false, OnGUI only sets the matrix and skin and
    /// draws nothing. Every action that opens another screen clears it, and ShowAll(true) sets it
    /// again.
    /// </summary>
    [System.NonSerialized] public static bool ShowMainButtons = true;

    public Texture OptionsbtnTexture;
    public Texture PlaybtnTexture;
	/// <summary>
	/// DifficultybtnTexture is the texture actually drawn. SetDifficultyButtonTexture copies one of
	/// the six numbered textures into it every frame, based on the model's difficulty level.
	/// </summary>
	public Texture DifficultybtnTexture;
	public Texture Difficulty1btnTexture;
	public Texture Difficulty2btnTexture;
	public Texture Difficulty3btnTexture;
    public Texture Difficulty4btnTexture;
    public Texture Difficulty5btnTexture;
    public Texture Difficulty6btnTexture;

    /// <summary>
    /// Toggle button faces: the first is drawn while levels are shown, the second while gear is
    /// shown.
    /// </summary>
    public Texture GearLevelTexture;
	public Texture GearLevelTexture2;

    /// <summary>
    /// Overlay drawn on the toggle button when a controller is present and the toggle holds the
    /// selection.
    /// </summary>
    public Texture ButtonSelectedTexture;

    public Texture LeaderboardBtnTexture;

    /// <summary>
    /// Level textures come in off and on pairs for levels 1 to 5. Training has only an on texture
    /// because its button is always enabled.
    /// </summary>
    public Texture lvl0on;

    public Texture lvl1on;
	public Texture lvl1off;

    public Texture lvl2off;
    public Texture lvl2on;

    public Texture lvl3off;
    public Texture lvl3on;

    public Texture lvl4off;
    public Texture lvl4on;

    public Texture lvl5off;
    public Texture lvl5on;

    /// <summary>
    /// Shared by every next arrow and by the level row's previous arrow. These arrows are drawn
    /// only when no controller is present.
    /// </summary>
    public Texture PoolNextBtnTexture;

    public Texture FrameTexture;

    public GUISkin menuSkin;
    /// <summary>
    /// These flags decide which trio of the bottom row is drawn. LevelsPool2on swaps levels 0 to 2
    /// for levels 3 to 5. For gear, OnGUI draws a trio only for an exact combination: all three
    /// false gives the first pool and exactly one true gives its own pool, so two true at once
    /// would draw no gear. setSelected and the arrow clicks keep at most one set.
    /// </summary>
    [System.NonSerialized] public static bool LevelsPool2on = false;
    [System.NonSerialized] public static bool GearsPool2on = false;
    [System.NonSerialized] public static bool GearsPool3on = false;
    [System.NonSerialized] public static bool GearsPool4on = false;
    /// <summary>
    /// Last row index selected, kept so the arrow keys can return to it from the toggle and
    /// difficulty buttons. Activating the toggle through TOGGLE_BUTTON resets it to 0.
    /// </summary>
    [System.NonSerialized] public static int itemSaveButtonIdx = 0;
    /// <summary>
    /// True while the bottom row shows levels and false while it shows gear. Here it is switched
    /// only by the toggle button.
    /// </summary>
    [System.NonSerialized] public static bool levelsVisible = true;

    /// <summary>
    /// Start at the reference size and are replaced with the real screen size on every OnGUI,
    /// before the scale is computed.
    /// </summary>
    [System.NonSerialized] private static float sWidth  = Scaling.originalWidth;
    [System.NonSerialized] private static float sHeight = Scaling.originalHeight;
    /// <summary>
    /// Index of the button holding controller selection. It starts at playButtonIdx and, being
    /// static, survives scene reloads; Awake sets it back to the play button.
    /// </summary>
    [System.NonSerialized] public static int selectedIndex = 13;
    /// <summary>
    /// Pixels added on every side of a selected level or gear button for its highlight. With 4, a
    /// 128 by 128 button gets a 136 by 136 highlight that starts 4 pixels up and to the left.
    /// </summary>
    public int hlOffset = 4;

    /// <summary>
    /// Found by name in Awake. It supplies the gear textures, the highlight texture and the label
    /// style, so every button helper depends on it.
    /// </summary>
    public GunGuiButtons gunButtons;
    private Vector3 scale;
    /// <summary>
    /// Makes OnGUI show the banner and send the resume message once per instance, on its first
    /// call.
    /// </summary>
    private bool firstTime = true;
    /// <summary>
    /// True at creation and set again whenever the menu is hidden. The next frame that draws the
    /// menu then reloads owned items, resends the stats message, arms the banner timer and runs the
    /// level-up checks, exactly once.
    /// </summary>
    private bool showAgainMe = true;
    private string mLanguage = null;
    /// <summary>
    /// Seconds between a menu refresh and the delayed banner. bannerTimer holds the real time at
    /// which the banner fires, and 0 means nothing is pending.
    /// </summary>
    private float bannerDelay = 5.0f;
    private float bannerTimer = 0.0f;
    /// <summary>
    /// Store component looked up by type name on the camera in Start. It stays null when absent,
    /// and ShowStore then does nothing.
    /// </summary>
    private Component store = null;
    /// <summary>
    /// Recomputed every frame from the external leaderboard check. handleArrowKeys uses it to
    /// decide whether up and down pass through the leaderboard button.
    /// </summary>
    private bool isLeaderboard = false;
	private bool isChinese = false;

    private Texture[,] textures = new Texture[12, 4];
	/// <summary>
	/// Copied from gunButtons in Awake and used by centeredLabel.
	/// </summary>
	private GUIStyle centeredLabelStyle;
	/// <summary>
	/// Vertical gap, in reference pixels, between a button and the label that centeredLabel places
	/// below it.
	/// </summary>
	private int ypad = 5;
    /// <summary>
    /// Input singleton. This menu takes its focus in Awake, and OnGUI draws nothing while another
    /// object holds it.
    /// </summary>
    private tInput myInput;
    /// <summary>
    /// Dispatcher component, read again from GameData whenever the stats panel needs showing or
    /// hiding.
    /// </summary>
    private MonoBehaviour dispatcher;

    /// <summary>
    /// Hides or re-shows the whole menu. Hiding also sets showAgainMe, so the first frame after the
    /// menu is shown again refreshes the model state and the stats panel. Showing only flips the
    /// flag and leaves that refresh to OnGUI.
    /// </summary>
    public virtual void ShowAll(bool show)
    {
        if (!show)
        {
            // A] Set the ShowMainButtons = false, and record that we've turned them off, so
            // we can turn them back on later.
            ShowMainButtons = false;
            showAgainMe = true;
        }
        else
        {
            ShowMainButtons = true;
        }
    }

    /// <summary>
    /// Only logs an error and changes nothing. Callers must use ShowAll to hide or show the menu.
    /// </summary>
    public virtual void SetMainButtons(bool show)
    {
        // A] This can only get called if someone else is piggy backing
        // on the call to BackMech.ShowMainScreen
        Debug.LogError("DO NOT CALL SetMainButtons - use ShowAll");
    }

    /// <summary>
    /// Forwards a show flag and this menu's back target to the store component, in that order.
    /// DontRequireReceiver keeps a missing handler from logging an error.
    /// </summary>
    public virtual void ShowStore(bool show)
    {
        // A] Check that the program has been connected to the store
        if (store != null)
        {
            store.SendMessage("show", show, SendMessageOptions.DontRequireReceiver);
            store.SendMessage("SetBackMenu", BackMenu.RotatingMech, SendMessageOptions.DontRequireReceiver);
        }
    }

	/// <summary>
	/// Runs before Start and OnGUI and fetches what both need: the model singleton, the
	/// GunGuiButtons component with its label style, and input focus. In a scene without an object
	/// named GunGuiButtons, go is null and the GetComponent call throws.
	/// </summary>
	public virtual void Awake()
	{
        GameModel.GetInstance();
        GameObject go = GameObject.Find("GunGuiButtons");
		gunButtons = (GunGuiButtons)go.GetComponent(typeof(GunGuiButtons));
		centeredLabelStyle = gunButtons.centeredLabelStyle;
		myInput = tInput.Instance;
		// OnGUI checks this focus before drawing anything. OnDestroy and the Play button release
		// it.
		myInput.SetFocus(this);
        tInput.CheckController();
        // Selection starts on the play button.
        setSelected(playButtonIdx);
    }

    /// <summary>
    /// Requests the banner only when ads are enabled and the banner is not already visible, so
    /// calling it while it is visible does nothing.
    /// </summary>
    public virtual void ShowAdBanner()
    {
        if (AdsManager.IsEnabled() && !AdsManager.IsAdsVisible())
        {
            if (A.Log) Debug.LogWarning("********* ShowBanner in ROTMECH *********");
            AdsManager.ShowBanner();
        }
    }

    /// <summary>
    /// Mirror of ShowAdBanner: it hides the banner only when ads are enabled and the banner is
    /// visible, so extra calls do nothing.
    /// </summary>
    public virtual void HideAdBanner()
    {
        if (AdsManager.IsEnabled() && AdsManager.IsAdsVisible())
        {
            if (A.Log) Debug.LogWarning("********* HideBanner in ROTMECH *********");
            AdsManager.HideBanner();
        }
    }

    // This method ist only called when the script is destroyed, when the game finishes or when loading another
    // scene
    public virtual void OnDestroy()
    {
        // Gives up input focus only if this menu still holds it, so a screen that took focus in
        // the meantime keeps it.
        if (myInput.HasFocus(this))
            myInput.UnsetFocus(this);
    }

    /// <summary>
    /// Gear textures come from gunButtons by index. GEAR_Button picks between the on and off
    /// versions by ownership.
    /// </summary>
    public virtual Texture GetTextureOn(int index)
	{
        return gunButtons.GetTextureOn(index);
	}

    public virtual Texture GetTextureOff(int index)
	{
        return gunButtons.GetTextureOff(index);
	}

    /// <summary>
    /// Draws the toggle and reports an activation. A mouse click selects the toggle, while a
    /// controller A press counts only when the toggle is already selected. Either way,
    /// itemSaveButtonIdx goes back to 0, so after switching rows the arrow keys return to the first
    /// entry.
    /// </summary>
    private bool TOGGLE_BUTTON(Rect rect1, Texture texture, int index)
    {
		bool tbReturn = GUI.Button(rect1, texture);
	   	// The overlay is drawn after the button, so it sits on top of it.
	   	if (tInput.hasController && index == selectedIndex)
			GUI.Label(rect1, ButtonSelectedTexture);

        if (tbReturn)
        {
			// Mouse clicks move the selection too, so a later controller press continues from the
			// clicked button.
			setSelected(index);
            itemSaveButtonIdx = 0;
        }
        // A2]! Toggle button processing - not sure that this ever happens
        else if (index == selectedIndex && myInput.GetFaceButtonA1(this))
        {
            tbReturn = true;
            itemSaveButtonIdx = 0;
        }

        return tbReturn;
    }
    
    /// <summary>
    /// Draws a level or menu button and returns true only when it was activated and is enabled. A
    /// click on a disabled button still moves the selection to it but returns false, and an A press
    /// on a disabled button is ignored. For example, with levelEnabled false, clicking index 1
    /// selects it and the caller's branch does not run.
    /// </summary>
    private bool LEVEL_Button(Rect rect1, Texture texture, int index, bool levelEnabled)
    {
		// The highlight label is drawn before the button, so the enlarged texture shows around the
		// button's edges underneath it.
		if (tInput.hasController && index == selectedIndex)
		{
			Texture hlTexture = gunButtons.GetHighlightedGunTexture();
			Rect rect2 = new Rect(
				rect1.x - hlOffset,
				rect1.y - hlOffset,
				rect1.width + 2 * hlOffset,
				rect1.height + 2 * hlOffset);
			GUI.Label(rect2, hlTexture);
		}

	   bool tbReturn = GUI.Button (rect1, texture);
       if (tbReturn)
       {
            setSelected(index);
       }
        // A2]! And processing to turn the controller A button to a GUI.Button clk - only if it's enabled
        else if (levelEnabled)
        {
            if (index == selectedIndex && myInput.GetFaceButtonA1(this))
            {
                tbReturn = true;
            }
        }

        return tbReturn ? levelEnabled : false;
    }

	/// <summary>
	/// Same pattern as LEVEL_Button, but every gear button is active: it returns true even when the
	/// item is not owned. The caller passes ownership on, so the upgrade page receives both cases.
	/// </summary>
	private bool GEAR_Button(Rect rect1, int index, bool hasItem)
	{
	   Texture texture = null;
		if (tInput.hasController && index == selectedIndex)
		{
			Texture hlTexture = gunButtons.GetHighlightedGunTexture();
			Rect rect2 = new Rect(
				rect1.x - hlOffset,
				rect1.y - hlOffset,
				rect1.width + 2 * hlOffset,
				rect1.height + 2 * hlOffset);
			GUI.Label(rect2, hlTexture);
		}
	   // The texture is chosen from ownership every frame, so a change appears as soon as
	   // LoadModelState has refreshed the flags.
	   texture = (!hasItem) ? GetTextureOff (index) : GetTextureOn (index);
	   bool tbReturn = GUI.Button(rect1, texture);
	   if (tbReturn)
		{
			setSelected(index);
		}
        // A2]! Process the controller A button as a GUI.Button click
		else if (index == selectedIndex && myInput.GetFaceButtonA1(this)) {
			tbReturn = true;
		}

		return tbReturn;
	}

	/// <summary>
	/// Places a label under a button, using the button's x range. r.height is still 0 when it is
	/// read, so those terms add nothing. For master (18, 12, 128, 128) and ypad 5, the label starts
	/// at x 18, is 128 wide and sits at y 145.
	/// </summary>
	private void centeredLabel(Rect master, string text)
	{
		Rect r = new Rect();
		r.x = master.x - r.height;
		r.xMax = master.xMax + r.height;
		r.y = master.y + master.height + ypad;
		r.yMax = master.yMax + r.height + ypad;
		GUI.Label(r, text, centeredLabelStyle);
	}

	/// <summary>
	/// Moves the shared selection and, when it lands on a row entry, switches the pool flags so the
	/// trio holding it is the one drawn. Nothing happens when the index is unchanged.
	/// </summary>
	private void setSelected(int index)
	{
		if (selectedIndex != index)
		{
			if (A.Log) Debug.Log("setSelected old="+selectedIndex+" new="+index);
			selectedIndex = index;
            if (levelsVisible)
            {
                // In level mode, indices 0 to 2 form the first trio and 3 to 5 the second. For
                // example, moving from 2 to 3 sets LevelsPool2on, so the highlighted button is on
                // screen in the next frame. Indices 6 and above are the fixed buttons and leave
                // the pool as it is.
                if (selectedIndex >= maxLevelIdx + 1)
                {
                    // A playButtonIdx or a difficultyButtonIdx - no change to the level selected
                }
                else
                {
                    itemSaveButtonIdx = selectedIndex;
                    if (selectedIndex < 3)
                    {
                        if (LevelsPool2on) LevelsPool2on = false;
                    }
                    else
                    {
                        if (!LevelsPool2on) LevelsPool2on = true;
                    }
                }
            }
            else
            {
                // The selection has already moved by this point. This early return only keeps the
                // fixed buttons from overwriting itemSaveButtonIdx or the gear pool.
                if (selectedIndex > GunGuiButtons.idxMaxInd) return;

                itemSaveButtonIdx = selectedIndex;
                // The range tests assume gear indices grow pool by pool in drawing order: the
                // first pool lies below idxMPx3, the second below idxLaser, the third below
                // idxScrapeX, and the fourth runs from there up to idxMaxInd. Each branch sets its
                // own flag and clears the others, so at most one stays set.
                if (selectedIndex < GunGuiButtons.idxMPx3)
                {
                    GearsPool2on = false;
                    GearsPool3on = false;
                    GearsPool4on = false;
                }
                else if (selectedIndex < GunGuiButtons.idxLaser)
                {
                    if (!GearsPool2on)
                    {
                        GearsPool2on = true;
                        GearsPool3on = false;
                        GearsPool4on = false;
                    }
                }
                else if (selectedIndex < GunGuiButtons.idxScrapeX)
                {
                    if (!GearsPool3on)
                    {
                        GearsPool2on = false;
                        GearsPool3on = true;
                        GearsPool4on = false;
                    }
                }
                else
                {
                    if (!GearsPool4on)
                    {
                        GearsPool2on = false;
                        GearsPool3on = false;
                        GearsPool4on = true;
                    }
                }
            }
        }
	}

    /// <summary>
    /// Runs once after Awake and before the first OnGUI. It loads owned items, turns off the other
    /// GUIs that share this scene, finds the store, and prepares the gear before showing the
    /// banner.
    /// </summary>
    public virtual void Start ()
	{
        LoadModelState();
        LoadingScreenGoToLevel.showGUI = false;
        LoadingScreen.showGUI = false;
        StoryGUIlvlPractice.showGUI = false;
        StoryGUIlvlPractice2.showGUI = false;
		MainMenuAbout.showGUI = false;
		MainMenuOptions.showGUI = false;
        TGEventProxy.ShowNGUI(this);

        GameObject cameraObject = GameObject.Find("Camera");
        // Falls back to MainCamera. If neither name exists, cameraObject is null and the next call
        // throws.
        if (cameraObject == null) cameraObject = GameObject.Find("MainCamera");
        // GetComponent with a string returns null when no component of that name is attached, and
        // ShowStore checks for that.
        store = cameraObject.GetComponent("ExampleMKStore");
        ShowStore(false);
        
        GameController.InitializeGear();
        ShowAdBanner();
    }
    
	/// <summary>
	/// Copies ownership from the model: five checks go through model methods and five through the
	/// inventory's weapon types. OnGUI calls it again after every re-show, so items gained on other
	/// screens appear.
	/// </summary>
	public virtual void LoadModelState()
	{
		GameModel model = GameModel.GetInstance();
        Inventory inventory = model.Inventory;
        hasLaser = model.HasLaser();
        hasRadar = model.HasRadar();
        hasArmor = model.HasArmor();
        hasScrapeX = model.HasScrapeX();
        hasFrame = model.HasFrame();
		hasStorage = model.HasStorage();

        hasMiniGun = (inventory.HasWeaponType(WeaponType.RO88) == true);
        hasCanon = (inventory.HasWeaponType(WeaponType.Detoc) == true);
        hasMPx3 = (inventory.HasWeaponType(WeaponType.MPx3) == true);
        hasPlasma01 = (inventory.HasWeaponType(WeaponType.Plasma01) == true);
        hasCoreD = (inventory.HasWeaponType(WeaponType.CoreD) == true);
	}

    /// <summary>
    /// Turns a direction press into a selection move. A press always beeps, even when nothing
    /// moves. lastLevelIdx is the highest row index of the mode shown: maxLevelIdx (5) for levels,
    /// or GunGuiButtons.idxMaxInd for gear.
    /// </summary>
    private void handleArrowKeys()
    {
   		KeyCode kc = myInput.OnGUIDirectionKey(this);
        // (KeyCode)0 is KeyCode.None, meaning no direction was pressed this frame.
        if (kc != (KeyCode)0)
        {
            PlayBeep();			// A2] Give some feedback for the directional hit
		   	if (A.Log) Debug.Log("levelsVisible="+levelsVisible+" selectedIndex="+selectedIndex+" key="+kc);
		   	int lastLevelIdx = levelsVisible ? maxLevelIdx : GunGuiButtons.idxMaxInd;
            switch (kc)
            {
                // Left and right move along the row and wrap through the toggle. Left from 0 and
                // right from the last entry land on the toggle, and left or right from the toggle
                // go back to itemSaveButtonIdx. Play and difficulty swap with each other, and the
                // leaderboard and options buttons ignore sideways presses.
                case KeyCode.LeftArrow:
        			if (selectedIndex == toggleButtonIdx)
                        setSelected(itemSaveButtonIdx);
					else if (selectedIndex == playButtonIdx)
						setSelected(difficultyButtonIdx);   // Cycle around
					else if (selectedIndex == difficultyButtonIdx)
						setSelected(playButtonIdx);   // Cycle around
					else if (selectedIndex == leaderboardButtonIdx || selectedIndex == optionsButtonIdx)
						; // a nop
					else if (selectedIndex == 0)
                        setSelected(toggleButtonIdx);
                    else if (selectedIndex <= lastLevelIdx)
                        setSelected(selectedIndex - 1);
                    break;
                // Example in level mode: at 4, right gives 5; at 5, right gives the toggle (12).
                // Right again returns to 5, because selecting the toggle through setSelected does
                // not change itemSaveButtonIdx.
                case KeyCode.RightArrow:
                    if (selectedIndex == toggleButtonIdx)
                        setSelected(itemSaveButtonIdx);
					else if (selectedIndex == playButtonIdx)
						setSelected(difficultyButtonIdx);   // Cycle around
					else if (selectedIndex == difficultyButtonIdx)
						setSelected(playButtonIdx);   // Cycle around
					else if (selectedIndex == leaderboardButtonIdx || selectedIndex == optionsButtonIdx)
						; // a nop
					else if (selectedIndex < lastLevelIdx)
						setSelected(selectedIndex + 1);
                    else if (selectedIndex == lastLevelIdx)
                        setSelected(toggleButtonIdx);
                    break;
                // Up climbs the left column. Row entries and the toggle go to play; play and
                // difficulty go to the leaderboard when it is shown, or else to options. The
                // leaderboard goes to options, and options wraps round to the toggle.
                case KeyCode.UpArrow:
					if (selectedIndex == toggleButtonIdx)
                        setSelected(playButtonIdx);
					else if (selectedIndex == playButtonIdx)
						setSelected(isLeaderboard ? leaderboardButtonIdx :optionsButtonIdx);
					else if (selectedIndex == difficultyButtonIdx)	// special case when using toggle to get at playButton
						setSelected(isLeaderboard ? leaderboardButtonIdx :optionsButtonIdx);
					else if (selectedIndex == leaderboardButtonIdx)
						setSelected(optionsButtonIdx);
					else if (selectedIndex == optionsButtonIdx)
						setSelected(toggleButtonIdx);
					else if(selectedIndex <= lastLevelIdx)
						setSelected(playButtonIdx);
					break;
				// Down walks the column the other way. Options goes to the leaderboard when shown,
				// or else to play; the leaderboard goes to play; play goes to the toggle; the
				// toggle wraps to options. Row entries also go to options, and difficulty drops to
				// the saved row entry.
				case KeyCode.DownArrow:
				  	if (selectedIndex == toggleButtonIdx)
						setSelected(optionsButtonIdx);
				   	else if (selectedIndex == playButtonIdx)
						setSelected(toggleButtonIdx);
					else if (selectedIndex == difficultyButtonIdx)
						setSelected(itemSaveButtonIdx);
					else if (selectedIndex == leaderboardButtonIdx)
						setSelected(playButtonIdx);
					else if (selectedIndex == optionsButtonIdx)
						setSelected(isLeaderboard ? leaderboardButtonIdx :playButtonIdx);
					else if(selectedIndex <= lastLevelIdx)
						setSelected(optionsButtonIdx);
					break;
            }
        }
    }

    /// <summary>
    /// If BootLoader.DoExit returns true, nothing else happens here. On Android the exit dialog is
    /// shown and the menu is hidden with showAgainMe set. On other platforms nothing further
    /// happens.
    /// </summary>
    private void DoExit()
    {
		if (BootLoader.DoExit()) return;

		// ************************* ANDROID EXIT CODE **********************
		if (Application.platform == RuntimePlatform.Android)
		{
			GuiExitGame.showGUI = true;
			ShowMainButtons = false;
			showAgainMe = true;
			TGEventProxy.HideNGUI(this);    // should be showNGUI, but there are too many buttons on final page
		}
    }

    /// <summary>
    /// Draws the menu each frame inside a scaling matrix, so all rectangles are in reference
    /// coordinates, and handles clicks and controller input in the same pass. Steps that need the
    /// model or the dispatcher run only on the first call and on the first frame after each
    /// re-show.
    /// </summary>
    public virtual void OnGUI()
    {
		GUI.depth = guiDepth;
        guiDepth = 15;
        if (firstTime)
        {
            firstTime = false;
            ShowAdBanner();
            ObjectActivation.SendResumeMessage();
        }
        // Read every frame, so reaching a new story level unlocks its button without reloading the
        // scene.
        storyLevel = GameModel.GetInstance().GetStoryLevelReached();
        sWidth = Screen.width;
        sHeight = Screen.height;
        // Layout uses the reference resolution from Scaling. A screen twice as wide as the
        // reference gives scale.x 2, so a 128-wide button covers 256 pixels.
        scale.x = sWidth/Scaling.originalWidth;
        scale.y = sHeight/Scaling.originalHeight;
        scale.z = 1;
        // Saved so the scaling can be undone at the end of the method.
        Matrix4x4 svedMatrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.skin = menuSkin;

		// Everything below depends on the menu being shown. While another screen has hidden it,
		// only the matrix and skin are set.
		if(ShowMainButtons)
        {
            // Do we have the focus? - return removing every GUI (this should be unnecessary)
            if (!myInput.HasFocus(this))
            {
                return;
            }
            // A2]! Here we intercept the GUI.Button event in favor of doing
            // controller & keyboard events.
            if (myInput.GetEscapeButton(this))
            {
                // After an escape press the rest of the menu is still drawn and handled in this
                // frame, even if DoExit hid it.
                PlayBeep();
                DoExit();
            }

            // Fires once. For example, a refresh at real time 100 sets bannerTimer to 105; the
            // first frame after 105 shows the banner and sets the timer back to 0. Real time is
            // used, so the time scale does not affect the delay.
            if (bannerTimer > 0 && Time.realtimeSinceStartup > bannerTimer)
            {
                bannerTimer = 0;
                ShowAdBanner();
            }

            // Runs once per re-show: showAgainMe is cleared inside, so the block repeats only
            // after something hides the menu again.
            if (showAgainMe)
			{
                // Get a fresh dose of any purchases
				LoadModelState();
                // Tell the dispatcher to put in our state
                dispatcher = GameData.INSTANCE.dispatcherComponent;
                // The stats panel matches the row mode: shown with levels and hidden with gear.
                if (levelsVisible)
                    dispatcher.SendMessage("ShowPlayerStats", SendMessageOptions.DontRequireReceiver);
                else
                    dispatcher.SendMessage("HidePlayerStats", SendMessageOptions.DontRequireReceiver);

                showAgainMe = false;
                // Arms the banner timer only when none is pending, so re-shows within the delay do
                // not push it back.
                if (bannerTimer == 0 && AdsManager.IsEnabled())
                {
                    bannerTimer = Time.realtimeSinceStartup + bannerDelay;
                }
                //=============== START LevelUp Checks =============
                if (GameData.INSTANCE.IsLevelUpUnlockPending)
                {
                    if (A.Log) Debug.LogWarning("GameData.INSTANCE.IsLevelUpUnlockPending="+GameData.INSTANCE.IsLevelUpUnlockPending);
                    bool found = false;
                    for (int ix = 0; ix < GameData.INSTANCE.IsLevelUpUnlockSeen.Length; ix++)
                    {
                        if (!GameData.INSTANCE.IsLevelUpUnlockSeen[ix])
                        {
                            if (A.Log) Debug.Log("GameData.INSTANCE.IsLevelUpUnlockSeen["+ix+"]="+GameData.INSTANCE.IsLevelUpUnlockSeen[ix]);
                            string text = null;
                            switch (ix)
                            {
                                case 1:
                                    if (!GameModel.GetInstance().HasScrapeX())
                                    {
                                        // found is set only when the matching gear is still
                                        // missing, so an owned item's entry does not keep the
                                        // pending flag set.
                                        found = true;
                                        text = Localizer.Get("disp.unlock.scrapex");
                                    }
                                    break;
                                case 3:
                                    if (!GameModel.GetInstance().HasStorage())
                                    {
                                        found = true;
                                        text = Localizer.Get("disp.unlock.storage");
                                    }
                                    break;
                                case 5:
                                    if (!GameModel.GetInstance().HasFrame())
                                    {
                                        found = true;
                                        text = Localizer.Get("disp.unlock.frame");
                                    }
                                    break;
                            }

                            if (text != null)
                            {
                                // Prefixes the localized gear label, producing text of the form
                                // "label: unlock text".
                                text = string.Format("{0}: {1}", Localizer.Get("button.gear"), text);
                                HUDProxy.ShowHudText(text, EVDEFEN.GameConstants.HUD_TEXT_COLOR, 3.0f);
                            }
                        }
                    }

                    if (!found)
                    {
                        GameData.INSTANCE.IsLevelUpUnlockPending = false;
                    }
                    if (A.Log) Debug.Log("GameData.INSTANCE.IsLevelUpUnlockPending="+GameData.INSTANCE.IsLevelUpUnlockPending+" found="+found);
                }
                //=============== END LevelUp Checks =============
            }

            // A2] Draw the back frame
            GUI.Box(new Rect(0, 0, Scaling.originalWidth, Scaling.originalHeight), new GUIContent(FrameTexture));

			// A2] Process the arrow keys
			if (tInput.hasController)
				handleArrowKeys();
            
            // A] Play button
            if (LEVEL_Button(
                    new Rect(18, 327, 128, 128),
                    PlaybtnTexture,
					playButtonIdx, true))
            {
                PlayBeep();
                // ActiveLevel picks the loader. 1 stays in this scene with the training setup, 2
                // to 6 load LinkLevel2 to LinkLevel6, and any other value reloads this menu scene.
                if (GameModel.GetInstance().ActiveLevel == 1)
                    LoadLevel01();
                else if (GameModel.GetInstance().ActiveLevel == 2)
                    LoadLevel02();
                else if (GameModel.GetInstance().ActiveLevel == 3)
                    LoadLevel03();
                else if (GameModel.GetInstance().ActiveLevel == 4)
                    LoadLevel04();
                else if (GameModel.GetInstance().ActiveLevel == 5)
                    LoadLevel05();
                else if (GameModel.GetInstance().ActiveLevel == 6)
                    LoadLevel06();
                else
                    openMainMenu();
                // After a level starts, focus and the NGUI layer are released, so later OnGUI
                // calls here stop at the focus check.
                myInput.UnsetFocus(this);
                TGEventProxy.HideNGUI(this);
            }
            // A2] Less bgap in premium
            float offset = !AdsManager.IsEnabled() ? 0 : 50;
            Rect r1 = new Rect(18, 12 + offset, 128, 128);
            // A] Options button / Misc button
			if (LEVEL_Button(
					r1,
                    OptionsbtnTexture,
					optionsButtonIdx, true))
			{
                PlayBeep();
                // Opening options hides the main buttons and the banner and sets showAgainMe, so
                // the menu refreshes when it is shown again.
                MainMenuOptions.showGUI = true;
				MainMenuAbout.showGUI = false;
            	ShowMainButtons = false;
				showAgainMe = true;
                HideAdBanner();
                TGEventProxy.HideNGUI(this);
            }
			if (BootLoader.IsMyGamezLoaded && Localizer.currentLanguage == "Chinese.zh-CN")
				centeredLabel(r1, Localizer.Get("button.user.guide"));

			// A2]! BEGIN LEADERBOARD SUPPORT
			if (EVDEFEN.MyGame.IsExternalLeaderBoard())
			{
				// Remembered for handleArrowKeys, which routes up and down through the leaderboard
				// only when this is true.
				isLeaderboard = true;
				// Centres the leaderboard button in the gap between the options button and the
				// play button at y 327. Without ads, r1.yMax is 140, so y = 140 + 93.5 - 64 =
				// 169.5; with ads, yMax is 190 and y is 194.5. The 64 is half the 128-pixel button
				// height.
				r1.y = r1.yMax + (327-r1.yMax)/2 - 64;
				if (LEVEL_Button(r1, LeaderboardBtnTexture, leaderboardButtonIdx, true))
				{
					PlayBeep();
					EVDEFEN.MyGame.Leaderboard.ShowUI();
				}
			}
			else
			{
				isLeaderboard = false;
			}
			// A2]! END LEADERBOARD SUPPORT

            // A] Difficulties level button
            if (!BootLoader.IsMiniGame)
            {
                // Refreshed every frame, so a difficulty change made on another screen shows at
                // once. The button is not drawn in the mini game.
                SetDifficultyButtonTexture();
                if (LEVEL_Button(
                        new Rect(814, 327, 128, 128),
                        DifficultybtnTexture,
                        difficultyButtonIdx, true))
                {
                    PlayBeep();
                    // Opening the difficulty screen hides the menu and marks it for a refresh on
                    // return. Unlike options, it leaves the banner as it is.
                    MainMenuDifficulty.showGUI = true;
                    ShowMainButtons = false;
                    showAgainMe = true;
                    TGEventProxy.HideNGUI(this);
                }
            }

            // A] This is the middle button, used to both switch on and off the 
            //    level bar. When no level bar is displayed, a player chosen gear
            //    is - the Canon by default.
            if (tInput.hasController)
            {
                // A] Game Center
                if (EVDEFEN.MyGame.isGameCenterAvailable && myInput.GetFaceButtonY4(this) && GameData.INSTANCE.dispatcherComponent != null)
                {
                    // A Y press hands off to the social screen and returns, so the rest of the
                    // menu is not drawn this frame.
                    HideAdBanner();
                    // RequireReceiver makes Unity log an error when the dispatcher has no handler
                    // for the message.
                    GameData.INSTANCE.dispatcherComponent.SendMessage("socialButtonClick", SendMessageOptions.RequireReceiver);
                    return;
                }
                // A] Store button
                else if (!BootLoader.IsPremiumGame &&
                    myInput.GetFaceButtonX3(this) && GameData.INSTANCE.dispatcherComponent != null)
                {
                    // An X press opens the store the same way, but only in non-premium builds.
                    HideAdBanner();
                    GameData.INSTANCE.dispatcherComponent.SendMessage("storeButtonClick", SendMessageOptions.RequireReceiver);
                    return;
                }
            }
            // The toggle flips the row between levels and gear and clears every pool flag, so the
            // new row starts on its first trio. It also tells the dispatcher to hide or show the
            // stats panel to match.
            if (levelsVisible)
            {
                if (TOGGLE_BUTTON(
                    new Rect(18, 492, 128, 128),
                    GearLevelTexture,
                    toggleButtonIdx))
                {
                    PlayBeep();
                    levelsVisible = false;
                    LevelsPool2on = false;
                    GearsPool2on = false;
                    GearsPool3on = false;
                    GearsPool4on = false;
                    dispatcher = GameData.INSTANCE.dispatcherComponent;
                    dispatcher.SendMessage("HidePlayerStats", SendMessageOptions.RequireReceiver);
                }
				GUI.Label(new Rect(55, 540, 200, 128), Localizer.Get("button.levels"));
            }
            else
            {
                if (TOGGLE_BUTTON(
                    new Rect(18, 492, 128, 128),
                    GearLevelTexture2,
                    toggleButtonIdx))
                {
                    PlayBeep();
                    levelsVisible = true;
                    LevelsPool2on = false;
                    GearsPool2on = false;
                    GearsPool3on = false;
                    GearsPool4on = false;
                    dispatcher = GameData.INSTANCE.dispatcherComponent;
                    dispatcher.SendMessage("ShowPlayerStats", SendMessageOptions.RequireReceiver);
                }
				GUI.Label(new Rect(55, 540, 200, 128), Localizer.Get("button.gear"));
            }

            // Level row. Slot indices match the selection indices: 0 to 2 in the first trio and 3
            // to 5 in the second. For each story level exactly one of the off and on buttons is
            // drawn, because storyLevel < k and storyLevel + 1 > k are opposite tests on integers.
            if (levelsVisible)
            {
                int xi;
                if (!LevelsPool2on)
                {
                    xi = 0;
		            if (LEVEL_Button(
                        new Rect(226, 502, 128, 128),
                        lvl0on,
                        xi, true))
		            {
                        PlayBeep();
                        openTrainingLevel();
		            }
                    xi++;
		            // For example, with storyLevel 3, level 1 draws its on button and level 2
		            // draws its off button, since 3 < 4.
		            if (storyLevel < 3 && LEVEL_Button(
                        new Rect(404, 502, 128, 128),
                        lvl1off,
                        xi, false))
		            {
                        PlayBeep();
                    }
		            if (storyLevel + 1 > 3 && LEVEL_Button(
                        new Rect(404, 502, 128, 128),
                        lvl1on,
                        xi, true))
		            {
                        PlayBeep();
                        openLevel_1();
		            }
                    xi++;
		            if (storyLevel < 4 && LEVEL_Button(
                        new Rect(586, 502, 128, 128),
                        lvl2off,
                        xi, false))
		            {
                        PlayBeep();
                    }
		            if (storyLevel + 1 > 4 && LEVEL_Button(
                        new Rect(586, 502, 128, 128),
                        lvl2on,
                        xi, true))
		            {
                        openLevel_2();
		            }
                    // A] Have a next pool arrow ?
                    if (!LevelsPool2on && !tInput.hasController &&
                        GUI.Button(new Rect(766, 492, 128, 128), PoolNextBtnTexture))
                    {
                        // The arrow is mouse-only. With a controller, the trio changes through
                        // setSelected when the selection crosses from 2 to 3.
                        PlayBeep();
                        LevelsPool2on = true;
                    }
                }
                else
                {
                    // Second trio: levels 3, 4 and 5 need storyLevel 5, 6 and 7. With storyLevel
                    // 6, levels 3 and 4 are on and level 5 is off.
                    xi = 3;
                    if (storyLevel < 5 && LEVEL_Button(
                        new Rect(226, 502, 128, 128),
                        lvl3off,
                        xi, false))
                    {
                        PlayBeep();
                    }
                    if (storyLevel + 1 > 5 && LEVEL_Button(
                        new Rect(226, 502, 128, 128),
                        lvl3on,
                        xi, true))
                    {
                        PlayBeep();
                        openLevel_3();
                    }
                    xi++;
                    if (storyLevel < 6 && LEVEL_Button(
                        new Rect(404, 502, 128, 128),
                        lvl4off,
                        xi, false))
                    {
                        PlayBeep();
                    }
                    if (storyLevel + 1 > 6 && LEVEL_Button(
                        new Rect(404, 502, 128, 128),
                        lvl4on,
                        xi, true))
                    {
                        PlayBeep();
                        openLevel_4();
                    }
                    xi++;
                    if (storyLevel < 7 && LEVEL_Button(
                        new Rect(586, 502, 128, 128),
                        lvl5off,
                        xi, false))
                    {
                        PlayBeep();
                    }
                    if (storyLevel + 1 > 7 && LEVEL_Button(
                        new Rect(586, 502, 128, 128),
                        lvl5on,
                        xi, true))
                    {
                        PlayBeep();
                        openLevel_5();
                    }
                    // A] Have a previous pool arrow ?
                    if (!tInput.hasController &&
                        GUI.Button(new Rect(766, 492, 128, 128), PoolNextBtnTexture))
                    {
                        PlayBeep();
                        // Here the same arrow texture goes back to the first trio.
                        LevelsPool2on = false;
                    }
                }
            }
            else
            {
                // A] No gear pool active
                if (!GearsPool2on && !GearsPool3on && !GearsPool4on)
                {
                    // First pool: the default gun is always treated as owned, so it always shows
                    // its on texture and opens its upgrade page as unlocked.
                    if (GEAR_Button(
                        new Rect(226, 502, 128, 128),
                        GunGuiButtons.idxDefault, true))
                    {
                        PlayBeep();
                        ShowUpgradeFromMainMenu(SubItemType.MK108G, true);
                    }
                    if (GEAR_Button(
                        new Rect(404, 502, 128, 128),
                        GunGuiButtons.idxMini, hasMiniGun))
                    {
                        PlayBeep();
						ShowUpgradeFromMainMenu(SubItemType.RO88, hasMiniGun);
                    }
                    if (GEAR_Button(
                        new Rect(586, 502, 128, 128),
                        GunGuiButtons.idxCanon, hasCanon))
                    {
                        PlayBeep();
						ShowUpgradeFromMainMenu(SubItemType.Detoc, hasCanon);
                    }
                    // A] Have a next pool arrow ?
                    if (!tInput.hasController &&
                        GUI.Button(new Rect(766, 492, 128, 128), PoolNextBtnTexture))
                    {
                        PlayBeep();
                        // The pool blocks are separate ifs, so after this click the second pool's
                        // block below also draws in the same frame.
                        GearsPool2on = true;
                    }
                }
                // A]! One gear pool is active (and no other)
                if (GearsPool2on == true && !GearsPool3on && !GearsPool4on)
                {
                    if (GEAR_Button(
                        new Rect(226, 502, 128, 128),
                        GunGuiButtons.idxMPx3, hasMPx3))
                    {
                        PlayBeep();
                        ShowUpgradeFromMainMenu(SubItemType.MPx3, hasMPx3);
                    }
                    if (GEAR_Button(
                        new Rect(404, 502, 128, 128),
                        GunGuiButtons.idxPlasma, hasPlasma01))
                    {
                        PlayBeep();
						ShowUpgradeFromMainMenu(SubItemType.Plasma, hasPlasma01);
                    }
                    if (GEAR_Button(
                        new Rect(586, 502, 128, 128),
                        GunGuiButtons.idxCoreD, hasCoreD))
                    {
                        PlayBeep();
						ShowUpgradeFromMainMenu(SubItemType.CoreD, hasCoreD);
                    }
                    // A] Have a next pool arrow ?
                    if (!tInput.hasController &&
                        GUI.Button(new Rect(766, 492, 128, 128), PoolNextBtnTexture))
                    {
                        PlayBeep();
                        GearsPool2on = false;
                        // Moves on to the third pool. The fourth pool's arrow later clears every
                        // flag to return to the first.
                        GearsPool3on = true;
                    }
                }
                if (!GearsPool2on && GearsPool3on == true && !GearsPool4on)
                {
                    if (GEAR_Button(
                        new Rect(226, 502, 128, 128),
                        GunGuiButtons.idxLaser, hasLaser))
                    {
                        PlayBeep();
                        ShowUpgradeFromMainMenu(SubItemType.Laser, hasLaser);
                    }
                    if (GEAR_Button(
                        new Rect(404, 502, 128, 128),
                        GunGuiButtons.idxRadar, hasRadar))
                    {
                        PlayBeep();
                        ShowUpgradeFromMainMenu(SubItemType.Radar, hasRadar);
                    }
                    if (GEAR_Button(
                        new Rect(586, 502, 128, 128),
                        GunGuiButtons.idxArmour, hasArmor))
                    {
                        PlayBeep();
                        ShowUpgradeFromMainMenu(SubItemType.Plate, hasArmor);
                    }
                    // A] Have a next pool arrow ?
                    if (!tInput.hasController &&
                        GUI.Button(new Rect(766, 492, 128, 128), PoolNextBtnTexture))
                    {
                        PlayBeep();
                        GearsPool2on = false;
                        GearsPool3on = false;
                        GearsPool4on = true;
                    }
                }
                if (!GearsPool2on && !GearsPool3on && GearsPool4on == true)
                {
                    if (GEAR_Button(
                        new Rect(226, 502, 128, 128),
                        GunGuiButtons.idxScrapeX, hasScrapeX))
                    {
                        PlayBeep();
                        ShowUpgradeFromMainMenu(SubItemType.ScrapeX, hasScrapeX);
                    }
                    if (GEAR_Button(
                        new Rect(404, 502, 128, 128),
                        GunGuiButtons.idxStorage, hasStorage))
                    {
                        PlayBeep();
                        ShowUpgradeFromMainMenu(SubItemType.Storage, hasStorage);
                    }
                    if (GEAR_Button(
                        new Rect(586, 502, 128, 128),
                        GunGuiButtons.idxFrame, hasFrame))
                    {
                        PlayBeep();
                        ShowUpgradeFromMainMenu(SubItemType.Frame, hasFrame);
                    }
                    // A] Have a next pool arrow ?
                    if (!tInput.hasController &&
                        GUI.Button(new Rect(766, 492, 128, 128), PoolNextBtnTexture))
                    {
                        PlayBeep();
                        // Clearing all three returns to the first pool from the next frame on,
                        // since its block was tested earlier in this pass.
                        GearsPool2on = false;
                        GearsPool3on = false;
                        GearsPool4on = false;
                    }
                }
            }
        }
        // Reached only when none of the returns above was taken.
        GUI.matrix = svedMatrix;
    }
    
    /// <summary>
    /// Maps difficulty levels 1 to 6 to their textures. Any other value leaves DifficultybtnTexture
    /// as it was, starting with the inspector value.
    /// </summary>
    public virtual void SetDifficultyButtonTexture()
    {
		int difficultyLevel = GameModel.GetInstance().GetDifficultyLevel();
		if (difficultyLevel == 1) DifficultybtnTexture = Difficulty1btnTexture;
		else if (difficultyLevel == 2) DifficultybtnTexture = Difficulty2btnTexture;
		else if (difficultyLevel == 3) DifficultybtnTexture = Difficulty3btnTexture;
		else if (difficultyLevel == 4) DifficultybtnTexture = Difficulty4btnTexture;
		else if (difficultyLevel == 5) DifficultybtnTexture = Difficulty5btnTexture;
        else if (difficultyLevel == 6) DifficultybtnTexture = Difficulty6btnTexture;
    }

    /// <summary>
    /// Reloads this menu scene. The Play button falls back to it when ActiveLevel is outside 1 to
    /// 6.
    /// </summary>
    public virtual void openMainMenu()
    {
        ShowAdBanner();
        Application.LoadLevel("RotatingMech");
	}
	
	/// <summary>
	/// Play-button path for ActiveLevel 1. Unlike openTrainingLevel, it calls StartLevel, resets
	/// the end flags of all three turret classes, and leaves hiding the NGUI layer to the Play
	/// button. Neither method calls Application.LoadLevel. The tutorial flag is raised only on
	/// difficulty 1.
	/// </summary>
	public virtual void LoadLevel01()
	{
		ObjectActivationTurret01.playerReachedLevelEnd=false;
		ObjectActivationTurret02.playerReachedLevel03End=false;
		ObjectActivationTurret03.playerReachedLevelEnd=false;
		HealthAmountCounting.enteredLevel00 = true;
		HealthAmountCounting.enteredLevel01 = false;
		HealthAmountCounting.enteredLevel02 = false;
		HealthAmountCounting.enteredLevel03 = false;
		HealthAmountCounting.enteredLevel04 = false;
		HealthAmountCounting.enteredLevel05 = false;
        if (GameModel.GetInstance().GetDifficultyLevel() == 1) GameData.INSTANCE.ShowNewTutorial = true;
		DetonatorInstantiation.DetonatorPossible = true;
		DetonatorInstantiation.beenBlasted = false;
		DetonatorInstantiation.enemyBeenBlasted = false;
		GeneratorDetonatorInstantiation.beenBlasted = false;
		GeneratorDetonatorInstantiation.enemyBeenBlasted = false;
		HealthAmountCounting.GameOver = false;

		LoadingScreen.showGUI = false;
		ShowMainButtons = false;
		showAgainMe = true;
		ObjectActivationPractice.LoadObjects00 = true;
		ObjectActivationLevelPracticeEnvColliderWalls.LoadColliderWalls = true;
        CheckGuns.be();
		GunMenuGUI.showGUI = false;
		Player_Collisions.MenuLoadObjects00 = false;
		AmmoAmountCounting.energyCanonText = true;
		InGameUI.showGUI = true;
		StoryGUIlvlPractice2.showGUI = true;
        GameModel.GetInstance().StartLevel();
        ShowAdBanner();
    }

    /// <summary>
    /// Play-button path for ActiveLevel 2, matching openLevel_1 except that it leaves ActiveLevel
    /// alone. It also hides LevelEndScreen, StoryGUIlvl0 and StoryGUIlvlPracticeEnd, where
    /// openLevel_1 hides StoryGUIlvl01End. A change to how this level starts has to be made in both
    /// methods. The static flags are set before Application.LoadLevel, and static fields keep their
    /// values across the scene load.
    /// </summary>
    public virtual void LoadLevel02()
	{
        MA.QuickGuide01On = false;

		LevelEndScreen.TrainingLevelPassed = false;
		LevelEndScreen.showGUI = false;
        StoryGUIlvl0.showGUI = false;
        StoryGUIlvlPracticeEnd.showGUI = false;
        AmmoAmountCounting.energyCanonText = true;

        HealthAmountCounting.enteredLevel00 = false;
		HealthAmountCounting.enteredLevel01 = true;
		HealthAmountCounting.enteredLevel02 = false;
		HealthAmountCounting.enteredLevel03 = false;
		HealthAmountCounting.enteredLevel04 = false;
		HealthAmountCounting.enteredLevel05 = false;
		
		LoadingScreen.showGUI = false;
		LoadingScreenGoToLevel.showGUI=true;  

		ShowMainButtons = false;
        showAgainMe = true;
		ObjectActivation.LoadObjects00 = true;
		ObjectActivationLevel01EnvColliderWalls.LoadColliderWallsEnviro00 = true;
		ObjectActivationLevel01EnvFloorRoof.LoadObjectsLevel01FloorRoof00 = true;
		ObjectActivationLevel01EnvMainWalls.LoadObjectsLevel01Enviro00 = true;
		ObjectActivationLevel01EnvSubWalls.LoadObjectsLevel01EnviroSub00 = true;
		
		ObjectActivationEnemyMech5.Mech05Active = true;
		ObjectActivationEnemyMech6.Mech06Active = true;
		ObjectActivation01Props.LoadObjects01AmHealth = true;
		ObjectActivation01Props2.LoadObjects01AmHealth2 = true; 
		ObjectActivation1.LoadObjects01 = true;
		ObjectActivation3.LoadObjects03 = true;
		ObjectActivation01Props2.LoadObjects01AmHealth2 = true; 
		ObjectActivation01Props.LoadObjects01AmHealth = true;
		
		
		ObjectActivationEnemyMech1.Mech01Active = true;
		ObjectActivationEnemyMech2.Mech02Active = true;
		ObjectActivationEnemyMech3.Mech03Active = true;
		ObjectActivationEnemyMech4.Mech04Active = true;
		ObjectActivationEnemyMech5.Mech05Active = true;
		ObjectActivationEnemyMech6.Mech06Active = true;

		MenuButtonPlayingLevels.showMenuButton = true;
		HealthBarGUI.showHealthBar = true;
		AmmoAmountCounting.showAmmoBar = true;

		Player_Collisions.MenuLoadObjects00 = false;
		DetonatorInstantiation.beenBlasted = false;
		DetonatorInstantiation.enemyBeenBlasted = false;
		GeneratorDetonatorInstantiation.beenBlasted = false;
		GeneratorDetonatorInstantiation.enemyBeenBlasted = false;
		StoryGUIlvl0.showGUI = true;
		StoryGUIlvl01End.LightsShutDown = false;
		HealthAmountCounting.GameOver = false;
		HealthAmountCounting.DetonatorPossible = false;
		StickyBullet.GameOverByStickyBullet = false;
		DetonatorInstantiation.beenBlasted = false;

        GunMenuGUI.showGUI = false;
        InGameUI.showGUI = true;
        LoadingScreenGoToLevel.showGUI=true;
        CheckGuns.be();

        ObjectActivationLinkLevel02.LoadLink02Objects = true;
        GameModel.GetInstance().StartLevel();
        Application.LoadLevel("LinkLevel2");
        ShowAdBanner();
    }

    /// <summary>
    /// Play-button path for ActiveLevel 3: the counterpart of openLevel_2 without the ActiveLevel
    /// assignment, and it also hides LevelEndScreen. It ends by starting the level in the model and
    /// loading LinkLevel3.
    /// </summary>
    public virtual void LoadLevel03()
	{
        MA.QuickGuide01On = false;
        LevelEndScreen.Level01Passed = false;
        LevelEndScreen.showGUI = false;
        StoryGUIlvl02End.showGUI = false;
        AmmoAmountCounting.energyCanonText = true;

        HealthAmountCounting.enteredLevel00 = false;
		HealthAmountCounting.enteredLevel01 = false;
		HealthAmountCounting.enteredLevel02 = true;
		HealthAmountCounting.enteredLevel03 = false;
		HealthAmountCounting.enteredLevel04 = false;
		HealthAmountCounting.enteredLevel05 = false;
		LoadingScreen.showGUI = false;
		StoryGUIlvl0.showGUI = true;
		LoadingScreenGoToLevel.showGUI=true;
		ShowMainButtons = false;
        showAgainMe = true;
		ObjectActivationLevel02EnvColliderWalls.LoadColliderWalls2Enviro02 = true;
		MenuButtonPlayingLevels.showMenuButton = true;
		HealthBarGUI.showHealthBar = true;
		AmmoAmountCounting.showAmmoBar = true;
		ObjectActivationLevel02EnvMainWalls.LoadObjectsLevel02Enviro00 = true;
		ObjectActivationLevel02EnvSubWalls.LoadObjectsLevel02EnviroSub00 = true;
		ObjectActivation02Props.LoadObjects02AmHealth = true; 
		ObjectActivation2.lvl2LoadObjects00 = true;
		ObjectActivation4.lvl2LoadObjects04 = true;
		ObjectActivationEnemyMech8.Mech08Active = true;
		ObjectActivationEnemyMech9.Mech09Active = true;
		ObjectActivationEnemyMech10.Mech10Active = true;
		ObjectActivationEnemyMech11.Mech11Active = true;
		ObjectActivationBossMech2.BossMech2Active = false;
		
		Player_Collisions_Level2.Lvl2MenuLoadObjects00=false;
        ElevatorWaypoints.playerOnBoard = false;
		HealthAmountCounting.GameOver = false;
		HealthAmountCounting.DetonatorPossible = false;
		StickyBullet.GameOverByStickyBullet = false;
		DetonatorInstantiation.beenBlasted = false;
		DetonatorInstantiation.enemyBeenBlasted = false;
		GeneratorDetonatorInstantiation.beenBlasted = false;
		GeneratorDetonatorInstantiation.enemyBeenBlasted = false;
        GunMenuGUI.showGUI = false;
        InGameUI.showGUI = true;
        LoadingScreenGoToLevel.showGUI=true;
        CheckGuns.be();

        ObjectActivationLinkLevel03.LoadLink03Objects = true;
        GameModel.GetInstance().StartLevel();
        Application.LoadLevel("LinkLevel3");
        ShowAdBanner();
    }

    /// <summary>
    /// Counterpart of openLevel_3 for the Play button, loading LinkLevel4. Exactly one enteredLevel
    /// flag is set, here enteredLevel03, one below the ActiveLevel value of 4.
    /// </summary>
    public virtual void LoadLevel04()
    {
        MA.QuickGuide01On = false;
        LevelEndScreen.Level02Passed = false;
        LevelEndScreen.showGUI = false;
        StoryGUIlvl03End.showGUI = false;
        AmmoAmountCounting.energyCanonText = true;

        HealthAmountCounting.enteredLevel00 = false;
        HealthAmountCounting.enteredLevel01 = false;
        HealthAmountCounting.enteredLevel02 = false;
        HealthAmountCounting.enteredLevel03 = true;
        HealthAmountCounting.enteredLevel04 = false;
        HealthAmountCounting.enteredLevel05 = false;

        LoadingScreen.showGUI = false;
        StoryGUIlvl0.showGUI = true;
        ShowMainButtons = false;
        showAgainMe = true;
        Player_Collisions_Level3.Lvl3MenuLoadObjects00 = false;
        ObjectActivationLevel03EnvColliderWalls.LoadColliderWallsEnviroLevel03 = true;
        ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = true;
        ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = true;
        ObjectActivationLevel03EnvFloor.LoadObjectsLevel03Floor = true;
        
        MenuButtonPlayingLevels.showMenuButton = true;
        HealthBarGUI.showHealthBar = true;
        AmmoAmountCounting.showAmmoBar = true;
        DetonatorInstantiation2.beenBlasted2 = false;
		DetonatorInstantiation2.enemyBeenBlasted2 = false;
        ObjectActivationlvl03Props.LoadObjectsLvl03AmHealth = true; 

		ObjectActivationLevel03.LoadObjects00Lvl03 = true;
		ObjectActivationEnemyMech12.Mech12Active = true;
		ObjectActivationEnemyMech13.Mech13Active = true;
		ObjectActivationEnemyMech14.Mech14Active = true;
		ObjectActivationEnemyMech15.Mech15Active = true;
		ObjectActivationEnemyMech16.Mech16Active = true;
		ObjectActivationEnemyMech17.Mech17Active = true;
		Player_Collisions_Level3.Lvl3MenuLoadObjects00 = false;
		ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = true;
		ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = true;
		ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro02 = true;
        HealthAmountCounting.GameOver = false;
        HealthAmountCounting.DetonatorPossible = false;
        StickyBullet.GameOverByStickyBullet = false;
        DetonatorInstantiation.beenBlasted = false;
        DetonatorInstantiation.enemyBeenBlasted = false;
        GunMenuGUI.showGUI = false;
        InGameUI.showGUI = true;
        LoadingScreenGoToLevel.showGUI = true;
        CheckGuns.be();

        ObjectActivationLinkLevel04.LoadLink04Objects = true;
        GameModel.GetInstance().StartLevel();
        Application.LoadLevel("LinkLevel4");
        ShowAdBanner();
    }

    /// <summary>
    /// Counterpart of openLevel_4 for the Play button. It marks this level's turret alive and
    /// active, clears its end flag, and loads LinkLevel5.
    /// </summary>
    public virtual void LoadLevel05()
    {
        MA.QuickGuide01On = false;
        StoryGUIlvl04End.showGUI = false;
        LevelEndScreen.Level03Passed = false;
        LevelEndScreen.showGUI = false;
        AmmoAmountCounting.energyCanonText = true;

        HealthAmountCounting.enteredLevel00 = false;
        HealthAmountCounting.enteredLevel01 = false;
        HealthAmountCounting.enteredLevel02 = false;
        HealthAmountCounting.enteredLevel03 = false;
        HealthAmountCounting.enteredLevel04 = true;
        HealthAmountCounting.enteredLevel05 = false;

        LoadingScreen.showGUI = false;
        StoryGUIlvl0.showGUI = true;
        ShowMainButtons = false;
        showAgainMe = true;
        Player_Collisions_Level4.Lvl4MenuLoadObjects00 = false;
        ExplodeTurrent01.TurrentAlive = true;
        ObjectActivationTurret03.Turret03Active = true;
        ObjectActivationTurret03.playerReachedLevelEnd = false;
        ObjectActivationLevel04EnvColliderWalls.LoadColliderWallsEnviroLevel04 = true;
        ObjectActivationLevel04EnvMainWalls.LoadObjectsLevel04Enviro00 = true;
        ObjectActivationLevel04EnvSubWalls.LoadObjectsLevel04EnviroSub00 = true;
        ObjectActivationLevel04EnvFloor.LoadObjectsLevel04Floor = true;

        MenuButtonPlayingLevels.showMenuButton = true;
        HealthBarGUI.showHealthBar = true;
        AmmoAmountCounting.showAmmoBar = true;
        ObjectActivationlvl04Props.LoadObjectsLvl04AmHealth = true; 

		ObjectActivationLevel04.LoadObjects00Lvl04 = true;
		Player_Collisions_Level4.Lvl4MenuLoadObjects00 = false;
        HealthAmountCounting.GameOver = false;
        HealthAmountCounting.DetonatorPossible = false;
        StickyBullet.GameOverByStickyBullet = false;
        DetonatorInstantiation.beenBlasted = false;
        DetonatorInstantiation.enemyBeenBlasted = false;
        GunMenuGUI.showGUI = false;
        InGameUI.showGUI = true;
        LoadingScreenGoToLevel.showGUI = true;
        CheckGuns.be();

        ObjectActivationLinkLevel05.LoadLink05Objects = true;
        GameModel.GetInstance().StartLevel();
        Application.LoadLevel("LinkLevel5");
        ShowAdBanner();
    }

    /// <summary>
    /// Counterpart of openLevel_5 for the Play button. It activates the boss, clears the four boss
    /// death flags, and loads LinkLevel6.
    /// </summary>
    public virtual void LoadLevel06()
    {
        MA.QuickGuide01On = false;
        StoryGUIlvl6End01.showGUI = false;
        LevelEndScreen.Level04Passed = false;
        LevelEndScreen.showGUI = false;
        AmmoAmountCounting.energyCanonText = true;

        HealthAmountCounting.enteredLevel00 = false;
        HealthAmountCounting.enteredLevel01 = false;
        HealthAmountCounting.enteredLevel02 = false;
        HealthAmountCounting.enteredLevel03 = false;
        HealthAmountCounting.enteredLevel04 = false;
        HealthAmountCounting.enteredLevel05 = true;

        LoadingScreen.showGUI = false;
        ShowMainButtons = false;
        showAgainMe = true;
        ObjectActivationLevel06EnvColliderWalls.LoadColliderWallsEnviroLevel06 = true;
        ObjectActivationLevel06EnvMainWalls.LoadObjectsLevel06Enviro00 = true;
        ObjectActivationLevel06EnvFloor.LoadObjectsLevel06Floor = true;
        ObjectActivationlvl06Props.LoadObjectsLvl06AmHealth = true; 
        
        MenuButtonPlayingLevels.showMenuButton = true;
        HealthBarGUI.showHealthBar = true;
        AmmoAmountCounting.showAmmoBar = true;
		ObjectActivationLevel06Boss.Boss01Active = true;
		Player_Collisions_Level5.Lvl5MenuLoadObjects00 = false;
        HealthAmountCounting.GameOver = false;
        HealthAmountCounting.DetonatorPossible = false;
        StickyBullet.GameOverByStickyBullet = false;
		ExplodeEnemiesLevel06BossMech01.BossLevel06Died = false;
		ExplodeFinalBossEnemies.BossChild01Died = false;
		ExplodeFinalBossEnemies1.BossChild02Died = false;
		ExplodeFinalBossEnemies2.BossChild03Died = false;
		ObjectActivationLevel06EnvFloor.LoadObjectsTransitionPipeFloor = true;
        CheckGuns.be();
        GunMenuGUI.showGUI = false;
        InGameUI.showGUI = true;
        LoadingScreenGoToLevel.showGUI = true;
        StoryGUIlvl0.showGUI = true;

        ObjectActivationLinkLevel06.LoadLink06Objects = true;
        GameModel.GetInstance().StartLevel();
        Application.LoadLevel("LinkLevel6");
        ShowAdBanner();
    }

    /// <summary>
    /// Row button for training. It sets ActiveLevel to 1 so the Play button later replays training,
    /// resets the training flags, and hides the NGUI layer itself. It neither calls StartLevel nor
    /// loads a scene.
    /// </summary>
    public virtual void openTrainingLevel()
    {
        GameModel.GetInstance().ActiveLevel = 1;
		HealthAmountCounting.enteredLevel00 = true;
		HealthAmountCounting.enteredLevel01 = false;
		HealthAmountCounting.enteredLevel02 = false;
		HealthAmountCounting.enteredLevel03 = false;
		HealthAmountCounting.enteredLevel04 = false;
		HealthAmountCounting.enteredLevel05 = false;
        if (GameModel.GetInstance().GetDifficultyLevel() == 1) GameData.INSTANCE.ShowNewTutorial = true;
		DetonatorInstantiation.DetonatorPossible = true;
		DetonatorInstantiation.beenBlasted = false;
		DetonatorInstantiation.enemyBeenBlasted = false;
		GeneratorDetonatorInstantiation.beenBlasted = false;
		GeneratorDetonatorInstantiation.enemyBeenBlasted = false;
		HealthAmountCounting.GameOver = false;

		LoadingScreen.showGUI = false;
		ShowMainButtons = false;
		showAgainMe = true;
		ObjectActivationPractice.LoadObjects00 = true;
		ObjectActivationLevelPracticeEnvColliderWalls.LoadColliderWalls = true;
		ObjectActivationTurret01.playerReachedLevelEnd=false;
        CheckGuns.be();
		GunMenuGUI.showGUI = false;
		Player_Collisions.MenuLoadObjects00 = false;
		AmmoAmountCounting.energyCanonText = true;
		InGameUI.showGUI = true;
		StoryGUIlvlPractice2.showGUI = true;
        TGEventProxy.HideNGUI(this);
        ShowAdBanner();
    }

    /// <summary>
    /// Row button for level 1. It sets ActiveLevel to 2, so the Play button afterwards goes through
    /// LoadLevel02, then resets the level flags and loads LinkLevel2. Each openLevel_n sets
    /// ActiveLevel to n + 1 and loads LinkLevel n + 1.
    /// </summary>
    public virtual void openLevel_1()
    {
        MA.QuickGuide01On = false;
        GameModel.GetInstance().ActiveLevel = 2;
        LevelEndScreen.TrainingLevelPassed = false;
        StoryGUIlvl01End.showGUI = false;
        AmmoAmountCounting.energyCanonText = true;

        HealthAmountCounting.enteredLevel00 = false;
		HealthAmountCounting.enteredLevel01 = true;
		HealthAmountCounting.enteredLevel02 = false;
		HealthAmountCounting.enteredLevel03 = false;
		HealthAmountCounting.enteredLevel04 = false;
		HealthAmountCounting.enteredLevel05 = false;
		
		LoadingScreen.showGUI = false;
		LoadingScreenGoToLevel.showGUI=true;  
		
		ShowMainButtons = false;
        showAgainMe = true;
		ObjectActivation.LoadObjects00 = true;
		ObjectActivationLevel01EnvColliderWalls.LoadColliderWallsEnviro00 = true;
		ObjectActivationLevel01EnvFloorRoof.LoadObjectsLevel01FloorRoof00 = true;
		ObjectActivationLevel01EnvMainWalls.LoadObjectsLevel01Enviro00 = true;
		ObjectActivationLevel01EnvSubWalls.LoadObjectsLevel01EnviroSub00 = true;
		
		ObjectActivationEnemyMech5.Mech05Active = true;
		ObjectActivationEnemyMech6.Mech06Active = true;
		ObjectActivation01Props.LoadObjects01AmHealth = true;
		ObjectActivation01Props2.LoadObjects01AmHealth2 = true; 
		ObjectActivation1.LoadObjects01 = true;
		ObjectActivation3.LoadObjects03 = true;
		ObjectActivation01Props2.LoadObjects01AmHealth2 = true; 
		ObjectActivation01Props.LoadObjects01AmHealth = true;
		
		
		ObjectActivationEnemyMech1.Mech01Active = true;
		ObjectActivationEnemyMech2.Mech02Active = true;
		ObjectActivationEnemyMech3.Mech03Active = true;
		ObjectActivationEnemyMech4.Mech04Active = true;
		ObjectActivationEnemyMech5.Mech05Active = true;
		ObjectActivationEnemyMech6.Mech06Active = true;
		
		MenuButtonPlayingLevels.showMenuButton = true;
		HealthBarGUI.showHealthBar = true;
		AmmoAmountCounting.showAmmoBar = true;
		
		Player_Collisions.MenuLoadObjects00 = false;
		DetonatorInstantiation.beenBlasted = false;
		DetonatorInstantiation.enemyBeenBlasted = false;
		GeneratorDetonatorInstantiation.beenBlasted = false;
		GeneratorDetonatorInstantiation.enemyBeenBlasted = false;
		StoryGUIlvl0.showGUI = true;
		StoryGUIlvl01End.LightsShutDown = false;
		HealthAmountCounting.GameOver = false;
		HealthAmountCounting.DetonatorPossible = false;
		StickyBullet.GameOverByStickyBullet = false;
		DetonatorInstantiation.beenBlasted = false;

        GunMenuGUI.showGUI = false;
        InGameUI.showGUI = true;
        LoadingScreenGoToLevel.showGUI=true;
        CheckGuns.be();

        ObjectActivationLinkLevel02.LoadLink02Objects = true;
        GameModel.GetInstance().StartLevel();
        Application.LoadLevel("LinkLevel2");
        ShowAdBanner();
    }
    
    /// <summary>
    /// Row button for level 2: ActiveLevel 3 and LinkLevel3. The enteredLevel flags are offset by
    /// one from ActiveLevel, so this sets enteredLevel02.
    /// </summary>
    public virtual void openLevel_2()
    {
        MA.QuickGuide01On = false;
        GameModel.GetInstance().ActiveLevel = 3;
        LevelEndScreen.Level01Passed = false;
        StoryGUIlvl02End.showGUI = false;
        AmmoAmountCounting.energyCanonText = true;

        HealthAmountCounting.enteredLevel00 = false;
		HealthAmountCounting.enteredLevel01 = false;
		HealthAmountCounting.enteredLevel02 = true;
		HealthAmountCounting.enteredLevel03 = false;
		HealthAmountCounting.enteredLevel04 = false;
		HealthAmountCounting.enteredLevel05 = false;
		LoadingScreen.showGUI = false;
		StoryGUIlvl0.showGUI = true;
		LoadingScreenGoToLevel.showGUI=true;
		ShowMainButtons = false;
        showAgainMe = true;
		ObjectActivationLevel02EnvColliderWalls.LoadColliderWalls2Enviro02 = true;
		MenuButtonPlayingLevels.showMenuButton = true;
		HealthBarGUI.showHealthBar = true;
		AmmoAmountCounting.showAmmoBar = true;
		ObjectActivationLevel02EnvMainWalls.LoadObjectsLevel02Enviro00 = true;
		ObjectActivationLevel02EnvSubWalls.LoadObjectsLevel02EnviroSub00 = true;
		ObjectActivation02Props.LoadObjects02AmHealth = true; 
		ObjectActivation2.lvl2LoadObjects00 = true;
		ObjectActivation4.lvl2LoadObjects04 = true;
		ObjectActivationEnemyMech8.Mech08Active = true;
		ObjectActivationEnemyMech9.Mech09Active = true;
		ObjectActivationEnemyMech10.Mech10Active = true;
		ObjectActivationEnemyMech11.Mech11Active = true;
		ObjectActivationBossMech2.BossMech2Active = false;
		
		Player_Collisions_Level2.Lvl2MenuLoadObjects00=false;
        ElevatorWaypoints.playerOnBoard = false;
		HealthAmountCounting.GameOver = false;
		HealthAmountCounting.DetonatorPossible = false;
		StickyBullet.GameOverByStickyBullet = false;
		DetonatorInstantiation.beenBlasted = false;
		DetonatorInstantiation.enemyBeenBlasted = false;
		GeneratorDetonatorInstantiation.beenBlasted = false;
		GeneratorDetonatorInstantiation.enemyBeenBlasted = false;
        GunMenuGUI.showGUI = false;
        InGameUI.showGUI = true;
        LoadingScreenGoToLevel.showGUI = true;
        CheckGuns.be();

        ObjectActivationLinkLevel03.LoadLink03Objects = true;
        GameModel.GetInstance().StartLevel();
        Application.LoadLevel("LinkLevel3");
        ShowAdBanner();
    }

    /// <summary>
    /// Row button for level 3: ActiveLevel 4 and LinkLevel4. It resets the second detonator's blast
    /// flags as well as the first's.
    /// </summary>
    public virtual void openLevel_3()
    {
        MA.QuickGuide01On = false;
        GameModel.GetInstance().ActiveLevel = 4;
        LevelEndScreen.Level02Passed = false;
        StoryGUIlvl03End.showGUI = false;
        AmmoAmountCounting.energyCanonText = true;

        HealthAmountCounting.enteredLevel00 = false;
        HealthAmountCounting.enteredLevel01 = false;
        HealthAmountCounting.enteredLevel02 = false;
        HealthAmountCounting.enteredLevel03 = true;
        HealthAmountCounting.enteredLevel04 = false;
        HealthAmountCounting.enteredLevel05 = false;

        LoadingScreen.showGUI = false;
        StoryGUIlvl0.showGUI = true;
        ShowMainButtons = false;
        showAgainMe = true;
        Player_Collisions_Level3.Lvl3MenuLoadObjects00 = false;
        ObjectActivationLevel03EnvColliderWalls.LoadColliderWallsEnviroLevel03 = true;
        ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = true;
        ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = true;
        ObjectActivationLevel03EnvFloor.LoadObjectsLevel03Floor = true;

        MenuButtonPlayingLevels.showMenuButton = true;
        HealthBarGUI.showHealthBar = true;
        AmmoAmountCounting.showAmmoBar = true;
        DetonatorInstantiation2.beenBlasted2 = false;
        DetonatorInstantiation2.enemyBeenBlasted2 = false;
        ObjectActivationlvl03Props.LoadObjectsLvl03AmHealth = true; 

		ObjectActivationLevel03.LoadObjects00Lvl03 = true;
		ObjectActivationEnemyMech12.Mech12Active = true;
		ObjectActivationEnemyMech13.Mech13Active = true;
		ObjectActivationEnemyMech14.Mech14Active = true;
		ObjectActivationEnemyMech15.Mech15Active = true;
		ObjectActivationEnemyMech16.Mech16Active = true;
		ObjectActivationEnemyMech17.Mech17Active = true;
		Player_Collisions_Level3.Lvl3MenuLoadObjects00 = false;
		ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = true;
		ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = true;
		ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro02 = true;
        HealthAmountCounting.GameOver = false;
        HealthAmountCounting.DetonatorPossible = false;
        StickyBullet.GameOverByStickyBullet = false;
        DetonatorInstantiation.beenBlasted = false;
        DetonatorInstantiation.enemyBeenBlasted = false;
        CheckGuns.be();
        GunMenuGUI.showGUI = false;
        InGameUI.showGUI = true;
        LoadingScreenGoToLevel.showGUI = true;

        ObjectActivationLinkLevel04.LoadLink04Objects = true;
        GameModel.GetInstance().StartLevel();
        Application.LoadLevel("LinkLevel4");
        ShowAdBanner();
    }

    /// <summary>
    /// Row button for level 4: ActiveLevel 5 and LinkLevel5, with this level's turret marked alive
    /// and active.
    /// </summary>
    public virtual void openLevel_4()
    {
        MA.QuickGuide01On = false;
        GameModel.GetInstance().ActiveLevel = 5;
        StoryGUIlvl04End.showGUI = false;
        LevelEndScreen.Level03Passed = false;
        AmmoAmountCounting.energyCanonText = true;

        HealthAmountCounting.enteredLevel00 = false;
        HealthAmountCounting.enteredLevel01 = false;
        HealthAmountCounting.enteredLevel02 = false;
        HealthAmountCounting.enteredLevel03 = false;
        HealthAmountCounting.enteredLevel04 = true;
        HealthAmountCounting.enteredLevel05 = false;

        LoadingScreen.showGUI = false;
        StoryGUIlvl0.showGUI = true;
        ShowMainButtons = false;
        showAgainMe = true;
        Player_Collisions_Level4.Lvl4MenuLoadObjects00 = false;
		ExplodeTurrent01.TurrentAlive = true;
		ObjectActivationTurret03.Turret03Active = true;
		ObjectActivationTurret03.playerReachedLevelEnd = false;
		ObjectActivationLevel04EnvColliderWalls.LoadColliderWallsEnviroLevel04 = true;
		ObjectActivationLevel04EnvMainWalls.LoadObjectsLevel04Enviro00 = true;
		ObjectActivationLevel04EnvSubWalls.LoadObjectsLevel04EnviroSub00 = true;
		ObjectActivationLevel04EnvFloor.LoadObjectsLevel04Floor = true;

        MenuButtonPlayingLevels.showMenuButton = true;
		HealthBarGUI.showHealthBar = true;
        AmmoAmountCounting.showAmmoBar = true;
        ObjectActivationlvl04Props.LoadObjectsLvl04AmHealth = true; 

		ObjectActivationLevel04.LoadObjects00Lvl04 = true;
		Player_Collisions_Level4.Lvl4MenuLoadObjects00 = false;
        HealthAmountCounting.GameOver = false;
        HealthAmountCounting.DetonatorPossible = false;
        StickyBullet.GameOverByStickyBullet = false;
        DetonatorInstantiation.beenBlasted = false;
        DetonatorInstantiation.enemyBeenBlasted = false;
        CheckGuns.be();
        GunMenuGUI.showGUI = false;
        InGameUI.showGUI = true;
        LoadingScreenGoToLevel.showGUI = true;

        ObjectActivationLinkLevel05.LoadLink05Objects = true;
        GameModel.GetInstance().StartLevel();
        Application.LoadLevel("LinkLevel5");
        ShowAdBanner();
    }

    /// <summary>
    /// Row button for level 5: ActiveLevel 6 and LinkLevel6, with the boss active and its death
    /// flags cleared.
    /// </summary>
    public virtual void openLevel_5()
    {
        MA.QuickGuide01On = false;
        GameModel.GetInstance().ActiveLevel = 6;
        StoryGUIlvl6End01.showGUI = false;
        LevelEndScreen.Level04Passed = false;
        AmmoAmountCounting.energyCanonText = true;

        HealthAmountCounting.enteredLevel00 = false;
        HealthAmountCounting.enteredLevel01 = false;
        HealthAmountCounting.enteredLevel02 = false;
        HealthAmountCounting.enteredLevel03 = false;
        HealthAmountCounting.enteredLevel04 = false;
        HealthAmountCounting.enteredLevel05 = true;

        LoadingScreen.showGUI = false;
        ShowMainButtons = false;
        showAgainMe = true;
		ObjectActivationLevel06EnvColliderWalls.LoadColliderWallsEnviroLevel06 = true;
		ObjectActivationLevel06EnvMainWalls.LoadObjectsLevel06Enviro00 = true;
		ObjectActivationLevel06EnvFloor.LoadObjectsLevel06Floor = true;
		ObjectActivationlvl06Props.LoadObjectsLvl06AmHealth = true; 
        
        MenuButtonPlayingLevels.showMenuButton = true;
		HealthBarGUI.showHealthBar = true;
        AmmoAmountCounting.showAmmoBar = true;
		ObjectActivationLevel06Boss.Boss01Active = true;
		Player_Collisions_Level5.Lvl5MenuLoadObjects00 = false;
        HealthAmountCounting.GameOver = false;
        HealthAmountCounting.DetonatorPossible = false;
        StickyBullet.GameOverByStickyBullet = false;
        CheckGuns.be();
        GunMenuGUI.showGUI = false;
		ExplodeEnemiesLevel06BossMech01.BossLevel06Died = false;
		ExplodeFinalBossEnemies.BossChild01Died = false;
		ExplodeFinalBossEnemies1.BossChild02Died = false;
		ExplodeFinalBossEnemies2.BossChild03Died = false;
		ObjectActivationLevel06EnvFloor.LoadObjectsTransitionPipeFloor = true;
        InGameUI.showGUI = true;
        LoadingScreenGoToLevel.showGUI = true;
        StoryGUIlvl0.showGUI = true;

        ObjectActivationLinkLevel06.LoadLink06Objects = true;
        GameModel.GetInstance().StartLevel();
        Application.LoadLevel("LinkLevel6");
        ShowAdBanner();
    }

    /// <summary>
    /// Feedback sound used for clicks and direction presses throughout the menu.
    /// </summary>
    public virtual void PlayBeep()
    {
        MenuBeep.PlayMenuBeep();
    }

    // Shows an upgrade page, as invoked from a button from the MainMenu (all that does is set showMainButtons= false)
    public virtual void ShowUpgradeFromMainMenu(SubItemType itemType, bool unlocked)
    {
        // Sets showAgainMe along with hiding, so owned items are reloaded when the menu returns.
        // The upgrade page is asked to open only when its instance exists.
        ShowMainButtons = false;
        showAgainMe = true;
        HideAdBanner();
        if (UniversalUpgrade.INSTANCE != null)
            UniversalUpgrade.INSTANCE.ShowUpgradeFromMainMenu(itemType, unlocked);
    }
}
