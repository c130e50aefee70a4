/*
 * Reparents this object under the assigned parent's transform at Start, when one is set.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyHealthbarParent1 : MonoBehaviour
{
	public GameObject parent;

	public virtual void Start()
	{
		if (parent != null)
		{
			transform.parent = parent.transform;
		}
	}
}
