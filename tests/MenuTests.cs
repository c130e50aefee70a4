/*
 * Drives the difficulty, language and options screens through scripted clicks and checks each
 * choice. A choice must take effect at once, mark or reach the save, and come back after
 * Restart.Now and a new Boot. Buttons are found by texture name, or by a point given in the
 * 960x640 layout. The options test also runs a local backend server to serve the promotion.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The difficulty, language and options screens of the main menu.</summary>
public class MenuTests : TestBase
{
	/// <summary>A new start, then the menus' button textures.</summary>
	internal static GameModel Menu()
	{
		GameModel model = Restart.Boot();
		Make("GunGuiButtons", typeof(GunGuiButtons));
		// The OK texture is named "ok" so Click("ok") can hit the screens' OK buttons.
		OG.OkButtonTexture = new Texture2D(128, 128) { name = "ok" };
		return model;
	}


	/// <summary>
	/// Makes n textures named prefix plus index, e.g. Textures("d", 18) gives d0 to d17.
	/// </summary>
	static Texture[] Textures(string prefix, int n) =>
		Enumerable.Range(0, n).Select(i => (Texture)new Texture2D(128, 128) { name = prefix + i }).ToArray();

	static void Click(string name) { GUI.ScriptedClick = name; Engine.Step(); }

	/// <summary>A click at a point of the screens' 960x640 layout.</summary>
	static void ClickAt(float x, float y)
	{
		// Scales a layout point to the real screen: on a screen twice the layout's size, (784,
		// 124) becomes (1568, 248).
		GUI.ScriptedClickAt = new Vector2(x * Screen.width / Scaling.originalWidth, y * Screen.height / Scaling.originalHeight);
		Engine.Step();
	}

	[Fact]
	public void DifficultyTakesUnlockedLevelsOnlyAndIsKept()
	{
		var model = Menu();
		model.SetDifficultyLevelReached(2);
		model.SetDifficultyLevel(1);
		Make("Difficulty", typeof(MainMenuDifficulty)).GetComponent<MainMenuDifficulty>().Difficulty = Textures("d", 18);
		MainMenuDifficulty.showGUI = true;
		Engine.Run(2);
		Click("d7");                                    // level 3 is drawn locked: refused
		Assert.Equal(1, model.GetDifficultyLevel());
		// The dirty flag is cleared first, so IsDirty afterwards shows the click itself marked the
		// save.
		Melrotor.SaveGame.UnsetDirty();
		Click("d3");                                    // level 2, kept by the next save
		Assert.Equal(2, model.GetDifficultyLevel());
		Assert.True(Melrotor.SaveGame.IsDirty);
		// tInput's private mNextJoyEvent is set back to 0, so the first controller move is not
		// held back by an earlier time.
		typeof(tInput).GetField("mNextJoyEvent", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0f);
		Input.SetJoystickNames("pad");
		// A joystick name is present before CheckController runs, so tInput takes the controller
		// as connected.
		tInput.CheckController();
		Input.SetAxis("Horizontal", -1f);               // controller left twice (0.2 s apart): to the level, 2 -> 1
		// At 30 frames a second, 8 frames are about 0.27 s, long enough for the two moves 0.2 s
		// apart.
		Engine.Run(8);
		Input.SetAxis("Horizontal", 0f);
		Assert.Equal(1, model.GetDifficultyLevel());
		model.SetDifficultyLevel(2);
		GameModel.SaveGameModel();
		// After the save, a fresh boot reads level 2 back.
		Assert.Equal(2, Restart.Boot().GetDifficultyLevel());
	}

	[Fact]
	public void LanguageChangesEveryTextAndIsKept()
	{
		Menu();
		// A new start is in English, with a formatted text taking its argument.
		Assert.Equal("English.en", Localizer.currentLanguage);
		Assert.Equal("Mech Game", Localizer.Get("game.name"));
		Assert.Equal("Achievement reached: Hero", Localizer.Get("achievement.reached", "Hero"));
		var screen = Make("Language", typeof(MainMenuLanguage)).GetComponent<MainMenuLanguage>();
		screen.ButtonTextures = Textures("lang", 2);
		screen.ButtonTexturesHigh = Textures("high", 2);
		var difficulty = Make("Difficulty", typeof(MainMenuDifficulty)).GetComponent<MainMenuDifficulty>();
		difficulty.Difficulty = Textures("d", 18);
		MainMenuLanguage.showGUI = true;
		Engine.Run(2);
		// lang1 is the second language button.
		Click("lang1");
		Assert.Equal("Chinese.zh-CN", Localizer.currentLanguage);
		Click("ok");                                // done: back to options, OnLocalize sent
		Assert.True(MainMenuOptions.showGUI);
		MainMenuOptions.showGUI = false;
		MainMenuDifficulty.showGUI = true;
		// The difficulty screen is drawn one frame to check that its label, at its layout
		// rectangle, now uses the new language.
		Engine.Step();
		Assert.Contains("Label '" + Localizer.Get("difficulty.disturbed") + "' (188,263,252,84)", GUI.FrameLines);
		Assert.NotEqual("Disturbed", Localizer.Get("difficulty.disturbed"));
		Restart.Now();
		Restart.Boot();
		// The language survives a restart.
		Assert.Equal("Chinese.zh-CN", Localizer.currentLanguage);

		var popup = Make("Popup", typeof(UIPopupList), typeof(LanguageSelection)).GetComponent<UIPopupList>();
		Engine.Step();
		// Setting the popup's value switches the language back, as the button text shows.
		popup.value = "English.en";
		Assert.Equal("Back", Localizer.Get("button.back"));
	}

	[Fact]
	public void OptionsSwitchMusicQualityAndPlayModeOpenTheGuidesAndShowThePromotion()
	{
		string promotions = System.IO.Path.Combine(DataDir, "promotions.txt");
		// The promotion is served from a file in the test's own data folder.
		System.IO.File.WriteAllText(promotions, "en\tcom.example.comic\tcomic\tRead the comic\n");
		var server = new Backend.Server();
		server.Start(0, promotions, promotions);
		// The server's address is set after Restart.Now, which puts an unreachable one in its
		// place.
		BootLoader.RestApiServer = server.BaseUrl;
		Menu();
		var go = new GameObject("Options");
		// The object stays inactive while its textures are set, so they are there when it wakes.
		go.SetActive(false);
		var options = go.AddComponent<MainMenuOptions>();
		options.ButtonOnTexture = new Texture2D(128, 128) { name = "on" };
		options.ButtonOffTexture = new Texture2D(128, 128) { name = "off" };
		options.FacebookbtnTexture = options.TwitterkbtnTexture = new Texture2D(62, 62);
		options.promoPicture = new Texture2D(160, 256) { name = "promo" };
		go.SetActive(true);
		var guides = new[] { typeof(MainMenuUserGuide), typeof(StoryGUIlvlControlGuide), typeof(StoryGUIlvlScrapGuide),
			typeof(StoryGUIlvlUpgradeGuide), typeof(StoryGUIlvlGamePadGuide), typeof(MainMenuAbout) };
		foreach (var t in guides) Make(t.Name, t);
		MainMenuOptions.showGUI = true;
		try
		{
			// Polls up to 300 frames, 5 ms apart, until the promotion text is drawn, because the
			// fetch from the server takes real time.
			for (int i = 0; i < 300 && !GUI.FrameLines.Any(l => l.Contains("Read the comic")); i++) { Engine.Step(); System.Threading.Thread.Sleep(5); }
			Assert.Contains("GET /api/promotions/en 200", server.Log);
			Assert.Contains(GUI.FrameLines, l => l.StartsWith("Label 'Read the comic'"));

			int beeps = AudioSource.PlayLog.Count;
			ClickAt(784, 124);                                  // music off (its click still beeps)
			Assert.False(MusicManager.IsPlayingAllowed);
			// The music click adds exactly one sound.
			Assert.Equal(++beeps, AudioSource.PlayLog.Count);
			ClickAt(784, 264);                                  // quality low, silently
			Assert.False(MainMenuOptions.QualityHigh);
			Assert.Equal(1, QualitySettings.GetQualityLevel());
			ClickAt(784, 404);                                  // play mode: normal
			Assert.Equal(0, PlayerPrefs.GetInt("FpsMode"));
			// The quality and play-mode clicks added no sound beyond that one.
			Assert.Equal(beeps, AudioSource.PlayLog.Count);

			// Each row is clicked at x 440, in the same order as guides, so rows[i] opens
			// guides[i].
			float[] rows = { 80, 133, 186, 239, 292, 479 };     // user, control, scrap, upgrade, gamepad guide, about
			for (int i = 0; i < rows.Length; i++)
			{
				ClickAt(440, rows[i]);
				Assert.False(MainMenuOptions.showGUI);
				// The guide's static showGUI is read by reflection, since each guide type has its
				// own.
				Assert.True((bool)guides[i].GetField("showGUI").GetValue(null), guides[i].Name);
				Engine.Run(4);
				Click("ok");
				// OK on a guide brings the options screen back.
				Assert.True(MainMenuOptions.showGUI, guides[i].Name);
				Engine.Step();
			}
			Assert.Empty(Engine.Exceptions);
			GameModel.SaveGameModel();
			Restart.Now();
			// Allowing music just before the boot shows that the false read afterwards comes from
			// the save.
			MusicManager.IsPlayingAllowed = true;
			Assert.False(Restart.Boot().UseFpsMode());
			Assert.False(MusicManager.IsPlayingAllowed);
		}
		finally { server.Stop(); }
	}
}
