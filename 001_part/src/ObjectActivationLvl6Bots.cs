/*
 * At Start, destroys all four bot objects unless
 * ObjectActivationLevel06EnvMainWalls.LoadObjectsLevel06Enviro00 is true. When it is true, the
 * bots keep their scene state.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLvl6Bots : MonoBehaviour
{
	public GameObject Bot01;

	public GameObject Bot02;

	public GameObject Bot03;

	public GameObject Bot04;

	public virtual void Start()
	{
		bool flag = true;
		if (ObjectActivationLevel06EnvMainWalls.LoadObjectsLevel06Enviro00 != flag)
		{
			UnityEngine.Object.Destroy(Bot01);
			UnityEngine.Object.Destroy(Bot02);
			UnityEngine.Object.Destroy(Bot03);
			UnityEngine.Object.Destroy(Bot04);
		}
	}

	public virtual void Main()
	{
	}
}
