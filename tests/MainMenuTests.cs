/*
 * Checks the main menu's level slots. The locked slot's texture takes the click but changes
 * neither the active level nor the loaded levels. Once the story level reached is 3, the open
 * slot's texture sets the active level to 2 and loads "LinkLevel2".
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MainMenuTests : TestBase
{
	[Fact]
	public void LockedLevelSlotDoesNothingAndAnOpenOneLoadsItsLinkLevel()
	{
		Make("BootLoader", typeof(BootLoader));
		Make("GunGuiButtons", typeof(GunGuiButtons));
		var menu = Make("Camera", typeof(MainMenuRotatingMech)).GetComponent<MainMenuRotatingMech>();
		Make("Dispatcher", typeof(TGEventDispatcher));
		menu.lvl1off = new Texture2D { name = "lvl1off" };
		menu.lvl1on = new Texture2D { name = "lvl1on" };
		Engine.Run(2);

		GUI.ScriptedClick = "lvl1off";                   // story level 2: slot 1 is locked
		Engine.Step();
		// The click is gone, so the locked slot was drawn and hit; only its effect is missing.
		Assert.Null(GUI.ScriptedClick);
		Assert.Empty(Engine.LoadedLevels);
		Assert.Equal(1, GameModel.GetInstance().ActiveLevel);

		GameModel.GetInstance().SetStoryLevelReached(3);
		GUI.ScriptedClick = "lvl1on";
		Engine.Step();
		Assert.Equal(2, GameModel.GetInstance().ActiveLevel);
		Assert.Equal(new[] { "LinkLevel2" }, Engine.LoadedLevels);
		Assert.Empty(Engine.Exceptions);
	}
}
