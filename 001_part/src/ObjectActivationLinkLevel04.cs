/*
 * Start keeps Kamat by activating it while the static LoadLink04Objects flag, which starts true,
 * is true, and destroys it otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLinkLevel04 : MonoBehaviour
{
	[NonSerialized]
	public static bool LoadLink04Objects = true;

	public GameObject Kamat;

	public virtual void Start()
	{
		bool flag = true;
		if (LoadLink04Objects == flag)
		{
			Kamat.SetActive(true);
			return;
		}
		UnityEngine.Object.Destroy(Kamat);
	}

	public virtual void Main()
	{
	}
}
