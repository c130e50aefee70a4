using System;
using UnityEngine;

/// <summary>
/// The flags of another explosive, as DetonatorInstantiation keeps them.
/// </summary>
[Serializable]
public class DetonatorInstantiation7 : MonoBehaviour
{
	[NonSerialized]
	public static bool Detonator07Possible = true;
	[NonSerialized]
	public static bool beenBlasted7;
	[NonSerialized]
	public static bool enemyBeenBlasted7;
}
