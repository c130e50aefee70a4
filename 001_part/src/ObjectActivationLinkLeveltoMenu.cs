/*
 * Start keeps Kamat by activating it while the static LoadLinkLevelToMenuObjects flag, which
 * starts true, is true, and destroys it otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLinkLeveltoMenu : MonoBehaviour
{
	[NonSerialized]
	public static bool LoadLinkLevelToMenuObjects = true;

	public GameObject Kamat;

	public virtual void Start()
	{
		bool flag = true;
		if (LoadLinkLevelToMenuObjects == flag)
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
