/*
 * Holds the game's shared tuning values. Plain numbers are declared const, and colors and lookup
 * tables are static so other code reads them by index. Const members are compiled into the code
 * that reads them. The static arrays are single shared instances, so an element changed at run
 * time is seen by every later reader. Many tables have six entries, the same as GunCount and
 * StoryLevelCount, so resizing one side means checking the other.
 */
using UnityEngine;

namespace EVDEFEN
{
    public static class GameConstants
    {
        public static int COPYRIGHT_YEAR = 2015;

        // Colors
        public static Color HUD_TEXT_COLOR = Color.white;

        // Gameplay Constants
        public const float TACTICAL_AI_BOOST_DURATION = 10f; // in secs
        public const float TACTICAL_AI_BOOST_FACTOR = 2f;
        public const int TACTICAL_AI_BOOST_CONSUMPTION = 6;
        public const float SANITY_COLLECTION_AMOUNT = 10f;
        /// <summary>
        /// These multipliers scale a value up: 1.5 turns 100 into 150, and SCRAPEX's 2 turns it
        /// into 200.
        /// </summary>
        public const float STORAGE_BOOST_MULTIPLIER = 1.5f;
        public const float FRAME_BOOST_MULTIPLIER = 1.5f;
        public const float SCRAPEX_BOOST_MULTIPLIER = 2f;

        // UI
        public const float HUD_STAY_DURATION = 1.5f; // in secs

        //Scrap Constants
        public const int DEFAULT_MECHANICAL_SCRAP = 10;
        public const int DEFAULT_ELECTRICAL_SCRAP = 10;
        public const int BOSS_BONUS_MECHANICAL_SCRAP = 5;
        public const int BOSS_BONUS_ELECTRICAL_SCRAP = 5;
        public const int RESPAWN_MECHANICAL_SCRAP = 12;
        public const int RESPAWN_ELECTRICAL_SCRAP = 8;
        /// <summary>
        /// Cost of a respawn paid in WelsaNo, counted in purchase units rather than scrap.
        /// </summary>
        public const int WELSANO_RESPAWN_IAP_COST = 1;

        //Item Unlock Constants
        public const int MK108G_UNLOCK_MECHANICAL_SCRAP = 0;
        /// <summary>
        /// Costs come in mechanical and electrical pairs per item, and a zero means none of that
        /// kind; both of MK108G's values are zero.
        /// </summary>
        public const int MK108G_UNLOCK_ELECTRICAL_SCRAP = 0;
        public const int RO88_UNLOCK_MECHANICAL_SCRAP = 150;
        public const int RO88_UNLOCK_ELECTRICAL_SCRAP = 0;
        public const int DETOC_UNLOCK_MECHANICAL_SCRAP = 0;
        public const int DETOC_UNLOCK_ELECTRICAL_SCRAP = 50;
        public const int MPX3_UNLOCK_MECHANICAL_SCRAP = 2500;
        public const int MPX3_UNLOCK_ELECTRICAL_SCRAP = 0;
        public const int PLASMA01_UNLOCK_MECHANICAL_SCRAP = 0;
        public const int PLASMA01_UNLOCK_ELECTRICAL_SCRAP = 500;
        public const int CORED_UNLOCK_MECHANICAL_SCRAP = 0;
        public const int CORED_UNLOCK_ELECTRICAL_SCRAP = 1000;

        public const int LASER_UNLOCK_MECHANICAL_SCRAP = 0;
        public const int LASER_UNLOCK_ELECTRICAL_SCRAP = 25;

        public const int RADAR_UNLOCK_MECHANICAL_SCRAP = 25;
        public const int RADAR_UNLOCK_ELECTRICAL_SCRAP = 0;

        public const int SCRAPEX_UNLOCK_MECHANICAL_SCRAP = 30;
        public const int SCRAPEX_UNLOCK_ELECTRICAL_SCRAP = 30;

        public const int FRAME_UNLOCK_MECHANICAL_SCRAP = 20;
        public const int FRAME_UNLOCK_ELECTRICAL_SCRAP = 20;

        public const int STORAGE_UNLOCK_MECHANICAL_SCRAP = 10;
        public const int STORAGE_UNLOCK_ELECTRICAL_SCRAP = 10;

        public const int PLATE_UNLOCK_MECHANICAL_SCRAP = 0;
        public const int PLATE_UNLOCK_ELECTRICAL_SCRAP = 500;

        // Player constants
        public const float InitialSpeed = 40f;
        public const float InitialAmmo = 100f;
        public const float InitialHealth = 100f;
        public const float InitialSanity = 100;
        public const float MaxSanity = 100;

        // Weapon for self constants
        public const float HEALTH_SHOOT_FIRE_RATE = 1f;
        public const int HEALTH_SHOOT_FORCE = 200;

        // Gun Self X
        public const int HealthGunDamage = 40;
        public const int HealthGunDamageSelf = -10;

        // Target Damage Total
        public const int GeneratorDamageDistance = 300;
        public const int GameOverEnemyFreezeDistance = 3000;

        //Bot Bullet Damage 
        public const float EnemyBulletDamage = 5f;
        public const float EnemyMiniGunBulletDamage = 5f;
        public const float EnemyStickyBulletDamage = 10f;
        public const float EnemyBossBulletDamage = 10f;
        public const float EnemyRailGunBulletDamage = 80f;

        //Bot Weapon index
        public const int BotWeaponBasic = 1;
        public const int BotWeaponDetoc = 2;
        public const int BotWeaponMinigun = 3;
        public const int BotWeaponBasicUpgraded = 4;
        public const int BotWeaponBossGun = 5;
        /// <summary>
        /// These two jump to 9 and 10, and no constant here takes 6 to 8. The ShootForces and
        /// FireRates tables below use the same suffix numbers: 1 to 5, 9 and 10.
        /// </summary>
        public const int BotWeaponUnk1 = 9;
        public const int BotWeaponUnk2 = 10;

        // The vertical distance at which enemies will detect the player
        public const float VerticalDetectionRange = 40f;
        public const float VerticalDetectionRangeFlyingBot = 5f;

        // WelsaNo cosntants
        public const int HealthFoundAmount = 20;
        public const int AmmoFoundAmount = 20;

        // "Story Mode" constants
        public const int StoryLevelCount = 6;

        /// <summary>
        /// Six is also the length of every gun table below.
        /// </summary>
        public const int GunCount = 6;
        public const int InventoryItemCount = 12;

        // Level Up Values
        public static int[] LevelUpScores = new int[] { 0, 1000, 2000, 4000, 8000, 16000, 32000, 64000, 128000, 256000, 512000 };
        /// <summary>
        /// LevelUpScores above and the three tables from here each hold 11 entries, so one index
        /// from 0 to 10 reads all four. Scores double from 1000 to 512000 after a leading 0, and
        /// the other three grow by a fixed step. For example, index 3 gives 4000 score, 6 speed, 60
        /// ammo and 30 health.
        /// </summary>
        public static float[] SpeedLvl = new float[] { 0f, 2f, 4f, 6f, 8f, 10f, 12f, 14f, 16f, 18f, 20f };
        public static float[] AmmoLvl = new float[] { 0f, 20f, 40f, 60f, 80f, 100f, 120f, 140f, 160f, 180f, 200f };
        public static float[] HealthLvl = new float[] { 0f, 10f, 20f, 30f, 40f, 50f, 60f, 70f, 80f, 90f, 100f };

        // Upgrade Values
        public static int UPGRADE_GEAR_SCRAP_COST_PERCENT = 100;

        // Gun Experience ShootForce and FireRates 
        public static float[] ShootForces1 = new float[] { 200f, 200f, 200f, 200f, 200f, 200f };
        /// <summary>
        /// Every gun table has six entries, indexed 0 to 5, and every ShootForces entry is 200.
        /// FireRates values fall as the index rises, while Damages values (sets 1, 2, 3 and 5)
        /// rise. For example, set 1 goes from 1.8 with 3 damage at index 0 to 0.5 with 30 at index
        /// 5.
        /// </summary>
        public static float[] FireRates1 = new float[] { 1.8f, 1.4f, 0.9f, 0.7f, 0.6f, 0.5f };
        /// <summary>
        /// The bare 25 and 30 are int literals that are widened to float in the array.
        /// </summary>
        public static float[] Damages1 = new float[] { 3f, 7f, 15f, 20f, 25, 30 };
        public static float[] ShootForces2 = new float[] { 200f, 200f, 200f, 200f, 200f, 200f };
        public static float[] FireRates2 = new float[] { 4f, 3.5f, 3f, 2.5f, 2f, 1.5f };
        public static float[] Damages2 = new float[] { 15f, 25f, 30f, 50f, 70f, 90f };
        public static float[] ShootForces3 = new float[] { 200f, 200f, 200f, 200f, 200f, 200f };
        public static float[] FireRates3 = new float[] { 0.65f, 0.5f, 0.4f, 0.35f, 0.3f, 0.2f };
        public static float[] Damages3 = new float[] { 1f, 2f, 3f, 4f, 5, 6 };
        public static float[] ShootForces4 = new float[] { 200f, 200f, 200f, 200f, 200f, 200f };
        public static float[] FireRates4 = new float[] { 0.8f, 0.75f, 0.7f, 0.65f, 0.55f, 0.45f };
        public static float[] ShootForces5 = new float[] { 200f, 200f, 200f, 200f, 200f, 200f };
        public static float[] FireRates5 = new float[] { 1f, 0.9f, 0.8f, 0.7f, 0.6f, 0.5f };
        public static float[] Damages5 = new float[] { 6f, 15f, 20f, 35f, 50f, 65f };
        public static float[] ShootForces9 = new float[] { 200f, 200f, 200f, 200f, 200f, 200f };
        public static float[] FireRates9 = new float[] { 1.8f, 1f, 0.8f, 0.6f, 0.4f, 0.3f };
        public static float[] ShootForces10 = new float[] { 200f, 200f, 200f, 200f, 200f, 200f }; 
        public static float[] FireRates10 = new float[] { 0.5f, 0.45f, 0.4f, 0.35f, 0.3f, 0.2f };

        // Difficulty Values
        public static float[] EnemyHealthDifficultyMultipliers = new float[] { 0.75f, 2f, 4f, 8f, 16f, 32f };
        /// <summary>
        /// Both difficulty tables have six entries. Health multipliers start at 0.75 and then
        /// double from 2, so index 0 turns 100 into 75 and index 5 multiplies by 32. Score
        /// multipliers are the index plus one.
        /// </summary>
        public static float[] EnemyScoreDifficultyMultipliers = new float[] { 1f, 2f, 3f, 4f, 5f, 6f };

        // WelsaNo Values
        public static int[] ElectricalScrapFoundAmountTable = new int[] { 1, 2, 3, 4, 5, 6 };
        /// <summary>
        /// Both found-amount tables give index plus one, so index 0 yields 1 and index 5 yields 6.
        /// </summary>
        public static int[] MechanicalScrapFoundAmountTable = new int[] { 1, 2, 3, 4, 5, 6 };
    }
}
