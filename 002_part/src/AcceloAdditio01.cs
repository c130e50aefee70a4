/*
 * Each physics step casts a ray 10 units along the object's local right axis, and on a hit it logs
 * a message and moves the object sideways by the device's tilt.
 */
using UnityEngine; 

public class AcceloAdditio01 : MonoBehaviour { 
    
    void Start () { 
        Vector3 acc = Input.acceleration; 
        float zValue = acc.x; 
        acc.x =  acc.y;
        acc.y = zValue;
    }
		
    void FixedUpdate () { 
		foreach (Touch touch in Input.touches) { 
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) { 
			} 
		} 
        // TransformDirection maps local right into world space, so the ray turns with the object.
        Vector3 forward = transform.TransformDirection(Vector3.right); 
        if (Physics.Raycast(transform.position, forward, 10)) {
            print("There is something in front of the object!");
            stopAcceleration();
        }
    }

    void stopAcceleration() {
        float force = Input.acceleration.y;
        // Translate uses local space by default, so a y tilt of 0.5 moves the object 4 units along
        // its own x axis for each step the ray keeps hitting.
        transform.Translate(force*8, 0, 0);
    }
}
