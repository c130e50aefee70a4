using System;

/// <summary>
/// A DetonatorInstantiation with its own flags: Detonator02Possible arms it.
/// </summary>
[Serializable]
public class DetonatorInstantiation2 : DetonatorInstantiation
{
	[NonSerialized]
	public static bool Detonator02Possible = true;
	[NonSerialized]
	public static bool beenBlasted2;
	[NonSerialized]
	public static bool enemyBeenBlasted2;

	protected override bool IsPossible()
	{
		return Detonator02Possible;
	}
	protected override void SetBlasted(bool enemyHit)
	{
		Detonator02Possible = false;
		beenBlasted2 = true;
		if (enemyHit) enemyBeenBlasted2 = true;
	}
}
