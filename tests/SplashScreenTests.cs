/*
 * Tests the splash screen. A first press of 1 shows the hidden panel and a second press loads
 * RotatingMech. An exit dialog opened and then cancelled with Escape must not stop the intro from
 * ending by itself after showEndDelay.
 */
using UnityEngine;
using Xunit;

public class SplashScreenTests : TestBase
{
	/// <summary>The splash screen with its panels, the intro panel hidden as the scene has it.</summary>
	static SplashScreen Splash()
	{
		Make("BootLoader", typeof(BootLoader));
		Make("GunGuiButtons", typeof(GunGuiButtons));
		var splash = Make("SplashScreen", typeof(SplashScreen)).GetComponent<SplashScreen>();
		splash.StartScreen = new GameObject("StartScreen");
		splash.PanelToHide = new GameObject("PanelToHide");
		splash.PanelToShow = new GameObject("PanelToShow");
		splash.Ralvirel = new GameObject("Ralvirel");
		// PanelToShow starts inactive, so the first test can see the first press activate it.
		splash.PanelToShow.SetActive(false);
		return splash;
	}

	[Fact]
	public void PlayThenSkipLoadsTheMenuLevel()
	{
		var splash = Splash();
		Engine.Run(2);

		Press(KeyCode.Alpha1);
		Assert.True(splash.PanelToShow.activeSelf);
		Assert.False(splash.StartScreen.activeSelf);
		// The first press only swaps the panels; no level loads yet.
		Assert.Empty(Engine.LoadedLevels);
		Engine.Run(5); // tInput takes one key release per 0.1 s

		Press(KeyCode.Alpha1);
		Assert.Equal(new[] { "RotatingMech" }, Engine.LoadedLevels);
	}

	[Fact]
	public void TheIntroStillEndsAfterTheExitDialogIsCancelled()
	{
		var splash = Splash();
		OG.OkButtonTexture = new Texture2D(128, 128);
		Make("Exit", typeof(GuiExitGame));
		Engine.Run(2);

		Press(KeyCode.Alpha1);
		Engine.Run(5);
		Press(KeyCode.Escape);
		Assert.True(GuiExitGame.showGUI);
		Engine.Run(5);
		Press(KeyCode.Escape);
		Assert.False(GuiExitGame.showGUI);

		// Running one second past showEndDelay must load the menu level with no exception,
		// although the dialog was opened and cancelled.
		Engine.RunSeconds(splash.showEndDelay + 1);
		Assert.Empty(Engine.Exceptions);
		Assert.Equal(new[] { "RotatingMech" }, Engine.LoadedLevels);
	}
}
