/*
 * Start keeps Kamat by activating it while the static LoadLink05Objects flag, which starts true,
 * is true, and destroys it otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLinkLevel05 : MonoBehaviour
{
	[NonSerialized]
	public static bool LoadLink05Objects = true;

	public GameObject Kamat;

	public virtual void Start()
	{
		bool flag = true;
		if (LoadLink05Objects == flag)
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
