/*
 * Destroys this object's own collider on its first collision with an object named Plane_006.
 */
using System;
using UnityEngine;

[Serializable]
public class ExcludeGroundCameraCollision : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "Plane_006")
		{
			Destroy(collider);
		}
	}
}
