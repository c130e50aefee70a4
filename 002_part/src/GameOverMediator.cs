/*
 * Runs the game-over dialog. HandleGameOver stores the sender and asks the event dispatcher to
 * show the dialog; the buttons then send "GameOverFunction" or "ExitToMainMenu" to that sender, or
 * start a respawn. A respawn is free, paid in scrap, or bought through an in-app store. The store
 * path is a state machine of bool flags that Update advances one step per frame, and the store
 * callbacks only set flags for Update to act on. A respawn waits 30 end-of-frame yields, sends
 * "RespawnNowFunction" and asks the dispatcher to hide the dialog. Start must run first, since it
 * finds the dialog, labels and buttons by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Melrotor;

public class GameOverMediator : MonoBehaviour
{
    /// <summary>
    /// States that enableButtons restores. Escape and restart are always re-enabled, while respawn
    /// is recomputed in DoUpdate from the mode and the scrap balance.
    /// </summary>
    private bool escapeButtonState = true;
    private bool respawnButtonState;
    private bool reloadButtonState = true;

    public GameObject MyGameRoot;

    public static GameOverMediator INSTANCE { get; private set; }

    public GameObject myGameOverDialog;
    public UILabel infoText;
    public UILabel statusText;
    public UIButton escapeButton;
    public UIButton respawnButton; // hide or show
    public UIButton reloadButton;

    /// <summary>
    /// Non-null from HandleGameOver until hideGameOverDialog or OnDestroy. It gates Update, the
    /// button handlers and IsVisible, and receives the SendMessage calls.
    /// </summary>
    public GameObject gameOverSender;
    public int iapCost;
    public int scrapCostElectrical;
    public int scrapCostMechanical;

    public bool iapMode;
    public bool scrapMode;

    /// <summary>
    /// Created lazily in Update on the first in-app respawn attempt.
    /// </summary>
    private StoreInterface store;

    /// <summary>
    /// Flags for the store state machine. Update tests them in a fixed order and handles at most
    /// one per frame, so initialize, open result, purchase, purchase result and respawn each take
    /// their own frame.
    /// </summary>
    public bool storeOpenSuccessfull;
    public bool storePurchaseSuccessfull;
    public bool storeInitialize;
    public bool storeInitializeDone;
    public bool storePurchase;
    public bool storePurchaseDone;
    public bool storeStartRespawn;
    public UICamera myCamera;

    private string mLanguage;


    // Mono Behavior Methods
    void Awake()
    {
        INSTANCE = this;
    }

    void Start()
    {
        if (MyGameRoot == null)
        {
            MyGameRoot = this.gameObject;
        }
        SetupObjects();

        // Navigation is wired only when a controller is present and an NGUI camera is found; a
        // non-null myCamera also turns on the per-frame reselection in Update.
        if (tInput.hasController)
        {
            myCamera = NavigationHelper.getNguiCamera();
            if (myCamera != null)
            {
                NavigationHelper.installNavigationFor(escapeButton);
                NavigationHelper.installNavigationFor(respawnButton);
                NavigationHelper.installNavigationFor(reloadButton);
            }
        }

        OnLocalize();
    }

    void OnDestroy()
    {
        if (INSTANCE == this)
        {
            INSTANCE = null;
        }
        gameOverSender = null;
    }

    void Update()
    {
        if (gameOverSender == null)
        {
            return;
        }

        // Keeps a controller user from being left with nothing selected: restart is reselected
        // whenever the selection is lost.
        if (myCamera != null && UICamera.selectedObject == null)
        {
            UICamera.selectedObject = reloadButton.gameObject;
        }

        if (iapMode)
        {
            if (storeInitialize == true)
            {
                if (store == null)
                {
                    store = StoreFactory.CreateStore(gameObject);
                }

                // An initialized store goes straight to the purchase step on the next frame.
                // Otherwise Initialize reports back through InitializeComplete, which sets
                // storeInitializeDone.
                if (store.IsInitialized)
                {
                    storePurchase = true;
                }
                else
                {
                    statusText.text = Localizer.Get("disp.store.check");
                    store.Initialize(InitializeComplete, PurchaseComplete);
                }
                // Cleared so this step runs once per respawn press.
                storeInitialize = false;
            }
            else if (storeInitializeDone == true)
            {
                if (storeOpenSuccessfull)
                {
                    storePurchase = true;
                }
                else
                {
                    // A store open failure gives the buttons back, as a failed purchase does.
                    statusText.text = Localizer.Get("disp.store.check") + " " + Localizer.Get("disp.store.error");
                    enableButtons();
                }
                storeInitializeDone = false;
            }
            else if (storePurchase == true)
            {
                statusText.text = Localizer.Get("disp.store.check");
                // A stale success from an earlier purchase is cleared before the new one;
                // PurchaseComplete later sets the result and storePurchaseDone.
                storePurchaseSuccessfull = false;
                store.BeginPurchase("tg01.ingame.respawn.001.001");
                storePurchase = false;
            }
            else if (storePurchaseDone == true)
            {
                if (storePurchaseSuccessfull)
                {
                    statusText.text = Localizer.Get("button.ok");
                    // The respawn itself is deferred one more frame to the storeStartRespawn
                    // branch.
                    storeStartRespawn = true;
                }
                else
                {
                    statusText.text = Localizer.Get("disp.store.error");
                    enableButtons();
                }
                storePurchaseDone = false;
            }
            else if (storeStartRespawn == true)
            {
                startRespawnNow();
                storeStartRespawn = false;
            }
        }
    }

    /// <summary>
    /// Store callback that only records the result in fields, leaving all UI work to Update.
    /// </summary>
    private void InitializeComplete(bool success, string message)
    {
        if (A.Log) Debug.LogWarning("GameOverMediator:InitializeComplete : success = " + success);
        if (success)
        {
            if (A.Log) Debug.Log("GameOverMediator:InitializeComplete Products.Count = " + store.GetProducts().Count);
        }
        else
        {
            if (A.Log) Debug.Log("GameOverMediator:InitializeComplete : failed : " + message);
        }
        this.storeOpenSuccessfull = success;
        this.storeInitializeDone = true;
    }

    // inApp - purchase complete callback
    private void PurchaseComplete(bool success, string productId, string message)
    {
        if (A.Log) Debug.Log("GameOverMediator:PurchaseComplete : success = " + success + " : product = " + productId);
        this.storePurchaseSuccessfull = success;
        this.storePurchaseDone = true;
    }

    public bool IsVisible()
    {
        return gameOverSender != null;
    }

    /// <summary>
    /// Stores the object that will receive the button messages, then asks the dispatcher to show
    /// the dialog.
    /// </summary>
    public void HandleGameOver(GameObject sender)
    {
        if (A.Log) Debug.Log(">>> HandleGameOver sender=" + gameOverSender + " on level #" + Application.loadedLevel + " timeScale " + Time.timeScale + " @ " + Time.time);

        gameOverSender = sender;

        TGEventDispatcher dispatcher = (TGEventDispatcher)GameData.INSTANCE.dispatcherComponent;
        dispatcher.showGameOverDialog();
    }

    public void showGameOverDialog()
    {
        if (myGameOverDialog != null)
        {
            if (A.Log) Debug.Log("showGameOverDialog  activeSelf="+myGameOverDialog.activeSelf);
            // DoUpdate refreshes the mode, costs, texts and button states before the dialog
            // appears.
            DoUpdate();
            myGameOverDialog.SetActive(true);
            // If restart is already selected it is cleared and set again, so either way it is the
            // selected object when the dialog opens.
            if (reloadButton.gameObject == UICamera.selectedObject)
            {
                UICamera.selectedObject = null;
            }
            if (UICamera.selectedObject == null)
            {
                UICamera.selectedObject = reloadButton.gameObject;
            }
        }
    }

    public void hideGameOverDialog()
    {
        if (myGameOverDialog != null)
        {
            if (A.Log) Debug.Log("hideGameOverDialog activeSelf=" + myGameOverDialog.activeSelf);
            myGameOverDialog.SetActive(false);
        }
        // Clearing the sender stops Update's work and makes IsVisible false.
        gameOverSender = null;

        UICamera.selectedObject = null;
        // Resets input for a frame so the press that closed the dialog does not carry into play.
        Input.ResetInputAxes();
    }

    public void restartLevelCLick() // click on button
    {
        // Ignores presses while the button is disabled, for example after disableButtons during a
        // pending request.
        if (reloadButton.isEnabled == false)
        {
            return;
        }

        PlayBeep();
        if (A.Log) Debug.Log("GameOverMediator.restartLevelCLick gameOverSender=" + gameOverSender);

        if (gameOverSender != null)
        {
            statusText.text = Localizer.Get("label.please.wait");
            // Buttons are disabled before the message goes out, so a second press cannot send it
            // again.
            disableButtons();
            gameOverSender.SendMessage("GameOverFunction");
        }
    }

    public void respawnNowCLick() // click on button
    {
        if (respawnButton.isEnabled == false)
        {
            return;
        }

        PlayBeep(); 
        if (A.Log) Debug.Log("GameOverMediator.respawnNowCLick gameOverSender=" + gameOverSender);

        if (gameOverSender != null)
        {
            if (iapMode)
            {
                // Only raises the flag; Update runs the store steps from the next frame onward.
                storeInitialize = true;
            }
            else if (scrapMode)
            {
                // The cost is taken by adding negative rewards, and the game is saved before the
                // respawn starts; DoUpdate enables this button only when both balances cover the
                // cost.
                ScrapScoring.AddElectricalReward(-scrapCostElectrical);
                ScrapScoring.AddMechanicalReward(-scrapCostMechanical);
                GameData.INSTANCE.SaveGame();
                startRespawnNow();
            }
            else
            {
                startRespawnNow();
            }
            // Runs after every branch. On the store path the buttons come back only if opening the
            // store or the purchase fails.
            disableButtons();
        }
    }

    public void exitToMainMenuCLick() // click on button
    {
        if (escapeButton.isEnabled == false)
        {
            return;
        }

        PlayBeep();
        if (A.Log) Debug.Log("GameOverMediator.exitToMainMenuCLick");

        if (gameOverSender != null)
        {
            statusText.text = Localizer.Get("label.please.wait");
            disableButtons();
            gameOverSender.SendMessage("ExitToMainMenu");
        }
    }

    public void OnLocalize()
    {
        if (Localizer.currentLanguage != mLanguage)
        {
            mLanguage = Localizer.currentLanguage;
        }
        // Rebuilds the dialog texts in the current language.
        DoUpdate();
    }

    private void DoUpdate()
    {
        if (myGameOverDialog != null)
        {
            iapMode = StoreFactory.IsIapMode();
            scrapMode = StoreFactory.IsScrapMode();

            if (iapMode)
            {
                if (BootLoader.IsMyGamezLoaded)
                {
                    iapCost = 1;
                }
                else
                {
                    iapCost = 1;
                }          
            }
            else if (scrapMode)
            {
                // The cost scales with difficulty, clamped to at least 1. Level 3 costs 24
                // electrical and 36 mechanical, and level 0 counts as 1, giving 8 and 12.
                int level = GameData.INSTANCE.GetDifficultyLevel();
                if (level < 1) level = 1;

                scrapCostElectrical = level * 8;
                scrapCostMechanical = level * 12; 
            }

            statusText.text = string.Empty;

            if (iapMode)
            {
                infoText.text = Localizer.Get("disp.game.over.msg.iap", iapCost);
                respawnButtonState = true;
            }
            else if (scrapMode)
            {
                infoText.text = Localizer.Get("disp.game.over.msg.scrap", scrapCostElectrical, scrapCostMechanical); 
                // Respawn is enabled only when both balances cover their costs; being short on
                // either disables it.
                bool enoughScrap = ((ScrapScoring.GetElectrical() < this.scrapCostElectrical) || (ScrapScoring.GetMechanical() < this.scrapCostMechanical)) ? false : true;
                respawnButtonState = enoughScrap;
            }
            else
            {
                infoText.text = Localizer.Get("disp.game.over.info");
                respawnButtonState = false;
                // With neither mode the respawn button is hidden, and nothing in this class sets
                // it active again.
                respawnButton.gameObject.SetActive(false);
            }

            enableButtons();
        }
    }

    // respawn with save game handling
    private void startRespawnNow()
    {
        statusText.text = Localizer.Get("label.please.wait");
        disableButtons();
        StartCoroutine(doRespawn());
    }

    /// <summary>
    /// Waits 30 end-of-frame yields, which counts frames rather than seconds, then resets input.
    /// The sender is messaged only if still set, but the hide request is sent either way.
    /// </summary>
    private IEnumerator<WaitForEndOfFrame> doRespawn()
    {
        int retrys = 0;
        while(retrys<30)
        {
            yield return new WaitForEndOfFrame();
            retrys++;
        }
        Input.ResetInputAxes();

        if (gameOverSender != null)
        {
            gameOverSender.SendMessage("RespawnNowFunction");
        }

        TGEventDispatcher dispatcher = (TGEventDispatcher)GameData.INSTANCE.dispatcherComponent;
        dispatcher.hideGameOverDialog();
    }

    private void enableButtons()
    {
        this.escapeButton.isEnabled = escapeButtonState;
        this.respawnButton.isEnabled = respawnButtonState;
        this.reloadButton.isEnabled = reloadButtonState;
    }

    private void disableButtons()
    {
        this.escapeButton.isEnabled = false;
        this.respawnButton.isEnabled = false;
        this.reloadButton.isEnabled = false;
    }
 
    /// <summary>
    /// Finds the dialog by the name "GameOverWindow" among the UIWidgets under the root, then its
    /// labels and buttons by name, searching only inside that dialog. Without the dialog it returns
    /// early, and the label and button fields keep their Inspector values.
    /// </summary>
    private void SetupObjects()
    {
        if (A.Log) Debug.Log("GameOverMediator.SetupObjects");

        bool includeInactive = true;
        UIWidget[] windows = MyGameRoot.GetComponentsInChildren<UIWidget>(includeInactive);
        foreach (UIWidget window in windows)
        {
            switch (window.name)
            {
                case "GameOverWindow":
                    myGameOverDialog = window.gameObject;
                    break;
            }
        }

        if (myGameOverDialog == null)
        {
            if (A.Log) Debug.LogWarning("Unable to find 'GameOverWindow' from " + Radical.GetFullName(MyGameRoot));
            return;
        }

        UILabel[] labels = myGameOverDialog.GetComponentsInChildren<UILabel>(includeInactive);
        foreach (UILabel label in labels)
        {
            switch (label.name)
            {
                case "LabelInfoText":
                    Attach(out infoText, label);
                    break;
                case "StatusText":
                    Attach(out statusText, label);
                    break;
                default:
                    break;
            }
        }

        UIButton[] buttons = myGameOverDialog.GetComponentsInChildren<UIButton>(includeInactive);
        foreach (UIButton button in buttons)
        {
            switch (button.name)
            {
                case "SpriteButtonMainMenu":
                    Attach(out escapeButton, button);
                    break;
                case "SpriteButtonRespawn":
                    Attach(out respawnButton, button);
                    break;
                case "SpriteButtonRestart":
                    Attach(out reloadButton, button);
                    break;
                default:
                    break;
            }
        }
    }

    private void Attach<T>(out T label, T component)
    {
        label = component;
    }

    private void PlayBeep()
    {
        MenuBeep.PlayMenuBeep();
    }
}
