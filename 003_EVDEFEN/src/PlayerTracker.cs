/*
 * Turns game events into design and business events with colon-separated names, and also reports
 * achievements and level completion to Wappier. The static methods act only when a component has
 * registered itself in Awake. Each one increments MessageCount and hands the call to a private
 * PlayerTrackerImpl. The impl builds event keys from a label mapped from the loaded scene and a
 * difficulty string taken from GameData, then sends them through GASender. It stores the mapped
 * label on the component's currentLevelName, and after GameQuit that stored label no longer
 * changes.
 */
using UnityEngine;

using Melrotor;

using EVDEFEN;


public class PlayerTracker : MonoBehaviour
{
    private static PlayerTracker _instance;
    /// <summary>
    /// Calling AddComponent runs Awake straight away, and that registers the new component as
    /// _instance. The static event methods read _instance directly rather than this property, so
    /// they never create a tracker themselves.
    /// </summary>
    public static PlayerTracker Instance
    {
        get
        {
            if (_instance == null)
            {
                // If _instance hasn't been set yet, we grab it from the scene!
                // This will only happen the first time this reference is used.
                _instance = GameObject.FindObjectOfType(typeof(PlayerTracker)) as PlayerTracker;
                if (_instance == null)
                {
                    GameObject go = new GameObject("_PlayerTracker");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<PlayerTracker>();
                }
            }
            return _instance;
        }
    }

    public PlayerTracker()
    {
    }

    /// <summary>
    /// Holds the last label found by _GetLevelName for a recognised scene. It stays null until the
    /// first recognised scene is seen.
    /// </summary>
    public string currentLevelName;

    /// <summary>
    /// Incremented by each static event method that finds a registered instance. GetDifficulty and
    /// GetLevelName do not change it.
    /// </summary>
    public int MessageCount;

    /// <summary>
    /// Set in Awake, and only on the component that registers itself as _instance.
    /// </summary>
    IPlayerTracker playerTracker;

    private class PlayerTrackerImpl : IPlayerTracker
    {
        PlayerTracker instance;

        /// <summary>
        /// Set by GameQuit and never cleared. From then on, _GetLevelName returns the stored label
        /// instead of updating it.
        /// </summary>
        bool gameQuitting;

        public PlayerTrackerImpl(PlayerTracker instance)
        {
            this.instance = instance;
        }

        /// <summary>
        /// Sends the fixed key "GAME:Upgrade" with no value.
        /// </summary>
        public void GameUpgraded(string from, string to)
        {
            string eventName = GetGameKey("Upgrade");
            GASender.DesignEvent(eventName, Vector3.zero);
        }

        /// <summary>
        /// For example, difficulty 3 reached in scene Level_1 sends "GAME:Difficulty:2Level" with
        /// value 3.
        /// </summary>
        public void DifficultyLevelReached(int newDifficultyLevel)
        {
            string levelName = GetLevelNameWrap();
            string eventName = GetGameKey("Difficulty", levelName);
            GASender.DesignEvent(eventName, newDifficultyLevel, Vector3.zero);
        }

        public void PlayerLevelReached(int newPlayerLevel)
        {
            string levelName = GetLevelNameWrap();
            string eventName = GetGameKey("PlayerLevel", levelName, GetDifficulty());
            GASender.DesignEvent(eventName, newPlayerLevel, Vector3.zero);
        }

        public void Purchase(string storeId, string productType, string currency, int amount)
        {
            string levelName = GetLevelNameWrap();
            // For example, store "gp" and product "coins" in Level_2 with difficulty string "d2"
            // give the key "GAME:Purchase:gp:coins:3Level:d2". The amount and currency go into the
            // business event.
            string eventName = GetGameKey("Purchase", storeId, productType, levelName, GetDifficulty());
            GASender.BusinessEvent(eventName, currency, amount, Vector3.zero);
        }

        public void GearUpgraded(string gear, int level)
        {
            string levelName = GetLevelNameWrap();
            // The key starts with "GAME:Upgrade", just like the key from GameUpgraded, but here
            // more parts follow and a value is sent.
            string eventName = GetGameKey("Upgrade", gear, levelName, GetDifficulty());
            GASender.DesignEvent(eventName, level, Vector3.zero);
        }

        public void AchievementCompleted(string achievementId, int level)
        {
            string levelName = GetLevelNameWrap();
            string eventName = GetGameKey("Achievement", achievementId, levelName, GetDifficulty());
            GASender.DesignEvent(eventName, level, Vector3.zero);
        }

        public void LevelStarted()
        {
            // Level events use _GetLevelName without the fallback, so nothing is sent in an
            // unrecognised scene. For example, starting Training_Level with difficulty string "d0"
            // sends "GAME:1Level:Start:d0".
            string levelName = _GetLevelName();
            if (levelName.Length > 0)
            {
                string eventName = GetLevelKey(levelName, "Start", GetDifficulty());
                GASender.DesignEvent(eventName, Vector3.zero);
            }
        }

        public void LevelCompleted()
        {
            string levelName = _GetLevelName();
            if (levelName.Length > 0)
            {
                string eventName = GetLevelKey(levelName, "Complete", GetDifficulty());
                GASender.DesignEvent(eventName, Vector3.zero);
            }
        }

        public void LevelGameOver()
        {
            string levelName = _GetLevelName();
            if (levelName.Length > 0)
            {
                string eventName = GetLevelKey(levelName, "GameOver", GetDifficulty());
                GASender.DesignEvent(eventName, Vector3.zero);
            }
        }

        public void LevelEnd()
        {
            string levelName = _GetLevelName();
            if (levelName.Length > 0)
            {
                string eventName = GetLevelKey(levelName, "End", GetDifficulty());
                GASender.DesignEvent(eventName, Vector3.zero);
            }
        }

        public void GameQuit()
        {
            // The flag is set before the event is sent, so any level lookup made afterwards
            // returns the label stored before quitting.
            gameQuitting = true;
            string eventName = GetGameKey("Quit");
            GASender.DesignEvent(eventName, Vector3.zero);
        }

        public string GetDifficulty()
        {
            // When no GameData instance exists, the result falls back to "d0". Otherwise the
            // result is "d" followed by the formatted difficulty level.
            GameData gameData = GameData.INSTANCE;
            if (gameData == null)
            {
                return "d0";
            }
            return string.Format("d{0}", gameData.GetDifficultyLevel());
        }

        public string GetLevelName()
        {
            return instance.currentLevelName;
        }

        private string GetGameKey(string eventName)
        {
            return string.Format("GAME:{0}", eventName);
        }

        private string GetGameKey(string eventName1, string eventName2)
        {
            return string.Format("GAME:{0}:{1}", eventName1, eventName2);
        }

        private string GetGameKey(string eventName1, string eventName2, string eventName3)
        {
            return string.Format("GAME:{0}:{1}:{2}", eventName1, eventName2, eventName3);
        }

        private string GetGameKey(string eventName1, string eventName2, string eventName3, string eventName4)
        {
            return string.Format("GAME:{0}:{1}:{2}:{3}", eventName1, eventName2, eventName3, eventName4);
        }

        private string GetGameKey(string eventName1, string eventName2, string eventName3, string eventName4, string eventName5)
        {
            return string.Format("GAME:{0}:{1}:{2}:{3}:{4}", eventName1, eventName2, eventName3, eventName4, eventName5);
        }

        /// <summary>
        /// The callers shown here always pass the result of GetDifficulty, which is never empty, so
        /// they always get the three-part form.
        /// </summary>
        private string GetLevelKey(string levelName, string eventName, string difficulty)
        {
            if (difficulty.Length == 0)
            {
                return string.Format("GAME:{0}:{1}", levelName, eventName);
            }
            return string.Format("GAME:{0}:{1}:{2}", levelName, eventName, difficulty);
        }

        /// <summary>
        /// Game events still get a location in scenes that are not in the map. For example, an
        /// unrecognised scene named Options gives "U=Options".
        /// </summary>
        private string GetLevelNameWrap()
        {
            string levelName = _GetLevelName();
            if (levelName.Length == 0)
            {
                levelName = "U=" + Application.loadedLevelName;
            }
            return levelName;
        }

        /// <summary>
        /// Maps known scene names to fixed labels, and any other scene gives an empty string. As a
        /// side effect, it writes a changed label into currentLevelName and logs the change when
        /// A.Log is true.
        /// </summary>
        private string _GetLevelName()
        {
            string loadedLevelName = Application.loadedLevelName;
            string levelName;
            switch (loadedLevelName)
            {
                case "Training_Level": levelName = "1Level"; break;
                case "Level_1": levelName = "2Level"; break;
                case "Level_2": levelName = "3Level"; break;
                case "Level_3": levelName = "4Level"; break;
                case "Level_4": levelName = "5Level"; break;
                case "Level_5": levelName = "6Level"; break;
                case "Challenge_Level": levelName = "XLevel"; break;
                case "RotatingMech": levelName = "YMenu"; break;
                case "SplashScreen": levelName = "ZSplash"; break;
                default: levelName = string.Empty; break;
            }

            if (levelName.Length > 0)
            {
                // After GameQuit, once a label has been stored, that label is returned instead of
                // the one for the current scene. The stored value is then left as it is.
                if (gameQuitting && instance.currentLevelName != null)
                {
                    // Never change levelName after quitting.
                    levelName = instance.currentLevelName;
                }
                else if (instance.currentLevelName != levelName)
                {
                    if (A.Log)
                    {
                        Debug.Log(string.Format("Change LEVEL '{0}' -> '{1}'", instance.currentLevelName, levelName));
                    }
                    instance.currentLevelName = levelName;
                }
            }

            return levelName;
        }

    }

    void Awake()
    {
        // The first component to wake registers itself and survives scene loads. A later copy
        // destroys its whole GameObject, so only one impl handles events.
        if (_instance == null || _instance == this)
        {
            _instance = this;
            playerTracker = new PlayerTrackerImpl(this);
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        // Only the registered component clears the static field, so destroying a duplicate does
        // not unregister the live one.
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// Like every static event method here, this does nothing when no component has registered.
    /// </summary>
    public static void GameUpgraded(string from, string to)
    {
        if (_instance != null)
        {
            _instance.MessageCount++;
            _instance.playerTracker.GameUpgraded(from, to);
        }
    }

    public static void DifficultyLevelReached(int newDifficultyLevel)
    {
        if (_instance != null)
        {
            _instance.MessageCount++;
            _instance.playerTracker.DifficultyLevelReached(newDifficultyLevel);
        }
    }

    public static void PlayerLevelReached(int newPlayerLevel)
    {
        if (_instance != null)
        {
            _instance.MessageCount++;
            _instance.playerTracker.PlayerLevelReached(newPlayerLevel);
        }
    }

    public static void Purchase(string storeId, string productType, string currency, int amount)
    {
        if (_instance != null)
        {
            _instance.MessageCount++;
            _instance.playerTracker.Purchase(storeId, productType, currency, amount);
        }
    }

    public static void GearUpgraded(string gear, int level)
    {
        if (_instance != null)
        {
            _instance.MessageCount++;
            _instance.playerTracker.GearUpgraded(gear, level);
        }
    }

    public static void AchievementCompleted(string achievementId, int level)
    {
        if (_instance != null)
        {
            _instance.MessageCount++;
            _instance.playerTracker.AchievementCompleted(achievementId, level);
        }
        // This call sits outside the instance check, so Wappier is notified even when no tracker
        // exists.
        Wappier.Track(WappierAction.ACHIEVEMENT_COMPLETE);
    }

    public static void LevelStarted()
    {
        if (_instance != null)
        {
            _instance.MessageCount++;
            _instance.playerTracker.LevelStarted();
        }
    }

    public static void LevelCompleted()
    {
        if (_instance != null)
        {
            _instance.MessageCount++;
            _instance.playerTracker.LevelCompleted();
        }
        // As in AchievementCompleted, Wappier is notified whether or not a tracker is registered.
        Wappier.Track(WappierAction.LEVEL_COMPLETE);
    }

    public static void LevelGameOver()
    {
        if (_instance != null)
        {
            _instance.MessageCount++;
            _instance.playerTracker.LevelGameOver();
        }
    }

    public static void LevelEnd()
    {
        if (_instance != null)
        {
            _instance.MessageCount++;
            _instance.playerTracker.LevelEnd();
        }
    }

    public static void GameQuit()
    {
        if (_instance != null)
        {
            _instance.MessageCount++;
            _instance.playerTracker.GameQuit();
        }
    }

    public static string GetDifficulty()
    {
        if (_instance != null)
        {
            return _instance.playerTracker.GetDifficulty();
        }
        // Without an instance this returns "0", which is not the "d"-prefixed form the impl
        // produces.
        return "0";
    }

    public static string GetLevelName()
    {
        if (_instance != null)
        {
            // This may return null if no recognised scene has been seen yet. Without an instance
            // it returns "0".
            return _instance.playerTracker.GetLevelName();
        }
        return "0";
    }
}
