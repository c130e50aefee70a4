/*
 * Routes the HUD and main-menu button clicks to game state, to global mediators and to the player
 * proxy, and switches the scene's NGUI panels between the main menu and in-game play. Awake
 * registers this component in Melrotor.GameData.INSTANCE and finds the camera, store and radar;
 * whether a MainMenuRotatingMech component sits on that camera decides which of the two modes
 * every later method uses. Start hides everything until ShowNGUI resumes, unless a game-over
 * restart is pending. Dialogs, achievements, the store and the menu each hide buttons and
 * joysticks and pause Time.timeScale, and their matching hide methods restore them. While in-game
 * UI is shown, a one-second coroutine counts play time and reports it every 60 ticks, with a
 * static counter carrying partial counts into the next dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using EVDEFEN;

/// <summary>
/// The listener that triggers different events when the event is triggered.
/// </summary>
public class TGEventDispatcher : MonoBehaviour
{
    /// <summary>
    /// Consts are compile-time values, so ENERGY_INC is already 10 here even though it is declared
    /// below; the text is "+10".
    /// </summary>
    private static readonly string ENERGY_INC_TEXT = plusNumber(ENERGY_INC);
    private const int ENERGY_INC = 10;
    private const int MIN_ELECTRICAL_SCRAP = 1;
    /// <summary>
    /// Built the same way as ENERGY_INC_TEXT: AMMO_INC of 10 gives "+10".
    /// </summary>
    private static readonly string AMMO_INC_TEXT = plusNumber(AMMO_INC);
    private const int AMMO_INC = 10;
    private const int MIN_MECHANICAL_SCRAP = 1;

    /// <summary>
    /// A handler that returns true consumes the menu click, and menuButtonClick then skips its own
    /// menu logic.
    /// </summary>
    public delegate bool OnMenuButtonClick();

    public GameObject PlayerStatsPanel;
    public GameObject InGamePanel;
    public GameObject AchievementsPanel;
    public GameObject StorePanel;
    public UIWidget StoreContainer;
    public GameObject AchievementButton;
    public GameObject StoreButton;
    public GameObject BoostButton;
    public GameObject CaptureButton;
    public GameObject LockButton;
    public GameObject MenuButton;
    public GameObject AmmoButton;
    public GameObject EnergyButton;

    public GameObject PanelTutorial;
    public GameObject FpsCrosshair;

    /// <summary>
    /// Optional override checked first by menuButtonClick; null means the default menu always runs.
    /// </summary>
    public OnMenuButtonClick onMenuButtonClick = null;

    public GameObject _MapRoot;

    private NJGMap njgMap;
    private UIMiniMap miniMap;

    public GameObject _OnGuiCamera;
    Component mainMenuRotatingMech;
    ExampleMKStore store;
    Tutorial2Dispatcher tutorial2Dispatcher = null;
    bool tutorial2ReturnWait = false;
    /// <summary>
    /// Main-menu mode is inferred only from finding that component on the camera in Awake, so a
    /// scene without it is treated as gameplay.
    /// </summary>
    bool IsInMainMenu { get { return mainMenuRotatingMech != null; } }

    UIButton boostButton = null;

    TweenScale AchievementTweener = null;
    /// <summary>
    /// Toggled by customizeLayoutButtonClick; while true, the menu, store, ammo, energy and boost
    /// clicks do nothing, so the buttons can be dragged without firing.
    /// </summary>
    bool isDraggableMode = false;

    /// <summary>
    /// Language seen at the last localization pass; ShowRotatingMech compares it to the current one
    /// to decide whether to rebroadcast OnLocalize.
    /// </summary>
    string mLanguage = null;

    /// <summary>
    /// One shared instance is yielded by every tracPlayTime iteration.
    /// </summary>
    private static WaitForSeconds waitForOneSecond = new WaitForSeconds(1.0f);

    private int playTime = 0;

    /// <summary>
    /// Static, so a partial count survives this dispatcher being destroyed; Awake hands it to the
    /// next in-game dispatcher and zeroes it.
    /// </summary>
    private static int prevPlayTime = 0;

    void Awake()
    {
        // To be able to access this dispatcher when object is not in hierarchy
        Melrotor.GameData.INSTANCE.dispatcherParent = gameObject;
        Melrotor.GameData.INSTANCE.dispatcherComponent = this;

        if (_OnGuiCamera == null)
        {
            // The camera is taken only when exactly one object has the tag; with zero or several
            // MainCamera objects the "Camera" tag is tried, and if that also is not exactly one,
            // _OnGuiCamera stays null and the main-menu and store lookups below are skipped.
            GameObject[] camera = GameObject.FindGameObjectsWithTag("MainCamera");

            if (camera.Length != 1)
            {
                camera = GameObject.FindGameObjectsWithTag("Camera");
            }

            if (camera.Length == 1)
            {
                _OnGuiCamera = camera[0];
            }
        }

        if (_OnGuiCamera != null)
        {
            mainMenuRotatingMech = _OnGuiCamera.GetComponent("MainMenuRotatingMech");
            store = (ExampleMKStore)_OnGuiCamera.GetComponent(typeof(ExampleMKStore));
        }

        if (A.Log) Debug.Log("isGameCenterAvailable=" + MyGame.isGameCenterAvailable + " AchievementButton=" + AchievementButton + " StoreButton=" + StoreButton);

        if (_MapRoot == null)
        {
            // The radar root is kept only when exactly one "Radar" object exists and it holds an
            // NJGMap; otherwise _MapRoot stays null and ShowRadar and HideRadar do nothing.
            GameObject[] map = GameObject.FindGameObjectsWithTag("Radar");

            if (map.Length == 1)
            {
                njgMap = map[0].GetComponentInChildren<NJGMap>();

                if (njgMap != null)
                {
                    _MapRoot = map[0];
                    miniMap = map[0].GetComponentInChildren<UIMiniMap>();
                }
            }
        }

        // A minimap mediator is added during gameplay only, and at most once, since an existing
        // component is reused.
        if (!IsInMainMenu && _MapRoot != null)
        {
            MinimapMediator mediator = (MinimapMediator)gameObject.GetComponent(typeof(MinimapMediator));

            if (mediator == null)
            {
                mediator = gameObject.AddComponent<MinimapMediator>();
            }
            if (miniMap != null)
            {
                miniMap.rotateWithPlayer = true;
                miniMap.limitBounds = false;
            }
        }

        if (AchievementButton != null)
        {
            AchievementTweener = AchievementButton.GetComponentInChildren<TweenScale>();
        }

        if (AdsManager.IsEnabled())
        {
            // Buying any mechanical or electrical scrap turns banners off; the dispatcher's
            // current local position is then saved as the "defGamePadda" setting.
            if ((Melrotor.GameData.INSTANCE.GetBoughtMechScrapAmount() > 0) ||
                (Melrotor.GameData.INSTANCE.GetBoughtElecScrapAmount() > 0))
            {
                if (A.Log) Debug.LogWarning("*\n---Banner Ads disabled by scrap bought amount!");
                AdsManager.DisableBanners();
                Vector2 gamePaddaPos = new Vector2(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y);
                Melrotor.GameData.INSTANCE.GameSettings.SetPosition("defGamePadda", gamePaddaPos);
                Melrotor.GameData.INSTANCE.GameSettings.Save();
            }
        }

        // Resumes a play-time count left by a previous in-game dispatcher, so seconds short of a
        // full 60 are not lost across scene loads.
        if (!IsInMainMenu)
        {
            playTime = prevPlayTime;
            prevPlayTime = 0;
        }
     }

    void OnDestroy()
    {
        // Clears the globals only if they still point here, so a newer dispatcher that registered
        // in its own Awake is not unregistered.
        if (Melrotor.GameData.INSTANCE.dispatcherComponent == this)
        {
            Melrotor.GameData.INSTANCE.dispatcherParent = null;
            Melrotor.GameData.INSTANCE.dispatcherComponent = null;
        }
    }

    void OnEnable()
    {
        // Polling runs while the main menu is shown and is stopped during gameplay; ShowInGameUI
        // and HideInGameUI switch it the same way later.
        if (IsInMainMenu)
        {
            tInput.StartPolling();
        }
        else
        {
            tInput.StopPolling();
        }
    }

    // Use this for initialization
    void Start()
    {
        mLanguage = Localizer.currentLanguage;

        UICamera uiCamera = gameObject.GetComponentInChildren<UICamera>();

        if (uiCamera != null)
        {
            // Input is bound to the first UICamera under this object; without one, only the
            // controller check runs.
            tInput.Instance.InitInput(uiCamera);
        }

        tInput.CheckController();
        InitializeObjects();

        // The restart flag is consumed once: the UI goes straight to gameplay, and otherwise
        // everything stays hidden until ShowNGUI.
        if (Melrotor.GameData.GameOverRestart)
        {
            Melrotor.GameData.GameOverRestart = false;
            ShowInGameUI();
        }
        else
        {
            HideNGUI();
        }
    }

    public void menuButtonClick()
    {
        if (A.Log) Debug.Log("TGEventDispatcher.menuButtonClick" +
            " tutorial2Dispatcher=" + tutorial2Dispatcher +
            " tutorial2ReturnWait=" + tutorial2ReturnWait +
            " onMenuButtonClick=" + onMenuButtonClick);

        if (!isDraggableMode)
        {
            // A handler returning true ends the click here, with no beep and no pause.
            if ((onMenuButtonClick != null) && onMenuButtonClick())
            {
                if (A.Log) Debug.Log("TGEventDispatcher.menuButtonClick overriden - skipping menu");
            }
            else
            {
                PlayBeep();

                if (tutorial2Dispatcher != null)
                {
                    // During tutorial 2 the tutorial decides whether the menu may open; if not,
                    // the click only beeps.
                    if (!tutorial2Dispatcher.isMenuAllowed())
                        return;
                }

                // Time is frozen before the in-game UI is hidden; HideInGameUI also stops the
                // play-time coroutine, so paused time is not counted.
                Time.timeScale = 0;

                if (StorePanel != null)
                {
                    HideStorePanel();
                }

                HideInGameUI();

                if (Melrotor.GameData.INSTANCE.proxyComponent != null)
                {
                    Melrotor.GameData.INSTANCE.proxyComponent.SendMessage("ShowGunMenu", SendMessageOptions.RequireReceiver);
                }

                if (tutorial2Dispatcher != null)
                {
                    tutorial2Dispatcher.OnMenuButtonCLicked();
                    // Marks that the menu was opened from the tutorial, so the next ShowInGameUI
                    // closes the tutorial instead of reopening it.
                    tutorial2ReturnWait = true;
                }
            }
        }
    }

    public void storeButtonClick()
    {
        if (!isDraggableMode)
        {
            // The store opens only when no other message target is set in GameData.
            if (Melrotor.GameData.INSTANCE.messageTarget == null)
            {
                PlayBeep();

                if (store != null)
                {
                    // Premium games never open the store; InitializeObjects has already hidden the
                    // button.
                    if (!BootLoader.IsPremiumGame)
                    {
                        // Deactivating this object also stops its coroutines, including the
                        // play-time counter, while the store is up.
                        gameObject.SetActive(false);
                        store.show(true);
                        if (IsInMainMenu)
                        {
                            if ((AdsManager.IsEnabled()) && AdsManager.IsAdsVisible())
                            {
                                if (A.Log) Debug.LogWarning("********* HideBanner in TGEventDispatcher (Main menu) *********");
                                AdsManager.HideBanner();
                            }
                            // The back menu tells the store which screen to restore on close: the
                            // rotating mech in the main menu, or the paused level in gameplay.
                            store.SetBackMenu(BackMenu.RotatingMech);
                            HideRotatingMech();
                        }
                        else
                        {
                            StopTime();
                            HideJoysticks();
                            store.SetBackMenu(BackMenu.PlayingLevel);
                        }

                    }
                }
            }

        }
    }

    /// <summary>
    /// Toggles on the panel's own active state, so a second click closes what the first opened.
    /// </summary>
    public void socialButtonClick()
    {
        PlayBeep();

        if (AchievementsPanel != null)
        {
            if (!AchievementsPanel.activeSelf)
            {
                ShowAchievements();
            }
            else
            {
                HideAchievements();
            }

        }
    }

    public void claimAchievementButtonClick()
    {
        PlayBeep();

        // The achievement ID is the clicked button's GameObject name, so each claim button must be
        // named after its achievement.
        string achievementID = UIButton.current.gameObject.name;

        MyGame.AchievementManager.ClaimAchievement(achievementID);

        AchievementMediator.ClaimButtonClicked(achievementID, UIButton.current);

        // Once an achievement is claimed, the attention animation on the achievements button
        // stops.
        if ((AchievementTweener != null) && AchievementTweener.enabled)
        {
            AchievementTweener.enabled = false;
        }
    }

    public void customizeLayoutButtonClick()
    {
        PlayBeep();
        if (InGameMediator.INSTANCE != null)
        {
            InGameMediator.INSTANCE.customizeLayoutButtonClick();
            // The mode flips only when InGameMediator exists, so with no mediator the clicks stay
            // live.
            isDraggableMode = !isDraggableMode;
        }
    }

    public void ResetDraggableUIElements()
    {
        PlayBeep();

        if (InGameMediator.INSTANCE != null)
        {
            InGameMediator.INSTANCE.ResetDraggableUIElements();
        }
    }

    public void ammoButtonClick()
    {
        if (!isDraggableMode)
        {
            PlayBeep();

            // The whole increment must fit under the maximum. With max 100, ammo 85 gives 95 and
            // is allowed; ammo 95 gives 105 and shows "nomore" even though 5 would fit.
            bool canAdd = (Melrotor.GameData.INSTANCE.GetAmmo() + AMMO_INC) <= Melrotor.GameData.INSTANCE.GetMaxAmmo();

            String hudText;

            if (canAdd)
            {
                // Each refill costs MIN_MECHANICAL_SCRAP (1) mechanical scrap, taken only after
                // the ammo is added.
                if (ScrapScoring.GetMechanical() < MIN_MECHANICAL_SCRAP)
                {
                    hudText = Localizer.Get("disp.ammo.more.scrap", MIN_MECHANICAL_SCRAP);
                }
                else
                {
                    Melrotor.GameData.INSTANCE.AddAmmo(AMMO_INC);
                    ScrapScoring.AddMechanical(-MIN_MECHANICAL_SCRAP);

                    hudText = Localizer.Get("disp.ammo.added", AMMO_INC_TEXT);
                }
            }
            else
            {
                hudText = Localizer.Get("disp.ammo.nomore");
            }

            HUDProxy.ShowHudText(hudText);

        }
    }

    public void energyButtonClick()
    {
        if (!isDraggableMode)
        {
            PlayBeep();

            // Same fit rule as ammo: with max health 100, health 91 plus 10 is 101, so nothing is
            // added.
            bool canAdd = (Melrotor.GameData.INSTANCE.GetHealth() + ENERGY_INC) <= Melrotor.GameData.INSTANCE.GetMaxHealth();

            String hudText;

            if (canAdd)
            {
                // Each refill costs MIN_ELECTRICAL_SCRAP (1) electrical scrap.
                if (ScrapScoring.GetElectrical() < MIN_ELECTRICAL_SCRAP)
                {
                    hudText = Localizer.Get("disp.energy.more.scrap", MIN_ELECTRICAL_SCRAP);
                }
                else
                {
                    Melrotor.GameData.INSTANCE.AddHealth(ENERGY_INC);
                    ScrapScoring.AddElectrical(-MIN_ELECTRICAL_SCRAP);

                    hudText = Localizer.Get("disp.energy.added", ENERGY_INC_TEXT);
                }
            }
            else
            {
                hudText = Localizer.Get("disp.energy.nomore");
            }

            HUDProxy.ShowHudText(hudText);

        }
    }

    public void boostButtonCLick()
    {
        if (!isDraggableMode)
        {
            // Boost starts only with a proxy present, boost not already running and sanity of at
            // least 6.
            if (Melrotor.GameData.INSTANCE.proxyComponent != null && !Melrotor.GameData.INSTANCE.IsAiBoostEnabled && Melrotor.GameData.INSTANCE.GetSanity() >= 6)
            {
                MenuBeep.PlayBeep(MenuBeep.SoundEffect.AiBoostOn);

                HUDProxy.ShowHudText(Localizer.Get("disp.aiboost.enabled"));

                Melrotor.GameData.INSTANCE.proxyComponent.SendMessage("_StartAIBoost", SendMessageOptions.RequireReceiver);
                // The pressed button is remembered and disabled so ShowStopAIBoost can re-enable
                // it when the boost ends.
                boostButton = UIButton.current;
                if (boostButton != null)
                {
                    boostButton.isEnabled = false;
                }
            }
        }
    }

    public void captureButtonCLick()
    {
        if (A.Log) Debug.Log("TGEventDispatcher.captureButtonCLick");
        // The parameterless click passes level -1.
        captureButtonCLick1(-1);
    }

    public void captureButtonCLick1(int level)
    {
        PlayBeep();

        if (CaptureButton != null)
        {
            if (A.Log) Debug.Log("TGEventDispatcher.captureButtonCLick for MyGamez, level=" + level);
        }
    }

    public void showSharingButtonCLick()
    {
        PlayBeep();

        if (A.Log) Debug.Log("TGEventDispatcher.showSharingButtonCLick " + SharingMediator.INSTANCE);

        if (SharingMediator.INSTANCE != null)
        {
            showSharingDialog();
        }
    }


    public void shareButtonShareCLick()
    {
        PlayBeep();

        if (A.Log) Debug.Log("TGEventDispatcher.shareButtonShareCLick " + SharingMediator.INSTANCE);

        if (SharingMediator.INSTANCE != null)
        {
            // The share action runs first, then the dialog closes and time, buttons and joysticks
            // come back.
            SharingMediator.INSTANCE.shareCLick();
            hideSharingDialog();
        }
    }

    public void shareButtonCloseCLick()
    {
        PlayBeep();

        if (A.Log) Debug.Log("TGEventDispatcher.shareButtonCloseCLick " + SharingMediator.INSTANCE);

        if (SharingMediator.INSTANCE != null)
        {
            hideSharingDialog();
        }
    }

    /// <summary>
    /// Called when the boost ends; with playSound false the button is re-enabled silently.
    /// </summary>
    public void ShowStopAIBoost(bool playSound)
    {
        if (playSound)
        {

            MenuBeep.PlayBeep(MenuBeep.SoundEffect.AiBoostOff);

            HUDProxy.ShowHudText(Localizer.Get("disp.aiboost.disabled"));
        }

        if (boostButton != null)
        {
            boostButton.isEnabled = true;
        }
    }

    /// <summary>
    /// The Game(unity) said resume. 
    /// </summary>
    public void ShowNGUI()
    {
        // Clears held input axes so a press made while paused does not carry into the resumed
        // screen.
        Input.ResetInputAxes();

        if (A.Log) Debug.LogWarning("TGEventDispatcher.ShowNGUI IsInMainMenu=" + IsInMainMenu);

        // The stats panel is told to refresh only when it is already active.
        if ((PlayerStatsPanel != null) && PlayerStatsPanel.activeSelf)
        {
            PlayerStatsPanel.SendMessage("ShowNGUI", SendMessageOptions.RequireReceiver);
        }

        if (IsInMainMenu)
        {
            tInput.StartPolling();
            ShowRotatingMech();
        }
        else
        {
            tInput.CheckController();
            ShowInGameUI();
        }

        // Time is restarted last, and only if it was exactly 0 (see StartTime).
        StartTime();
    }

    /// <summary>
    /// The Game(Unity) said Pause.
    /// </summary>
    public void HideNGUI()
    {
        if (A.Log) Debug.LogWarning("TGEventDispatcher.HideNGUI IsInMainMenu=" + IsInMainMenu);

        if (IsInMainMenu)
        {
            HideRotatingMech();
        }
        else
        {
            // In gameplay this stops the play-time coroutine; time itself is not paused here.
            StopAllCoroutines();
            HideRadar();
        }

        Input.ResetInputAxes();
    }

    public void ShowPlayerStats()
    {
        // Stats exist only in the main menu, so in gameplay this does nothing.
        if (IsInMainMenu)
        {
            if (PlayerStatsPanel != null)
            {
                PlayerStatsPanel.SetActive(true);
            }

            if (PlayerStatsMediator.INSTANCE != null)
            {
                PlayerStatsMediator.INSTANCE.DoUpdate();
            }
        }
    }

    public void HidePlayerStats()
    {
        if (IsInMainMenu && (PlayerStatsPanel != null))
        {
            PlayerStatsPanel.SetActive(false);
        }
    }
    /// <summary>
    /// Re-enables the buttons that ShowInGameUI disabled when it opened the tutorial.
    /// </summary>
    public void EndTutorial()
    {
        CloseTutorial();
        SetButtonStateForDlg(true);
    }

    public void ShowStorePanel()
    {
        if (StorePanel != null)
        {
            StorePanel.SetActive(true);
        }
    }
    public void HideStorePanel()
    {
        if (StorePanel != null)
        {
            StorePanel.SetActive(false);
        }
    }

    public void ShowRadar()
    {
        if (A.Log) Debug.Log("TGEventDispatcher.ShowRadar miniMap = " + miniMap + " IsInMainMenu " + IsInMainMenu);

        // The radar appears only in gameplay with both map parts found in Awake, and only if a
        // radar is equipped; otherwise the map is hidden.
        if (!IsInMainMenu && (_MapRoot != null) && (miniMap != null))
        {
            if (Melrotor.GameData.INSTANCE.HasRadarEquipped())
            {
                _MapRoot.SetActive(true);
                miniMap.Show();
            }
            else
            {
                miniMap.Hide();
                _MapRoot.SetActive(false);
            }
        }
    }

    public void HideRadar()
    {
        if (A.Log) Debug.Log("TGEventDispatcher.HideRadar miniMap = " + miniMap + " IsInMainMenu " + IsInMainMenu);

        if (!IsInMainMenu && (_MapRoot != null) && (miniMap != null))
        {
            miniMap.Hide();
            _MapRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Positions the movable HUD elements through the in-game mediator.
    /// </summary>
    public void PlaceDraggableUIElements()
    {
        InGameMediator.INSTANCE.PlaceDraggableUIElements();
    }

    public void showOpenSharingButton(Melrotor.MaskValue maskValue)
    {
        if (A.Log) Debug.Log("TGEventDispatcher.showOpenSharingButton " + SharingMediator.INSTANCE + " maskValue=" + maskValue);

        if (SharingMediator.INSTANCE != null)
        {
            SharingMediator.INSTANCE.showOpenSharingButton(maskValue);
        }
    }

    public void hideOpenSharingButton()
    {
        if (A.Log) Debug.Log("TGEventDispatcher.hideOpenSharingButton " + SharingMediator.INSTANCE);

        if (SharingMediator.INSTANCE != null)
        {
            SharingMediator.INSTANCE.hideOpenSharingButton();
        }
    }

    /// <summary>
    /// Opening the dialog pauses time, hides the HUD buttons and joysticks, then asks the sharing
    /// mediator to show it; hideSharingDialog reverses each step.
    /// </summary>
    public void showSharingDialog()
    {
        tInput.CheckController();

        if (A.Log) Debug.Log("TGEventDispatcher.showSharingDialog " + SharingMediator.INSTANCE);

        if (SharingMediator.INSTANCE != null)
        {
            StopTime();
            HideButtonsForDlg();
            HideJoysticks();

            SharingMediator.INSTANCE.showSharingDialog();
        }
    }

    public void hideSharingDialog()
    {
        tInput.CheckController();

        if (A.Log) Debug.Log("TGEventDispatcher.hideSharingDialog " + SharingMediator.INSTANCE);

        if (SharingMediator.INSTANCE != null)
        {
            SharingMediator.INSTANCE.closeClick();
            ShowButtonsForDlg();
            ShowJoysticks();
            StartTime();
        }
    }

    /// <summary>
    /// Game over is only forwarded; when no GameOverMediator exists nothing happens.
    /// </summary>
    public void HandleGameOver(GameObject sender)
    {
        if (A.Log) Debug.Log(">>> HandleGameOver on level #" + Application.loadedLevel + " timeScale " + Time.timeScale + " @ " + Time.time);
        if (GameOverMediator.INSTANCE != null)
        {
            GameOverMediator.INSTANCE.HandleGameOver(sender);
        }
    }

    /// <summary>
    /// Same pause-and-hide sequence as showSharingDialog; hideGameOverDialog restores it.
    /// </summary>
    public void showGameOverDialog()
    {
        if (GameOverMediator.INSTANCE != null)
        {
            StopTime();
            HideButtonsForDlg();
            HideJoysticks();

            GameOverMediator.INSTANCE.showGameOverDialog();
        }
    }

    public void hideGameOverDialog()
    {
        tInput.CheckController();

        if (GameOverMediator.INSTANCE != null)
        {
            GameOverMediator.INSTANCE.hideGameOverDialog();
            ShowButtonsForDlg();
            ShowJoysticks();
            StartTime();
        }
    }

    private void InitializeObjects()
    {
        if (PlayerStatsPanel != null)
        {
            PlayerStatsPanel.SetActive(false);
        }

        if (InGamePanel != null)
        {
            InGamePanel.SetActive(false);
        }

        if (AchievementsPanel != null)
        {
            AchievementsPanel.SetActive(false);
        }

        if (AchievementButton != null)
        {
            AchievementButton.SetActive(false);
        }

        if (StorePanel != null)
        {
            // The store panel starts visible while the others start hidden.
            ShowStorePanel();
            
            if (BootLoader.IsPremiumGame && (StoreButton != null))
            {
                StoreButton.SetActive(false);
                // Nulling the reference after hiding means every later null-checked show path
                // leaves the store button hidden in premium games.
                StoreButton = null;
            }
        }
    }

    private void ShowRotatingMech()
    {
        if (PlayerStatsPanel != null)
        {
            PlayerStatsPanel.SetActive(true);
        }

        // The achievements button needs Game Center; its scale tween starts only when unclaimed
        // achievements exist, for example a count of 2.
        if ((AchievementButton != null) && MyGame.isGameCenterAvailable)
        {
            AchievementButton.SetActive(true);

            if (AchievementTweener != null)
            {
                int ach = MyGame.AchievementManager.UnclaimedAchievementCount;

                if (ach > 0)
                {
                    AchievementTweener.enabled = true;
                }
            }
        }

        if (StoreButton != null)
        {
            StoreButton.SetActive(true);
            if (StoreContainer != null)
            {
                // The container keeps a height of 100 under the top edge and is pushed down 35
                // when ads are on: top 0 and bottom -100 without ads, -35 and -135 with them.
                StoreContainer.topAnchor.Set(1.0f, AdsManager.IsEnabled() ? -35 : 0);
                StoreContainer.bottomAnchor.Set(1.0f, AdsManager.IsEnabled() ? -135 : -100);
            }
        }

        if (mainMenuRotatingMech != null)
        {
            mainMenuRotatingMech.SendMessage("ShowAll", true, SendMessageOptions.RequireReceiver);
        }

        // on language change relocalize all texts
        if (Localizer.currentLanguage != mLanguage)
        {
            if (A.Log) Debug.Log("TGEventDispatcher.ShowRotatingMech mLanguage=" + mLanguage + " currentLanguage=" + Localizer.currentLanguage);
            mLanguage = Localizer.currentLanguage;
            UIRoot.Broadcast("OnLocalize");
        }
    }

    private void HideRotatingMech()
    {
        if (mainMenuRotatingMech != null)
        {
            mainMenuRotatingMech.SendMessage("ShowAll", false, SendMessageOptions.RequireReceiver);
        }

        if (PlayerStatsPanel != null)
        {
            PlayerStatsPanel.SetActive(false);
        }

        // Hidden under the same Game Center condition used when it is shown.
        if ((AchievementButton != null) && MyGame.isGameCenterAvailable)
        {
            AchievementButton.SetActive(false);
        }

        if (StoreButton != null)
        {
            StoreButton.SetActive(false);
        }
    }

    private void ShowInGameUI()
    {
        if (A.Log) Debug.Log("ShowInGameUI : isUiElementsPositioned=" + (InGameMediator.INSTANCE == null ? false : InGameMediator.INSTANCE.isUiElementsPositioned)
                             + " ShowNewTutorial=" + Melrotor.GameData.INSTANCE.ShowNewTutorial + " tutorial2ReturnWait=" + tutorial2ReturnWait);

        // Polling stops for gameplay and restarts in HideInGameUI.
        tInput.StopPolling();

        if (InGamePanel != null)
        {
            InGamePanel.SetActive(true);
        }

        if (StorePanel != null)
        {
            ShowStorePanel();
        }

        if (StoreButton != null)
        {
            StoreButton.SetActive(true);
        }

        if (CaptureButton != null)
        {
            if (BootLoader.IsMyGamezScreenCapture)
            {
                CaptureButton.SetActive(true);
            }
            else
            {
                CaptureButton.SetActive(false);
                // Without screen capture the button is hidden and dropped, so later show calls
                // skip it.
                CaptureButton = null;
            }
        }

        if (LockButton != null)
        {
            // The lock button shows only when no controller is connected.
            LockButton.SetActive(!tInput.hasController);
        }

        if (FpsCrosshair != null)
        {
            // The crosshair shows only in FPS mode with a laser equipped; the activeSelf checks
            // avoid redundant SetActive calls.
            if (Melrotor.GameData.INSTANCE.UseFpsMode())
            {
                if (Melrotor.GameData.INSTANCE.HasLaserEquipped())
                {
                    if (!FpsCrosshair.activeSelf)
                    {
                        FpsCrosshair.SetActive(true);
                    }
                }
                else
                {
                    if (FpsCrosshair.activeSelf)
                    {
                        FpsCrosshair.SetActive(false);
                    }
                }
            }
            else
            {
                if (FpsCrosshair.activeSelf)
                {
                    FpsCrosshair.SetActive(false);
                }
            }
        }

        ShowRadar();
        ShowJoysticks();

        // Coming back from a menu opened during the tutorial ends the tutorial. Otherwise a
        // pending new tutorial disables the buttons, opens, and returns early, so the HUD
        // placement and play-time counter start on a later show.
        if (tutorial2ReturnWait)
        {
            CloseTutorial();
            SetButtonStateForDlg(true);
        }
        else if (Melrotor.GameData.INSTANCE.ShowNewTutorial && (PanelTutorial != null))
        {
            SetButtonStateForDlg(false);
            OpenTutorial();
            return;
        }

        // Draggable elements are placed once per mediator, on the first show that finds them
        // unpositioned.
        if (!InGameMediator.INSTANCE.isUiElementsPositioned) {
            InGameMediator.INSTANCE.PlaceDraggableUIElements();
        }

        // HideInGameUI and HideNGUI stop this coroutine. Without that, each show would start
        // another counter and count seconds more than once.
        StartCoroutine(tracPlayTime());

    }

    private IEnumerator tracPlayTime()
    {
        while (true)
        {
            // Runs once at start and then once per second: 59 ticks raise playTime from 0 to 59,
            // and the 60th tick reports GAMEPLAY_TIME and resets both counters, so one report is
            // sent per 60 ticks.
            if (playTime >= 59)
            {
                Wappier.Track(WappierAction.GAMEPLAY_TIME);
                playTime = 0;
                prevPlayTime = 0;
            }
            else
            {
                playTime++;
                prevPlayTime = playTime;
            }

            yield return waitForOneSecond;
        }
    }

    private void HideInGameUI()
    {
        StopAllCoroutines();

        // Unlike ShowInGameUI, this log reads InGameMediator.INSTANCE without a null guard.
        if (A.Log) Debug.Log("HideInGameUI : isUiElementsPositioned=" + InGameMediator.INSTANCE.isUiElementsPositioned
                             + " ShowNewTutorial=" + Melrotor.GameData.INSTANCE.ShowNewTutorial + " tutorial2ReturnWait=" + tutorial2ReturnWait);

        if (InGamePanel != null)
        {
            InGamePanel.SetActive(false);
        }

        if (StoreButton != null)
        {
            StoreButton.SetActive(false);
        }

        HideRadar();
        HideJoysticks();
        // Polling resumes for the menus shown over gameplay.
        tInput.StartPolling();
    }

    private void OpenTutorial()
    {
        // Recording is paused while the tutorial is open and resumed in CloseTutorial.
        EveryPlayManager.PauseRecording();
        PanelTutorial.SetActive(true);

        // Only the first Tutorial2Dispatcher found, inactive children included, is used; the loop
        // stops after one.
        foreach (Tutorial2Dispatcher dispatcher in PanelTutorial.GetComponentsInChildren<Tutorial2Dispatcher>(true))
        {
            tutorial2Dispatcher = dispatcher;
            tutorial2ReturnWait = false;
            break;
        }
    }

    private void CloseTutorial()
    {
        // Clearing the flag keeps later ShowInGameUI calls from reopening the tutorial.
        Melrotor.GameData.INSTANCE.ShowNewTutorial = false;
        PanelTutorial.SetActive(false);
        tutorial2Dispatcher = null;
        tutorial2ReturnWait = false;
        EveryPlayManager.ResumeRecording();
    }

    private void ShowAchievements()
    {
        // The game is paused and the current screen hidden before the panel opens;
        // HideAchievements undoes both.
        StopTime();

        if (IsInMainMenu)
        {
            if ((AdsManager.IsEnabled()) && AdsManager.IsAdsVisible())
            {
                if (A.Log) Debug.LogWarning("********* HideBanner in TGEventDispatcher (Main menu) *********");
                AdsManager.HideBanner();
            }

            HideRotatingMech();
        }
        else
        {
            HideInGameUI();
        }

        if (AchievementsPanel != null)
        {
            AchievementsPanel.SetActive(true);
            AchievementMediator.ReloadAchievements();
        }
        if (AchievementButton != null)
        {
            // The achievements button stays visible while the panel is open, so it can close the
            // panel again.
            AchievementButton.SetActive(true);
        }
        if (StoreButton != null)
        {
            StoreButton.SetActive(false);
        }
    }

    private void HideAchievements()
    {
        StartTime();
        if (AchievementsPanel != null)
        {
            AchievementsPanel.SetActive(false);
        }

        if (IsInMainMenu)
        {
            ShowRotatingMech();
        }
        else
        {
            // In gameplay the achievements button is hidden again before the in-game UI returns.
            AchievementButton.SetActive(false);
            ShowInGameUI();
        }
    }

    private void StopTime() {
        // Changes only an exact 1 to 0; any other scale is left alone, and StartTime likewise
        // changes only 0 back to 1.
        if (Time.timeScale == 1) {
            Time.timeScale = 0;
        }
    }
    private void StartTime() {
        if (Time.timeScale == 0) {
            Time.timeScale = 1;
        }
    }
    private void PlayBeep()
    {
        MenuBeep.PlayMenuBeep();
    }

    /// <summary>
    /// Deactivates the HUD buttons; the achievements button is touched only in the main menu.
    /// </summary>
    private void HideButtonsForDlg()
    {
        if ((AchievementButton != null) && IsInMainMenu)
        {
            AchievementButton.SetActive(false);
        }
        GameObject[] panels = {
            StoreButton,
            BoostButton,
            CaptureButton,
            LockButton,
            MenuButton,
            AmmoButton,
            EnergyButton
        };
        foreach (GameObject panel in panels)
        {
            if (panel != null)
            {
                panel.SetActive(false);
            }
        }
        if (SharingMediator.INSTANCE != null)
        {
            SharingMediator.INSTANCE.disableOpenSharingButton();
        }
    }

    /// <summary>
    /// Unlike HideButtonsForDlg, this keeps most buttons visible and only switches the first
    /// UIButton on each. MenuButton is not in the list, so the menu stays usable during the
    /// tutorial.
    /// </summary>
    private void SetButtonStateForDlg(bool state)
    {
        if ((AchievementButton != null) && IsInMainMenu)
        {
            setButtonState(AchievementButton, state);
        }
        GameObject[] panels = {
            StoreButton,
            BoostButton,
            CaptureButton,
            AmmoButton,
            EnergyButton
        };
        foreach (GameObject panel in panels)
        {
            if (panel != null)
            {
                setButtonState(panel, state);
            }
        }
        if (LockButton != null)
        {
            if (state)
            {
                // When enabling, the lock button follows the controller rule; when disabling, it
                // is hidden.
                LockButton.SetActive(!tInput.hasController);
            }
            else
            {
                LockButton.SetActive(false);
            }
        }
        if (SharingMediator.INSTANCE != null)
        {
            SharingMediator.INSTANCE.disableOpenSharingButton();
        }
    }
    private void setButtonState(GameObject parent, bool state)
    {
        // Only the first UIButton found, inactive children included, is switched; a GameObject
        // with no UIButton is left unchanged.
        UIButton[] buttons = parent.GetComponentsInChildren<UIButton>(true);
        if (buttons.Length > 0)
        {
            if (buttons[0].enabled != state)
            {
                buttons[0].enabled = state;
            }
        }
    }

    private void ShowButtonsForDlg()
    {
        if ((AchievementButton != null) && IsInMainMenu)
        {
            AchievementButton.SetActive(true);
        }
        GameObject[] panels = {
            StoreButton,
            BoostButton,
            CaptureButton,
            LockButton,
            MenuButton,
            AmmoButton,
            EnergyButton
        };
        foreach (GameObject panel in panels)
        {
            if (panel != null)
            {
                // LockButton is not simply reactivated: it stays hidden while a controller is
                // connected.
                if (panel == LockButton)
                {
                    LockButton.SetActive(!tInput.hasController);
                }
                else
                {
                    panel.SetActive(true);
                }
            }
        }
        if (SharingMediator.INSTANCE != null)
        {
            SharingMediator.INSTANCE.enableOpenSharingButton();
        }
    }

    private void HideJoysticks()
    {
        if (Melrotor.GameData.INSTANCE.proxyComponent != null)
        {
            // The dispatcher passes itself; RequireReceiver logs an error if the proxy has no
            // HideJoysticks2 handler.
            Melrotor.GameData.INSTANCE.proxyComponent.SendMessage("HideJoysticks2", this, SendMessageOptions.RequireReceiver);
        }
    }

    private void ShowJoysticks()
    {
        if (Melrotor.GameData.INSTANCE.proxyComponent != null)
        {
            Melrotor.GameData.INSTANCE.proxyComponent.SendMessage("ShowJoysticks2", this, SendMessageOptions.RequireReceiver);
        }
    }

    /// <summary>
    /// Prefixes a plus only on positive numbers: 10 gives "+10", 0 gives "0", -3 gives "-3".
    /// </summary>
    public static string plusNumber(int number)
    {
        if (number > 0)
        {
            return "+" + number;
        }
        else
        {
            return "" + number;
        }
    }

}
