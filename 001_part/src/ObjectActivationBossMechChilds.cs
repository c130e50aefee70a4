/*
 * While the static LoadBossMechChilds flag is true, shows BossMechChild01 at once and the other
 * two children after timer passes their delays; while it is false, hides all three.
 */
using UnityEngine;

[System.Serializable]
public class ObjectActivationBossMechChilds : MonoBehaviour
{

	public static bool LoadBossMechChilds = false;

	public GameObject BossMechChild01;
	public GameObject BossMechChild02;
	public GameObject BossMechChild03;

	public float timer = 0f;
	public float timerDelay1 = 9.0f;
	public float timerDelay2 = 9.0f;
	public bool timerActive;

	public virtual void Start ()
	{
		timerActive = false;
		// Every instance clears the shared flag when it starts, so the flag must be set after this
		// Start has run.
		LoadBossMechChilds = false;

	}

	public virtual void Update ()
	{
		bool b = true;
		
		if(LoadBossMechChilds == b)
		{
			if(BossMechChild01 != null)
			{
				BossMechChild01.SetActive(true);
				// The timer is started only when BossMechChild01 is assigned; if it is null, timer
				// never advances and the other two children never appear.
				timerActive = true;
			}

			if(timerActive)
				timer += Time.deltaTime;

			// With both delays at the default 9, children 02 and 03 appear on the same frame.
			// timer is never reset, so if the flag goes false and then true again, they reappear
			// at once.
			if(timer > timerDelay1)
			{
				if(BossMechChild02 != null)
					BossMechChild02.SetActive(true);
			}

			if(timer > timerDelay2)
			{
				if(BossMechChild03 != null)
					BossMechChild03.SetActive(true);
			}
		}
		
		else
		{
			if(BossMechChild01 != null)
				BossMechChild01.SetActive(false);
			if(BossMechChild02 != null)
				BossMechChild02.SetActive(false);
			if(BossMechChild03 != null)
				BossMechChild03.SetActive(false);
		}
	}

}
