using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLevel06EnvMainWalls : MonoBehaviour
{
	/// <summary>
	/// Also read by ObjectActivationLvl6Bots, which keeps the level 6 bots only while it is true.
	/// </summary>
	[NonSerialized]
	public static bool LoadObjectsLevel06Enviro00;

	// Level06 MainWalls Objects
	public GameObject WallMaster;

	public void Start()
	{
		if( LoadObjectsLevel06Enviro00 == true ) WallMaster.SetActive(true); else Destroy(WallMaster);
	}
}
