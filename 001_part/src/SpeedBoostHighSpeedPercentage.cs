using System;
using UnityEngine;

/// <summary>
/// The challenge level's speed boost pad: the player touching it raises SpeedBoostStart, and the
/// mech then runs at highSpeedPercentage of its speed (on top of any AI boost) for boostTime
/// seconds. SpeedBoostStartOnce keeps it to one boost until StoryGUIChallenge clears both flags.
/// </summary>
[Serializable]
public class SpeedBoostHighSpeedPercentage : MonoBehaviour
{
	[NonSerialized]
	public static bool SpeedBoostStart;
	[NonSerialized]
	public static bool SpeedBoostStartOnce;

	public float highSpeedPercentage = 150;
	public float boostTime = 5;
	float endTime;

	public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == "Player") SpeedBoostStart = true;
	}
	public virtual void Update()
	{
		float aiBoost = GameModel.GetInstance().GetAIBoostMultiplier();
		if (SpeedBoostStart && !SpeedBoostStartOnce)
		{
			SpeedBoostStartOnce = true;
			endTime = Time.time + boostTime;
			PlayerRelativeControl.SetSpeedBoostMultiplier(aiBoost * highSpeedPercentage / 100);
		}
		else if (SpeedBoostStart && Time.time > endTime)
		{
			SpeedBoostStart = false;
			PlayerRelativeControl.SetSpeedBoostMultiplier(aiBoost);
		}
	}
}
