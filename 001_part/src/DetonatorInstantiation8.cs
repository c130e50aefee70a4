using System;
using UnityEngine;

/// <summary>
/// The flags of another explosive, as DetonatorInstantiation keeps them.
/// </summary>
[Serializable]
public class DetonatorInstantiation8 : MonoBehaviour
{
	[NonSerialized]
	public static bool Detonator08Possible = true;
	[NonSerialized]
	public static bool beenBlasted8;
	[NonSerialized]
	public static bool enemyBeenBlasted8;
}
