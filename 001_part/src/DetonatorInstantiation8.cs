using System;

/// <summary>
/// A DetonatorInstantiation with its own flags: Detonator08Possible arms it.
/// </summary>
[Serializable]
public class DetonatorInstantiation8 : DetonatorInstantiation
{
	[NonSerialized]
	public static bool Detonator08Possible = true;
	[NonSerialized]
	public static bool beenBlasted8;
	[NonSerialized]
	public static bool enemyBeenBlasted8;

	protected override bool IsPossible()
	{
		return Detonator08Possible;
	}
	protected override void SetBlasted(bool enemyHit)
	{
		Detonator08Possible = false;
		beenBlasted8 = true;
		if (enemyHit) enemyBeenBlasted8 = true;
	}
}
