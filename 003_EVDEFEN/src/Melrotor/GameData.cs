/*
 * Exposes a game model, held only as object, through typed methods that call its members by name
 * using reflection. The constructor makes itself the static INSTANCE, fills a table of model
 * method names indexed by the private constants, and reads the stored mask and the replays flag.
 * Each public accessor passes its index to one of four private helpers. A helper looks up the
 * MethodInfo on first use, caches it in gameMethods and invokes it, turning any failure into a
 * logged error plus -1, false or null. Mask bits live in a local MaskSet, which is pushed to the
 * model whenever a bit is set.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Serialization;
using EVDEFEN;
using UnityEngine;
namespace Melrotor
{
	public class GameData
	{
		public const string defGamePadda = "defGamePadda";

		/// <summary>
		/// IsReplays and the constructor use this same string as a literal, so all three must
		/// change together.
		/// </summary>
		public const string defGameReplays = "refGameReplays";

		public static int CUDLR_PORT;

		public static bool IsJoystickEnabled;

		public static bool GameOverRestart;

		private const string GET_TESTFLIGHT_INFO = "GetTestFlightInfo";

		/// <summary>
		/// These are indices into methodNames and gameMethods, and each must stay below 25, the
		/// size both arrays are created with.
		/// </summary>
		private const int _GetDifficultyLevel = 0;

		private const int _GetScore = 1;

		private const int _GetPlayerLevel = 2;

		private const int _GetHealth = 3;

		private const int _GetMaxHealth = 4;

		private const int _GetAmmo = 5;

		private const int _GetMaxAmmo = 6;

		private const int _IsUsingEnergyCanon = 7;

		private const int _AddHealth = 8;

		private const int _AddAmmo = 9;

		private const int _HasRadarEquipped = 10;

		private const int _GetSanity = 11;

		private const int _AddSanity = 12;

		private const int _GetActiveLevel = 13;

		private const int _GetLeftWeapon = 14;

		private const int _GetRightWeapon = 15;

		private const int _SaveGame = 16;

		private const int _GetMaskValue = 17;

		private const int _SetMaskValue = 18;

		private const int _GetBoughtMechScrapAmount = 19;

		private const int _SetBoughtMechScrapAmount = 20;

		private const int _GetBoughtElecScrapAmount = 21;

		private const int _SetBoughtElecScrapAmount = 22;

		private const int _UseFpsMode = 23;

		private const int _HasLaserEquipped = 24;

		private const int _intMethodCount = 25;

		/// <summary>
		/// The flags match static and instance members, public or not; the lookups below repeat
		/// them as literals.
		/// </summary>
		private const BindingFlags BINDING_FLAGS = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance;

		public MonoBehaviour messageTarget;

		public object messageContext;

		public GameObject proxyParent;

		public MonoBehaviour proxyComponent;

		public GameObject dispatcherParent;

		public MonoBehaviour dispatcherComponent;

		public bool IsAiBoostEnabled;

		private bool _IsLevelUp;

		public bool IsLevelUpHUD;

		public bool IsLevelUpUnlockPending;

		public bool[] IsLevelUpUnlockSeen = new bool[]
		{
			true,
			true,
			true,
			true,
			true,
			true
		};

		public int[] scores;

		/// <summary>
		/// Every call to the model goes through reflection, and Invoke ignores this instance when
		/// the target method is static.
		/// </summary>
		private readonly object GameModel;

		private readonly MethodInfo[] gameMethods;

		private readonly string[] methodNames;

		private MethodInfo testFlightInfo;

		private readonly object[] dummyParams = new object[0];

		/// <summary>
		/// Every SetIntValue call reuses this array, overwriting its one slot before each Invoke.
		/// </summary>
		private readonly object[] intParams1 = new object[1];

		private MaskSet maskValue = new MaskSet();

		private bool _IsReplays;

		/// <summary>
		/// The constructor assigns this, so the most recently constructed GameData replaces any
		/// earlier one.
		/// </summary>
		public static GameData INSTANCE
		{
			get;
			private set;
		}

		public static Guid GameGuid
		{
			get;
			set;
		}

		public bool IsLevelUp
		{
			get
			{
				return _IsLevelUp;
			}
			set
			{
				// Setting true also raises IsLevelUpHUD, but setting false leaves IsLevelUpHUD as
				// it was, so it has to be cleared separately.
				_IsLevelUp = value;
				if (_IsLevelUp)
				{
					IsLevelUpHUD = true;
				}
			}
		}

		public IGameSettings GameSettings
		{
			get;
			private set;
		}

		public bool ShowNewTutorial
		{
			get;
			set;
		}

		public bool ShowGiftCode
		{
			get;
			set;
		}

		public bool IsReplays
		{
			get
			{
				return _IsReplays;
			}
			set
			{
				// Only a real change writes and saves, storing Vector2.one for true and
				// Vector2.zero for false; the constructor reads any nonzero position back as true.
				// The write goes through INSTANCE, so it uses the settings of the latest GameData.
				if (_IsReplays != value)
				{
					Vector2 position = value ? Vector2.one : Vector2.zero;
					INSTANCE.GameSettings.SetPosition("refGameReplays", position);
					INSTANCE.GameSettings.Save();
				}
				_IsReplays = value;
			}
		}

		public GameData(object gameModel)
		{
			INSTANCE = this;
			GameModel = gameModel;
			GameSettings = new GameSettingsLocal();
			// Both arrays have 25 slots, and every index from 0 to 24 gets a name below. These are
			// the model's member names, which differ from some accessors here: for example, index
			// 4 calls GetMaxHealthInt and index 16 calls SaveGameModel.
			gameMethods = new MethodInfo[25];
			methodNames = new string[25];
			methodNames[0] = "GetDifficultyLevel";
			methodNames[1] = "GetScore";
			methodNames[2] = "GetPlayerLevel";
			methodNames[3] = "GetHealth";
			methodNames[4] = "GetMaxHealthInt";
			methodNames[5] = "GetAmmoInt";
			methodNames[6] = "GetMaxAmmoInt";
			methodNames[8] = "AddHealth";
			methodNames[9] = "AddAmmoInt";
			methodNames[7] = "IsUsingEnergyCanon";
			methodNames[10] = "HasRadarEquipped";
			methodNames[24] = "HasLaserEquipped";
			methodNames[11] = "GetSanity";
			methodNames[12] = "AddSanity";
			methodNames[13] = "GetActiveLevel";
			methodNames[14] = "GetLeftWeapon";
			methodNames[15] = "GetRightWeapon";
			methodNames[16] = "SaveGameModel";
			methodNames[17] = "GetMaskValue";
			methodNames[18] = "SetMaskValue";
			methodNames[19] = "GetBoughtMechScrapAmount";
			methodNames[20] = "SetBoughtMechScrapAmount";
			methodNames[21] = "GetBoughtElecScrapAmount";
			methodNames[22] = "SetBoughtElecScrapAmount";
			methodNames[23] = "UseFpsMode";
			// The mask is read from the model before the save is loaded; GameModel.GetInstance
			// adds the loaded bits. A failed read returns -1, which is cast to MaskValue unchanged.
			maskValue.SetValue((MaskValue)GetIntValue(17));
			// An absent entry returns Vector2.zero, so replays stay off until a nonzero position
			// has been stored.
			Vector2 position = GameSettings.GetPosition("refGameReplays");
			_IsReplays = (position != Vector2.zero);
			// Options shows the promotion and the gift code button.
			ShowGiftCode = true;
			scores = new int[4];
		}

		public WeaponBase GetLeftWeapon()
		{
			// On a failed lookup GetObjectValue returns null, so this returns null.
			return (WeaponBase)GetObjectValue(14);
		}

		public WeaponBase GetRightWeapon()
		{
			return (WeaponBase)GetObjectValue(15);
		}

		public int GetDifficultyLevel()
		{
			return GetIntValue(0);
		}

		public int GetScore()
		{
			return GetIntValue(1);
		}

		public int GetPlayerLevel()
		{
			return GetIntValue(2);
		}

		public int GetHealth()
		{
			return GetIntValue(3);
		}

		public void AddHealth(int amount)
		{
			SetIntValue(8, amount);
		}

		public int GetMaxHealth()
		{
			return GetIntValue(4);
		}

		public int GetAmmo()
		{
			return GetIntValue(5);
		}

		public void AddAmmo(int amount)
		{
			SetIntValue(9, amount);
		}

		public int GetMaxAmmo()
		{
			return GetIntValue(6);
		}

		public bool IsUsingEnergyCanon()
		{
			return GetIntValue(7) != 0;
		}

		public bool HasRadarEquipped()
		{
			return GetBoolValue(10);
		}

		public bool HasLaserEquipped()
		{
			return GetBoolValue(24);
		}

		public int GetSanity()
		{
			return GetIntValue(11);
		}

		public void AddSanity(int amount)
		{
			SetIntValue(12, amount);
		}

		public int GetActiveLevel()
		{
			return GetIntValue(13);
		}

		public void SaveGame()
		{
			CallVoidMethod(16);
		}

		public bool HasValue(MaskValue value)
		{
			// This reads only the local mask, without asking the model.
			return maskValue.HasValue(value);
		}

		public void SetValue(MaskValue value)
		{
			maskValue.SetValue(value);
			// The whole local mask, not just the new bit, is sent as one int through SetMaskValue.
			SetIntValue(18, (int)maskValue.GetValue());
		}

		public int GetBoughtMechScrapAmount()
		{
			return GetIntValue(19);
		}

		public void SetBoughtMechScrapAmount(int amount)
		{
			SetIntValue(20, amount);
		}

		public int GetBoughtElecScrapAmount()
		{
			return GetIntValue(21);
		}

		public void SetBoughtElecScrapAmount(int amount)
		{
			SetIntValue(22, amount);
		}

		public bool UseFpsMode()
		{
			return GetBoolValue(23);
		}

		public string GetGreditTexts()
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Joins the two localized credit strings with one newline between them.
			stringBuilder.Append(Localizer.Get("menu.credits")).Append('\n').Append(Localizer.Get("menu.credits2"));
			return stringBuilder.ToString();
		}

		public string GetTestFlightInfo()
		{
			// The lookup result is cached only when found, so a method not found is looked up and
			// logged again on every call. Both that case and a null result return "n/a".
			if (testFlightInfo == null)
			{
				Type type = GameModel.GetType();
				testFlightInfo = type.GetMethod("GetTestFlightInfo", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance);
				if (testFlightInfo == null)
				{
					Debug.LogError(string.Format("Invoke: method='{0}' not found", "GetTestFlightInfo"));
				}
			}
			if (testFlightInfo != null)
			{
				object result = testFlightInfo.Invoke(GameModel, dummyParams);
				if (result != null)
				{
					return result.ToString();
				}
				Debug.LogError(string.Format("Invoke: method='{0}' failed", testFlightInfo.Name));
			}
			return "n/a";
		}

		public static Dictionary<string, int> CreateDictionary()
		{
			// Returns a new empty dictionary on each call.
			return new Dictionary<string, int>();
		}

		public static Dictionary<string, string> CreateDictionary2()
		{
			return new Dictionary<string, string>();
		}

		private void CallVoidMethod(int index)
		{
			// Like each helper below, this caches the MethodInfo only once it is found. If several
			// model methods share the name, GetMethod throws AmbiguousMatchException instead of
			// returning one.
			if (gameMethods[index] == null)
			{
				Type type = GameModel.GetType();
				gameMethods[index] = type.GetMethod(methodNames[index], BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance);
				if (gameMethods[index] == null)
				{
					Debug.LogError(string.Format("Invoke: method='{0}' not found", methodNames[index]));
					return;
				}
			}
			object obj = gameMethods[index].Invoke(GameModel, dummyParams);
			// Invoke returns null for a void method, and any non-null return is reported only when
			// A.Log is true.
			if (obj != null && A.Log)
			{
				Debug.LogError(string.Format("Invoke: method='{0}' unexpected return value '{1}' of type {2}", gameMethods[index].Name, obj, obj.GetType()));
			}
		}

		/// <summary>
		/// Returns the model's result as it is, and callers cast it. For example, GetLeftWeapon's
		/// cast to WeaponBase throws InvalidCastException for a non-null object of another type.
		/// </summary>
		private object GetObjectValue(int index)
		{
			if (gameMethods[index] == null)
			{
				Type type = GameModel.GetType();
				gameMethods[index] = type.GetMethod(methodNames[index], BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance);
				if (gameMethods[index] == null)
				{
					Debug.LogError(string.Format("Invoke: method='{0}' not found", methodNames[index]));
					return null;
				}
			}
			object obj = gameMethods[index].Invoke(GameModel, dummyParams);
			if (obj != null)
			{
				return obj;
			}
			Debug.LogError(string.Format("Invoke: method='{0}' failed", gameMethods[index].Name));
			return null;
		}

		private int GetIntValue(int index)
		{
			if (gameMethods[index] == null)
			{
				Type type = GameModel.GetType();
				gameMethods[index] = type.GetMethod(methodNames[index], BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance);
				if (gameMethods[index] == null)
				{
					Debug.LogError(string.Format("Invoke: method='{0}' not found", methodNames[index]));
					return -1;
				}
			}
			object obj = gameMethods[index].Invoke(GameModel, dummyParams);
			if (obj != null)
			{
				// The check is for exactly int, so a model method returning another numeric type,
				// such as long, is logged and gives -1 instead of being converted.
				if (obj.GetType() == typeof(int))
				{
					int? num = obj as int?;
					return num.HasValue ? num.Value : (-1);
				}
				Debug.LogError(string.Format("Invoke: method='{0}' unexpected return value '{1}' of type {2}", gameMethods[index].Name, obj, obj.GetType()));
				return -1;
			}
			Debug.LogError(string.Format("Invoke: method='{0}' failed", gameMethods[index].Name));
			return -1;
		}

		private bool GetBoolValue(int index)
		{
			if (gameMethods[index] == null)
			{
				Type type = GameModel.GetType();
				gameMethods[index] = type.GetMethod(methodNames[index], BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance);
				if (gameMethods[index] == null)
				{
					Debug.LogError(string.Format("Invoke: method='{0}' not found", methodNames[index]));
					return false;
				}
			}
			object obj = gameMethods[index].Invoke(GameModel, dummyParams);
			if (obj != null)
			{
				// Only an exact bool result counts; null, a method not found or any other type all
				// give false.
				if (obj.GetType() == typeof(bool))
				{
					bool? flag = obj as bool?;
					return flag.HasValue && flag.Value;
				}
				Debug.LogError(string.Format("Invoke: method='{0}' unexpected return value '{1}' of type {2}", gameMethods[index].Name, obj, obj.GetType()));
				return false;
			}
			Debug.LogError(string.Format("Invoke: method='{0}' failed", gameMethods[index].Name));
			return false;
		}

		private void SetIntValue(int index, int newValue)
		{
			if (gameMethods[index] == null)
			{
				Type type = GameModel.GetType();
				gameMethods[index] = type.GetMethod(methodNames[index], BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance);
				if (gameMethods[index] == null)
				{
					Debug.LogError(string.Format("Invoke: method='{0}' not found", methodNames[index]));
					return;
				}
			}
			// The value is boxed into the shared one-slot array, so the target must take one
			// parameter that accepts an int; any other parameter count makes Invoke throw.
			intParams1[0] = newValue;
			object obj = gameMethods[index].Invoke(GameModel, intParams1);
			// Setter methods on the model should return nothing, so any non-null result is logged
			// and otherwise ignored.
			if (obj != null)
			{
				Debug.LogError(string.Format("Invoke: method='{0}' unexpected return value '{1}' of type {2}", gameMethods[index].Name, obj, obj.GetType()));
			}
		}
	}
}
