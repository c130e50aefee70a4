/*
 * Drives enemy, turret and scoring behaviour through the test engine: each test builds the objects
 * it needs with Make, advances frames with Engine.Run, Step or RunSeconds, and checks state on
 * EnemyBase, NavMeshWaypoints, ExplodeTurrent01, GameModel and ScrapScoring. The first test wires
 * the HUD and weapon by hand, while the others get a fresh model from Restart.Boot. Expected
 * scores and health come from the EVDEFEN.GameConstants tables, indexed by difficulty level, so
 * the assertions follow those tables rather than fixed numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : TestBase
{
	[Fact]
	public void RaycastHitsMakeAPatrollingEnemyChaseThenExplodeDropAndScore()
	{
		Make("BootLoader", typeof(BootLoader));
		Make("Dual Joysticks");
		Make("Joysticks", typeof(JoystickProxy));
		var hud = Make("Hud", typeof(HUDText)).GetComponent<HUDText>();
		Make("NGUI", typeof(InGameNGUI));
		// The static HUDProxy.hud is pointed at this hud so the final assertion on hud.entries can
		// see the score text.
		HUDProxy.hud = hud;
		var model = GameModel.GetInstance();
		model.AddGun(Melrotor.WeaponType.Plasma01);
		model.SetRightGun(Melrotor.WeaponType.Plasma01);
		model.SetAmmo(100);
		var mech = Make("Player", typeof(BoxCollider));
		mech.tag = "Player";
		var gun = Make("GunRight", typeof(AudioSource), typeof(B2)).GetComponent<B2>();
		gun.transform.parent = mech.transform;
		gun.MuzzleFlash01 = Make("Flash1", typeof(Renderer));
		gun.MuzzleFlash02 = Make("Flash2", typeof(Renderer));
		gun.plasmaHit = Engine.NewPrefab("PlasmaHit");

		var enemy = Make("EnemyMech", typeof(BoxCollider), typeof(Rigidbody), typeof(Animation), typeof(AudioSource), typeof(EnemyBase), typeof(NavMeshWaypoints));
		enemy.tag = "Enemy";
		enemy.transform.position = new Vector3(0, 0, 200); // facing away, beyond its sight distance
		// The large scale widens the enemy's box collider, so a ray from the player at the origin
		// can reach it.
		enemy.transform.localScale = new Vector3(100, 100, 10);
		var body = enemy.GetComponent<EnemyBase>();
		body.HealthBarBG = Make("HealthBG");
		body.HealthBarEmpty = Make("HealthBar");
		body.explosion = Engine.NewPrefab("Explosion").transform;
		body.DropItem = Engine.NewPrefab("ScrapDrop");
		var ai = enemy.GetComponent<NavMeshWaypoints>();
		ai.waypoints = new[] { Make("Waypoint") };
		ai.waypoints[0].transform.position = new Vector3(0, 0, 400);
		// After two frames with the player out of sight, the AI should still be following its
		// waypoint. The score is read only now, so the later comparison counts only the kill.
		Engine.Run(2);
		Assert.Equal(AIState.Patrol, ai.state);
		int score = model.GetScore();

		// Space is held for one frame and then released: a single hit must switch the AI to Chase
		// with the player as its target, without killing it.
		Input.SetKey(KeyCode.Space, true);
		Engine.Step();
		Input.SetKey(KeyCode.Space, false);
		Engine.Step();
		Assert.Equal(AIState.Chase, ai.state);
		Assert.Equal(mech.transform, ai.target);
		Assert.False(body.isDead);

		Input.SetKey(KeyCode.Space, true);
		// Fire is held for at most 60 frames, stopping once isDead is set. The extra Step lets
		// Unity finish destroying the object, so that Assert.False(enemy) sees it as destroyed.
		for (int i = 0; i < 60 && !body.isDead; i++) Engine.Step();
		Engine.Step();
		Assert.True(body.isDead);
		Assert.False(enemy);
		Assert.Single(Object.FindObjectsOfType(typeof(GameObject)).Where(o => o.name == "ScrapDrop(Clone)"));
		// The base score of 100 is scaled by the multiplier for the current difficulty, and the
		// cast truncates; a multiplier of 1.5 would give 150.
		int gained = (int)(100 * EVDEFEN.GameConstants.EnemyScoreDifficultyMultipliers[model.GetDifficultyLevel() - 1]);
		Assert.Equal(score + gained, model.GetScore());
		Assert.Contains(hud.entries, e => e.text.Contains("+" + gained));
	}

	/// <summary>A burn hit arms one slot: 5 × its damage a second for 5 seconds, taken in small steps each frame.</summary>
	[Fact]
	public void ABurnHitTakes25TimesItsDamageOverFiveSeconds()
	{
		Restart.Boot();
		var enemy = Make("EnemyMech", typeof(Rigidbody), typeof(EnemyBase));
		var body = enemy.GetComponent<EnemyBase>();
		body.HealthBarBG = Make("HealthBG");
		body.HealthBarEmpty = Make("HealthBar");
		Engine.Run(2);
		// Full health uses the first difficulty entry times maxHealth, the scale the health bar is
		// measured against.
		float full = EVDEFEN.GameConstants.EnemyHealthDifficultyMultipliers[0] * body.maxHealth;
		enemy.SendMessage("OnDOTHit", 2);
		// A burn of damage 2 takes 5 × 2 per second for 5 seconds, which is 50, or 25 × 2. Six
		// seconds is longer than the burn, so all of it has landed, and the bar's x scale is
		// compared as a fraction to two decimal places.
		Engine.RunSeconds(6);
		Assert.False(body.isDead);
		Assert.Equal((full - 25 * 2) / full, body.HealthBarEmpty.transform.localScale.x, 2);
	}

	/// <summary>Points that raise the player two levels give 3 mechanical and 3 electrical scrap a level.</summary>
	[Fact]
	public void ReachingPlayerLevelsGivesScrapForEachLevel()
	{
		var model = Restart.Boot();
		int mech = ScrapScoring.GetMechanical(), elec = ScrapScoring.GetElectrical();
		// Adding the score listed for level index 2 should raise the player level to 2, paying 3 +
		// 3 of each scrap kind.
		model.AddScore(EVDEFEN.GameConstants.LevelUpScores[2]);
		Assert.Equal(new[] { 2, mech + 6, elec + 6 }, new[] { model.GetPlayerLevel(), ScrapScoring.GetMechanical(), ScrapScoring.GetElectrical() });
	}

	/// <summary>A turret burned by three hits at once dies once: its score is paid once, not once a burning slot.</summary>
	[Fact]
	public void ATurretsBurnKillPaysItsScoreOnce()
	{
		var model = Restart.Boot();
		var turret = Make("Turret", typeof(AudioSource), typeof(ExplodeTurrent01)).GetComponent<ExplodeTurrent01>();
		// Each public field of ExplodeTurrent01 named here is filled by reflection with its own
		// new object.
		foreach (string part in new[] { "turret", "turretCollider", "explosion", "smoke", "HealthBar", "HealthBarBG", "DoorMalfunctionInfoPlate" })
			typeof(ExplodeTurrent01).GetField(part).SetValue(turret, Make(part));
		Engine.Run(2);
		int score = model.GetScore();
		// Three burn hits of 100 each. After three seconds the health bar reference is cleared and
		// exactly 500 points are added, not 1500.
		for (int i = 0; i < 3; i++) turret.SendMessage("OnDOTHit", 100);
		Engine.RunSeconds(3);
		Assert.Null(turret.HealthBarBG);
		Assert.Equal(score + 500, model.GetScore());
	}
}
