using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLevel06EnvFloor : MonoBehaviour
{
	[NonSerialized]
	public static bool LoadObjectsLevel06Floor;
	/// <summary>
	/// The floor of the pipe that leads in from the link level: set when the level is entered from
	/// there, cleared when it restarts after a game over.
	/// </summary>
	[NonSerialized]
	public static bool LoadObjectsTransitionPipeFloor;

	public GameObject Floor;
	public GameObject TransitionPipeFloor;

	public void Start()
	{
		// Each flag keeps or destroys its own floor.
		if( LoadObjectsLevel06Floor == true ) Floor.SetActive(true); else Destroy(Floor);
		if( LoadObjectsTransitionPipeFloor == true ) TransitionPipeFloor.SetActive(true); else Destroy(TransitionPipeFloor);
	}
}
