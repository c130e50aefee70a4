/*
 * At Start, switches off both boss mech objects. SetActive(false) on a GameObject also hides every
 * child under it.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationSilentBossMech1 : MonoBehaviour
{
	[NonSerialized]
	public static bool BossMechActive;

	public bool BossMechActivated;

	public GameObject BossMechRecursively;

	public GameObject BossMech02Recursively;

	public virtual void Start()
	{
		BossMechRecursively.SetActive(false);
		BossMech02Recursively.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
