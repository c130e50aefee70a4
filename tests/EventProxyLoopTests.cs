using Melrotor;
using UnityEngine;
using Xunit;

/// <summary>The game's TGEventProxy through the engine loop: Awake, Start (its save watch), Update and a coroutine.</summary>
public class EventProxyLoopTests : TestBase
{
	[Fact]
	public void ProxyRegistersShowsNguiAFrameLaterAndSavesWhenDirty()
	{
		MenuTests.Menu();
		Make("Camera", typeof(MainMenuRotatingMech)).tag = "MainCamera"; // the main menu
		var proxy = Make("TGEventProxy", typeof(TGEventProxy)).GetComponent<TGEventProxy>();
		Assert.Same(proxy, GameData.INSTANCE.proxyComponent); // Awake

		var dispatcher = Make("Dispatcher", typeof(TGEventDispatcher));
		Engine.Step();
		Assert.Same(dispatcher, GameData.INSTANCE.dispatcherParent); // the dispatcher's Awake
		dispatcher.SetActive(false);
		Time.timeScale = 0f;
		TGEventProxy.ShowNGUI(null);
		Assert.True(dispatcher.activeSelf);
		Assert.Equal(0f, Time.timeScale); // the coroutine sends ShowNGUI after a frame, which starts the time
		Engine.Step();
		Assert.Empty(Engine.Exceptions);
		Assert.Equal(1f, Time.timeScale);

		ScrapScoring.AddMechanical(5);
		Engine.RunSeconds(9);
		Assert.True(SaveGame.IsDirty); // Start's watch (every 3 s) saves only after 10 s dirty
		Engine.RunSeconds(4);
		Assert.False(SaveGame.IsDirty);

		ScrapScoring.AddMechanical(5);
		Time.timeScale = 0f;
		Engine.Step(); // Update saves while the game is paused
		Assert.False(SaveGame.IsDirty);
	}
}
