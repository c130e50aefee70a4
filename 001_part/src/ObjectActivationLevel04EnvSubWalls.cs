/*
 * Keeps or destroys the level 4 sub-wall root as the static flag reads when Start runs; children
 * follow it.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLevel04EnvSubWalls : MonoBehaviour
{
	[NonSerialized]
	public static bool LoadObjectsLevel04EnviroSub00;

	// Level04 SubWalls Objects
	public GameObject WallMaster;

	public void Start()
	{
		if( LoadObjectsLevel04EnviroSub00 == true ) WallMaster.SetActive(true); else Destroy(WallMaster);
	}
}
