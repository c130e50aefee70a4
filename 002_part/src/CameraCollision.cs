/*
 * Keeps a child camera on a fixed line from its parent, pulling it in when geometry blocks the
 * view. Awake records the direction and distance from the starting local position, and Update
 * eases toward the clamped hit distance.
 */
using UnityEngine;

public class CameraCollision : MonoBehaviour{

	public int i;
	public LayerMask la;

	public LayerMask mask = -1;
	public float minDistance = 1.0f;
	public float maxDistance = 4.0f;
	public float smooth = 10.0f;
	
	Vector3 dollyDir;
	float distance;
	
	void Example() {
		la = i;
		Debug.Log(LayerMask.LayerToName(la));
	}

	void Awake(){
		dollyDir = transform.localPosition.normalized;
		distance = transform.localPosition.magnitude;
	}
	
	void Update(){
		Vector3 desiredCameraPos = transform.parent.TransformPoint(dollyDir * maxDistance);
		RaycastHit hit;
		
		// The linecast runs from the parent to the full max distance; a hit at 0.5 with a minimum
		// of 1 gives a distance of 1.
		if (Physics.Linecast(transform.parent.position, desiredCameraPos, out hit, mask.value)){
			distance = Mathf.Clamp(hit.distance, minDistance, maxDistance);
		}else{
			distance = maxDistance;
		}
		
		// Each frame covers a fraction deltaTime×smooth of the remaining gap.
		transform.localPosition = Vector3.Lerp(transform.localPosition, dollyDir * distance,  Time.deltaTime * smooth);	
	}
}
