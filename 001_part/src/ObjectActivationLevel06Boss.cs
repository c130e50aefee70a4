using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLevel06Boss : MonoBehaviour
{
	[NonSerialized]
	public static bool Boss01Active;

	// Level06 boss, with its parts as children
	public GameObject Boss01;

	public void Start()
	{
		if( Boss01Active == true ) Boss01.SetActive(true); else Destroy(Boss01);
	}
}
