using System;
using UnityEngine;

/// <summary>
/// The challenge level's speed boost flags; StoryGUIChallenge clears both when the challenge starts.
/// </summary>
[Serializable]
public class SpeedBoostHighSpeedPercentage : MonoBehaviour
{
	[NonSerialized]
	public static bool SpeedBoostStart;
	[NonSerialized]
	public static bool SpeedBoostStartOnce;
}
