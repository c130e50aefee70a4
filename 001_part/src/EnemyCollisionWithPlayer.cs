/*
 * Makes this object's rigidbody kinematic while it stays in contact with a Player-tagged object,
 * and non-kinematic again when that contact ends.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyCollisionWithPlayer : MonoBehaviour
{
	public virtual void OnCollisionStay(Collision collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			rigidbody.isKinematic = true;
		}
	}

	public virtual void OnCollisionExit(Collision collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			rigidbody.isKinematic = false;
		}
	}
}
