/*
 * Holds one player's progress and loadout as a lazily created singleton: ammo, health, sanity,
 * score, player level, difficulty and story progress, and the two equipped weapons. GetInstance
 * builds the instance and calls _LoadGameModel. That method reads the SaveGame store, or, when no
 * save file exists, starts a new game, migrates an older JSON model file if one is present, and
 * saves at once. Score feeds CalculatePlayerLevel, which raises max ammo and health from the
 * GameConstants tables and unlocks gear items. The Frame, Storage and ScrapeX boosts then scale
 * max health, max ammo and scrap found. SaveGameModel writes everything back and needs GetInstance
 * to have run first.
 */
using System;
using System.IO;
using System.Text;
using Serialization;
using Melrotor;
using EVDEFEN;

/// <summary>
/// Marked for both .NET serialization and UnitySerializer; the JSON path in _LoadGameModel reads a
/// whole GameModel this way, while fields tagged DoNotSerialize are skipped by that serializer.
/// </summary>
[Serializable]
[SerializeAll()]
public class GameModel
{
    /// <summary>
    /// Created in GetInstance when the factory returns an instance without one; after loading it
    /// receives the saved mask bits.
    /// </summary>
    [DoNotSerialize()]
    private GameData ModelProxy;
    
    /// <summary>
    /// Optional HUD hook; when it is null, sanity and experience-bar updates are simply not pushed
    /// anywhere.
    /// </summary>
    [NonSerialized()]
    [DoNotSerialize()]
    public static InGameNGUI inGameNGUI = null;
    
    /// <summary>
    /// Set by the static constructor to the last index of LevelUpScores, so player levels run from
    /// 0 to MAX_LEVEL and index the level tables directly.
    /// </summary>
    [NonSerialized()]
    [DoNotSerialize()]
    public static int MAX_LEVEL = 0;
    
    /// <summary>
    /// The score threshold of the top level; AddScore never lets Score rise above it.
    /// </summary>
    [NonSerialized()]
    [DoNotSerialize()]
    public static int MAX_SCORE = 0;
    
    [NonSerialized()]
    [DoNotSerialize()]
    private static  int NextLevel = -1;
    
    [NonSerialized()]
    [DoNotSerialize()]
    private static  int NextLevelScore = -1;
    
    /// <summary>
    /// Together with gameOverCount, tracks consecutive game-overs on one level for GameOverHook; a
    /// game-over on a different level restarts the count at 1.
    /// </summary>
    private int gameOverLevel = -1;
    
    private int gameOverCount = 0;
	
	public int GeneratorBlastAmount;
	
	public int NodeBlastAmount;
	
    /// <summary>
    /// Backing field of the singleton, filled only by GetInstance.
    /// </summary>
    [NonSerialized()]
    [DoNotSerialize()]
    private static GameModel GameModelInstance = null;
    
    /// <summary>
    /// Kept out of the serializer; NewSaveGame and NewLoadGame write and rebuild the items through
    /// the SaveData slot arrays instead.
    /// </summary>
    [DoNotSerialize()]
    public Inventory Inventory = new Inventory();
    
    /// <summary>
    /// Scales every bullet-damage getter and is also passed on to PlayerRelativeControl as a speed
    /// boost.
    /// </summary>
    private float AIBoostMultiplier = 1;
    
    /// <summary>
    /// 1-based story level inside the current difficulty; _LoadGameModel raises it to at least 1,
    /// and IncreaseStoryLevelReached wraps it from 6 back to 1.
    /// </summary>
    public int ActiveLevel = 1;
    
    /// <summary>
    /// Set by CalculatePlayerLevel to the level held just before the last level rise.
    /// </summary>
    private int PreviousPlayerLevel = 0;
    
    private int PreviousPlayerLevelText = 0;
    
    public WeaponBase leftWeapon;
    
    public WeaponBase rightWeapon;
    
    /// <summary>
    /// Value CurrentAmmo is refilled to by StartLevel; CalculatePlayerLevel and LevelCompleted
    /// replace it with the boosted max ammo.
    /// </summary>
    public int StartingAmmo = ((int)(((float)(100))));
    
    public int StartingHealth = ((int)(((float)(100))));
    
    public int StartingSanity = ((int)(((float)(100))));
    
    public int CurrentAmmo = 0;
    
    public int CurrentHealth = 0;
    
    /// <summary>
    /// Kept in 0..100 by SetSanity; a new game starts it 10 below StartingSanity, which is 90 with
    /// the defaults.
    /// </summary>
    public int CurrentSanity = 0;
    
    private int SceneNumber = 0;
    
    private int Score = 0;
    
    private int PlayerLevel = 0;
    
    /// <summary>
    /// 1-based and used as the index DifficultyLevel - 1 into StoryLevelReached and the scrap
    /// tables, so it has to stay within 1..6 to match the six story entries.
    /// </summary>
    private int DifficultyLevel = 1;
    
    /// <summary>
    /// Highest difficulty unlocked; SetDifficultyLevel and IncreaseDifficultyLevel never go above
    /// it, and IncreaseDifficultyLevelReached stops it at 6.
    /// </summary>
    private int DifficultyLevelReached = 1;
    
    private bool GamePassed = false;
    
    /// <summary>
    /// Base scrap per find for the current difficulty, reloaded from GameConstants whenever the
    /// difficulty changes; the getters multiply it by ScrapeXBoost.
    /// </summary>
    private int ElectricalScrapFoundAmount = 1;
    
    private int MechanicalScrapFoundAmount = 1;
    
    /// <summary>
    /// Base maximum before FrameBoost; the save stores it truncated to an int.
    /// </summary>
    private float MaxHealth = 100f;
    
    private float MaxAmmo = 100f;
    
    private int BoughtMechScrapAmount = 0;
    
    private int BoughtElecScrapAmount = 0;
    
    /// <summary>
    /// One entry per difficulty holding the furthest story value reached there; every entry starts
    /// at 2 and IncreaseStoryLevelReached keeps it at or below 7.
    /// </summary>
    private int[] StoryLevelReached = new int[]{
            2,
            2,
            2,
            2,
            2,
            2};
    
    /// <summary>
    /// The six equipped flags are persisted; after a load the Equip methods run again so the boost
    /// fields, which are not saved, are rebuilt from them.
    /// </summary>
    private bool ArmorEquipped = false;
    
    private bool LaserEquipped = false;
    
    private bool RadarEquipped = false;
    
    private bool ScrapeXEquipped = false;
    
    private bool FrameEquipped = false;
    
    private bool StorageEquipped = false;
    
    /// <summary>
    /// Multiplier on max ammo: 1.5 while an upgraded Storage item is equipped, otherwise 1.
    /// </summary>
    private float StorageBoost = 1f;
    
    /// <summary>
    /// Multiplier on max health: 1.5 while an upgraded Frame item is equipped, otherwise 1.
    /// </summary>
    private float FrameBoost = 1f;
    
    /// <summary>
    /// Multiplier on scrap found: 2 while an upgraded ScrapeX item is equipped, otherwise 1.
    /// </summary>
    private float ScrapeXBoost = 1f;
    
    public bool ShowScrapGuide = true;
    
    public bool ShowStrafingTutorial = true;
    
    public bool ShowGontrolGUI = true;
    
    private bool ConsoleControls = true;
    
    //Normal Mode if false
    private bool FpsMode = true;

    /// <summary>
    /// Saved and restored with the game; after loading, GetInstance hands it to ModelProxy as a
    /// Melrotor.MaskValue.
    /// </summary>
    private int MaskValue = 0;
    
    /// <summary>
    /// Requires a non-empty LevelUpScores array; with N thresholds, MAX_LEVEL is N - 1 and
    /// MAX_SCORE is the last threshold.
    /// </summary>
    static GameModel() {
        GameModel.MAX_LEVEL = EVDEFEN.GameConstants.LevelUpScores.Length - 1;
        GameModel.MAX_SCORE = EVDEFEN.GameConstants.LevelUpScores[GameModel.MAX_LEVEL];
    }
    
    /// <summary>
    /// Ensures BootLoader is initialized, creates the instance, attaches a GameData proxy, loads
    /// state, pushes the mask and then reports the load; later calls return the same object.
    /// </summary>
    public static  GameModel GetInstance() {
        if (GameModel.GameModelInstance == null) {
            if (A.Log) UnityEngine.Debug.Log(("BootLoader.IsBackgroundAudioOverride = " + BootLoader.IsBackgroundAudioOverride + " BackgroundAudioState = " + BootLoader.BackgroundAudioState));
            if (!BootLoader.IsInitialized) {
                BootLoader.DoInit();
            }
						// The field is assigned before _LoadGameModel runs, because the load code
						// reaches this object through GameModelInstance as well as through this.
						GameModel.GameModelInstance = ModelFactory.CreateModel();
            if (GameModel.GameModelInstance.ModelProxy == null) {
                GameModel.GameModelInstance.ModelProxy = new GameData(GameModel.GameModelInstance);
            }
            GameModel.GameModelInstance._LoadGameModel();
            // GameData read the mask before the save was loaded; the loaded bits join it here.
            GameModel.GameModelInstance.ModelProxy.SetValue((Melrotor.MaskValue)GameModel.GameModelInstance.MaskValue);
            // BootLoader is told only after the load and the mask hand-off are complete.
            BootLoader.GameLoaded();
        }
        return GameModel.GameModelInstance;
    }
    
    /// <summary>
    /// Uses GameModelInstance directly, so GetInstance must already have been called.
    /// </summary>
    public static void SaveGameModel() {
        GameModel.GameModelInstance._SaveGameModel();
    }
    
    /// <summary>
    /// Saves the leaderboard first, then the model through NewSaveGame, then the achievements.
    /// </summary>
    protected virtual void _SaveGameModel() {
        EVDEFEN.MyGame.SaveLeaderboard();
        GetInstance().NewSaveGame();

        EVDEFEN.MyGame.AchievementManager.SaveAchievements();
    }
    
    /// <summary>
    /// On both paths the level, the gear boosts and the minimum values are rebuilt afterwards, so a
    /// save holding stale or low values is corrected before play.
    /// </summary>
    protected virtual void _LoadGameModel() {
        float oldMaxAmmo = 100f;
        // When a save file exists NewLoadGame reads it; if that read fails, it falls back to
        // InitializeNewGame on its own.
        if (File.Exists(BootLoader.SaveGameFileName)) {
				GameModelInstance.NewLoadGame();
        } else {
            // Without a save file, new-game defaults are set first so that a migration only has to
            // overwrite what the old model carried.
            this.InitializeNewGame();
            string filename = (BootLoader.GameModelFileName);
            if (File.Exists(filename)) {
                UnityEngine.Debug.Log(("Load:" + filename));
                string jsonData = (File.ReadAllText(filename));
                // The old model is read into a separate GameModel; its inventory is loaded and
                // then copied into this instance by UpdateGameModelFrom205.
                var oldGameModel = Serialization.UnitySerializer.JSONDeserialize(jsonData) as GameModel;
                oldGameModel.Inventory.LoadInventory();
                GameModelInstance.UpdateGameModelFrom205(oldGameModel);
            } else if (A.Log)
                UnityEngine.Debug.LogWarning(("NEW SAVE GAME CREATED: " + filename));


            // The state just created or migrated is written through SaveGame at once, and
            // achievements are brought up to date from it.
            GameModelInstance.NewSaveGame();
			UpgradeAchievements();
        }
		
			// Reapplies the level-based movement speeds, max values and gear unlocks from the
			// loaded score.
			CalculatePlayerLevel();
			// Re-equipping with the stored flags recomputes the boosts; equipping ScrapeX, Frame
			// or Storage with true requires that item to be in the inventory, because its upgrade
			// level is read.
			EquipArmor(this.HasArmorEquipped());
			EquipLaser(this.HasLaserEquipped());
			EquipRadar(this.HasRadarEquipped());
			EquipScrapeX(this.HasScrapeXEquipped());
			EquipFrame(this.HasFrameEquipped());
			EquipStorage(this.HasStorageEquipped());

        // sanity check!
        if (this.ActiveLevel < 1)
	            this.ActiveLevel = 1;
        // Floors: starting ammo and health at least 100, and a negative starting sanity reset to
        // 100.
        if (this.StartingAmmo < oldMaxAmmo)
		            this.StartingAmmo = ((int)(((float)(oldMaxAmmo))));
        if (this.StartingHealth < 100f)
            this.StartingHealth = ((int)(((float)(100))));
        if (this.StartingSanity < 0)
            this.StartingSanity = ((int)(((float)(100))));

        // Fps mode lives in Unity PlayerPrefs, not in the save; a missing key defaults to 1, and
        // any nonzero value means fps mode.
        this.FpsMode = (UnityEngine.PlayerPrefs.GetInt("FpsMode", (System.Convert.ToInt32(true))) != 0); // 1-> fps
    }
    
    /// <summary>
    /// Builds a stat dictionary from the current model and passes it to the achievement manager; it
    /// only runs when Game Center is available.
    /// </summary>
    public virtual void UpgradeAchievements() {
		if( !MyGame.isGameCenterAvailable )
			return;
		
		var stats = GameData.CreateDictionary();

		// Hero and difficulty are only reported when positive, so a fresh profile sends no zero
		// values.
		if( this.PlayerLevel > 0 )
            stats["hero"] = this.PlayerLevel;
		
		if( this.DifficultyLevelReached > 0 )
			stats["difficulty"] = this.DifficultyLevelReached;
		
		WeaponBase weapon = null;
		int level = 0;
		// Sum of the upgrade levels of all owned weapons among the six listed; for example Detoc
		// at 2 and RO88 at 3 give fix = 5, and it is only sent when above 0.
		int fixx = 0;
		
		if( this.Inventory.HasWeaponType(WeaponType.Detoc) ) {
			weapon = this.Inventory.GetWeaponByType(WeaponType.Detoc);
			level = weapon.GetUpgradeLevel();
			fixx += level;
			stats["detoc"] = level;
        }
		
		if( this.Inventory.HasWeaponType(WeaponType.RO88) ) {
			weapon = this.Inventory.GetWeaponByType(WeaponType.RO88);
			level = weapon.GetUpgradeLevel();
			fixx += level;
			stats["minigun"] = level;
		}
		
		if( this.Inventory.HasWeaponType(WeaponType.MPx3) ) {
			weapon = this.Inventory.GetWeaponByType(WeaponType.MPx3);
			level = weapon.GetUpgradeLevel();
			fixx += level;
			stats["mpx3"] = level;
		}
		
		if( this.Inventory.HasWeaponType(WeaponType.Plasma01) ) {
			weapon = this.Inventory.GetWeaponByType(WeaponType.Plasma01);
			level = weapon.GetUpgradeLevel();
			fixx += level;
			stats["plasma"] = level;
        }
		
		if( this.Inventory.HasWeaponType(WeaponType.MK108G) ) {
			weapon = this.Inventory.GetWeaponByType(WeaponType.MK108G);
			level = weapon.GetUpgradeLevel();
			fixx += level;
			stats["mk108"] = level;
        }
		
		if( this.Inventory.HasWeaponType(WeaponType.CoreD) ) {
			weapon = this.Inventory.GetWeaponByType(WeaponType.CoreD);
			level = weapon.GetUpgradeLevel();
			fixx += level;
			stats["cored"] = level;
        }
		
		// Owned gear is reported as a flag value of 1 under its key.
		if( this.HasLaser() )
			stats["com.melrotor.tg.gear.1"] = 1;
		
		if( this.HasRadar() )
			stats["com.melrotor.tg.gear.2"] = 1;
		
		if( this.HasArmor() )
			stats["com.melrotor.tg.gear.3"] = 1;
		
		if( fixx > 0 )
			stats["fix"] = fixx;
		
		MyGame.AchievementManager.UpgradeFromModel(stats);
    }
    
    /// <summary>
    /// Sets the defaults for a fresh profile: a new game Guid, the music permission, 10 of each
    /// scrap, full ammo and health, and the MK108G in both hands.
    /// </summary>
    protected virtual void InitializeNewGame() {
        GameData.GameGuid = Guid.NewGuid();
        // An external background-audio override decides whether music may play; without one, music
        // is allowed.
        if (BootLoader.IsBackgroundAudioOverride) {
            MusicManager.IsPlayingAllowed = BootLoader.BackgroundAudioState;
            if (A.Log)
                UnityEngine.Debug.Log((string.Format("SET MusicManager.IsPlayingAllowed <- BackgroundAudioState={0}", BootLoader.BackgroundAudioState)));
        } else {
            MusicManager.IsPlayingAllowed = true;
            if (A.Log)
                UnityEngine.Debug.Log((string.Format("SET MusicManager.IsPlayingAllowed <- DEFAULT={0}", true)));
        }
				// The control GUI starts hidden on smart TVs and shown everywhere else.
				this.ShowGontrolGUI = (!BootLoader.IsSmartTV? true : false);
        this.CurrentAmmo = this.StartingAmmo;
        this.CurrentHealth = this.StartingHealth;
        this.CurrentSanity = (this.StartingSanity - 10);
					
				ScrapScoring.SetFaceBookLiked(false);
				ScrapScoring.SetMechanical(10);
				ScrapScoring.SetElectrical(10);
				
        // NewSaveGame later reads weaponType from both hands, so the inventory must already hold
        // an MK108G at this point.
        this.leftWeapon = this.Inventory.GetWeaponByType(Melrotor.WeaponType.MK108G);
        this.rightWeapon = this.leftWeapon;
    }

    /// <summary>
    /// Copies the model, the scrap counters, the music flag, the inventory and the global score
    /// table into a SaveData keyed by the game Guid, then stores it through SaveGame.
    /// </summary>
    private void NewSaveGame() {
        // set object values
        var sd = new SaveData(GameData.GameGuid);

        sd.StartingAmmo = this.StartingAmmo;
        sd.StartingHealth = this.StartingHealth;
        sd.StartingSanity = this.StartingSanity;

        sd.CurrentAmmo = this.CurrentAmmo;
        sd.CurrentHealth = this.CurrentHealth;
        sd.CurrentSanity = this.CurrentSanity;

        sd.FaceBookLiked = ScrapScoring.GetFaceBookLiked();
        sd.MechanicalScrap = ScrapScoring.GetMechanical();
        sd.ElectricalScrap = ScrapScoring.GetElectrical();

        sd.BoughtMechScrapAmount = this.GetBoughtMechScrapAmount();
        sd.BoughtElecScrapAmount = this.GetBoughtElecScrapAmount();

        sd.ActiveLevel = this.ActiveLevel;
        sd.Score = this.Score;
        sd.PlayerLevel = this.PlayerLevel;
        sd.DifficultyLevel = this.DifficultyLevel;
        sd.DifficultyLevelReached = this.DifficultyLevelReached;
        sd.GamePassed = this.GamePassed;

        sd.MaxHealth = (int) this.MaxHealth;
        sd.MaxAmmo = (int) this.MaxAmmo;

        sd.ArmorEquipped = this.ArmorEquipped;
        sd.LaserEquipped = this.LaserEquipped;
        sd.RadarEquipped = this.RadarEquipped;
        sd.ScrapeXEquipped = this.ScrapeXEquipped;
        sd.FrameEquipped = this.FrameEquipped;
        sd.StorageEquipped = this.StorageEquipped;

        sd.LeftWeaponType = (int) this.leftWeapon.weaponType;
        sd.RightWeaponType = (int) this.rightWeapon.weaponType;

        sd.PreviousPlayerLevel = this.PreviousPlayerLevel;
        sd.PreviousPlayerLevelText = this.PreviousPlayerLevelText;

        sd.ShowScrapGuide = this.ShowScrapGuide;
        sd.ShowStrafingTutorial = this.ShowStrafingTutorial;
        sd.ShowGontrolGUI = this.ShowGontrolGUI;
        sd.ConsoleControls = this.ConsoleControls;
        sd.MaskValue = this.MaskValue;
        sd.IsMusicEnabled = MusicManager.IsPlayingAllowed;

        for (int i = 0; i < this.StoryLevelReached.Length; i++)
            sd.StoryLevelReached[i] = this.StoryLevelReached[i];

		// copy items in inventory
        int isd = 0;
        // Each item takes one slot: its sub-item type goes into InventoryItemType and a packed
        // level into InventoryItemLevel.
        foreach (Item itm in this.Inventory.GetAll()) {
            var itmType = itm.itemType;
            switch (itmType) {
                case ItemType.Weapon: {
                        sd.InventoryItemType[isd] = (int)Inventory.GetWeaponType(itm.weapon.weaponType);
                        var onemoreweap = itm.weapon.GetAttributes();
                        var level = itm.weapon.upgradeLevel;
                        // Weapon attributes share the level slot: with attributes 1 and level 3
                        // the slot stores (1 << 16) | 3 = 65539; without attributes the plain
                        // level is stored.
                        if (onemoreweap == 0)
                            sd.InventoryItemLevel[isd] = level;
                        else
                            sd.InventoryItemLevel[isd] = (onemoreweap << 16) | level;
                    }
                    break;
                case ItemType.Armor: {
                        sd.InventoryItemType[isd] = (int)Inventory.GetArmorType(itm.armor.armorType);
                        // Armor has no upgrade level, so 0 is stored.
                        sd.InventoryItemLevel[isd] = 0;
                    }
                    break;
                case ItemType.Misc: {
                        sd.InventoryItemType[isd] = (int)Inventory.GetMiscType(itm.misc.miscType);
                        sd.InventoryItemLevel[isd] = itm.misc.upgradeLevel;
                    }
                    break;
            }
            isd++;
        }
        // Unused slots up to index 11 are marked -1, which NewLoadGame treats as empty and skips.
        for (;isd < 12; isd++) {
            sd.InventoryItemType[isd] = -1;
            sd.InventoryItemLevel[isd] = 0;
        }

        // copy scores table
        for (int i = 0; i < GameData.INSTANCE.scores.Length; i++)
            sd.Scores[i] = GameData.INSTANCE.scores[i];
        
        // save
        SaveGame.Save(sd);
    }

    /// <summary>
    /// Reverses NewSaveGame field by field; the values it does not save, such as the scrap-found
    /// amounts and the music state, are derived again here.
    /// </summary>
    private void NewLoadGame() {
        var _self = this;

        var sd = SaveGame.Load();
        // A failed load leaves the save untouched and starts a default game in memory instead.
        if (!sd.LoadedSuccessfully) {
            if (A.Log)
                UnityEngine.Debug.LogWarning(("SaveGame not loaded, initializing default game model!"));
            this.InitializeNewGame();
            return;
        }

        GameData.GameGuid = sd.GetGuid();
        this.StartingAmmo = sd.StartingAmmo;
        this.StartingHealth = sd.StartingHealth;
        this.StartingSanity = sd.StartingSanity;
        this.CurrentAmmo = sd.CurrentAmmo;
        this.CurrentHealth = sd.CurrentHealth;
        this.CurrentSanity = sd.CurrentSanity;

        ScrapScoring.SetFaceBookLiked(sd.FaceBookLiked);
        ScrapScoring.SetMechanical(sd.MechanicalScrap);
        ScrapScoring.SetElectrical(sd.ElectricalScrap);
        // The dirty flag is cleared right after the scrap counters are restored from the save.
        SaveGame.UnsetDirty();

        this.SetBoughtMechScrapAmount(sd.BoughtMechScrapAmount);
        this.SetBoughtElecScrapAmount(sd.BoughtElecScrapAmount);

        this.ActiveLevel = sd.ActiveLevel;
        this.Score = sd.Score;
        this.PlayerLevel = sd.PlayerLevel;
        this.DifficultyLevel = sd.DifficultyLevel;
        this.DifficultyLevelReached = sd.DifficultyLevelReached;
        this.GamePassed = sd.GamePassed;

        this.MaxHealth = sd.MaxHealth;
        this.MaxAmmo = sd.MaxAmmo;

        this.ArmorEquipped = sd.ArmorEquipped;
        this.LaserEquipped = sd.LaserEquipped;
        this.RadarEquipped = sd.RadarEquipped;
        this.ScrapeXEquipped = sd.ScrapeXEquipped;
        this.FrameEquipped = sd.FrameEquipped;
        this.StorageEquipped = sd.StorageEquipped;

        this.PreviousPlayerLevel = sd.PreviousPlayerLevel;
        this.PreviousPlayerLevelText = sd.PreviousPlayerLevelText;

        this.ShowScrapGuide = sd.ShowScrapGuide;
        this.ShowStrafingTutorial = sd.ShowStrafingTutorial;
        this.ShowGontrolGUI = sd.ShowGontrolGUI;
        this.ConsoleControls = sd.ConsoleControls;
        this.MaskValue = sd.MaskValue;

        // The scrap-found amounts are not stored, so they are looked up from the difficulty
        // tables; DifficultyLevel from the save must therefore be at least 1.
        this.ElectricalScrapFoundAmount =
            EVDEFEN.GameConstants.ElectricalScrapFoundAmountTable[(this.DifficultyLevel - 1)];
        this.MechanicalScrapFoundAmount =
            EVDEFEN.GameConstants.MechanicalScrapFoundAmountTable[(this.DifficultyLevel - 1)];

        // An active background-audio override takes precedence over the saved music setting.
        MusicManager.IsPlayingAllowed = _self.GetMusicState(sd.IsMusicEnabled);

        int i;
        for (i = 0; i < this.StoryLevelReached.Length; i++)
            this.StoryLevelReached[i] = sd.StoryLevelReached[i];

        for (i = 0; i < sd.InventoryItemType.Length; i++) {
            if (sd.InventoryItemType[i] != -1) {
                int level = sd.InventoryItemLevel[i];
                int onemoreweap;
                // Unpacks the slot written by NewSaveGame: 65539 gives attributes (65539 >> 16) &
                // 0xff = 1 and level 65539 & 0xff = 3; a slot of 0 gives level 0 and no
                // attributes.
                if (level > 0) {
                    onemoreweap = (level >> 16) & 0xff;
                    level &= 0xff;
                } else {
                    onemoreweap = 0;
                }
                Item item = Inventory.InstantiateItem((SubItemType)sd.InventoryItemType[i], level);
                this.Inventory.AddItemToInventory(item, onemoreweap);
            }
        }

        // Hands are re-resolved by weapon type against the rebuilt inventory; a type that is no
        // longer owned falls back to the MK108G.
        this.leftWeapon =
            this.Inventory.GetWeaponByType((WeaponType) sd.LeftWeaponType);
        this.rightWeapon =
            this.Inventory.GetWeaponByType((WeaponType) sd.RightWeaponType);

        if (leftWeapon == null)
            this.leftWeapon =
                this.Inventory.GetWeaponByType(Melrotor.WeaponType.MK108G);
        if (rightWeapon == null)
            this.rightWeapon =
                this.Inventory.GetWeaponByType(Melrotor.WeaponType.MK108G);

        // copy scores table
        for (i = 0; i < GameData.INSTANCE.scores.Length; i++)
            GameData.INSTANCE.scores[i] = sd.Scores[i];
    }
    
    /// <summary>
    /// Returns the external override state when one is set, otherwise the saved state, and logs
    /// both inputs.
    /// </summary>
    private bool GetMusicState(bool savedState) {
        bool retValue;
        if (BootLoader.IsBackgroundAudioOverride)
            retValue = BootLoader.BackgroundAudioState;
        else
            retValue = savedState;
        if (A.Log)
            UnityEngine.Debug.Log((string.Format("GetMusicState ext={0} saved={1} : result={2}", BootLoader.BackgroundAudioState, savedState, retValue)));
        return retValue;
    }
    
    /// <summary>
    /// Migrates an old JSON model: it takes scrap from the old PlayerPrefs file, copies the
    /// progress fields, recomputes levels and maxima, clones the items, re-resolves the hands and
    /// then deletes the old files.
    /// </summary>
    private void UpdateGameModelFrom205(GameModel oldGameModel) {
        if (A.Log)
            UnityEngine.Debug.LogWarning(("UPGRADE form old 2.0.5 GameModel"));

        // A missing key reads as -1, and any value below 10 is raised to 10, so the migrated
        // player keeps at least the new-game scrap.
        int mech = PreviewLabs.PlayerPrefs.GetInt("mechanicalScrap", -1);
        if (mech < 10)
            mech = 10;
        int elec = PreviewLabs.PlayerPrefs.GetInt("electricalScrap", -1);
        if (elec < 10)
            elec = 10;
        bool FaceBookLiked = PreviewLabs.PlayerPrefs.GetBool("FaceBookLiked", false);

        ScrapScoring.SetFaceBookLiked(FaceBookLiked);
        ScrapScoring.SetMechanical(mech);
        ScrapScoring.SetElectrical(elec);

        SaveGame.UnsetDirty();

        this.ActiveLevel = oldGameModel.ActiveLevel;
        this.Score = oldGameModel.Score;
        this.PlayerLevel = oldGameModel.PlayerLevel;
        this.DifficultyLevel = oldGameModel.DifficultyLevel;
        this.DifficultyLevelReached = oldGameModel.DifficultyLevelReached;
        this.GamePassed = oldGameModel.GamePassed;

        this.MaxHealth = oldGameModel.MaxHealth;
        this.MaxAmmo = oldGameModel.MaxAmmo;

        this.ArmorEquipped = oldGameModel.ArmorEquipped;
        this.LaserEquipped = oldGameModel.LaserEquipped;
        this.RadarEquipped = oldGameModel.RadarEquipped;
        this.ScrapeXEquipped = oldGameModel.ScrapeXEquipped;
        this.FrameEquipped = oldGameModel.FrameEquipped;
        this.StorageEquipped = oldGameModel.StorageEquipped;

        this.PreviousPlayerLevel = oldGameModel.PreviousPlayerLevel;
        this.PreviousPlayerLevelText = oldGameModel.PreviousPlayerLevelText;

        this.ShowScrapGuide = oldGameModel.ShowScrapGuide;
        // Both tutorial and control-GUI flags are switched on rather than copied from the old
        // model.
        this.ShowStrafingTutorial = true;
        this.ShowGontrolGUI = true;
				
				this.ElectricalScrapFoundAmount = EVDEFEN.GameConstants.ElectricalScrapFoundAmountTable[(this.DifficultyLevel - 1)];
				this.MechanicalScrapFoundAmount = EVDEFEN.GameConstants.MechanicalScrapFoundAmountTable[(this.DifficultyLevel - 1)];
				
				int i;
				for (i=0; (i < this.StoryLevelReached.Length); i=(i + 1)) {
						this.StoryLevelReached[i] = oldGameModel.StoryLevelReached[i];
				}
			
        // Level and maxima are computed before the inventory copy, and starting plus current ammo
        // and health are set to the boosted maxima.
        this.CalculatePlayerLevel();
        this.StartingAmmo = this.GetMaxAmmoInt();
        this.StartingHealth = this.GetMaxHealthInt();
        this.CurrentAmmo = this.StartingAmmo;
        this.CurrentHealth = this.StartingHealth;
		
        // Items are cloned so that this inventory does not share objects with the discarded old
        // model; attributes are passed as 0.
        foreach (Item itm in oldGameModel.Inventory.GetAll()) {
						var clone = Inventory.CloneItem(itm);
            this.Inventory.AddItemToInventory(clone, 0);
        }
				
        if (A.Log)
            UnityEngine.Debug.Log(("old leftWeapon:" + oldGameModel.leftWeapon));
        if (A.Log)
            UnityEngine.Debug.Log(("old rightWeapon:" + oldGameModel.rightWeapon));
        // The old model must have both hand weapons set, since their weaponType is read here
        // before the MK108G fallback.
        this.leftWeapon =
                this.Inventory.GetWeaponByType(oldGameModel.leftWeapon.weaponType);
        this.rightWeapon =
                this.Inventory.GetWeaponByType(oldGameModel.rightWeapon.weaponType);

        if (leftWeapon == null)
            this.leftWeapon =
                this.Inventory.GetWeaponByType(Melrotor.WeaponType.MK108G);
        if (rightWeapon == null)
            this.rightWeapon =
                this.Inventory.GetWeaponByType(Melrotor.WeaponType.MK108G);

        if (A.Log)
            UnityEngine.Debug.Log(("new leftWeapon:" + this.leftWeapon));
        if (A.Log)
            UnityEngine.Debug.Log(("new rightWeapon:" + this.rightWeapon));

        // Reports the migration to PlayerTracker.
        PlayerTracker.GameUpgraded("2.0.5", 15010801.ToString());

        var fileGameModel = BootLoader.GameModelFileName;
        if (A.Log)
            UnityEngine.Debug.Log(("Delete:" + fileGameModel));
        // The old model file is deleted, while the inventory and prefs files are deleted only if
        // they exist.
        File.Delete(fileGameModel);

        var fileInventory = BootLoader.InventoryFileName;
        if (File.Exists(fileInventory)) {
            if (A.Log)
                UnityEngine.Debug.Log(("Delete:" + fileInventory));
            File.Delete(fileInventory);
        }

        var filePrefs = PreviewLabs.PlayerPrefs.fileName;
        if (File.Exists(filePrefs)) {
            if (A.Log)
                UnityEngine.Debug.Log(("Delete:" + filePrefs));
            File.Delete(filePrefs);
        }
    }
    
    /// <summary>
    /// Refills ammo and health to their starting values; sanity carries over unchanged from the
    /// previous level.
    /// </summary>
    public virtual void StartLevel() {
        this.CurrentAmmo = this.StartingAmmo;
        this.CurrentHealth = this.StartingHealth;
        if (A.Log)
            UnityEngine.Debug.LogWarning((
            "@@@ StartLevel : Level " + ActiveLevel + " Health " + CurrentHealth + " Ammo " + CurrentAmmo + " Sanity " + CurrentSanity
                +" timeScale " + UnityEngine.Time.timeScale + " @ " + UnityEngine.Time.time));
    }
    
    public virtual void StartLevelChallenge() {
        this.StartLevel();
    }
    
    public virtual void GameOver() {
        PlayerTracker.LevelGameOver();
    }
    
    /// <summary>
    /// Recomputes starting ammo and health from the boosted maxima, refills both and marks the save
    /// dirty so the progress gets written.
    /// </summary>
    public virtual void LevelCompleted() {
        this.StartingAmmo = this.GetMaxAmmoInt();
        this.StartingHealth = this.GetMaxHealthInt();
        this.CurrentAmmo = this.StartingAmmo;
        this.CurrentHealth = this.StartingHealth;
        SaveGame.SetDirty();
        if (A.Log)
            UnityEngine.Debug.LogWarning(("@@@ LevelCompleted : Level " + ActiveLevel + " Health " + CurrentHealth + " Ammo " + CurrentAmmo + " Sanity " + CurrentSanity
                +" timeScale " + UnityEngine.Time.timeScale + " @ " + UnityEngine.Time.time));
        PlayerTracker.LevelCompleted();
    }

    /// <summary>
    /// Example: game-overs on level 3, then level 3, then level 4 log the counts #1, #2 and #1.
    /// </summary>
    public virtual void GameOverHook(int level, string levelName, UnityEngine.Vector3 position) {
        if (gameOverLevel != level) {
            gameOverLevel = level;
            gameOverCount = 1;
        } else {
            gameOverCount++;
        }
        if (A.Log)
            UnityEngine.Debug.Log((string.Format("Game over at {0}:{1}:{2} #{3}", level, levelName, position, gameOverCount)));
    }

    public virtual void LevelUpHook(int level, string levelName, UnityEngine.Vector3 position, int newLevel) {
        if (A.Log)
            UnityEngine.Debug.Log((string.Format("Player level up at {0}:{1}:{2}, new level {3}", level, levelName, position, newLevel)));

        PlayerTracker.PlayerLevelReached(newLevel);
    }
    
    public virtual void SetStrafingTutorial(bool showTutorial) {
        this.ShowStrafingTutorial = showTutorial;
    }
    
    public virtual int GetMaskValue() {
        return this.MaskValue;
    }
    
    public virtual void SetMaskValue(int newValue) {
        this.MaskValue = newValue;
    }
    
    /// <summary>
    /// Clamps health to 0..boosted max; with MaxHealth 100 and FrameBoost 1.5 the cap is 150, so
    /// 140 + 20 ends at 150 and 10 - 30 ends at 0.
    /// </summary>
    public virtual int AddjustCurrentHealth(int adj) {
        this.CurrentHealth += adj;
        if (this.CurrentHealth < 0)
            this.CurrentHealth = 0;
        else if (this.CurrentHealth > this.GetMaxHealth())
            this.CurrentHealth = this.GetMaxHealthInt();
        return this.CurrentHealth;
    }
    
    public virtual int GetHealth() {
        return this.CurrentHealth;
    }
    
    public virtual void AddHealth(int newValue) {
        this.AddjustCurrentHealth(newValue);
    }
    
    /// <summary>
    /// Example: a base of 100 with an upgraded Frame equipped gives 150.
    /// </summary>
    public virtual float GetMaxHealth() {
        return (this.MaxHealth * this.GetFrameBoost());
    }
    
    public virtual int GetMaxHealthInt() {
        return ((int)(((float)(this.GetMaxHealth()))));
    }
    
    /// <summary>
    /// Example: a base of 120 with an upgraded Storage equipped gives 180.
    /// </summary>
    public virtual float GetMaxAmmo() {
        return (this.MaxAmmo * this.GetStorageBoost());
    }
    
    public virtual int GetMaxAmmoInt() {
        return ((int)(((float)(this.GetMaxAmmo()))));
    }
    
    public virtual int GetSanity() {
        return this.CurrentSanity;
    }
    
    public virtual void AddSanity(int sanityToAdd) {
        this.SetSanity((this.CurrentSanity + sanityToAdd));
    }
    
    /// <summary>
    /// Clamps to 0..100 and pushes the result to the HUD when one is attached; AddSanity goes
    /// through here as well.
    /// </summary>
    public virtual void SetSanity(int sanityToSet) {
        float oldStartingSanity = 100f;
        this.CurrentSanity = sanityToSet;
        if (this.CurrentSanity < 0)
            this.CurrentSanity = 0;
        else if (this.CurrentSanity > 100f)
            this.CurrentSanity = ((int)(((float)(oldStartingSanity))));
        if (GameModel.inGameNGUI != null)
            inGameNGUI.UpdateSanity(this.CurrentSanity);
    }
    
    /// <summary>
    /// The multiplier is stored for the damage getters and also applied to player movement.
    /// </summary>
    public virtual void SetAIBoostMultiplier(float multiplier) {
        this.AIBoostMultiplier = multiplier;
				PlayerRelativeControl.SetSpeedBoostMultiplier(multiplier);
    }
    
    public virtual float GetAIBoostMultiplier() {
        return this.AIBoostMultiplier;
    }

    /// <summary>
    /// Walks down from MAX_LEVEL until the score meets that level's threshold, and returns 0 if
    /// none above 0 is met; with thresholds of, say, 0, 100 and 250, a score of 180 gives level 1.
    /// </summary>
    private int GetLevelFromScore(int score) {
        int level = GameModel.MAX_LEVEL;
        while (level > 0 && score < EVDEFEN.GameConstants.LevelUpScores[level])
            level--;
        if (A.Log)
            UnityEngine.Debug.Log(("GetLevelFromScore : score=" + score + "  level=" + level));
        return level;
    }

    /// <summary>
    /// Adds to the score, capped at MAX_SCORE, while the leaderboard is incremented by the full
    /// amount even when the cap applies.
    /// </summary>
    public virtual void AddScore(int ScoreToAdd) {
        var _self = this;

        if (A.Log)
            UnityEngine.Debug.Log(("PlayerLevel=" + PlayerLevel + " : AddScore " + ScoreToAdd + " to " + Score + " = " + (Score + ScoreToAdd)));
			
        this.Score += ScoreToAdd;

        if (this.Score > GameModel.MAX_SCORE)
            this.Score = GameModel.MAX_SCORE;

        EVDEFEN.MyGame.Leaderboard.LeaderboardInc(ScoreValueType.PlayerScore, ScoreToAdd);

        // Recalculation runs only below MAX_LEVEL and only when the level derived from the score
        // differs; CalculatePlayerLevel never lowers PlayerLevel, so on the downward branch only
        // the speeds and maxima are reapplied.
        if (PlayerLevel < MAX_LEVEL) {
            int newLevel = PlayerLevel;
            int score = _self.GetLevelFromScore(Score);
            if (score > newLevel) {
                if (A.Log)
                    UnityEngine.Debug.Log(("PlayerLevel CHANGING UP from " + newLevel + " to " + score));
                _self.CalculatePlayerLevel();
            } else if (score < newLevel) {
                if (A.Log)
                    UnityEngine.Debug.Log(("PlayerLevel CHANGING DOWN from " + newLevel + " to " + score));
                _self.CalculatePlayerLevel();
            }
        }

        if (GameModel.inGameNGUI != null)
            inGameNGUI.UpdatePlayerLevelToExpBar();
    }
    
    public virtual int GetScore() {
        return this.Score;
    }
    
    /// <summary>
    /// Raises PlayerLevel to the level earned by the score, flags the level-up for GameData and the
    /// achievements, applies that level's speed, ammo and health, grants scrap for each level
    /// gained and unlocks gear.
    /// </summary>
    public virtual int CalculatePlayerLevel() {
        var _self = this;

        int score = _self.GetLevelFromScore(Score);
        int oldLevel = PlayerLevel;
		
        if (PlayerLevel < score) {
            PreviousPlayerLevel = PlayerLevel;
            PlayerLevel = score;
            GameData.INSTANCE.IsLevelUp = true;
            MyGame.AchievementManager.AchievementValueSet("hero", PlayerLevel);
        }
        
        // Speed is 40 scaled by a percentage bonus: with a SpeedLvl entry of 10 both speeds become
        // 40 * 110 / 100 = 44.
        PlayerRelativeControl.SetForwardSpeed(((40f * (EVDEFEN.GameConstants.SpeedLvl[PlayerLevel] + 100)) / 100));
        PlayerRelativeControl.SetBackwardSpeed(((40f * (EVDEFEN.GameConstants.SpeedLvl[PlayerLevel] + 100)) / 100));

        // The base maxima only ever rise: with an AmmoLvl entry of 20 an ammo max of 100 becomes
        // 120, while a lower table value leaves it as it is.
        int maxAmmo = ((int)(100f + EVDEFEN.GameConstants.AmmoLvl[PlayerLevel]));
        if (MaxAmmo < maxAmmo) {
            this.MaxAmmo = maxAmmo;
            this.StartingAmmo = maxAmmo;
        }

        int maxHealth = ((int)(100f + EVDEFEN.GameConstants.HealthLvl[PlayerLevel]));
        if (this.MaxHealth < maxHealth) {
            this.MaxHealth = maxHealth;
            this.StartingHealth = maxHealth;
        }

        // PlayerLevel has already been raised to score above, so this loop starts at the level
        // held before this call and grants scrap for each level gained.
        for (int i = oldLevel; i < score; i++) {
            ScrapScoring.AddMechanical(3);
            ScrapScoring.AddElectrical(3);
        }

        // Gear unlocks at player levels 1, 3 and 5 (ScrapeX, Storage, Frame); each happens once,
        // because ownership is checked, and it raises the pending flag and clears the seen marker
        // for that level.
        if (PlayerLevel >= 1 && !HasScrapeX()) {
            AddScrapeX();
            GameData.INSTANCE.IsLevelUpUnlockPending = true;
            GameData.INSTANCE.IsLevelUpUnlockSeen[1] = false;
            if (A.Log)
                UnityEngine.Debug.Log(("GameData.INSTANCE.IsLevelUpUnlockSeen[1]=false"));
        }

		if (PlayerLevel >= 3 && !HasStorage()) {
			AddStorage();
			 GameData.INSTANCE.IsLevelUpUnlockPending = true;
			 GameData.INSTANCE.IsLevelUpUnlockSeen[3] = false;
			 if (A.Log)
			     UnityEngine.Debug.Log(("GameData.INSTANCE.IsLevelUpUnlockSeen[3]=false"));
		}

		if (PlayerLevel >= 5 && !HasFrame()) {
		    AddFrame();
		    GameData.INSTANCE.IsLevelUpUnlockPending = true;
		    GameData.INSTANCE.IsLevelUpUnlockSeen[5] = false;
		    if (A.Log)
		        UnityEngine.Debug.Log(("GameData.INSTANCE.IsLevelUpUnlockSeen[5]=false"));
		}

        // Starting values are set last so that they include the current equipment boosts.
        this.StartingAmmo = this.GetMaxAmmoInt();
        this.StartingHealth = this.GetMaxHealthInt();
				
        if (GameModel.inGameNGUI != null)
            inGameNGUI.UpdatePlayerLevelToExpBar();
        if (A.Log)
            UnityEngine.Debug.Log(("CalculatePlayerLevel from Score " + Score + ": PreviousPlayerLevel " + PreviousPlayerLevel + ", PlayerLevel " + PlayerLevel + ", IsLevelUp " + GameData.INSTANCE.IsLevelUp));

        return PlayerLevel;
    }
    
    public virtual bool IsGamePassed() {
        return this.GamePassed;
    }
    
    /// <summary>
    /// Truncated after the boost: a table value of 3 with an upgraded ScrapeX equipped gives 6.
    /// </summary>
    public virtual int GetMechanicalScrapFoundAmount() {
        return ((int)((this.MechanicalScrapFoundAmount * this.GetScrapeXBoost())));
    }
    
    public virtual int GetElectricalScrapFoundAmount() {
        return ((int)((this.ElectricalScrapFoundAmount * this.GetScrapeXBoost())));
    }
    
    public virtual int GetActiveLevel() {
        return this.ActiveLevel;
    }
    
    /// <summary>
    /// Story advances only when the level just played is the furthest unlocked one: with entry 2
    /// and ActiveLevel 1 both become 3 and 2, while replaying level 1 with entry 4 changes nothing;
    /// once the entry reaches 7, finishing level 6 moves the difficulty up and restarts at level 1.
    /// </summary>
    public virtual void IncreaseStoryLevelReached() {
			if (this.StoryLevelReached[(this.DifficultyLevel - 1)] < 7){
				if (this.StoryLevelReached[(this.DifficultyLevel - 1)] == (this.ActiveLevel + 1)) {
					this.StoryLevelReached[(this.DifficultyLevel - 1)]=(this.StoryLevelReached[(this.DifficultyLevel - 1)] + 1);
					this.ActiveLevel++;
				}
        } else {
            this.StoryLevelReached[(this.DifficultyLevel - 1)] = 7;
			
            if (this.ActiveLevel == 6) {
                // On the highest unlocked difficulty the next one is unlocked, which also moves
                // DifficultyLevel up; otherwise the player steps up to an already unlocked
                // difficulty.
                if (this.DifficultyLevel == this.DifficultyLevelReached)
                    this.IncreaseDifficultyLevelReached();
                else
                    this.IncreaseDifficultyLevel();

                this.ActiveLevel = 1;
            } else {
                this.ActiveLevel++;
            }
        }
    }
    
    /// <summary>
    /// Only raises the entry for the current difficulty; reaching level 6 on the highest unlocked
    /// difficulty also unlocks the next one.
    /// </summary>
    public virtual void SetStoryLevelReached(int newLevel) {
        if (this.StoryLevelReached[(this.DifficultyLevel - 1)] < newLevel)
            this.StoryLevelReached[(this.DifficultyLevel - 1)] = newLevel;

        if (this.ActiveLevel == 6 && this.DifficultyLevel == this.DifficultyLevelReached)
            this.IncreaseDifficultyLevelReached();
    }
    
    public virtual int GetStoryLevelReached() {
        return this.StoryLevelReached[(this.DifficultyLevel - 1)];
    }
    
    public virtual int GetPlayerLevel() {
        return this.PlayerLevel;
    }
    
    /// <summary>
    /// The reached value is raised before IncreaseDifficultyLevel runs, because that method only
    /// moves below the reached level; at 6 nothing is unlocked and GamePassed is set instead.
    /// </summary>
    public virtual void IncreaseDifficultyLevelReached() {
        if (this.DifficultyLevelReached < 6) {
		            this.SetDifficultyLevelReached((this.DifficultyLevelReached + 1));
					this.IncreaseDifficultyLevel();
            MyGame.AchievementManager.AchievementValueSet("difficulty", DifficultyLevel);
			PlayerTracker.DifficultyLevelReached(DifficultyLevelReached);
        } else {
            this.GamePassed = true;
        }
    }
    
    public virtual void SetDifficultyLevelReached(int difficultyReached) {
        this.DifficultyLevelReached = difficultyReached;
    }
    
    public virtual int GetDifficultyLevelReached() {
        return this.DifficultyLevelReached;
    }
    
    public virtual int GetDifficultyLevel() {
        return this.DifficultyLevel;
    }
    
    /// <summary>
    /// Moves up one difficulty only while it stays at or below both 6 and the highest reached, and
    /// refreshes the scrap-found amounts to match.
    /// </summary>
    public virtual void IncreaseDifficultyLevel() {
				if (this.DifficultyLevel < 6 && this.DifficultyLevel < this.DifficultyLevelReached) {

				    this.DifficultyLevel++;
						this.ElectricalScrapFoundAmount = EVDEFEN.GameConstants.ElectricalScrapFoundAmountTable[this.DifficultyLevel - 1];
						this.MechanicalScrapFoundAmount = EVDEFEN.GameConstants.MechanicalScrapFoundAmountTable[this.DifficultyLevel - 1];
				}
    }
    
    /// <summary>
    /// Has no lower bound, so callers must keep DifficultyLevel above 1, since the result indexes
    /// the tables at DifficultyLevel - 1.
    /// </summary>
    public virtual void DecreaseDifficultyLevel() {
        this.DifficultyLevel -= 1;
			  this.ElectricalScrapFoundAmount = EVDEFEN.GameConstants.ElectricalScrapFoundAmountTable[this.DifficultyLevel - 1];
			  this.MechanicalScrapFoundAmount = EVDEFEN.GameConstants.MechanicalScrapFoundAmountTable[this.DifficultyLevel - 1];
    }
    
    /// <summary>
    /// The requested difficulty is clamped to DifficultyLevelReached, and the save is marked dirty
    /// so that the choice is persisted.
    /// </summary>
    public virtual void SetDifficultyLevel(int newDifficultyLevel) {
        if (newDifficultyLevel <= this.DifficultyLevelReached)
            this.DifficultyLevel = newDifficultyLevel;
        else
            this.DifficultyLevel = this.DifficultyLevelReached;
        // newDifficultyLevel must be at least 1, because only the upper bound is clamped before
        // the tables are indexed.
        this.ElectricalScrapFoundAmount = EVDEFEN.GameConstants.ElectricalScrapFoundAmountTable[this.DifficultyLevel - 1];
			  this.MechanicalScrapFoundAmount = EVDEFEN.GameConstants.MechanicalScrapFoundAmountTable[this.DifficultyLevel - 1];
        SaveGame.SetDirty();
    }
    
    /// <summary>
    /// Converts the static energy-cannon text flag into 1 or 0.
    /// </summary>
    public virtual int IsUsingEnergyCanon() {
        return ((!AmmoAmountCounting.energyCanonText) ? 0 : 1);
    }
    
    public virtual Inventory GetInventory() {
        return this.Inventory;
    }
    
    /// <summary>
    /// A new gun always starts at upgrade level 0 with no attributes.
    /// </summary>
    public virtual void AddGun(Melrotor.WeaponType weaponType) {
        SubItemType subItemType = (Inventory.GetWeaponType(weaponType));
        Item newItem = Inventory.InstantiateItem(subItemType, 0);
        this.Inventory.AddItemToInventory(newItem, 0);
    }
    
    public virtual int GetRightGun() {
        return ((int) this.rightWeapon.weaponType);
    }
    
    public virtual int GetLeftGun() {
        return ((int) this.leftWeapon.weaponType);
    }
    
    public virtual WeaponBase GetRightWeapon() {
        return this.rightWeapon;
    }
    
    public virtual WeaponBase GetLeftWeapon() {
        return this.leftWeapon;
    }
    
    /// <summary>
    /// True when either hand holds a weapon of the given type.
    /// </summary>
    public virtual bool IsWeaponEquipped(Melrotor.WeaponType weaponType) {
			Boolean result = weaponType == this.rightWeapon.weaponType;
			if (!result) {
				result = weaponType == this.leftWeapon.weaponType;
			}
			return result;
		}
    
    /// <summary>
    /// An unowned type puts the MK108G in the left hand instead; if both hands end up with the same
    /// single-wield weapon, the right hand falls back to the MK108G.
    /// </summary>
    public virtual void SetLeftGun(Melrotor.WeaponType weaponType) {
        WeaponBase weapon = (this.Inventory.GetWeaponByType(weaponType));
        if (A.Log)
            UnityEngine.Debug.Log((string.Format("SetLeftGun {0}, inventory has {1}", weaponType, weapon)));
        if (weapon == null) {
            this.leftWeapon = this.Inventory.GetWeaponByType(Melrotor.WeaponType.MK108G);
            return;
        }

		this.leftWeapon = weapon;
		
		if (this.rightWeapon.weaponType == this.leftWeapon.weaponType) {
			if (weapon.isSingleWield) {
				this.rightWeapon = this.Inventory.GetWeaponByType(Melrotor.WeaponType.MK108G);
			}
		}
    }
    
    /// <summary>
    /// Mirrors SetLeftGun: an unowned type gives the MK108G, and a single-wield weapon already in
    /// the left hand moves that hand back to the MK108G.
    /// </summary>
    public virtual void SetRightGun(Melrotor.WeaponType weaponType) {
        WeaponBase weapon = (this.Inventory.GetWeaponByType(weaponType));
        if (A.Log)
            UnityEngine.Debug.Log((string.Format("SetRightGun {0}, inventory has {1}", weaponType, weapon)));
        if (weapon == null) {
            this.rightWeapon =
            this.Inventory.GetWeaponByType(Melrotor.WeaponType.MK108G);
            return;
        }

		this.rightWeapon = weapon;

		if (this.leftWeapon.weaponType == this.rightWeapon.weaponType) {
			if (weapon.isSingleWield) {
				this.leftWeapon = this.Inventory.GetWeaponByType(Melrotor.WeaponType.MK108G);
			}
		}
    }
    
    /// <summary>
    /// The sum is truncated toward zero, e.g. 10 + 2.7 gives 12, and is not limited to max ammo
    /// here.
    /// </summary>
    public virtual void AddAmmo(float addedAmmoAmount) {
        this.CurrentAmmo = ((int)((this.CurrentAmmo + addedAmmoAmount)));
    }

    public virtual void AddAmmoInt(int addedAmmoAmount) {
        this.CurrentAmmo += addedAmmoAmount;
    }
    
    public virtual void SetAmmo(float newAmmoAmount) {
        this.CurrentAmmo = ((int) newAmmoAmount);
    }
    
    public virtual float GetAmmo() {
        return this.CurrentAmmo;
    }
    
    public virtual int GetAmmoInt() {
        return ((int)(this.GetAmmo()));
    }
    
    public virtual bool HasAmmo() {
        return (this.CurrentAmmo > 0);
    }
    
    /// <summary>
    /// MPx3 shots cost 25 and empty the ammo if less than 25 remains, e.g. 20 becomes 0; other
    /// weapons cost 1 and never go below 0.
    /// </summary>
    public virtual void WeaponFired(Melrotor.WeaponType weaponType) {
        if (weaponType == Melrotor.WeaponType.MPx3) {
            if (this.CurrentAmmo >= 25)
                this.CurrentAmmo -= 25;
            else
                this.CurrentAmmo = 0;
        } else if (this.CurrentAmmo >= 1) {
            this.CurrentAmmo--;
        }
    }
    
    /// <summary>
    /// Damage is 0 when the weapon is not owned; otherwise its damage is scaled by
    /// AIBoostMultiplier, as in the two getters after it.
    /// </summary>
    public virtual float GetBulletDamage() {
        return ((!Inventory.HasWeaponType(Melrotor.WeaponType.MK108G)) ? 0 : (this.Inventory.GetWeaponByType(Melrotor.WeaponType.MK108G).damage * this.AIBoostMultiplier));
    }
    
    public virtual float GetMiniGunBulletDamage() {
        return ((!Inventory.HasWeaponType(Melrotor.WeaponType.RO88)) ? 0 : (this.Inventory.GetWeaponByType(Melrotor.WeaponType.RO88).damage * AIBoostMultiplier));
    }
    
    public virtual float GetStickyBulletDamage() {
        return ((!Inventory.HasWeaponType(Melrotor.WeaponType.Detoc)) ? 0 : (this.Inventory.GetWeaponByType(Melrotor.WeaponType.Detoc).damage * this.AIBoostMultiplier));
    }
    
    /// <summary>
    /// Fixed base damage of 40, scaled by the boost; a multiplier of 1.5 gives 60.
    /// </summary>
    public virtual float GetHealthBulletDamage() {
        return (40 * this.AIBoostMultiplier);
    }
    
    /// <summary>
    /// The Add methods for gear put a fresh item into the inventory without equipping it; equipping
    /// is a separate flag.
    /// </summary>
    public virtual void AddArmor() {
        ArmorBase armor = new Armor();
        Item newArmor = new Item(armor);
        this.Inventory.AddItemToInventory(newArmor, 0);
    }
    
    public virtual bool HasArmor() {
        return this.Inventory.HasArmorType(ArmorType.Plate);
    }
    
    public virtual void EquipArmor(bool val) {
        this.ArmorEquipped = val;
    }
    
    public virtual bool HasArmorEquipped() {
        return this.ArmorEquipped;
    }
    
    public virtual void AddLaser() {
        MiscBase laser = new Laser();
        Item newLaser = new Item(laser);
        this.Inventory.AddItemToInventory(newLaser, 0);
    }
    
    public virtual bool HasLaser() {
        return this.Inventory.HasMiscType(MiscType.Laser);
    }
    
    public virtual void EquipLaser(bool val) {
        this.LaserEquipped = val;
    }
    
    public virtual bool HasLaserEquipped() {
        return this.LaserEquipped;
    }
    
    public virtual void AddRadar() {
        MiscBase laser = new Radar();
        Item newLaser = new Item(laser);
        this.Inventory.AddItemToInventory(newLaser, 0);
    }
    
    public virtual bool HasRadar() {
        return this.Inventory.HasMiscType(MiscType.Radar);
    }
    
    public virtual void EquipRadar(bool val) {
        this.RadarEquipped = val;
    }
    
    public virtual bool HasRadarEquipped() {
        return this.RadarEquipped;
    }
    
    public virtual void AddScrapeX() {
        MiscBase laser = new ScrapeX();
        Item newLaser = new Item(laser);
        this.Inventory.AddItemToInventory(newLaser, 0);
    }
    
    public virtual bool HasScrapeX() {
        return this.Inventory.HasMiscType(MiscType.ScrapeX);
    }
    
    /// <summary>
    /// Equipping requires a ScrapeX item in the inventory; only upgrade level 1 doubles scrap
    /// found, and every other case leaves the boost at 1.
    /// </summary>
    public virtual void EquipScrapeX(bool val) {
        this.ScrapeXEquipped = val;
        if (ScrapeXEquipped) {
            MiscBase scrapeX = this.Inventory.GetMiscByType(MiscType.ScrapeX);
            this.ScrapeXBoost = ((scrapeX.upgradeLevel == 1) ? 2f : 1f);
        } else {
            this.ScrapeXBoost = 1f;
        }
    }
    
    public virtual bool HasScrapeXEquipped() {
        return this.ScrapeXEquipped;
    }
    
    public virtual float GetScrapeXBoost() {
        return this.ScrapeXBoost;
    }
    
    public virtual void AddFrame() {
        MiscBase laser = new Frame();
        Item newLaser = new Item(laser);
        this.Inventory.AddItemToInventory(newLaser, 0);
    }
    
    public virtual bool HasFrame() {
        return this.Inventory.HasMiscType(MiscType.Frame);
    }
    
    /// <summary>
    /// Requires a Frame item when equipping; upgrade level 1 gives the 1.5 health multiplier used
    /// by GetMaxHealth.
    /// </summary>
    public virtual void EquipFrame(bool val) {
        this.FrameEquipped = val;
        if (FrameEquipped) {
            MiscBase laser = this.Inventory.GetMiscByType(MiscType.Frame);
            this.FrameBoost = ((laser.upgradeLevel == 1) ? 1.5f : 1f);
        } else {
            this.FrameBoost = 1f;
        }
    }
    
    public virtual bool HasFrameEquipped() {
        return this.FrameEquipped;
    }
    
    public virtual float GetFrameBoost() {
        return this.FrameBoost;
    }
    
    public virtual void AddStorage() {
        MiscBase laser = new Storage();
        Item newLaser = new Item(laser);
        this.Inventory.AddItemToInventory(newLaser, 0);
    }
    
    public virtual bool HasStorage() {
        return this.Inventory.HasMiscType(MiscType.Storage);
    }
    
    /// <summary>
    /// Requires a Storage item when equipping; upgrade level 1 gives the 1.5 ammo multiplier used
    /// by GetMaxAmmo.
    /// </summary>
    public virtual void EquipStorage(bool val) {
        this.StorageEquipped = val;
        if (StorageEquipped) {
            MiscBase laser = this.Inventory.GetMiscByType(MiscType.Storage);
            this.StorageBoost = ((laser.upgradeLevel == 1) ? 1.5f : 1f);
        } else {
            this.StorageBoost = 1f;
        }
    }
    
    public virtual bool HasStorageEquipped() {
        return this.StorageEquipped;
    }
    
    public virtual float GetStorageBoost() {
        return this.StorageBoost;
    }
    
    public virtual int GetBoughtMechScrapAmount() {
        return this.BoughtMechScrapAmount;
    }
    
    public virtual void SetBoughtMechScrapAmount(int newValue) {
        this.BoughtMechScrapAmount=newValue;
    }
    
    public virtual int GetBoughtElecScrapAmount() {
        return this.BoughtElecScrapAmount;
    }
    
    public virtual void SetBoughtElecScrapAmount(int newValue) {
        this.BoughtElecScrapAmount=newValue;
    }
    
    public virtual bool UseConsoleControls() {
        return this.ConsoleControls;
    }
    
    /// <summary>
    /// Acts only on an actual change: it resets the control GUI visibility for the platform and
    /// marks the save dirty.
    /// </summary>
    public virtual void SetConsoleControls() {
        bool valueToSet = true;
        if (this.ConsoleControls != valueToSet) {
						this.ShowGontrolGUI = (!BootLoader.IsSmartTV? true : false);
            this.ConsoleControls = true;
            SaveGame.SetDirty();
        }
    }
    
    public virtual void SetClassicControls() {
        if (this.ConsoleControls) {
						this.ShowGontrolGUI = (!BootLoader.IsSmartTV? true : false); // in smartTV showGUI=false
						this.ConsoleControls = false;
            SaveGame.SetDirty();
        }
    }
    
    public virtual bool UseFpsMode() {
        return this.FpsMode;
    }
    
    /// <summary>
    /// Fps mode is written straight to Unity PlayerPrefs as 1 and is never part of SaveData;
    /// SetNormalMode writes 0.
    /// </summary>
    public virtual void SetFpsMode() {
        bool valueToSet = true;
        if (this.FpsMode != valueToSet) {
            this.FpsMode = true;
            UnityEngine.PlayerPrefs.SetInt("FpsMode", ((System.Convert.ToInt32(this.FpsMode)))); // 1-> fps
        }
    }
    
    public virtual void SetNormalMode() {
        if (FpsMode) {
            this.FpsMode = false;
            UnityEngine.PlayerPrefs.SetInt("FpsMode", ((System.Convert.ToInt32(this.FpsMode)))); // 1-> fps
        }
    }

    /// <summary>
    /// Builds a single comma-separated key=value line; the weapons appear through their ToString
    /// output.
    /// </summary>
    public virtual String GetTestFlightInfo() {
        var sb = new StringBuilder();
        sb.Append("Health=").Append(CurrentHealth)
            .Append(",Score=").Append(Score)
            .Append(",Sanity=").Append(CurrentSanity)
                .Append(",DifficultyLevel=").Append(DifficultyLevel)
                .Append(",PlayerLevel=").Append(PlayerLevel)
                .Append(",left=").Append(leftWeapon)
                .Append(",right=").Append(rightWeapon)
        ;
        return sb.ToString();
    }

}
