/*
 * Buys scrap in the store, opened from the upgrade screen. An unpaid purchase fails and leaves the
 * scrap as it was. A purchase marked paid adds 200 mechanical scrap, turns ads off and is still
 * there after a restart.
 */
using System.IO;
using Melrotor;
using OnePF;
using UnityEngine;
using Xunit;

public class StoreTests : TestBase
{
	[Fact]
	public void UnpaidPurchaseIsRefusedAndAPaidPackAddsItsScrap()
	{
		Restart.Boot();
		// The screen is set to 960x640 before any tap.
		Screen.SetResolution(960, 640, false);
		GunMenuTests.Scene("GunGuiButtons", typeof(GunGuiButtons));
		GunMenuTests.Scene("Camera", typeof(ExampleMKStore)).tag = "MainCamera";
		var upgrade = GunMenuTests.Scene("Upgrade", typeof(UniversalUpgrade)).GetComponent<UniversalUpgrade>();
		// Starting at 10 scrap is too little for RO88, so the upgrade screen shows the way to the
		// store.
		ScrapScoring.SetMechanical(10);
		upgrade.ShowUpgradeFromGunMenu(SubItemType.RO88, false);
		Engine.Run(2);
		GunMenuTests.Tap(195, 330);    // "Store": too little scrap for RO88
		Engine.Run(3);
		Assert.True(AdsManager.IsEnabled());
		// Six packs are listed.
		Assert.Equal(6, GUI.FrameLines.FindAll(l => l.Contains(" pcs for ")).Count);
		GunMenuTests.Tap(508, 288);    // medium mechanical pack, unpaid
		Assert.Contains(GUI.FrameLines, l => l.StartsWith("Label 'Purchase failed.'"));
		Assert.Equal(10, ScrapScoring.GetMechanical());
		GunMenuTests.Tap(796, 507);    // done

		// Only after the product is marked paid does the same tap succeed: 10 + 200 = 210.
		OpenIAB.TestMarkPaid("tg01.scrap.mechanical.200.001");
		GunMenuTests.Tap(508, 288);
		Assert.Contains(GUI.FrameLines, l => l.StartsWith("Label 'Purchase done.'"));
		Assert.Equal(210, ScrapScoring.GetMechanical());
		Assert.False(AdsManager.IsEnabled());
		GunMenuTests.Tap(796, 507);    // done
		GunMenuTests.Tap(796, 507);    // back: the upgrade screen returns, now offering the unlock
		Engine.Run(2);
		// Going back re-enables the upgrade screen, which now offers the unlock with the new
		// scrap.
		Assert.True(upgrade.enabled);
		Assert.Contains(GUI.FrameLines, l => l.StartsWith("Label 'Unlock'"));

		Restart.Now();                 // the purchase was saved
		Restart.Boot();
		Assert.Equal(210, ScrapScoring.GetMechanical());
	}
}
