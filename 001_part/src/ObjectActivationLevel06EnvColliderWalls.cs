/*
 * Keeps or destroys the level 6 collider-wall root as the static flag reads when Start runs;
 * children follow it.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLevel06EnvColliderWalls : MonoBehaviour
{
	[NonSerialized]
	public static bool LoadColliderWallsEnviroLevel06;

	// Level06 ColliderWalls Objects
	public GameObject WallMaster;

	public void Start()
	{
		if( LoadColliderWallsEnviroLevel06 == true ) WallMaster.SetActive(true); else Destroy(WallMaster);
	}
}
