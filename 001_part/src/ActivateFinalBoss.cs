/*
 * Each frame, activates FinalBoss while GameModel's NodeBlastAmount is at least 4 and deactivates
 * it otherwise; once FinalBoss is null, including after it is destroyed, only this component is
 * removed.
 */
using UnityEngine;

public class ActivateFinalBoss : MonoBehaviour {

	public GameObject FinalBoss;
	
	public static bool finalBossActive = false;
	public bool newState = false;
	
	// Update is called once per frame
	public void Update () {
	
		if(FinalBoss != null)
		{
			newState = (GameModel.GetInstance().NodeBlastAmount >= 4);
		
			if(FinalBoss.activeSelf != newState) FinalBoss.SetActive(newState);
		} else
		{
			Destroy(this);
		}
	}
}
