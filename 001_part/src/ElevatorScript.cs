/*
 * Makes a Player-tagged collider a child of the elevator on entry, so it rides along.
 */
using System;
using UnityEngine;

[Serializable]
public class ElevatorScript : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			other.transform.parent = transform;
		}
	}

	public virtual void Main()
	{
	}
}
