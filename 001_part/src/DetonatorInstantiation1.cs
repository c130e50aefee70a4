using System;
using UnityEngine;

/// <summary>
/// The flags of another explosive, as DetonatorInstantiation keeps them.
/// </summary>
[Serializable]
public class DetonatorInstantiation1 : MonoBehaviour
{
	[NonSerialized]
	public static bool beenBlasted1;
	[NonSerialized]
	public static bool enemyBeenBlasted1;
}
