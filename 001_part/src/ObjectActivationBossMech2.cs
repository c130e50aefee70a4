/*
 * Hides BossMechRecursively at start and shows it the first frame the static BossMech2Active flag
 * is true; BossMech2Activated stops this from repeating.
 */
using UnityEngine;

[System.Serializable]
public class ObjectActivationBossMech2 : MonoBehaviour
{

	public static bool BossMech2Active = false;
	public bool BossMech2Activated;

	public GameObject BossMechRecursively;

	public virtual void Start ()
	{
		BossMechRecursively.SetActive(false);
	}

	public virtual void Update ()
	{
		bool b = true;
		
		if(BossMech2Active == b && !BossMech2Activated)
		{
			BossMechRecursively.SetActive(true);
			BossMech2Activated = true;
		}
	}

}
