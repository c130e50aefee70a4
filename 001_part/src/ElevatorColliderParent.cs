using System;
using UnityEngine;

[Serializable]
public class ElevatorColliderParent : MonoBehaviour
{
	public GameObject parent;

	/// <summary>
	/// The parent field is not read here. The reparent uses this object's transform.
	/// </summary>
	public virtual void Start()
	{
		transform.parent = transform;
	}

	public virtual void Main()
	{
	}
}
