using System;
using UnityEngine;

/// <summary>
/// On the level 2 boss that comes up with the elevator. Player_Collisions_Level2 runs the boss
/// cutscene only while ElevatorBossActivtionPossible is true and sets it again at every level
/// start.
/// </summary>
[Serializable]
public class BossMechFight_Collision_Level2 : MonoBehaviour
{
	[NonSerialized]
	public static bool ElevatorBossActivtionPossible = true;
}
