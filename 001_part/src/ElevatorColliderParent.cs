using System;
using UnityEngine;

[Serializable]
public class ElevatorColliderParent : MonoBehaviour
{
	public GameObject parent;

	/// <summary>
	/// Reparents this collider under the parent object.
	/// </summary>
	public virtual void Start()
	{
		transform.parent = parent.transform;
	}

	public virtual void Main()
	{
	}
}
