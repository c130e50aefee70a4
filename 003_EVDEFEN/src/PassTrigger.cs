/*
 * A trigger component whose handler does nothing when a collider enters it.
 */
using UnityEngine;

public class PassTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider collisionInfo) {
	}

}
