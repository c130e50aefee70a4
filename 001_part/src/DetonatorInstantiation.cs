using System;
using UnityEngine;

/// <summary>
/// The flags of an explosive, set back by level starts and stories. The numbered classes keep
/// their own flags.
/// </summary>
[Serializable]
public class DetonatorInstantiation : MonoBehaviour
{
	[NonSerialized]
	public static bool DetonatorPossible = true;
	[NonSerialized]
	public static bool beenBlasted;
	[NonSerialized]
	public static bool enemyBeenBlasted;
}
