/*
 * Start keeps Kamat by activating it while the static LoadLinkToChallengeObjects flag, which
 * starts true, is true, and destroys it otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLinkLevelToChallenge : MonoBehaviour
{
	[NonSerialized]
	public static bool LoadLinkToChallengeObjects = true;

	public GameObject Kamat;

	public virtual void Start()
	{
		bool flag = true;
		if (LoadLinkToChallengeObjects == flag)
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
