/*
 * Performs the game's one-time startup and holds the results in static fields that other code
 * reads. Awake calls DoInit only while no initialization has happened yet in the process. DoInit
 * records device paths and languages, loads the language text assets, and starts the ads and
 * recording helpers. It then begins the Google Play sign-in, whose callbacks report each stage
 * through MyGame.StartGameCenter. Start then picks the current language from the preloaded assets
 * and starts the Facebook wrapper. The save-file properties derive their paths from
 * PersistentDataPath, so they depend on InternalInit having run first.
 */
using Facebook;
using System;
using EVDEFEN;
using EVDEFEN.Service;
using Melrotor;
using UnityEngine;
using System.Text;

/// <summary>
/// BootLoader for application, save/load paths, localization and services.
/// Awake() runs the one-time static initialization.
/// Calls LoadServices() for TG game services (google).
/// Calls Start() for UI Localization and Facebook.
/// </summary>
public class BootLoader : MonoBehaviour
{
    // PATH TO CLOUD
    public static string RestApiServer = "http://api.game-backend.example:25278";

    // DEVICE DATA
    public static string PersistentDataPath; // see default below
    public static string DataPath;
    public static string StreamingAssetsPath;
    public static string UnityLanguage;   // Language as Unity knows it, from Application.systemLanguage.
    public static bool HasKeyboardSupport;
    public static bool IsSmartTV;    

    // MY GAMEZ DATA
    public static bool IsMyGamezLoaded = false;
    public static bool IsMyGamezScreenCapture = false;
    public static bool BackgroundAudioState = true;
    public static string PlayerLanguage;   // Current Player language, inited from PlayerPrefs, replaces UnityLanguage.
    public static bool IsBackgroundAudioOverride;

    // GAME WAY: PREMIUM or LIMITED PLAY CONTENT
    public static bool IsMiniGame = false;
    public static bool IsPremiumGame = false;

    // Everyplay Capture
    public static bool IsEveryplay = false;

    // GAME DATA
    private static string _SaveGameFileName; // see default below
    private static string _GameModelFileName;
    private static string _InventoryFileName;
    private static string _AchievementsFileName;

    // FACEBOOK DATA
    public static bool IsFacebookVisibleOnStore = true;
    /// <summary>
    /// Shared by every BootLoader. Each instance's Start calls its Start, so a BootLoader created
    /// in a later scene calls FB.Init again.
    /// </summary>
    public static FacebookWrapper FB = new FacebookWrapper();

    // services
    public static IServiceFacade tgService = null;

    // current app PackageName
    public static string bundleIdentifier
    {
        get { return "com.example.app01"; }
    }
    // current app Version
    public static string bundleVersion
    {
        get { return "1.0"; }
    }

    #region DATA-PATHS
    /// <summary>
    /// Built on first read from PersistentDataPath and then cached. Read it only after DoInit has
    /// set that path: an earlier read concatenates a null path and caches "/SaveGame.dat". The same
    /// holds for the other file-name properties below.
    /// </summary>
    public static string SaveGameFileName
    {
        get
        {
            if( _SaveGameFileName == null)
                _SaveGameFileName = BootLoader.PersistentDataPath + "/SaveGame.dat";
            return _SaveGameFileName;
        }
    }

    public static string GameModelFileName
    {
        get
        {
            if (_GameModelFileName == null)
                _GameModelFileName = BootLoader.PersistentDataPath + "/GameModel.json";
            return _GameModelFileName;
        }
    }

    public static string InventoryFileName
    {
        get
        {
            if (_InventoryFileName == null)
                _InventoryFileName = BootLoader.PersistentDataPath + "/Inventory.json";
            return _InventoryFileName;
        }
    }

    public static string AchievementsFileName
    {
        get
        {
            if (_AchievementsFileName == null)
                _AchievementsFileName = BootLoader.PersistentDataPath + "/BinaryModela.dat";
            return _AchievementsFileName;
        }
    }
    #endregion DATA-PATHS



    #region INIT
    /// <summary>
    /// Static, so it is shared by all BootLoader instances across scene loads. DoInit sets it while
    /// holding locker.
    /// </summary>
    private static bool initialized = false;
    private static object locker = new object();

    private static string _LocalSaveFileName; // see default below

    public static string LocalSaveFileName
    {
        get
        {
            if (_LocalSaveFileName == null)
                _LocalSaveFileName = BootLoader.PersistentDataPath + "/LocalSave.dat";
            return _LocalSaveFileName;
        }
    }

    /// <summary>
    /// True if intitalized (true for all instances if some instance is initialized).
    /// </summary>
    public static bool IsInitialized
    {
        get { return initialized; }
    }
    /// <summary>
    /// Awake where static intitalization is done.
    /// </summary>
    void Awake()
    {
        // scene init
        if (!initialized)
        {
            // Only a BootLoader that wakes before any initialization runs these three calls. If
            // DoInit was already called from elsewhere, LoadGameAnalytics and SetScreenCapture are
            // not run from here.
            DoInit();
            LoadGameAnalytics();
		    SetScreenCapture();
        }
    }

    /// <summary>
    /// Not guarded, so it runs for every instance. Unity calls it after this instance's Awake, so
    /// the assets loaded by PreloadLocalization during DoInit are already in place. Each run
    /// selects the language again and restarts the Facebook wrapper.
    /// </summary>
    void Start()
    {
        LoadLocalization();
        // facebook instance
        FB.Start();
    }
    private void LoadGameAnalytics()
    {
        _ = PlayerTracker.Instance; // the analytics tracker: found in the scene or created, kept across levels
    }
    private void SetScreenCapture()
    {
    }
    /// <summary>
    /// Static initialization - threadsafe.
    /// </summary>
    public static void DoInit()
    {
        // DOUBLE CHECKED LOCK - assures single initialization.
        if (!initialized)
        {
            // lock
            lock (locker)
            {
                // on locked
                if (!initialized)
                {
                    // Set before the init steps run. A nested DoInit call from within them returns
                    // at once, and a step that throws is not retried by a later call.
                    initialized = true;

                    // The order matters. InternalInit sets the paths and PlayerLanguage, then
                    // InitServices fills the language assets, then LoadServices starts the
                    // sign-in.
                    InternalInit();
                    InitServices();
                    LoadServices();
                }
            }
        }
    }

    /// <summary>
    /// Reports to the game-center flow that the save game is loaded; the TestFlight info is only
    /// logged.
    /// </summary>
    public static void GameLoaded()
    {
        if (A.Log) Debug.Log("GameLoaded: " + Melrotor.GameData.INSTANCE.GetTestFlightInfo());
		EVDEFEN.MyGame.StartGameCenter(EVDEFEN.GameCenterOp.SaveGameLoaded);
    }

    // SERVICES
    /// <summary>
    /// Preloads localization and initializes Wappier, ads and Everyplay.
    /// </summary>
    private static void InitServices()
    {
		// Must run before the LoadLocalization called from Start, which searches the asset array
		// filled here.
		PreloadLocalization ();
		EVDEFEN.Wappier.Init ();
		AdsManager.Initialize ();

        // Reset before the recording helper starts. That helper's ready-for-recording handler sets
        // it to true later, when the device allows recording.
        IsEveryplay = false;

        EveryPlayManager.Initialize();
    }
    public static void LoadServices()
    {
		// The achievement and leaderboard id maps are both taken for the "google" platform key.
		tgService = new EVDEFEN.Service.GooglePlayService(GAME_CENTER.getAchievementIdMap("google"), GAME_CENTER.getLeaderboardIdMap("google"));
		
        // set the callback handlers
        if (tgService != null)
        {
            if (A.Log) Debug.Log("LoadServices for service: " + tgService.GetType().Name);

			// Reports the stages in order. ServiceInitializing is reported now, then SignInOk or
			// SignInError. After a successful sign-in, the achievements client reports
			// ServiceReady or ServiceError.
			EVDEFEN.MyGame.StartGameCenter(EVDEFEN.GameCenterOp.ServiceInitializing);
			
			// Both sign-in handlers are attached before SignIn is called below, so they are in
			// place when it runs.
			tgService.onProviderSignIn = delegate {
                if (A.Log) Debug.Log("TG.Service Signed in");

				EVDEFEN.MyGame.StartGameCenter(EVDEFEN.GameCenterOp.SignInOk);
				
				EVDEFEN.Service.IAchievementClient client = tgService.Achievements;
				
                // The ready and error handlers are set before client.Start, so the outcome of that
                // start is reported to the game-center flow.
                client.onServiceReady = delegate {
                    if (A.Log) Debug.Log("TG.Service Achievements Ready");
					EVDEFEN.MyGame.StartGameCenter(EVDEFEN.GameCenterOp.ServiceReady);
                };

                client.onServiceError = delegate(object err) {
                    if (A.Log) Debug.Log("TG.Service Achievements ServiceError: " + err);
					EVDEFEN.MyGame.StartGameCenter(EVDEFEN.GameCenterOp.ServiceError);
                };

                if (A.Log) Debug.Log("TG.Service Start Achievements");
                client.Start();

            };

            tgService.onProviderSignInError = delegate(object err) {
                if (A.Log) Debug.Log("TG.Service Signin Error: " + err);
				EVDEFEN.MyGame.StartGameCenter(EVDEFEN.GameCenterOp.SignInError);
            };

            // When the service is already connected, SignIn is skipped, and this method does not
            // start the achievements client itself.
            if (!(tgService.IsConnected))
                tgService.SignIn();
        }
        else
        {
            if (A.Log) Debug.Log("LoadServices for service: NULL");
			
			EVDEFEN.MyGame.StartGameCenter(EVDEFEN.GameCenterOp.ServiceNotAvailable);
        }
    }
    public static void ShowJoysticks()
    {
    }

    /// <summary>
    /// Describes the device and the Unity runtime, one item per line.
    /// </summary>
    public static string GetEnvironmentString(string itemDelimiter, string lineDelimiter)
    {
        // Each of the six items is written as name, itemDelimiter, value, lineDelimiter. With "="
        // and "\n", the result starts "deviceModel=" followed by the model, and has one line per
        // item.
        StringBuilder sb = new StringBuilder();
        sb.Append("deviceModel").Append(itemDelimiter).Append(SystemInfo.deviceModel).Append(lineDelimiter);
        sb.Append("operatingSystem").Append(itemDelimiter).Append(SystemInfo.operatingSystem).Append(lineDelimiter);
        sb.Append("graphicsMemorySize").Append(itemDelimiter).Append(SystemInfo.graphicsMemorySize).Append(lineDelimiter);
        sb.Append("systemMemorySize").Append(itemDelimiter).Append(SystemInfo.systemMemorySize).Append(lineDelimiter);
        sb.Append("platform").Append(itemDelimiter).Append(Application.platform).Append(lineDelimiter);
        sb.Append("unityVersion").Append(itemDelimiter).Append(Application.unityVersion).Append(lineDelimiter);
        // Removes the last lineDelimiter so the result has no trailing separator. An empty
        // delimiter removes nothing, and a null delimiter throws here.
        sb.Length -= lineDelimiter.Length;
        return sb.ToString();
    }

    private static void InternalInit()
    {
        LoadCUDLR();
        if(A.Log)
        {
            // Built only when logging is on, because its only use here is the log line.
            Defines defines = new Defines();
            Debug.Log(defines.Show());
        }

        // device
        if(A.Log)Debug.Log(GetEnvironmentString("=", "\n"));
        // joysticks
        ShowJoysticks();
        
        // Paths
        DataPath = Application.dataPath;
        // The save-path properties read this field and cache their results, so it must be set
        // before any of them is read.
        PersistentDataPath = Application.persistentDataPath;
        StreamingAssetsPath = Application.streamingAssetsPath;

        // Languages
		UnityLanguage = Application.systemLanguage.ToString().Trim();
		// Empty when no language has been saved; LoadLocalization then falls straight back to the
		// default language.
		PlayerLanguage = PlayerPrefs.GetString("Language", string.Empty).Trim();
		
        if(A.Log)Debug.Log(string.Format("PATHS:\npd={0}\ndp={1}\nsa={2}",
                PersistentDataPath, DataPath, StreamingAssetsPath));
        if(A.Log)Debug.Log(string.Format("LANG: Player='{0}' Unity='{1}'",
                PlayerLanguage, UnityLanguage));

        // Game Analytics
        string gameName = null;
        string clientID = null;
        // These values are set only when analytics is enabled in a debug build, and here they are
        // used only for the log line.
        if (GASender.IsEnabled && Debug.isDebugBuild)
        {
            gameName = GA.SettingsGA.Build;
            clientID = GA.API.GenericInfo.UserID;
            if (A.Log) Debug.Log(string.Format("GA build: '{0}' user='{1}'", gameName, clientID));
        }
    }



    /// <summary>
	/// Loads the text assets of the available languages.
	/// </summary>
	private static void PreloadLocalization()
	{
		if( A.Log)Debug.Log( "PreloadLocalization IsMyGamezLoaded=" + IsMyGamezLoaded);
		// Only these two flags replace the language list; otherwise Locales.Languages keeps its
		// current value.
		if( IsMyGamezLoaded
			) {
			Locales.Languages = new string[] { "Chinese.zh-CN", "English.en" };
		}
		else if( IsMiniGame) {
			Locales.Languages = new string[] { "Chinese.zh-CN", "English.en" };
		}

		// load available text assets from resources
		LocalizationOld local = LocalizationOld.instance;
		// Gives one slot per language, in the same order as Locales.Languages. A missing asset
		// leaves null in its slot, so the indexes still line up, and the name lookup in
		// LoadLocalization skips null slots.
		local.languages = new TextAsset[Locales.Languages.Length];
		for (int i = 0; i < Locales.Languages.Length; i++) {
			string name = Locales.Languages[i];
			TextAsset asset = Resources.Load(name, typeof(TextAsset)) as TextAsset;
            if (asset == null && A.Log)
                Debug.LogWarning(string.Format("Text asset not found for '{0}'", name));
            local.languages[i] = asset;
		}
	}

	/// <summary>
	/// Sets LocalizationOld.currentLanguage
	/// </summary>
	private static void LoadLocalization()
	{
		// Read save prefs
		bool b = false;
		// Tries the saved player language first; a null or empty value goes straight to the
		// default.
		if (PlayerLanguage != null && PlayerLanguage.Length > 0)
		{
			b = LoadLocalization ( PlayerLanguage, "PlayerPrefs");
		}

		// Example: a saved "French.fr" with no matching asset returns false. Then "English.en" is
		// tried, or "Chinese.zh-CN" when either game-way flag is set.
		if (!b)
		{
			string defaultLanguage;
			if( IsMyGamezLoaded || IsMiniGame) {
				defaultLanguage = "Chinese.zh-CN";
			} else {
				defaultLanguage = "English.en";
			}

			b = LoadLocalization( defaultLanguage, "default");
		}
	}

	/// <summary>
	/// Sets LocalizationOld.currentLanguage
	/// </summary>
	private static bool LoadLocalization( string currentLanguage, string message)
	{
	    if(A.Log)Debug.Log ("LOAD " + message + " Localization for " + currentLanguage);
		LocalizationOld local = LocalizationOld.instance;
		
		for (int i = 0; i < local.languages.Length; i++) {
			TextAsset asset = local.languages[i];
			// Matches on the TextAsset's name with ordinal, case-sensitive equality, so the
			// language string must equal the asset name exactly.
			if (asset != null && asset.name == currentLanguage) {
				local.currentLanguage = currentLanguage;
				break; // language found, break out
			}
		}

		// Fails if no asset matched, which leaves currentLanguage unchanged. It also fails if the
		// lookup of "game.name" returns the key itself, which is taken to mean no translation is
		// loaded. A language that was already current passes the first test even without a
		// matching asset.
		if (local.currentLanguage != currentLanguage || Localizer.Get("game.name") == "game.name")
		{
            if (A.Log) Debug.LogWarning("Localization not found for " + currentLanguage);
			return false;
		}
		if(A.Log)Debug.Log ("FOUND Localization.currentLanguage = " + local.currentLanguage);
		return true;

	}

    #endregion INIT
    #region MODIFY

    public static bool DoExit()
    {
        return false;
    }
    /// <summary>
    /// ESCAPE FOR ANDROID
    /// </summary>
    public static void DoExitAndroid()
    {
        // Quits only on Android; on every other platform the call does nothing.
        if (Application.platform == RuntimePlatform.Android)
            Application.Quit();
    }

    public static void LoadCUDLR()
    {
    }

    #endregion MODIFY
    
}
