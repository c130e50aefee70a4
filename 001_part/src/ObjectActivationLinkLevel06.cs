/*
 * Start keeps Kamat by activating it while the static LoadLink06Objects flag, which starts true,
 * is true, and destroys it otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLinkLevel06 : MonoBehaviour
{
	[NonSerialized]
	public static bool LoadLink06Objects = true;

	public GameObject Kamat;

	public virtual void Start()
	{
		bool flag = true;
		if (LoadLink06Objects == flag)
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
