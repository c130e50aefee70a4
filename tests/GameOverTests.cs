/*
 * Plays the game-over flow end to end. DieByBullets boots a fresh model and builds the game-over
 * window the way the scene wires it. It then fires BossBullet triggers at the player until health
 * reaches zero and runs four more seconds. Clicks go through UIButton.Click, whose EventDelegate
 * calls the named GameOverMediator method, followed by 40 frames. The tests check the scrap price
 * of a respawn and the store path that gives the buttons back when billing fails.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : TestBase
{
	/// <summary>
	/// These fields are set by DieByBullets, so each test calls it before using them.
	/// </summary>
	GameModel model;
	GameObject player, window;

	/// <summary>The in-game scene's player, dispatcher and game over window (buttons wired as in the scene); then death by boss bullets.</summary>
	void DieByBullets()
	{
		model = Restart.Boot();
		model.StartLevel();
		Make("Dispatcher", typeof(TGEventDispatcher));
		var root = Make("GameOver", typeof(GameOverMediator));
		var mediator = root.GetComponent<GameOverMediator>();
		window = Make("GameOverWindow", typeof(UIWidget));
		window.transform.parent = root.transform;
		// The window starts inactive, so the later activeSelf assertions show that the mediator
		// opened or closed it.
		window.SetActive(false);
		foreach (var n in new[] { "LabelInfoText", "StatusText" })
			Make(n, typeof(UILabel)).transform.parent = window.transform;
		// Each entry is "object name:mediator method"; the part after the colon is the method the
		// button's EventDelegate calls.
		foreach (var b in new[] { "SpriteButtonMainMenu:exitToMainMenuCLick", "SpriteButtonRespawn:respawnNowCLick", "SpriteButtonRestart:restartLevelCLick" })
		{
			var button = Make(b.Split(':')[0], typeof(UIButton));
			button.transform.parent = window.transform;
			button.GetComponent<UIButton>().onClick.Add(new EventDelegate(mediator, b.Split(':')[1]));
		}
		var mech = Make("Mech", typeof(Animation));
		mech.SetActive(false); // the animator only has to idle the mech
		HealthAmountCounting.mechAnimator = mech.AddComponent<MA>();
		player = Make("Player", typeof(AudioSource), typeof(PlayerHealthDecrease), typeof(HealthAmountCounting));
		player.GetComponent<HealthAmountCounting>().PlayerDetonator = new GameObject("PlayerDetonator");
		Engine.Run(2);

		var bullet = Make("Bullet");
		bullet.tag = "BossBullet";
		int health = model.GetHealth();
		Engine.SendTrigger(player, bullet, "Enter");
		// The first hit checks the damage against Damages5 for the current difficulty. The loop
		// then keeps hitting until health is zero or below.
		Assert.Equal(health - (int)EVDEFEN.GameConstants.Damages5[model.GetDifficultyLevel() - 1], model.GetHealth());
		while (model.GetHealth() > 0)
			Engine.SendTrigger(player, bullet, "Enter");
		Engine.RunSeconds(4);
	}

	static void Click(string button)
	{
		GameObject.Find(button).GetComponent<UIButton>().Click();
		Engine.Run(40);
	}

	[Fact]
	public void BulletsLeadToTheGameOverWindowWhereRespawnIsRefusedWithoutEnoughScrapAndPaidWithIt()
	{
		// With no scrap at all, the first respawn click must be refused.
		ScrapScoring.SetElectrical(0);
		ScrapScoring.SetMechanical(0);
		DieByBullets();
		Assert.True(HealthAmountCounting.GameOver);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(window.activeSelf);
		Assert.Same(player, GameOverMediator.INSTANCE.gameOverSender);

		Click("SpriteButtonRespawn");
		Assert.True(window.activeSelf);
		Assert.Equal(0, model.GetHealth());

		// A respawn costs 8 electrical and 12 mechanical scrap per difficulty level. Setting 1 and
		// 2 above the price proves the exact amount is taken: at level 2 the totals are 17 and 26,
		// and 16 and 24 are paid.
		int cost = model.GetDifficultyLevel();
		ScrapScoring.SetElectrical(8 * cost + 1);
		ScrapScoring.SetMechanical(12 * cost + 2);
		GameOverMediator.INSTANCE.showGameOverDialog();
		Click("SpriteButtonRespawn");
		Assert.False(window.activeSelf);
		Assert.False(HealthAmountCounting.GameOver);
		Assert.Equal(model.StartingHealth, model.GetHealth());
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, ScrapScoring.GetElectrical());
		Assert.Equal(2, ScrapScoring.GetMechanical());
	}

	/// <summary>In store mode a respawn opens the store; when the device answers that billing is not supported, the buttons come back.</summary>
	[Fact]
	public void AStoreThatFailsToOpenGivesTheButtonsBack()
	{
		DieByBullets();
		ScrapScoring.SetMechanical(100);
		GameOverMediator.INSTANCE.showGameOverDialog();
		// iapMode is switched on after the dialog is shown, so the next respawn click goes to the
		// store.
		GameOverMediator.INSTANCE.iapMode = true;
		var respawn = GameObject.Find("SpriteButtonRespawn").GetComponent<UIButton>();
		respawn.Click();
		// The respawn button is disabled straight after the click, while the store's answer is
		// pending.
		Assert.False(respawn.isEnabled);
		Engine.Step(); // the store opens and waits for the device's answer
		// Reflection reads the private static billingNotSupportedEvent delegate and calls it, as
		// the device would when billing is unavailable.
		var notSupported = (System.Action<string>)typeof(OnePF.OpenIABEventManager).GetField("billingNotSupportedEvent", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
		notSupported("Billing is not available");
		Engine.Run(5);
		Assert.True(respawn.isEnabled);
		Assert.True(window.activeSelf);
	}
}
