/*
 * Tests the gift code screen against a backend server that runs locally for each test. Frames are
 * stepped by the engine, and typed text and clicks are scripted through GUI. Open writes a
 * one-line codes file, starts the server on it, points the boot loader at the server, builds the
 * menu and the screen, and waits for Ready. Redeem types a code, clicks, and waits for a verdict
 * state. Dispose stops the server before the base cleanup runs.
 */
using System.IO;
using System.Linq;
using System.Threading;
using Melrotor;
using UnityEngine;
using Xunit;
using State = MainMenuGiftCode.State;

/// <summary>The gift code screen against the backend stand-in on loopback.</summary>
public class GiftCodeTests : TestBase
{
	/// <summary>
	/// One server serves the whole test object; the second test stops it midway so the next redeem
	/// finds no backend.
	/// </summary>
	readonly Backend.Server server = new Backend.Server();
	MainMenuGiftCode screen;

	void Open()
	{
		string codes = Path.Combine(DataDir, "codes.txt");
		File.WriteAllText(codes, "BCDF-234567 dl.wld.mngn Dual wield unlocked.\n");
		server.Start(0, codes, codes);
		// BaseUrl replaces the address Restart.Now set, so the screen's requests reach this test's
		// server.
		BootLoader.RestApiServer = server.BaseUrl;
		MenuTests.Menu();
		Make("Proxy", typeof(TGEventProxy));
		screen = Make("GiftCode", typeof(MainMenuGiftCode)).GetComponent<MainMenuGiftCode>();
		MainMenuGiftCode.showGUI = true;
		RunUntil(State.Ready);
	}

	/// <summary>Frames until the screen is in one of the states (the requests run on their own threads).</summary>
	void RunUntil(params State[] states)
	{
		// Up to 500 frames with a 5 ms sleep each give the request threads time to answer. If the
		// state is still not reached, the Assert below fails and reports the state the screen
		// ended in.
		for (int i = 0; i < 500 && !states.Contains(screen.state); i++) { Engine.Step(); Thread.Sleep(5); }
		Assert.Contains(screen.state, states);
		// One more frame runs after the state is reached, so the checks on drawn lines see a frame
		// drawn in that state.
		Engine.Step();
	}

	void Redeem(string typed)
	{
		GUI.ScriptedText = typed;
		// Two frames let the scripted text reach the field before the click is scripted.
		Engine.Run(2);
		GUI.ScriptedClick = "ok";                       // the first button drawn: Redeem
		Engine.Step();
		RunUntil(State.CodeOk, State.CodeNotOk);
	}

	public override void Dispose()
	{
		server.Stop();
		base.Dispose();
	}

	[Fact]
	public void AValidCodeAddsTheDualWieldGunAndIsKept()
	{
		Open();
		Assert.Equal(new[] { "POST /api/get_certificate 200", "POST /api/set_aeskey 200" }, server.Log);
		// The code is typed in lower case, while the codes file holds it in upper case.
		Redeem("bcdf-234567");
		Assert.Equal(State.CodeOk, screen.state);
		Assert.Contains("Label 'Dual wield unlocked.' (210,295,560,200)", GUI.FrameLines);
		Assert.Equal("POST /api/redeem_code 200", server.Log.Last());
		Engine.Run(2);
		// Restarting and booting again shows that the unlocked attribute comes back from the data
		// folder, which Restart keeps.
		Restart.Now();
		WeaponBase gun = Restart.Boot().Inventory.GetWeaponByType(WeaponType.RO88);
		Assert.True(gun.HasAttribute(WeaponAttribute.DUAL_WIELD));
	}

	[Fact]
	public void MalformedUnknownAndUnreachableEndInTheScreensMessage()
	{
		Open();
		// One character short of the code's length, so the screen stays in Ready, shows the
		// example prompt and draws Redeem disabled.
		GUI.ScriptedText = "BCDF-23456";
		Engine.Run(2);
		Assert.Equal(State.Ready, screen.state);
		Assert.Contains(GUI.FrameLines, l => l.StartsWith("Label '" + Localizer.Get("redeem.code.l2.new", screen.codeExample) + "'"));
		Assert.Contains(GUI.FrameLines, l => l.StartsWith("Button [ok] (596,440,128,128) disabled"));

		Redeem("GHJK-765432");
		Assert.Equal(State.CodeNotOk, screen.state);
		Assert.Equal("POST /api/check_code 404", server.Log.Last());
		Assert.Contains(GUI.FrameLines, l => l.StartsWith("Label '" + Localizer.Get("redeem.code.l1.fail") + "'"));

		GUI.ScriptedClick = "ok";                       // Back
		Engine.Step();
		// With the server stopped, the same valid code must still end in CodeNotOk, and the time
		// scale must be back at 1.
		server.Stop();
		MainMenuGiftCode.showGUI = true;
		RunUntil(State.Ready);
		Redeem("BCDF-234567");
		Assert.Equal(State.CodeNotOk, screen.state);
		Assert.Equal(1f, Time.timeScale);

		GUI.ScriptedClick = "ok";                       // Back
		Engine.Step();
		BootLoader.RestApiServer = "127.0.0.1:1";       // a backend setting without its scheme
		MainMenuGiftCode.showGUI = true;
		RunUntil(State.Ready);
		Redeem("BCDF-234567");
		Assert.Equal(State.CodeNotOk, screen.state);
	}
}
