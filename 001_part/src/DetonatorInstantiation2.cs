using System;
using UnityEngine;

/// <summary>
/// The flags of another explosive, as DetonatorInstantiation keeps them.
/// </summary>
[Serializable]
public class DetonatorInstantiation2 : MonoBehaviour
{
	[NonSerialized]
	public static bool Detonator02Possible = true;
	[NonSerialized]
	public static bool beenBlasted2;
	[NonSerialized]
	public static bool enemyBeenBlasted2;
}
