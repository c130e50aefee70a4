/*
 * Defines the game's achievements as 24 groups, each with a short group id, three tier ids built
 * on one shared prefix, one index number and three integer values, and turns the tier ids into
 * per-platform id maps. The three static map builders use the same 72 tier ids as keys. The Amazon
 * map rewrites each key as "tg_<group>_<tier>", the Apple map returns it unchanged, and the Google
 * Play map rewrites it as "GOOGLE_PLAY_ACHIEVEMENT_ID_<GROUP>_<tier>". Each builder makes a new
 * dictionary on every call and shares no state with the others, so they can be called in any
 * order. None of the maps reads the index or value constants.
 */
using System.Collections.Generic;

namespace EVDEFEN
{
	/// <summary>
	/// Every member is a const or static, so code reaches it through the type name. The constants
	/// are compile-time values, so a caller in another assembly keeps the old value until that
	/// assembly is rebuilt.
	/// </summary>
	public abstract class GCA
	{
		/// <summary>
		/// Each group id is lowercase and matches the segment between the shared prefix and the
		/// tier number in its tier ids, so "death" pairs with DEATH_L1 to DEATH_L3. This holds for
		/// all 24 groups and for the group part of the Amazon and Google Play ids.
		/// </summary>
		public const string DEATH_GID = "death";
		
		/// <summary>
		/// Tier ids follow the pattern "com.melrotor.tg.&lt;group&gt;.&lt;tier&gt;"; the Apple map
		/// passes them through unchanged, so renaming one changes the id sent to that service.
		/// </summary>
		public const string DEATH_L1 = "com.melrotor.tg.death.1";
		
		/// <summary>
		/// Tiers 2 and 3 differ from tier 1 only in the final digit, and that digit is the same
		/// tier number that ends the matching Amazon and Google Play ids.
		/// </summary>
		public const string DEATH_L2 = "com.melrotor.tg.death.2";
		
		public const string DEATH_L3 = "com.melrotor.tg.death.3";
		
		public const string FIX_GID = "fix";
		
		public const string FIX_L1 = "com.melrotor.tg.fix.1";
		
		public const string FIX_L2 = "com.melrotor.tg.fix.2";
		
		public const string FIX_L3 = "com.melrotor.tg.fix.3";
		
		public const string SANITY_GID = "sanity";
		
		public const string SANITY_L1 = "com.melrotor.tg.sanity.1";
		
		public const string SANITY_L2 = "com.melrotor.tg.sanity.2";
		
		public const string SANITY_L3 = "com.melrotor.tg.sanity.3";
		
		public const string DOORS_GID = "doors";
		
		public const string DOORS_L1 = "com.melrotor.tg.doors.1";
		
		public const string DOORS_L2 = "com.melrotor.tg.doors.2";
		
		public const string DOORS_L3 = "com.melrotor.tg.doors.3";
		
		public const string ELEVATOR_GID = "elevator";
		
		public const string ELEVATOR_L1 = "com.melrotor.tg.elevator.1";
		
		public const string ELEVATOR_L2 = "com.melrotor.tg.elevator.2";
		
		public const string ELEVATOR_L3 = "com.melrotor.tg.elevator.3";
		
		public const string THUNDER_GID = "thunder";
		
		public const string THUNDER_L1 = "com.melrotor.tg.thunder.1";
		
		public const string THUNDER_L2 = "com.melrotor.tg.thunder.2";
		
		public const string THUNDER_L3 = "com.melrotor.tg.thunder.3";
		
		public const string WINTER_GID = "winter";
		
		public const string WINTER_L1 = "com.melrotor.tg.winter.1";
		
		public const string WINTER_L2 = "com.melrotor.tg.winter.2";
		
		public const string WINTER_L3 = "com.melrotor.tg.winter.3";
		
		public const string FREEZE_GID = "freeze";
		
		public const string FREEZE_L1 = "com.melrotor.tg.freeze.1";
		
		public const string FREEZE_L2 = "com.melrotor.tg.freeze.2";
		
		public const string FREEZE_L3 = "com.melrotor.tg.freeze.3";
		
		public const string EXPERT_GID = "expert";
		
		public const string EXPERT_L1 = "com.melrotor.tg.expert.1";
		
		public const string EXPERT_L2 = "com.melrotor.tg.expert.2";
		
		public const string EXPERT_L3 = "com.melrotor.tg.expert.3";
		
		public const string HERO_GID = "hero";
		
		public const string HERO_L1 = "com.melrotor.tg.hero.1";
		
		public const string HERO_L2 = "com.melrotor.tg.hero.2";
		
		public const string HERO_L3 = "com.melrotor.tg.hero.3";
		
		public const string DIFFICULTY_GID = "difficulty";
		
		public const string DIFFICULTY_L1 = "com.melrotor.tg.difficulty.1";
		
		public const string DIFFICULTY_L2 = "com.melrotor.tg.difficulty.2";
		
		public const string DIFFICULTY_L3 = "com.melrotor.tg.difficulty.3";
		
		public const string SCAVENGER_GID = "scavenger";
		
		public const string SCAVENGER_L1 = "com.melrotor.tg.scavenger.1";
		
		public const string SCAVENGER_L2 = "com.melrotor.tg.scavenger.2";
		
		public const string SCAVENGER_L3 = "com.melrotor.tg.scavenger.3";
		
		public const string LOOTER_GID = "looter";
		
		public const string LOOTER_L1 = "com.melrotor.tg.looter.1";
		
		public const string LOOTER_L2 = "com.melrotor.tg.looter.2";
		
		public const string LOOTER_L3 = "com.melrotor.tg.looter.3";
		
		public const string REACTORS_GID = "reactors";
		
		public const string REACTORS_L1 = "com.melrotor.tg.reactors.1";
		
		public const string REACTORS_L2 = "com.melrotor.tg.reactors.2";
		
		public const string REACTORS_L3 = "com.melrotor.tg.reactors.3";
		
		public const string TANKS_GID = "tanks";
		
		public const string TANKS_L1 = "com.melrotor.tg.tanks.1";
		
		public const string TANKS_L2 = "com.melrotor.tg.tanks.2";
		
		public const string TANKS_L3 = "com.melrotor.tg.tanks.3";
		
		public const string BOTS_GID = "bots";
		
		public const string BOTS_L1 = "com.melrotor.tg.bots.1";
		
		public const string BOTS_L2 = "com.melrotor.tg.bots.2";
		
		public const string BOTS_L3 = "com.melrotor.tg.bots.3";
		
		public const string BOSSES_GID = "bosses";
		
		public const string BOSSES_L1 = "com.melrotor.tg.bosses.1";
		
		public const string BOSSES_L2 = "com.melrotor.tg.bosses.2";
		
		public const string BOSSES_L3 = "com.melrotor.tg.bosses.3";
		
		public const string DETOC_GID = "detoc";
		
		public const string DETOC_L1 = "com.melrotor.tg.detoc.1";
		
		public const string DETOC_L2 = "com.melrotor.tg.detoc.2";
		
		public const string DETOC_L3 = "com.melrotor.tg.detoc.3";
		
		public const string MINIGUN_GID = "minigun";
		
		public const string MINIGUN_L1 = "com.melrotor.tg.minigun.1";
		
		public const string MINIGUN_L2 = "com.melrotor.tg.minigun.2";
		
		public const string MINIGUN_L3 = "com.melrotor.tg.minigun.3";
		
		public const string MPX3_GID = "mpx3";
		
		public const string MPX3_L1 = "com.melrotor.tg.mpx3.1";
		
		public const string MPX3_L2 = "com.melrotor.tg.mpx3.2";
		
		public const string MPX3_L3 = "com.melrotor.tg.mpx3.3";
		
		public const string PLASMA_GID = "plasma";
		
		public const string PLASMA_L1 = "com.melrotor.tg.plasma.1";
		
		public const string PLASMA_L2 = "com.melrotor.tg.plasma.2";
		
		public const string PLASMA_L3 = "com.melrotor.tg.plasma.3";
		
		public const string MK108_GID = "mk108";
		
		public const string MK108_L1 = "com.melrotor.tg.mk108.1";
		
		public const string MK108_L2 = "com.melrotor.tg.mk108.2";
		
		public const string MK108_L3 = "com.melrotor.tg.mk108.3";
		
		public const string CORED_GID = "cored";
		
		public const string CORED_L1 = "com.melrotor.tg.cored.1";
		
		public const string CORED_L2 = "com.melrotor.tg.cored.2";
		
		public const string CORED_L3 = "com.melrotor.tg.cored.3";
		
		public const string GEAR_GID = "gear";
		
		public const string GEAR_L1 = "com.melrotor.tg.gear.1";
		
		public const string GEAR_L2 = "com.melrotor.tg.gear.2";
		
		public const string GEAR_L3 = "com.melrotor.tg.gear.3";
		
		/// <summary>
		/// Index numbers start at 2 and step by 5 up to DIFFICULTY_IDX 52, then go to 58 for
		/// SCAVENGER and 62 for LOOTER, and step by 5 again up to GEAR_IDX 117. A group's index
		/// therefore cannot be computed from its position in this list.
		/// </summary>
		public const int DEATH_IDX = 2;
		
		/// <summary>
		/// Each group has three values, V1 to V3, that never decrease from tier 1 to tier 3 in any
		/// group here. For this group they grow by 100 times and then by 10 times (1, 100, 1000).
		/// </summary>
		public const int DEATH_V1 = 1;
		
		public const int DEATH_V2 = 100;
		
		public const int DEATH_V3 = 1000;
		
		public const int FIX_IDX = 7;
		
		public const int FIX_V1 = 1;
		
		public const int FIX_V2 = 5;
		
		/// <summary>
		/// Values need not grow by a fixed factor: FIX goes 1, 5, 30.
		/// </summary>
		public const int FIX_V3 = 30;
		
		public const int SANITY_IDX = 12;
		
		public const int SANITY_V1 = 100;
		
		public const int SANITY_V2 = 1000;
		
		/// <summary>
		/// SANITY holds the largest values, up to 10000, far inside int range.
		/// </summary>
		public const int SANITY_V3 = 10000;
		
		public const int DOORS_IDX = 17;
		
		public const int DOORS_V1 = 1;
		
		public const int DOORS_V2 = 10;
		
		public const int DOORS_V3 = 100;
		
		public const int ELEVATOR_IDX = 22;
		
		public const int ELEVATOR_V1 = 1;
		
		/// <summary>
		/// ELEVATOR_V2 equals ELEVATOR_V1, so tiers 1 and 2 share the value 1 and only tier 3 (100)
		/// differs.
		/// </summary>
		public const int ELEVATOR_V2 = 1;
		
		public const int ELEVATOR_V3 = 100;
		
		public const int THUNDER_IDX = 27;
		
		public const int THUNDER_V1 = 1;
		
		public const int THUNDER_V2 = 20;
		
		public const int THUNDER_V3 = 300;
		
		public const int WINTER_IDX = 32;
		
		public const int WINTER_V1 = 1;
		
		public const int WINTER_V2 = 10;
		
		public const int WINTER_V3 = 100;
		
		public const int FREEZE_IDX = 37;
		
		public const int FREEZE_V1 = 1;
		
		/// <summary>
		/// FREEZE, EXPERT and GEAR set all three tier values to 1, so their tiers are told apart
		/// only by id, not by value.
		/// </summary>
		public const int FREEZE_V2 = 1;
		
		public const int FREEZE_V3 = 1;
		
		public const int EXPERT_IDX = 42;
		
		public const int EXPERT_V1 = 1;
		
		public const int EXPERT_V2 = 1;
		
		public const int EXPERT_V3 = 1;
		
		public const int HERO_IDX = 47;
		
		public const int HERO_V1 = 2;
		
		public const int HERO_V2 = 5;
		
		public const int HERO_V3 = 10;
		
		public const int DIFFICULTY_IDX = 52;
		
		/// <summary>
		/// DIFFICULTY steps by a constant 2 (2, 4, 6) rather than by a factor.
		/// </summary>
		public const int DIFFICULTY_V1 = 2;
		
		public const int DIFFICULTY_V2 = 4;
		
		public const int DIFFICULTY_V3 = 6;
		
		public const int SCAVENGER_IDX = 58;
		
		/// <summary>
		/// SCAVENGER and LOOTER use the same three values (10, 250, 5000), but as separate
		/// constants, so changing one group's values leaves the other's unchanged.
		/// </summary>
		public const int SCAVENGER_V1 = 10;
		
		public const int SCAVENGER_V2 = 250;
		
		public const int SCAVENGER_V3 = 5000;
		
		public const int LOOTER_IDX = 62;
		
		public const int LOOTER_V1 = 10;
		
		public const int LOOTER_V2 = 250;
		
		public const int LOOTER_V3 = 5000;
		
		public const int REACTORS_IDX = 67;
		
		/// <summary>
		/// REACTORS, TANKS and BOTS all use 10, 100, 1000, a factor of 10 per tier.
		/// </summary>
		public const int REACTORS_V1 = 10;
		
		public const int REACTORS_V2 = 100;
		
		public const int REACTORS_V3 = 1000;
		
		public const int TANKS_IDX = 72;
		
		public const int TANKS_V1 = 10;
		
		public const int TANKS_V2 = 100;
		
		public const int TANKS_V3 = 1000;
		
		public const int BOTS_IDX = 77;
		
		public const int BOTS_V1 = 10;
		
		public const int BOTS_V2 = 100;
		
		public const int BOTS_V3 = 1000;
		
		public const int BOSSES_IDX = 82;
		
		public const int BOSSES_V1 = 1;
		
		public const int BOSSES_V2 = 10;
		
		public const int BOSSES_V3 = 100;
		
		public const int DETOC_IDX = 87;
		
		/// <summary>
		/// DETOC, MINIGUN, MPX3, PLASMA, MK108 and CORED all use 1, 5, 10.
		/// </summary>
		public const int DETOC_V1 = 1;
		
		public const int DETOC_V2 = 5;
		
		public const int DETOC_V3 = 10;
		
		public const int MINIGUN_IDX = 92;
		
		public const int MINIGUN_V1 = 1;
		
		public const int MINIGUN_V2 = 5;
		
		public const int MINIGUN_V3 = 10;
		
		public const int MPX3_IDX = 97;
		
		public const int MPX3_V1 = 1;
		
		public const int MPX3_V2 = 5;
		
		public const int MPX3_V3 = 10;
		
		public const int PLASMA_IDX = 102;
		
		public const int PLASMA_V1 = 1;
		
		public const int PLASMA_V2 = 5;
		
		public const int PLASMA_V3 = 10;
		
		public const int MK108_IDX = 107;
		
		public const int MK108_V1 = 1;
		
		public const int MK108_V2 = 5;
		
		public const int MK108_V3 = 10;
		
		public const int CORED_IDX = 112;
		
		public const int CORED_V1 = 1;
		
		public const int CORED_V2 = 5;
		
		public const int CORED_V3 = 10;
		
		public const int GEAR_IDX = 117;
		
		public const int GEAR_V1 = 1;
		
		public const int GEAR_V2 = 1;
		
		/// <summary>
		/// GEAR_V3 ends the value constants. A new group needs its _GID, three _L ids, _IDX and
		/// three _V values declared above, and its three tier ids added to all three map builders
		/// below.
		/// </summary>
		public const int GEAR_V3 = 1;
		
		/// <summary>
		/// Protected, so the abstract class can only be constructed through a subclass. No instance
		/// is needed to read the constants or call the builders.
		/// </summary>
		protected GCA()
		{
		}
		
		/// <summary>
		/// Builds a new dictionary from each of the 72 tier ids to an id of the form
		/// "tg_&lt;group&gt;_&lt;tier&gt;", so HERO_L1 maps to "tg_hero_1" and MK108_L3 maps to
		/// "tg_mk108_3". Each Amazon id equals its tier id with the part before "tg." dropped and
		/// the remaining dots turned into underscores.
		/// </summary>
		public static Dictionary<string, string> getAmazonAchievementIdMap()
		{
			// Dictionary.Add throws ArgumentException for a key already present, so if two tier
			// constants ever held the same string this method would throw instead of returning.
			// The 72 keys here are all distinct.
			Dictionary<string, string> _rtn = new Dictionary<string, string>();
			// Entries are added group by group starting with HERO, in the same group order the
			// Apple and Google Play maps use. A group left out of one map has no id for that
			// platform, and a lookup through the indexer would throw KeyNotFoundException.
			_rtn.Add(HERO_L1, "tg_hero_1");
			_rtn.Add(HERO_L2, "tg_hero_2");
			_rtn.Add(HERO_L3, "tg_hero_3");
			_rtn.Add(DIFFICULTY_L1, "tg_difficulty_1");
			_rtn.Add(DIFFICULTY_L2, "tg_difficulty_2");
			_rtn.Add(DIFFICULTY_L3, "tg_difficulty_3");
			_rtn.Add(SCAVENGER_L1, "tg_scavenger_1");
			_rtn.Add(SCAVENGER_L2, "tg_scavenger_2");
			_rtn.Add(SCAVENGER_L3, "tg_scavenger_3");
			_rtn.Add(LOOTER_L1, "tg_looter_1");
			_rtn.Add(LOOTER_L2, "tg_looter_2");
			_rtn.Add(LOOTER_L3, "tg_looter_3");
			_rtn.Add(FIX_L1, "tg_fix_1");
			_rtn.Add(FIX_L2, "tg_fix_2");
			_rtn.Add(FIX_L3, "tg_fix_3");
			_rtn.Add(SANITY_L1, "tg_sanity_1");
			_rtn.Add(SANITY_L2, "tg_sanity_2");
			_rtn.Add(SANITY_L3, "tg_sanity_3");
			_rtn.Add(THUNDER_L1, "tg_thunder_1");
			_rtn.Add(THUNDER_L2, "tg_thunder_2");
			_rtn.Add(THUNDER_L3, "tg_thunder_3");
			_rtn.Add(WINTER_L1, "tg_winter_1");
			_rtn.Add(WINTER_L2, "tg_winter_2");
			_rtn.Add(WINTER_L3, "tg_winter_3");
			_rtn.Add(REACTORS_L1, "tg_reactors_1");
			_rtn.Add(REACTORS_L2, "tg_reactors_2");
			_rtn.Add(REACTORS_L3, "tg_reactors_3");
			_rtn.Add(TANKS_L1, "tg_tanks_1");
			_rtn.Add(TANKS_L2, "tg_tanks_2");
			_rtn.Add(TANKS_L3, "tg_tanks_3");
			_rtn.Add(BOTS_L1, "tg_bots_1");
			_rtn.Add(BOTS_L2, "tg_bots_2");
			_rtn.Add(BOTS_L3, "tg_bots_3");
			_rtn.Add(BOSSES_L1, "tg_bosses_1");
			_rtn.Add(BOSSES_L2, "tg_bosses_2");
			_rtn.Add(BOSSES_L3, "tg_bosses_3");
			_rtn.Add(DETOC_L1, "tg_detoc_1");
			_rtn.Add(DETOC_L2, "tg_detoc_2");
			_rtn.Add(DETOC_L3, "tg_detoc_3");
			_rtn.Add(MINIGUN_L1, "tg_minigun_1");
			_rtn.Add(MINIGUN_L2, "tg_minigun_2");
			_rtn.Add(MINIGUN_L3, "tg_minigun_3");
			_rtn.Add(MPX3_L1, "tg_mpx3_1");
			_rtn.Add(MPX3_L2, "tg_mpx3_2");
			_rtn.Add(MPX3_L3, "tg_mpx3_3");
			_rtn.Add(PLASMA_L1, "tg_plasma_1");
			_rtn.Add(PLASMA_L2, "tg_plasma_2");
			_rtn.Add(PLASMA_L3, "tg_plasma_3");
			_rtn.Add(MK108_L1, "tg_mk108_1");
			_rtn.Add(MK108_L2, "tg_mk108_2");
			_rtn.Add(MK108_L3, "tg_mk108_3");
			_rtn.Add(CORED_L1, "tg_cored_1");
			_rtn.Add(CORED_L2, "tg_cored_2");
			_rtn.Add(CORED_L3, "tg_cored_3");
			_rtn.Add(GEAR_L1, "tg_gear_1");
			_rtn.Add(GEAR_L2, "tg_gear_2");
			_rtn.Add(GEAR_L3, "tg_gear_3");
			// DEATH, DOORS, ELEVATOR, FREEZE and EXPERT come last here although they are declared
			// first. Position in the list has no effect on lookups by key.
			_rtn.Add(DEATH_L1, "tg_death_1");
			_rtn.Add(DEATH_L2, "tg_death_2");
			_rtn.Add(DEATH_L3, "tg_death_3");
			_rtn.Add(DOORS_L1, "tg_doors_1");
			_rtn.Add(DOORS_L2, "tg_doors_2");
			_rtn.Add(DOORS_L3, "tg_doors_3");
			_rtn.Add(ELEVATOR_L1, "tg_elevator_1");
			_rtn.Add(ELEVATOR_L2, "tg_elevator_2");
			_rtn.Add(ELEVATOR_L3, "tg_elevator_3");
			_rtn.Add(FREEZE_L1, "tg_freeze_1");
			_rtn.Add(FREEZE_L2, "tg_freeze_2");
			_rtn.Add(FREEZE_L3, "tg_freeze_3");
			_rtn.Add(EXPERT_L1, "tg_expert_1");
			_rtn.Add(EXPERT_L2, "tg_expert_2");
			_rtn.Add(EXPERT_L3, "tg_expert_3");
			// The dictionary is created on each call and not kept, so a caller may change it
			// without affecting later calls.
			return _rtn;
		}
		
		/// <summary>
		/// Maps every tier id to itself, so a lookup returns the key string. All 72 ids are still
		/// listed explicitly, so only ids added here can be looked up.
		/// </summary>
		public static Dictionary<string, string> getAppleAchievementIdMap()
		{
			// As in the Amazon map, Add rejects a repeated key, so each tier constant may appear
			// only once.
			Dictionary<string, string> _rtn = new Dictionary<string, string>();
			_rtn.Add(HERO_L1, HERO_L1);
			_rtn.Add(HERO_L2, HERO_L2);
			_rtn.Add(HERO_L3, HERO_L3);
			_rtn.Add(DIFFICULTY_L1, DIFFICULTY_L1);
			_rtn.Add(DIFFICULTY_L2, DIFFICULTY_L2);
			_rtn.Add(DIFFICULTY_L3, DIFFICULTY_L3);
			_rtn.Add(SCAVENGER_L1, SCAVENGER_L1);
			_rtn.Add(SCAVENGER_L2, SCAVENGER_L2);
			_rtn.Add(SCAVENGER_L3, SCAVENGER_L3);
			_rtn.Add(LOOTER_L1, LOOTER_L1);
			_rtn.Add(LOOTER_L2, LOOTER_L2);
			_rtn.Add(LOOTER_L3, LOOTER_L3);
			_rtn.Add(FIX_L1, FIX_L1);
			_rtn.Add(FIX_L2, FIX_L2);
			_rtn.Add(FIX_L3, FIX_L3);
			_rtn.Add(SANITY_L1, SANITY_L1);
			_rtn.Add(SANITY_L2, SANITY_L2);
			_rtn.Add(SANITY_L3, SANITY_L3);
			_rtn.Add(THUNDER_L1, THUNDER_L1);
			_rtn.Add(THUNDER_L2, THUNDER_L2);
			_rtn.Add(THUNDER_L3, THUNDER_L3);
			_rtn.Add(WINTER_L1, WINTER_L1);
			_rtn.Add(WINTER_L2, WINTER_L2);
			_rtn.Add(WINTER_L3, WINTER_L3);
			_rtn.Add(REACTORS_L1, REACTORS_L1);
			_rtn.Add(REACTORS_L2, REACTORS_L2);
			_rtn.Add(REACTORS_L3, REACTORS_L3);
			_rtn.Add(TANKS_L1, TANKS_L1);
			_rtn.Add(TANKS_L2, TANKS_L2);
			_rtn.Add(TANKS_L3, TANKS_L3);
			_rtn.Add(BOTS_L1, BOTS_L1);
			_rtn.Add(BOTS_L2, BOTS_L2);
			_rtn.Add(BOTS_L3, BOTS_L3);
			_rtn.Add(BOSSES_L1, BOSSES_L1);
			_rtn.Add(BOSSES_L2, BOSSES_L2);
			_rtn.Add(BOSSES_L3, BOSSES_L3);
			_rtn.Add(DETOC_L1, DETOC_L1);
			_rtn.Add(DETOC_L2, DETOC_L2);
			_rtn.Add(DETOC_L3, DETOC_L3);
			_rtn.Add(MINIGUN_L1, MINIGUN_L1);
			_rtn.Add(MINIGUN_L2, MINIGUN_L2);
			_rtn.Add(MINIGUN_L3, MINIGUN_L3);
			_rtn.Add(MPX3_L1, MPX3_L1);
			_rtn.Add(MPX3_L2, MPX3_L2);
			_rtn.Add(MPX3_L3, MPX3_L3);
			_rtn.Add(PLASMA_L1, PLASMA_L1);
			_rtn.Add(PLASMA_L2, PLASMA_L2);
			_rtn.Add(PLASMA_L3, PLASMA_L3);
			_rtn.Add(MK108_L1, MK108_L1);
			_rtn.Add(MK108_L2, MK108_L2);
			_rtn.Add(MK108_L3, MK108_L3);
			_rtn.Add(CORED_L1, CORED_L1);
			_rtn.Add(CORED_L2, CORED_L2);
			_rtn.Add(CORED_L3, CORED_L3);
			_rtn.Add(GEAR_L1, GEAR_L1);
			_rtn.Add(GEAR_L2, GEAR_L2);
			_rtn.Add(GEAR_L3, GEAR_L3);
			_rtn.Add(DEATH_L1, DEATH_L1);
			_rtn.Add(DEATH_L2, DEATH_L2);
			_rtn.Add(DEATH_L3, DEATH_L3);
			_rtn.Add(DOORS_L1, DOORS_L1);
			_rtn.Add(DOORS_L2, DOORS_L2);
			_rtn.Add(DOORS_L3, DOORS_L3);
			_rtn.Add(ELEVATOR_L1, ELEVATOR_L1);
			_rtn.Add(ELEVATOR_L2, ELEVATOR_L2);
			_rtn.Add(ELEVATOR_L3, ELEVATOR_L3);
			_rtn.Add(FREEZE_L1, FREEZE_L1);
			_rtn.Add(FREEZE_L2, FREEZE_L2);
			_rtn.Add(FREEZE_L3, FREEZE_L3);
			_rtn.Add(EXPERT_L1, EXPERT_L1);
			_rtn.Add(EXPERT_L2, EXPERT_L2);
			_rtn.Add(EXPERT_L3, EXPERT_L3);
			return _rtn;
		}
		
		/// <summary>
		/// Maps each tier id to "GOOGLE_PLAY_ACHIEVEMENT_ID_" plus the uppercase group name, an
		/// underscore and the tier number, so MK108_L2 maps to
		/// "GOOGLE_PLAY_ACHIEVEMENT_ID_MK108_2". These strings are returned exactly as written,
		/// with no further lookup in this class.
		/// </summary>
		public static Dictionary<string, string> getGooglePlayAchievementIdMap()
		{
			Dictionary<string, string> _rtn = new Dictionary<string, string>();
			_rtn.Add(HERO_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_HERO_1");
			_rtn.Add(HERO_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_HERO_2");
			_rtn.Add(HERO_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_HERO_3");
			_rtn.Add(DIFFICULTY_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_DIFFICULTY_1");
			_rtn.Add(DIFFICULTY_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_DIFFICULTY_2");
			_rtn.Add(DIFFICULTY_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_DIFFICULTY_3");
			_rtn.Add(SCAVENGER_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_SCAVENGER_1");
			_rtn.Add(SCAVENGER_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_SCAVENGER_2");
			_rtn.Add(SCAVENGER_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_SCAVENGER_3");
			_rtn.Add(LOOTER_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_LOOTER_1");
			_rtn.Add(LOOTER_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_LOOTER_2");
			_rtn.Add(LOOTER_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_LOOTER_3");
			_rtn.Add(FIX_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_FIX_1");
			_rtn.Add(FIX_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_FIX_2");
			_rtn.Add(FIX_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_FIX_3");
			_rtn.Add(SANITY_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_SANITY_1");
			_rtn.Add(SANITY_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_SANITY_2");
			_rtn.Add(SANITY_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_SANITY_3");
			_rtn.Add(THUNDER_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_THUNDER_1");
			_rtn.Add(THUNDER_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_THUNDER_2");
			_rtn.Add(THUNDER_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_THUNDER_3");
			_rtn.Add(WINTER_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_WINTER_1");
			_rtn.Add(WINTER_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_WINTER_2");
			_rtn.Add(WINTER_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_WINTER_3");
			_rtn.Add(REACTORS_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_REACTORS_1");
			_rtn.Add(REACTORS_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_REACTORS_2");
			_rtn.Add(REACTORS_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_REACTORS_3");
			_rtn.Add(TANKS_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_TANKS_1");
			_rtn.Add(TANKS_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_TANKS_2");
			_rtn.Add(TANKS_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_TANKS_3");
			_rtn.Add(BOTS_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_BOTS_1");
			_rtn.Add(BOTS_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_BOTS_2");
			_rtn.Add(BOTS_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_BOTS_3");
			_rtn.Add(BOSSES_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_BOSSES_1");
			_rtn.Add(BOSSES_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_BOSSES_2");
			_rtn.Add(BOSSES_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_BOSSES_3");
			_rtn.Add(DETOC_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_DETOC_1");
			_rtn.Add(DETOC_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_DETOC_2");
			_rtn.Add(DETOC_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_DETOC_3");
			_rtn.Add(MINIGUN_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_MINIGUN_1");
			_rtn.Add(MINIGUN_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_MINIGUN_2");
			_rtn.Add(MINIGUN_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_MINIGUN_3");
			_rtn.Add(MPX3_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_MPX3_1");
			_rtn.Add(MPX3_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_MPX3_2");
			_rtn.Add(MPX3_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_MPX3_3");
			_rtn.Add(PLASMA_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_PLASMA_1");
			_rtn.Add(PLASMA_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_PLASMA_2");
			_rtn.Add(PLASMA_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_PLASMA_3");
			_rtn.Add(MK108_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_MK108_1");
			_rtn.Add(MK108_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_MK108_2");
			_rtn.Add(MK108_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_MK108_3");
			_rtn.Add(CORED_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_CORED_1");
			_rtn.Add(CORED_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_CORED_2");
			_rtn.Add(CORED_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_CORED_3");
			_rtn.Add(GEAR_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_GEAR_1");
			_rtn.Add(GEAR_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_GEAR_2");
			_rtn.Add(GEAR_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_GEAR_3");
			_rtn.Add(DEATH_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_DEATH_1");
			_rtn.Add(DEATH_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_DEATH_2");
			_rtn.Add(DEATH_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_DEATH_3");
			_rtn.Add(DOORS_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_DOORS_1");
			_rtn.Add(DOORS_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_DOORS_2");
			_rtn.Add(DOORS_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_DOORS_3");
			_rtn.Add(ELEVATOR_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_ELEVATOR_1");
			_rtn.Add(ELEVATOR_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_ELEVATOR_2");
			_rtn.Add(ELEVATOR_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_ELEVATOR_3");
			_rtn.Add(FREEZE_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_FREEZE_1");
			_rtn.Add(FREEZE_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_FREEZE_2");
			_rtn.Add(FREEZE_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_FREEZE_3");
			_rtn.Add(EXPERT_L1, "GOOGLE_PLAY_ACHIEVEMENT_ID_EXPERT_1");
			_rtn.Add(EXPERT_L2, "GOOGLE_PLAY_ACHIEVEMENT_ID_EXPERT_2");
			_rtn.Add(EXPERT_L3, "GOOGLE_PLAY_ACHIEVEMENT_ID_EXPERT_3");
			// Returns a new 72-entry dictionary on each call, like the other two builders.
			return _rtn;
		}
	}
}
