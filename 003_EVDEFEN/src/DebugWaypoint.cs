using UnityEngine;

public class DebugWaypoint : MonoBehaviour {
	
	public GameObject targetMech;
	
	// Use this for initialization
	void Start () {
		// Removes itself as soon as the scene starts, so the waypoint exists only in the editor.
		Destroy(this.gameObject);
	}
}
