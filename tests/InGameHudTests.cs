/*
 * Builds an in-game NGUI tree with an ammo button wired to the dispatcher, then clicks it once
 * with no scrap and once with enough, checking ammo, scrap, HUD text and the ammo label.
 */
using UnityEngine;
using Xunit;

public class InGameHudTests : TestBase
{
	/// <summary>
	/// Creates a named child object under parent and adds a T to it.
	/// </summary>
	static T Child<T>(GameObject parent, string name) where T : Component
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return (T)go.AddComponent(typeof(T));
	}

	[Fact]
	public void AmmoButtonBuysAmmoWithScrapAndIsRefusedWithout()
	{
		Make("BootLoader", typeof(BootLoader));
		Make("EventProxy", typeof(TGEventProxy));
		var root = new GameObject("NGUI");
		var mediator = Child<InGameMediator>(root, "InGame");
		mediator.MyGameRoot = root;
		mediator.CustomizeLayoutRoot = new GameObject("Layout");
		var ammoLabel = Child<UILabel>(root, "LabelAmmo");
		Child<UISlider>(root, "ProgressBarAmmo");
		var hud = HUDProxy.hud = Child<HUDText>(root, "HUD");
		var dispatcher = root.AddComponent<TGEventDispatcher>();
		var ammoButton = Child<UIButton>(root, "AmmoButton");
		// The click reaches the dispatcher's ammoButtonClick method by name.
		ammoButton.onClick.Add(new EventDelegate(dispatcher, "ammoButtonClick"));
		Engine.Run(2);
		TGEventProxy.ShowNGUI(null);
		GameModel.GetInstance().SetAmmo(50);
		ScrapScoring.SetMechanical(0);
		Engine.Run(2);

		ammoButton.Click();
		Engine.Step();
		Assert.Equal(50, GameModel.GetInstance().GetAmmo());
		// With 0 mechanical scrap the ammo stays at 50 and the HUD reports the cost.
		Assert.Equal("Need 1 mechanical scrap", hud.entries[0].text);

		ScrapScoring.SetMechanical(3);
		ammoButton.Click();
		Engine.Step();
		// One purchase: ammo 50 to 60 and mechanical scrap 3 to 2.
		Assert.Equal(60, GameModel.GetInstance().GetAmmo());
		Assert.Equal(2, ScrapScoring.GetMechanical());
		Assert.Equal("Ammo 60/100", ammoLabel.text);
	}
}
