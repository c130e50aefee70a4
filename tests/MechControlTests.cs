/*
 * Drives a mech with the joystick axes, one frame at a time. Forward motion is checked against the
 * walk speed that GameModel's player level gives, along with the walk animation and step sound.
 * Turning is checked with the music switched off, and then with the game paused. The mech has
 * Animation and AudioSource, so play logs record what it played.
 */
using UnityEngine;
using Xunit;

public class MechControlTests : TestBase
{
	/// <summary>
	/// Joystick parts are made as children, so they sit under the "Dual Joysticks" object as in the
	/// scene.
	/// </summary>
	static GameObject Child(GameObject parent, string name, System.Type type)
	{
		var go = Make(name, type);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>The stick walks and turns the mech at GameModel's speed with steps heard while music is on;
	/// the music switch silences them and a pause stops the mech.</summary>
	[Fact]
	public void AxisWalksAndTurnsTheMechUntilPaused()
	{
		Make("BootLoader", typeof(BootLoader));
		var dual = new GameObject("Dual Joysticks");
		Child(dual, "EasyTouch", typeof(EasyTouch));
		Child(dual, "LeftJoystick", typeof(EasyJoystick));
		Child(dual, "RightJoystick", typeof(EasyButton));
		Make("Joysticks", typeof(JoystickProxy));
		var mech = Make("Mech_01", typeof(Animation), typeof(AudioSource), typeof(PlayerRelativeControl), typeof(MA));
		mech.GetComponent<MA>().walkSound = new AudioClip { name = "step" };
		GameModel model = GameModel.GetInstance();
		model.CalculatePlayerLevel();
		// Walk speed per second is 40 scaled by the level's percentage bonus: a SpeedLvl entry of
		// 20 gives 40 * 120 / 100 = 48.
		float speed = 40f * (EVDEFEN.GameConstants.SpeedLvl[model.GetPlayerLevel()] + 100) / 100;
		MusicManager.SetMusic(true);
		Engine.Run(2);
		// The boot's sounds are cleared, so only steps taken while walking count.
		AudioSource.PlayLog.Clear();

		Input.SetAxis("Vertical", 1);
		Engine.Run(30); // one second
		Assert.Equal(speed, mech.transform.position.z, 2);
		Assert.Equal("Walk", mech.animation.PlayLog[mech.animation.PlayLog.Count - 1]);
		Assert.Contains("Mech_01: step", AudioSource.PlayLog);

		MusicManager.SetMusic(false);
		AudioSource.PlayLog.Clear();
		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Horizontal", 1);
		Engine.Run(30);
		// A full horizontal axis held for one second turns the mech 90 degrees.
		Assert.Equal(90f, mech.transform.eulerAngles.y, 2);
		Assert.Empty(AudioSource.PlayLog);
		// Music is allowed again, so nothing silenced carries into the pause part.
		MusicManager.IsPlayingAllowed = true;

		ObjectActivation.SendPauseMessage();
		Vector3 at = mech.transform.position;
		Input.SetAxis("Vertical", 1);
		Engine.Run(30);
		// The axis is still held, yet the paused mech stays where it was.
		Assert.Equal(at, mech.transform.position);
		Assert.False(JoystickProxy.AreJoysticksVisible());
	}
}
