/*
 * Spins the object about its local Y axis by rotationAmount degrees every frame.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class RotateObject : MonoBehaviour
{
	public float rotationAmount = 5f;
	
	public virtual void Update()
	{
		transform.Rotate(new Vector3(0f, rotationAmount, 0f));
	}
}
