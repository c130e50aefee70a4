using System;

/// <summary>
/// A DetonatorInstantiation with its own flags: Detonator06Possible arms it.
/// </summary>
[Serializable]
public class DetonatorInstantiation6 : DetonatorInstantiation
{
	[NonSerialized]
	public static bool Detonator06Possible = true;
	[NonSerialized]
	public static bool beenBlasted6;
	[NonSerialized]
	public static bool enemyBeenBlasted6;

	protected override bool IsPossible()
	{
		return Detonator06Possible;
	}
	protected override void SetBlasted(bool enemyHit)
	{
		Detonator06Possible = false;
		beenBlasted6 = true;
		if (enemyHit) enemyBeenBlasted6 = true;
	}
}
