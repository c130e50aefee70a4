/*
 * Start keeps Kamat by activating it while the static LoadLink03Objects flag, which starts true,
 * is true, and destroys it otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLinkLevel03 : MonoBehaviour
{
	[NonSerialized]
	public static bool LoadLink03Objects = true;

	public GameObject Kamat;

	public virtual void Start()
	{
		bool flag = true;
		if (LoadLink03Objects == flag)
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
