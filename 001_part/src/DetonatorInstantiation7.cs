using System;

/// <summary>
/// A DetonatorInstantiation with its own flags: Detonator07Possible arms it.
/// </summary>
[Serializable]
public class DetonatorInstantiation7 : DetonatorInstantiation
{
	[NonSerialized]
	public static bool Detonator07Possible = true;
	[NonSerialized]
	public static bool beenBlasted7;
	[NonSerialized]
	public static bool enemyBeenBlasted7;

	protected override bool IsPossible()
	{
		return Detonator07Possible;
	}
	protected override void SetBlasted(bool enemyHit)
	{
		Detonator07Possible = false;
		beenBlasted7 = true;
		if (enemyHit) enemyBeenBlasted7 = true;
	}
}
