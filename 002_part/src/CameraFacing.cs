/*
 * Turns the object each frame to match the main camera's orientation, using the chosen axis of the
 * camera's rotation as up.
 */
using UnityEngine;

public class CameraFacing : MonoBehaviour { 
	public bool reverseFace = false; 
	public enum Axis {up,down,left,right,forward,back}; 
	public Axis axis = Axis.up; 
	
	private Camera referenceCamera; 

	public Vector3 GetAxis (Axis refAxis) { 
		switch (refAxis) { 
		case Axis.down: return Vector3.down; 
		case Axis.forward: return Vector3.forward; 
		case Axis.back: return Vector3.back; 
		case Axis.left: return Vector3.left; 
		case Axis.right: return Vector3.right; 
		}
		//otherwise 
		return Vector3.up; 
	} 
	
	void Update () { 
		if (referenceCamera ==null) 
			referenceCamera = Camera.main; 
		// Looking at a point one unit along the camera's back direction aligns the object's
		// forward with it; reverseFace uses the camera's forward direction instead.
		Vector3 targetPos = transform.position + referenceCamera.transform.rotation * (reverseFace ? Vector3.forward : Vector3.back); 
		Vector3 targetOrientation = referenceCamera.transform.rotation * GetAxis(axis); 
		transform.LookAt (targetPos, targetOrientation); 
	} 
}
