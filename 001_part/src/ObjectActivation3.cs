/*
 * Start activates CommandCenter01 and LevelDecor when the static LoadObjects03 flag is true, and
 * destroys both otherwise.
 */
using UnityEngine;

[System.Serializable]
public class ObjectActivation3 : MonoBehaviour
{
	public static bool LoadObjects03 = false;
	public GameObject CommandCenter01;
	public GameObject LevelDecor;


	
	public virtual void Start ()
	{
		bool b = true;
		
		if(LoadObjects03 == b)
		{
			CommandCenter01.SetActive(true);
			LevelDecor.SetActive(true);
		}
		
		else
		{
			Destroy(LevelDecor);
			Destroy(CommandCenter01);
		}
	}
}
