using System.Collections.Generic;
using System.IO;
using EVDEFEN;
using Melrotor;
using Serialization;
using UnityEngine;
using Xunit;

public class LegacyUpgradeTests : TestBase
{

	[Fact]
	public void KeycodesAndPromotionParse()
	{
		var codes = KeycodesParser.Parse("{\"keycode\":[\"dl.wld.mngn\",\"x.y\"],\"message\":[\"Dual minigun\"]}");
		Assert.Equal("Dual minigun", codes["dl.wld.mngn"]);
		Assert.Equal("redeem.code.l2.active", codes["x.y"]); // no message: the localized default (no language loaded here)
		var promo = PromotionParser.Parse("{\"short_description\":\"Scrap pile\",\"product_id\":\"\",\"search_query\":\"mech\"}");
		Assert.Equal(new Dictionary<string, string> { { "short_description", "Scrap pile" }, { "search_query", "mech" } }, promo);
		Assert.Empty(PromotionParser.Parse("not json"));
	}

	/// <summary>A 2.0.5 player: GameModel.json, Inventory.json and the file prefs are upgraded into SaveGame.dat once and deleted.</summary>
	[Fact]
	public void LegacyJsonModelIsUpgradedOnceAndDeleted()
	{
		string dir = Application.persistentDataPath;
		var old = new GameModel();
		old.ActiveLevel = 3;
		old.SetDifficultyLevelReached(4);
		old.SetDifficultyLevel(2);
		old.SetStoryLevelReached(5);
		old.AddGun(WeaponType.RO88);
		old.GetInventory().GetWeaponByType(WeaponType.RO88).SetUpgradeLevel(2);
		old.leftWeapon = old.GetInventory().GetWeaponByType(WeaponType.RO88);
		old.rightWeapon = old.GetInventory().GetWeaponByType(WeaponType.MK108G);
		File.WriteAllText(dir + "/GameModel.json", UnitySerializer.JSONSerialize(old));
		File.WriteAllText(dir + "/Inventory.json", UnitySerializer.JSONSerialize(old.GetInventory().GetAll()));
		File.WriteAllText(PreviewLabs.PlayerPrefs.fileName, "mechanicalScrap:int:40\nelectricalScrap:int:3\nFaceBookLiked:bool:true\n");

		var gm = Restart.Boot();
		// prefs 40 and 3 (raised to 10), each plus 11 from the tiers the upgrade claims (difficulty.1, minigun.1, fix.1)
		Assert.Equal(new[] { 51, 21 }, new[] { ScrapScoring.GetMechanical(), ScrapScoring.GetElectrical() });
		Assert.True(ScrapScoring.GetFaceBookLiked());
		Assert.Equal(new[] { 3, 2, 4, 5 }, new[] { gm.ActiveLevel, gm.GetDifficultyLevel(), gm.GetDifficultyLevelReached(), gm.GetStoryLevelReached() });
		Assert.Equal(2, gm.GetInventory().GetWeaponByType(WeaponType.RO88).upgradeLevel);
		Assert.Equal(WeaponType.RO88, gm.GetLeftWeapon().weaponType);
		Assert.False(File.Exists(dir + "/GameModel.json") || File.Exists(dir + "/Inventory.json") || File.Exists(PreviewLabs.PlayerPrefs.fileName));

		GameModel.SaveGameModel(); // the claimed rewards are saved with the next save (quit, or dirty for 10 s)
		Restart.Now(); // the next start reads SaveGame.dat
		gm = Restart.Boot();
		Assert.Equal(51, ScrapScoring.GetMechanical());
		Assert.Equal(2, gm.GetInventory().GetWeaponByType(WeaponType.RO88).upgradeLevel);
	}
}
