/*
 * Moves the elevator along its own forward axis while both static flags, which every instance
 * shares, are true, and steps the target waypoint index each time it comes within accuracy of the
 * current waypoint.
 */
using System;
using UnityEngine;

[Serializable]
public class ElevatorWaypoints : MonoBehaviour
{
	public int currentWP;
	public GameObject[] waypoints;
	public int speed;
	public int rotationSpeed;
	public double accuracy;
	[NonSerialized]
	public static bool playerOnBoard;
	[NonSerialized]
	public static bool haveCodeKey;

	public ElevatorWaypoints()
	{
		speed = 5;
		rotationSpeed = 2;
		accuracy = 1;
	}

	public virtual void Start()
	{
		// Start clears playerOnBoard, so motion waits until that flag is set true again.
		playerOnBoard = false;
	}

	public virtual void Update()
	{
		bool flag = true;
		if (playerOnBoard == flag && haveCodeKey == flag)
		{
			if (waypoints.Length != 0)
			{
				if (Vector3.Distance(waypoints[currentWP].transform.position, transform.position) < accuracy)
				{
					currentWP++;
					// Wraps the index: with three waypoints, reaching index 2 sets it back to 0.
					if (currentWP >= waypoints.Length)
					{
						currentWP = 0;
					}
				}
				transform.Translate(Vector3.forward * (float)speed * Time.smoothDeltaTime);
			}
		}
	}
}
