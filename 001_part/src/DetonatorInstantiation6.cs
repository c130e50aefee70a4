using System;
using UnityEngine;

/// <summary>
/// The flags of another explosive, as DetonatorInstantiation keeps them.
/// </summary>
[Serializable]
public class DetonatorInstantiation6 : MonoBehaviour
{
	[NonSerialized]
	public static bool Detonator06Possible = true;
	[NonSerialized]
	public static bool beenBlasted6;
	[NonSerialized]
	public static bool enemyBeenBlasted6;
}
