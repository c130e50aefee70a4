using System.IO;
using System.Reflection;
using Melrotor;
using UnityEngine;
using Xunit;

public class GunMenuTests : TestBase
{
	/// <summary>As a scene would: the object's texture slots hold images named after their fields, set before Awake.</summary>
	internal static GameObject Scene(string name, System.Type type)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		Component c = go.AddComponent(type);
		foreach (FieldInfo f in type.GetFields())
			if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D(128, 128) { name = f.Name });
			else if (f.FieldType == typeof(Texture[])) f.SetValue(c, new Texture[] { new Texture2D(128, 128) { name = f.Name } });
		go.SetActive(true);
		return go;
	}

	/// <summary>A tap at a point of the 960x640 menu layout.</summary>
	internal static void Tap(float x, float y) { GUI.ScriptedClickAt = new Vector2(x + 1, y + 1); Engine.Run(2); }

	[Fact]
	public void UnlockChargesTheTablePriceAndTooLittleScrapIsRefused()
	{
		GameModel model = Restart.Boot();
		Screen.SetResolution(960, 640, false);
		Scene("GunGuiButtons", typeof(GunGuiButtons));
		Scene("GunMenu", typeof(GunMenuGUI));
		Scene("Upgrade", typeof(UniversalUpgrade));
		ScrapScoring.SetMechanical(2600);
		ScrapScoring.SetElectrical(900);
		GunMenuGUI.showGUI = true;
		Engine.Run(2);
		Tap(796, 507);                 // next page: MPx3, Plasma, CoreD
		Tap(215, 507);                 // MPx3: 2500 mechanical
		Tap(195, 330);                 // unlock
		Assert.True(model.Inventory.HasWeaponType(WeaponType.MPx3));
		Assert.Equal(100, ScrapScoring.GetMechanical());
		Tap(121, 155);                 // add to the left hand
		Assert.Equal(WeaponType.MPx3, model.GetLeftWeapon().weaponType);
		Tap(610, 330);                 // close: the save is written
		Tap(580, 507);                 // CoreD: 1000 electrical, 900 held
		Assert.Contains(GUI.FrameLines, l => l.StartsWith("Label 'Not enough scrap to unlock'"));
		Assert.DoesNotContain(GUI.FrameLines, l => l.StartsWith("Label 'Unlock'"));
		Tap(610, 330);
		Assert.False(model.Inventory.HasWeaponType(WeaponType.CoreD));
		Assert.Equal(900, ScrapScoring.GetElectrical());

		Restart.Now();                 // a new start reads the save
		model = Restart.Boot();
		Assert.Equal(WeaponType.MPx3, model.GetLeftWeapon().weaponType);
		Assert.Equal(100, ScrapScoring.GetMechanical());
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>Each opening pauses the game and Done resumes it, the second opening too.</summary>
	[Fact]
	public void EveryOpeningPausesTheGame()
	{
		Restart.Boot();
		Screen.SetResolution(960, 640, false);
		Scene("GunGuiButtons", typeof(GunGuiButtons));
		Scene("GunMenu", typeof(GunMenuGUI));
		for (int opening = 0; opening < 2; opening++)
		{
			GunMenuGUI.showGUI = true;
			Engine.Run(2);
			Assert.Equal(0f, Time.timeScale);
			Tap(36, 507);              // Done
			Assert.False(GunMenuGUI.showGUI);
			Assert.Equal(1f, Time.timeScale);
		}
	}
}
