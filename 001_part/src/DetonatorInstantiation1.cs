using System;

/// <summary>
/// A DetonatorInstantiation with its own flags: it is armed until blasted.
/// </summary>
[Serializable]
public class DetonatorInstantiation1 : DetonatorInstantiation
{
	[NonSerialized]
	public static bool beenBlasted1;
	[NonSerialized]
	public static bool enemyBeenBlasted1;

	protected override bool IsPossible()
	{
		return !beenBlasted1;
	}
	protected override void SetBlasted(bool enemyHit)
	{
		beenBlasted1 = true;
		if (enemyHit) enemyBeenBlasted1 = true;
	}
}
