using Melrotor;
using UnityEngine;
using Xunit;

/// <summary>The game's TGEventProxy through the engine loop: Awake, Start (its save watch), Update and a coroutine.</summary>
public class EventProxyLoopTests : TestBase
{

	/// <summary>Stands for the NGUI dispatcher that the proxy messages.</summary>
	public class Dispatcher : MonoBehaviour
	{
		public int shown;
		public void ShowNGUI() { shown++; }
	}

	[Fact]
	public void ProxyRegistersShowsNguiAFrameLaterAndSavesWhenDirty()
	{
		Restart.Boot();
		var proxy = Make("TGEventProxy", typeof(TGEventProxy)).GetComponent<TGEventProxy>();
		Assert.Same(proxy, GameData.INSTANCE.proxyComponent); // Awake

		var panel = new GameObject("Panel");
		var dispatcher = panel.AddComponent<Dispatcher>();
		panel.SetActive(false);
		GameData.INSTANCE.dispatcherParent = panel;
		GameData.INSTANCE.dispatcherComponent = dispatcher;
		TGEventProxy.ShowNGUI(null);
		Assert.True(panel.activeSelf);
		Assert.Equal(0, dispatcher.shown); // the coroutine sends it after a frame
		Engine.Step();
		Assert.Equal(1, dispatcher.shown);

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
