/*
 * Turns the object about Y from input: a moving first touch rotates it by its horizontal drag
 * scaled by frame time and speed, and otherwise the Horizontal axis turns it at a fixed rate per
 * frame.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class RotatingMech : MonoBehaviour
{
	public float speed = -10f;
	private float horizValue;
	private float rotationSpeed = -0.5f;
	
	public virtual void Update()
	{
		if ( Input.touchCount > 0 )
		{
			Vector2 delta;
			if ( Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				delta = Input.GetTouch(0).deltaPosition;
				transform.Rotate(Vector3.up * delta.x * Time.deltaTime * speed);
				return;
			}
		}
		horizValue = Input.GetAxis("Horizontal");
		if ( 0 != horizValue )
			transform.Rotate(Vector3.up * rotationSpeed * horizValue);
	}
}
