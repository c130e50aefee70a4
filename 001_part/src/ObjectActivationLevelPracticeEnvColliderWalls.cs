/*
 * Keeps or destroys the practice level collider-wall root as the static flag reads when Start
 * runs; children follow it.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLevelPracticeEnvColliderWalls : MonoBehaviour
{
	[NonSerialized]
	public static bool LoadColliderWalls;

	// Practice level ColliderWalls Objects
	public GameObject WallMaster;

	public void Start()
	{
		if( LoadColliderWalls == true ) WallMaster.SetActive(true); else Destroy(WallMaster);
	}
}
