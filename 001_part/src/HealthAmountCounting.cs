/*
 * Watches the player's health every frame and, the first time it reaches zero, runs a one-shot
 * game-over sequence. It latches the static GameOver flag, plays the death sound and explodes a
 * fresh copy of the detonator. A coroutine then stills the orbs and later explodes them, freezes
 * enemies, stops time and hands off to a dispatcher. From there RespawnNowFunction clears GameOver
 * and resumes play in place, or GameOverFunction resets the current level's static state and
 * reloads a scene. The static enteredLevel flags survive scene loads and decide which level
 * GameOverFunction reloads.
 */
using UnityEngine;
using System;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class HealthAmountCounting : MonoBehaviour
{
	public GUISkin menuSkin;
	public AudioClip MechdeathSound;
	public AudioClip[] HitSound;
	public GameObject PlayerDetonator;
	[NonSerialized]
	public static InGameNGUI inGameNGUI;
	public float healthBoxWidth;
	[NonSerialized]
	public static MA mechAnimator;
	[NonSerialized]
	public static bool showHealthBar = true;
	[NonSerialized]
	public static GuiGoToMainMenu guiGoToMainMenu;
	/// <summary>
	/// Holds the inspector's detonator after Start; explodeDetonators copies it whenever
	/// PlayerDetonator is empty.
	/// </summary>
	public GameObject cloneableDetonator;
	/// <summary>
	/// Static, so these survive Application.LoadLevel; GameOverFunction sets the one matching the
	/// current scene and uses the first set flag to choose what to reset and reload.
	/// </summary>
	[NonSerialized]
	public static bool enteredLevelChallenge;
	[NonSerialized]
	public static bool enteredLevel00;
	[NonSerialized]
	public static bool enteredLevel01;
	[NonSerialized]
	public static bool enteredLevel02;
	[NonSerialized]
	public static bool enteredLevel03;
	[NonSerialized]
	public static bool enteredLevel04;
	[NonSerialized]
	public static bool enteredLevel05;
	[NonSerialized]
	public static bool deathAfterCheckpoint00 = true;
	[NonSerialized]
	public static bool deathAfterCheckpoint01;
	[NonSerialized]
	public static bool deathAfterCheckpoint02;
	[NonSerialized]
	public static bool deathAfterCheckpoint03;
	/// <summary>
	/// Latch set by Update when health reaches zero, which keeps the game-over branch and hit
	/// sounds from repeating; RespawnNowFunction clears it.
	/// </summary>
	[NonSerialized]
	public static bool GameOver;
	/// <summary>
	/// Raised once health falls below 10, and lowered again by each level branch of
	/// GameOverFunction.
	/// </summary>
	[NonSerialized]
	public static bool DetonatorPossible;
	/// <summary>
	/// Detonator position captured by GameOverPrelude and handed to GameOverHook when
	/// GameOverFunction runs.
	/// </summary>
	private Vector3 deathPosition;
	/// <summary>
	/// Bounds for the value freezeEnemies draws with Random.Range for each object; with the
	/// defaults 8 and 12, each enemy gets a float from 8 to 12.
	/// </summary>
	public float enemyFreezeTimeMin;
	public float enemyFreezeTimeMax;
	/// <summary>
	/// Delays passed to Invoke after a respawn, so by default the two ready messages appear 1.5 and
	/// 3 seconds later.
	/// </summary>
	public float hudMessageDelay1;
	public float hudMessageDelay2;
	[NonSerialized]
	public static float sWidth = Scaling.originalWidth;
	[NonSerialized]
	public static float sHeight = Scaling.originalHeight;

	public HealthAmountCounting() : base()
	{
		healthBoxWidth = Scaling.originalWidth;
		enemyFreezeTimeMin = 8;
		enemyFreezeTimeMax = 12;
		hudMessageDelay1 = 1.5f;
		hudMessageDelay2 = 3;
	}
	
	public virtual void Awake()
	{
		this.gameObject.AddComponent("Mech01Helper");
	}
	
	public virtual void Start()
	{
		// Moves the inspector's detonator into the template slot and empties PlayerDetonator, so
		// each death works on a fresh instance made by explodeDetonators rather than on the scene
		// original.
		cloneableDetonator = PlayerDetonator;
		PlayerDetonator = null;
	}
	
	public virtual void Update()
	{
		int health;
		health = GameModel.GetInstance().GetHealth();
		// Health under 10, for example 9, raises DetonatorPossible; nothing here lowers it again
		// if health recovers.
		if (health < 10 && !DetonatorPossible)
		{
			DetonatorPossible = true;
		}
		// Runs once per death: GameOver stays true until RespawnNowFunction resets it, so later
		// frames with health still at or below zero skip this block.
		if (health <= 0 && !GameOver)
		{
			GameOver = true;
			if (JoystickProxy.HasJoystick())
			{
				JoystickProxy.HideJoysticks(this);
			}
			if (inGameNGUI != null)
			{
				inGameNGUI.ShowHudText(Localizer.Get("disp.game.over"));
			}
			if (A.Log)
			{
				Debug.Log(">>> SET HealthAmountCounting.GameOver to TRUE on level #" + Application.loadedLevel + " timeScale " + Time.timeScale + " @ " + Time.time);
			}
			EVDEFEN.MyGame.AchievementManager.AchievementValueInc("death", 1);
			// A death while the player's freeze timer is running also counts toward the freeze
			// achievement.
			if (PlayerHealthDecrease.FreezeTimer > 0)
			{
				EVDEFEN.MyGame.AchievementManager.AchievementValueInc("freeze", 1);
			}
			MusicManager.PlayOneShot(audio, MechdeathSound);
			// Must come before the coroutine start: explodeDetonators creates PlayerDetonator from
			// the template when it is null, and the next line reads its position.
			explodeDetonators();
			StartCoroutine(GameOverPrelude(PlayerDetonator.transform.position));
		}
	}
	
	public virtual IEnumerator GameOverPrelude(Vector3 position)
	{
		deathPosition = position;
		mechAnimator.ForceIdle();
		if (Melrotor.GameData.INSTANCE.IsAiBoostEnabled && Melrotor.GameData.INSTANCE.proxyParent != null)
		{
			Melrotor.GameData.INSTANCE.proxyParent.SendMessage("_StopAIBoostNow", SendMessageOptions.RequireReceiver);
		}
		yield return null;
		disableOrbs();
		// WaitForSeconds runs in scaled time, so Time.timeScale is only set to zero after the
		// wait; zeroing it earlier would keep the three seconds from ever elapsing.
		yield return new WaitForSeconds(3);
		explodeOrbs();
		resetDetonators();
		freezeEnemies();
		Time.timeScale = 0f;
		GameModel.GetInstance().GameOver();
		MonoBehaviour dispatcher;
		dispatcher = Melrotor.GameData.INSTANCE.dispatcherComponent;
		// The dispatcher is only messaged when it exists and is active; RequireReceiver makes
		// Unity log an error if it has no HandleGameOver method.
		if (dispatcher != null && dispatcher.gameObject.activeSelf)
		{
			dispatcher.SendMessage("HandleGameOver", this.gameObject, SendMessageOptions.RequireReceiver);
		}
	}
	
	/// <summary>
	/// Sends OnNitrogenBlastHitRange with a random value in two passes. The first pass reaches
	/// Enemy and enemyTurret tagged colliders within 3000 units of this object. The second reaches
	/// turret, shooter and waypoint components under every GameObject in the scene, inactive
	/// children included.
	/// </summary>
	private void freezeEnemies()
	{
		float t;
		UnityEngine.Collider[] hitColliders;
		GameObject[] obs;
		Turret_script[] turrets;
		TurretShooting_mechs[] shooters;
		NavMeshWaypoints[] wayPoints;
		hitColliders = Physics.OverlapSphere(transform.position, 3000);
		foreach (UnityEngine.Collider c in hitColliders)
		{
			GameObject obj = c.gameObject;
			if (obj.tag == "Enemy" || obj.tag == "enemyTurret")
			{
				t = UnityEngine.Random.Range(enemyFreezeTimeMin, enemyFreezeTimeMax);
				obj.SendMessage("OnNitrogenBlastHitRange", t, SendMessageOptions.DontRequireReceiver);
			}
		}
		obs = (GameObject[])FindObjectsOfType(typeof(GameObject));
		foreach (GameObject obj in obs)
		{
			// One value is drawn per scanned object and shared by all components beneath it; since
			// each ancestor is scanned too, a nested component is messaged once per ancestor, each
			// time with that ancestor's value.
			t = UnityEngine.Random.Range(enemyFreezeTimeMin, enemyFreezeTimeMax);
			turrets = null;
			turrets = obj.GetComponentsInChildren<Turret_script>(true);
			foreach (Turret_script turret in turrets)
			{
				turret.gameObject.SendMessage("OnNitrogenBlastHitRange", t, SendMessageOptions.DontRequireReceiver);
			}
			shooters = null;
			shooters = obj.GetComponentsInChildren<TurretShooting_mechs>(true);
			foreach (TurretShooting_mechs shooter in shooters)
			{
				shooter.gameObject.SendMessage("OnNitrogenBlastHitRange", t, SendMessageOptions.DontRequireReceiver);
			}
			wayPoints = null;
			wayPoints = obj.GetComponentsInChildren<NavMeshWaypoints>(true);
			foreach (NavMeshWaypoints sway in wayPoints)
			{
				sway.gameObject.SendMessage("OnNitrogenBlastHitRange", t, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	/// <summary>
	/// Makes sure a live detonator exists before exploding. With none present, it clones the
	/// template with its position, rotation, parent and layer. It activates the detonator if
	/// inactive, then sends Explode, which requires a receiver.
	/// </summary>
	private void explodeDetonators()
	{
		if (PlayerDetonator == null && cloneableDetonator != null)
		{
			PlayerDetonator = (GameObject)Instantiate(cloneableDetonator, cloneableDetonator.transform.position, cloneableDetonator.transform.rotation);
			PlayerDetonator.transform.parent = cloneableDetonator.transform.parent;
			PlayerDetonator.layer = cloneableDetonator.layer;
		}
		if (PlayerDetonator != null)
		{
			if (!PlayerDetonator.activeSelf)
			{
				PlayerDetonator.SetActive(true);
			}
			PlayerDetonator.SendMessage("Explode");
		}
	}
	
	/// <summary>
	/// Destroys the detonator copy and clears the field, so the next death clones a new one from
	/// the template.
	/// </summary>
	private void resetDetonators()
	{
		if (PlayerDetonator != null)
		{
			UnityEngine.Object.Destroy(PlayerDetonator);
			PlayerDetonator = null;
		}
	}
	
	/// <summary>
	/// Prepares guiGoToMainMenu and loads the LinkLeveltoMenu scene; if that static reference is
	/// null, nothing happens.
	/// </summary>
	public virtual void ExitToMainMenu()
	{
		if (A.Log)
		{
			Debug.Log(">>> EXECUTE ExitToMainMenu on level #" + Application.loadedLevel + " timeScale " + Time.timeScale + " @ " + Time.time);
		}
		if (guiGoToMainMenu != null)
		{
			guiGoToMainMenu.PrepareLinkLeveltoMenu();
			Application.LoadLevel("LinkLeveltoMenu");
		}
	}
	
	/// <summary>
	/// Resumes play in place: clears GameOver, restarts the level in the game model, adds 6 sanity
	/// around the boost message, ends any freeze, schedules two ready messages and clears
	/// MegaGeneratorGameover.MegageneratorShot.
	/// </summary>
	public virtual void RespawnNowFunction()
	{
		GameModel theGameModel;
		bool coolDown;
		if (A.Log)
		{
			Debug.Log(">>> EXECUTE RespawnNowFunction on level #" + Application.loadedLevel + " timeScale " + Time.timeScale + " @ " + Time.time);
		}
		GameOver = false;
		theGameModel = GameModel.GetInstance();
		theGameModel.StartLevel();
		// The +6 is applied before the boost message when sanity is under 6, and after it
		// otherwise. Sanity 4 becomes 10 before boostButtonCLick is sent, while sanity 8 stays 8
		// for the message and becomes 14 afterwards.
		if (theGameModel.GetSanity() < 6)
		{
			theGameModel.SetSanity(theGameModel.GetSanity() + 6);
			coolDown = false;
		}
		else
		{
			coolDown = true;
		}
		Melrotor.GameData.INSTANCE.dispatcherComponent.SendMessage("boostButtonCLick", SendMessageOptions.RequireReceiver);
		if (coolDown)
		{
			theGameModel.SetSanity(theGameModel.GetSanity() + 6);
		}
		// A running freeze timer is zeroed, and OnResumeGame is broadcast to this object and its
		// children.
		if (PlayerHealthDecrease.FreezeTimer > 0)
		{
			PlayerHealthDecrease.FreezeTimer = 0;
			this.gameObject.BroadcastMessage("OnResumeGame", SendMessageOptions.DontRequireReceiver);
		}
		if (inGameNGUI != null)
		{
			// The messages are only scheduled when the HUD exists, since the two callbacks use
			// inGameNGUI without a null check.
			Invoke("RespawnNowHudText1", hudMessageDelay1);
			Invoke("RespawnNowHudText2", hudMessageDelay2);
		}
		MegaGeneratorGameover.MegageneratorShot = false;
	}
	
	public virtual void RespawnNowHudText1()
	{
		inGameNGUI.ShowHudText(String.Empty);
		inGameNGUI.ShowHudText(Localizer.Get("disp.respawn.ready1"));
	}
	
	public virtual void RespawnNowHudText2()
	{
		inGameNGUI.ShowHudText(String.Empty);
		inGameNGUI.ShowHudText(Localizer.Get("disp.respawn.ready2"));
	}
	
	/// <summary>
	/// Works out which level was being played, resets that level's static objects and flags,
	/// restarts it in the game model and loads the matching scene.
	/// </summary>
	public virtual void GameOverFunction()
	{
		bool show;
		NJGMapItem item;
		string newLevel;
		string name;
		ObjectActivationLevel06EnvFloor af;
		show = true;
		if (A.Log)
		{
			Debug.Log(">>> EXECUTE GameOverFunction on level #" + Application.loadedLevel + " timeScale " + Time.timeScale + " @ " + Time.time);
		}
		if (UIMiniMap.instance != null)
		{
			UIMiniMap.instance.Hide();
			// Each NJGMapItem component in the list is destroyed, not its GameObject.
			for (int i = 0; i < NJGMapItem.list.Count; i++)
			{
				item = NJGMapItem.list[i];
				if (A.Log)
				{
					Debug.Log("Destroy MapItem for " + item.gameObject);
				}
				UnityEngine.Object.Destroy(item);
			}
		}
		newLevel = null;
		// The current scene name picks a flag only when none is set yet; otherwise a flag left
		// from an earlier call is kept, because this method only ever sets them. For example, a
		// first game over in Level_3 sets enteredLevel03.
		if (enteredLevelChallenge != show && enteredLevel00 != show && enteredLevel01 != show && enteredLevel02 != show && enteredLevel03 != show && enteredLevel04 != show && enteredLevel05 != show)
		{
			name = Application.loadedLevelName;
			switch (name)
			{
				case "Training_Level" :
					enteredLevel00 = show;
					break;
				case "Level_1" :
					enteredLevel01 = show;
					break;
				case "Level_2" :
					enteredLevel02 = show;
					break;
				case "Level_3" :
					enteredLevel03 = show;
					break;
				case "Level_4" :
					enteredLevel04 = show;
					break;
				case "Level_5" :
					enteredLevel05 = show;
					break;
				case "Challenge_Level" :
					enteredLevelChallenge = show;
					break;
				// An unknown scene sets no flag, so newLevel stays null below unless
				// BootLoader.IsMiniGame holds.
				default :
					if (A.Log)
					{
						Debug.LogWarning("GameOverFunction for unkown level: " + name);
					}
					break;
			}
		}
		// The first set flag wins, in the order Challenge, then 00 through 05;
		// BootLoader.IsMiniGame also selects the Level_1 branch when the Challenge and 00 flags
		// are unset.
		if (enteredLevelChallenge == show)
		{
			DetonatorPossible = false;
			ObjectActivationTurret01.Turret01Active = show;
			newLevel = "Challenge_Level";
		}
		else if (enteredLevel00 == show)
		{
			LevelPracticeDoorCrash.DoorOpen = false;
			DetonatorPossible = false;
			ObjectActivationTurret01.Turret01Active = show;
			ExplodeTurrent01.TurrentAlive = show;
			TurretShooting.TurretSootinAction = false;
			TurretShooting.TurretSootinTimerStarted = show;
			newLevel = "Training_Level";
		}
		else if (enteredLevel01 == show || BootLoader.IsMiniGame)
		{
			GameModel.GetInstance().GeneratorBlastAmount = 0;
			ObjectActivation.LoadObjects00 = show;
			ObjectActivation1.LoadObjects01 = show;
			ObjectActivation3.LoadObjects03 = show;
			ObjectActivationLevel01EnvColliderWalls.LoadColliderWallsEnviro00 = show;
			ObjectActivationLevel01EnvFloorRoof.LoadObjectsLevel01FloorRoof00 = show;
			ObjectActivationLevel01EnvMainWalls.LoadObjectsLevel01Enviro00 = show;
			ObjectActivationLevel01EnvSubWalls.LoadObjectsLevel01EnviroSub00 = show;
			ObjectActivationEnemyMech5.Mech05Active = show;
			ObjectActivationEnemyMech6.Mech06Active = show;
			ObjectActivation01Props.LoadObjects01AmHealth = show;
			ObjectActivation01Props2.LoadObjects01AmHealth2 = show;
			ObjectActivation01Props2.LoadObjects01AmHealth2 = show;
			ObjectActivation01Props.LoadObjects01AmHealth = show;
			ObjectActivationEnemyMech1.Mech01Active = show;
			ObjectActivationEnemyMech2.Mech02Active = show;
			ObjectActivationEnemyMech3.Mech03Active = show;
			ObjectActivationEnemyMech4.Mech04Active = show;
			ObjectActivationEnemyMech5.Mech05Active = show;
			ObjectActivationEnemyMech6.Mech06Active = show;
			DetonatorPossible = false;
			newLevel = "Level_1";
		}
		else if (enteredLevel02 == show)
		{
			DetonatorPossible = false;
			ObjectActivationLevel02EnvMainWalls.LoadObjectsLevel02Enviro00 = show;
			ObjectActivationLevel02EnvSubWalls.LoadObjectsLevel02EnviroSub00 = show;
			ObjectActivationEnemyMech8.Mech08Active = show;
			ObjectActivationEnemyMech9.Mech09Active = show;
			ObjectActivationEnemyMech10.Mech10Active = show;
			ObjectActivationEnemyMech11.Mech11Active = show;
			ObjectActivation2.lvl2LoadObjects00 = show;
			ObjectActivation02Props.LoadObjects02AmHealth = show;
			ObjectActivation4.lvl2LoadObjects04 = show;
			DetonatorInstantiation2.Detonator02Possible = show;
			ObjectActivationBossMech.BossMechActive = false;
			ObjectActivationBossMech2.BossMech2Active = false;
			ElevatorWaypoints.haveCodeKey = false;
			newLevel = "Level_2";
		}
		else if (enteredLevel03 == show)
		{
			DetonatorInstantiation.beenBlasted = false;
			TurretShooting.TurretSootinAction = false;
			ObjectActivationTurret02.Turret02Active = show;
			ExplodeTurrent01.TurrentAlive = show;
			DetonatorPossible = false;
			Player_Collisions_Level3.haveCodeKey = false;
			Level03DoorCrash.haveCodeKey = false;
			ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro00 = show;
			ObjectActivationLevel03EnvMainWalls.LoadObjectsLevel03Enviro02 = show;
			ObjectActivationLevel03EnvSubWalls.LoadObjectsLevel03EnviroSub00 = show;
			ObjectActivationEnemyMech12.Mech12Active = show;
			ObjectActivationEnemyMech13.Mech13Active = show;
			ObjectActivationEnemyMech14.Mech14Active = show;
			ObjectActivationEnemyMech15.Mech15Active = show;
			ObjectActivationEnemyMech16.Mech16Active = show;
			ObjectActivationEnemyMech17.Mech17Active = show;
			newLevel = "Level_3";
		}
		else if (enteredLevel04 == show)
		{
			ExplodeTurrent01.TurrentAlive = show;
			TurretShooting.TurretSootinAction = show;
			ExplodeTurrent01.TurrentAlive = show;
			ObjectActivationLevel04.LoadObjects00Lvl04 = show;
			ObjectActivationLevel04EnvMainWalls.LoadObjectsLevel04Enviro00 = show;
			ObjectActivationLevel04EnvSubWalls.LoadObjectsLevel04EnviroSub00 = show;
			DetonatorPossible = false;
			newLevel = "Level_4";
		}
		else if (enteredLevel05 == show)
		{
			ExplodeEnemiesLevel06BossMech01.BossLevel06Died = false;
			ExplodeFinalBossEnemies.BossChild01Died = false;
			ExplodeFinalBossEnemies1.BossChild02Died = false;
			ExplodeFinalBossEnemies2.BossChild03Died = false;
			Animator3lvl05.textVisible = show;
			ActivateFinalBoss.finalBossActive = false;
			GameModel.GetInstance().NodeBlastAmount = 0;
			ObjectActivationBossMechChilds.LoadBossMechChilds = false;
			DetonatorPossible = false;
			af = (ObjectActivationLevel06EnvFloor)this.gameObject.GetComponent(typeof(ObjectActivationLevel06EnvFloor));
			ObjectActivationLevel06EnvFloor.LoadObjectsTransitionPipeFloor = false;
			newLevel = "Level_5";
		}
		// With no branch taken, this falls back to the RotatingMech scene and marks the level
		// completed instead of restarting it.
		if (newLevel == null)
		{
			newLevel = "RotatingMech";
			Debug.LogError("No level specified to continue after game over, going to " + newLevel);
			GameModel.GetInstance().LevelCompleted();
		}
		else
		{
			GameModel.GetInstance().StartLevel();
		}
		if (Melrotor.GameData.INSTANCE.proxyComponent != null)
		{
			Melrotor.GameData.INSTANCE.proxyComponent.SendMessage("_StopAIBoostNow", SendMessageOptions.DontRequireReceiver);
		}
		GameModel.GetInstance().GameOverHook(Application.loadedLevel, Application.loadedLevelName, deathPosition);
		if (A.Log)
		{
			Debug.Log(">>> Application.LoadLevel '" + newLevel + "' timeScale " + Time.timeScale + " @ " + Time.time);
		}
		Melrotor.GameData.GameOverRestart = true;
		Application.LoadLevel(newLevel);
	}
	
	/// <summary>
	/// Picks one HitSound clip and plays it at the given position; a null or empty array plays
	/// nothing. The int Random.Range excludes its upper bound, so with 3 clips the index is 0, 1 or
	/// 2. A null slot logs an error naming the index and scene instead of playing.
	/// </summary>
	public virtual void PlayClipAtPoint(Vector3 position)
	{
		int index;
		AudioClip sound;
		if (HitSound != null && HitSound.Length > 0)
		{
			index = 0;
			if (HitSound.Length == 1)
			{
				index = 0;
			}
			else
			{
				index = UnityEngine.Random.Range(0, HitSound.Length);
			}
			sound = HitSound[index];
			if (sound != null)
			{
				MusicManager.PlayClipAtPoint(sound, position);
			}
			else
			{
				Debug.LogError(string.Format("HitSound slot {0} is NULL on level '{1}'", index, Application.loadedLevelName));
			}
		}
	}
	
	public virtual void OnTriggerEnter(Collider hit)
	{
		// Hit sounds stop once GameOver is latched.
		if (!GameOver)
		{
			if (hit.gameObject.tag == "EnemyBullet" || hit.gameObject.tag == "StickyBullet" || hit.gameObject.tag == "BossBullet")
			{
				PlayClipAtPoint(transform.position);
			}
		}
	}
	
	/// <summary>
	/// Makes every active Orb-tagged object that has a Rigidbody kinematic, so physics no longer
	/// moves it during the three-second wait before explodeOrbs.
	/// </summary>
	public virtual void disableOrbs()
	{
		GameObject[] bubbles;
		bubbles = GameObject.FindGameObjectsWithTag("Orb");
		foreach (GameObject b in bubbles)
		{
			if (b.activeSelf && b.rigidbody != null && b.tag == "Orb")
			{
				b.rigidbody.isKinematic = true;
			}
		}
	}
	
	/// <summary>
	/// Sends explodeMyself to the same set of orbs; SendMessage without options requires a
	/// receiver, so an orb lacking that method logs an error.
	/// </summary>
	public virtual void explodeOrbs()
	{
		GameObject[] bubbles;
		bubbles = GameObject.FindGameObjectsWithTag("Orb");
		foreach (GameObject b in bubbles)
		{
			if (b.activeSelf && b.rigidbody != null && b.tag == "Orb")
			{
				b.SendMessage("explodeMyself");
			}
		}
	}
	public virtual void Main()
	{
	}
}
