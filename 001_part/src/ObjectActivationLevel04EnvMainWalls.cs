using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLevel04EnvMainWalls : MonoBehaviour
{
	/// <summary>
	/// Like ObjectActivationLevel03EnvMainWalls, only LoadObjectsLevel04Enviro00 is read in Start;
	/// LoadObjectsLevel04Enviro02 has no effect on this script.
	/// </summary>
	[NonSerialized]
	public static bool LoadObjectsLevel04Enviro00;
	[NonSerialized]
	public static bool LoadObjectsLevel04Enviro02;

	// Level04 MainWalls Objects
	public GameObject WallMaster;

	public void Start()
	{
		// The root is kept or destroyed, and its children follow it.
		if( LoadObjectsLevel04Enviro00 == true ) WallMaster.SetActive(true); else Destroy(WallMaster);
	}
}
