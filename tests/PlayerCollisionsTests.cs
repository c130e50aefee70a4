/*
 * Walks a level-2 player into tagged pickups through trigger events. Each pickup should change the
 * scrap, ammo or health in the game model as the code computes it. The minigun pickup should add
 * RO88 to the inventory and open the upgrade screen. The gun menu should then draw the minigun as
 * owned.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerCollisionsTests : TestBase
{
	/// <summary>Null public GameObject fields get a placeholder each, as the scene assigns them.</summary>
	internal static void FillScene(Component c)
	{
		// Fills each null public instance field of type GameObject with a new object named after
		// the field.
		foreach (var f in c.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && !f.IsStatic && f.GetValue(c) == null))
			f.SetValue(c, new GameObject(f.Name));
	}

	/// <summary>
	/// Makes an object named and tagged alike, sends the player a trigger enter with it, and runs
	/// two frames for the result.
	/// </summary>
	static GameObject Touch(GameObject player, string tag)
	{
		var item = Make(tag);
		item.tag = tag;
		Engine.SendTrigger(player, item, "Enter");
		Engine.Run(2);
		return item;
	}

	[Fact]
	public void Level2PlayerPicksUpThroughTheBaseAndTheMiniGunBecomesOwned()
	{
		var model = Restart.Boot();
		model.StartLevel();
		var gunButtons = new GameObject("GunGuiButtons");
		gunButtons.SetActive(false); // the scene's textures are there before Awake
		var buttons = gunButtons.AddComponent<GunGuiButtons>();
		buttons.MinigunbtnTexture = new Texture2D(1, 1) { name = "MinigunOn" };
		buttons.MinigunbtnTextureOff = new Texture2D(1, 1) { name = "MinigunOff" };
		buttons.BtnWeaponScreen = new Texture2D(167, 76);
		gunButtons.SetActive(true);
		Make("Upgrade", typeof(UniversalUpgrade)).GetComponent<UniversalUpgrade>().WeaponImageTexture = new Texture[12];
		var player = Make("Player", typeof(AudioSource));
		// The player stays inactive until FillScene has filled its fields, so its wake-up sees
		// them.
		player.SetActive(false);
		FillScene(player.AddComponent<Player_Collisions_Level2>());
		player.SetActive(true);
		Engine.Run(2);

		int mechanical = ScrapScoring.GetMechanical();
		var scrap = Touch(player, "ScrapMechanical");
		Assert.Equal(mechanical + model.GetMechanicalScrapFoundAmount(), ScrapScoring.GetMechanical());
		// The picked-up scrap object is gone.
		Assert.Null(GameObject.Find(scrap.name));
		// Ammo is set 5 below the maximum, so the box must fill exactly that gap.
		model.SetAmmo(model.GetMaxAmmo() - 5);
		Touch(player, "AmmoBox");
		Assert.Equal(model.GetMaxAmmo(), model.GetAmmo());
		model.AddjustCurrentHealth(-5);
		Touch(player, "HealthBox");
		Assert.Equal(model.GetMaxHealthInt(), model.GetHealth());

		Assert.False(model.Inventory.HasWeaponType(Melrotor.WeaponType.RO88));
		Touch(player, "MiniGun");
		Assert.True(model.Inventory.HasWeaponType(Melrotor.WeaponType.RO88));
		// The upgrade screen opens on RO88 once the pickup is made.
		Assert.Equal(Melrotor.SubItemType.RO88, UniversalUpgrade.INSTANCE.ItemType);
		Assert.Contains(GUI.FrameLines, l => l.Contains(Localizer.Get("menu.addl")));

		// The upgrade screen is switched off so the gun menu can be drawn and checked alone.
		UniversalUpgrade.INSTANCE.enabled = false;
		Make("GunMenu", typeof(GunMenuGUI));
		GunMenuGUI.showGUI = true;
		Engine.Run(2);
		// The "on" minigun texture is drawn, which shows the gun is owned.
		Assert.Contains(GUI.FrameLines, l => l.Contains("MinigunOn"));
	}
}
