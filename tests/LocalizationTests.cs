using UnityEngine;
using Xunit;

public class LocalizationTests : TestBase
{

	static Texture Tex(string name) { return new Texture2D(1, 1) { name = name }; }

	[Fact]
	public void LanguageChosenInMenuIsUsedAndKeptForNextStart()
	{
		Restart.Boot();
		Assert.Equal("Mech Defense", Localizer.Get("game.name"));
		Assert.Equal("Achievement reached: Hero", Localizer.Get("achievement.reached", "Hero"));

		Make("GunGuiButtons", typeof(GunGuiButtons));
		var menu = Make("MainMenuLanguage", typeof(MainMenuLanguage)).GetComponent<MainMenuLanguage>();
		menu.ButtonTextures = new[] { Tex("English"), Tex("Chinese") };
		menu.ButtonTexturesHigh = new[] { Tex("English+"), Tex("Chinese+") };
		MainMenuLanguage.showGUI = true;
		Engine.Run(2);
		GUI.ScriptedClick = "Chinese";
		Engine.Run(2);
		Assert.Equal("Chinese.zh-CN", Localizer.currentLanguage);
		string chinese = Localizer.Get("game.name");
		Assert.NotEqual("Mech Defense", chinese);
		Assert.Equal("Chinese.zh-CN", PlayerPrefs.GetString("Language"));

		Restart.Now();
		Restart.Boot();
		Assert.Equal(chinese, Localizer.Get("game.name"));
	}
}
