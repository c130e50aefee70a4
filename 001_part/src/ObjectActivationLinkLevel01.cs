using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLinkLevel01 : MonoBehaviour
{
	/// <summary>
	/// Like ObjectActivationLinkLevel02, the flag defaults to true, so Kamat is kept unless some
	/// other script clears it before this Start runs.
	/// </summary>
	[NonSerialized]
	public static bool LoadLink01Objects = true;

	public GameObject Kamat;

	public void Start()
	{
		if( LoadLink01Objects == true ) Kamat.SetActive(true); else Destroy(Kamat);
	}
}
