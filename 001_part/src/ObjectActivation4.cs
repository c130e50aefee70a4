/*
 * At start, activates both generators' bodies and pipes when the static lvl2LoadObjects04 flag is
 * true, and destroys them when it is false. The flag is read only here, so a later change does not
 * affect this instance.
 */
using UnityEngine;

[System.Serializable]
public class ObjectActivation4 : MonoBehaviour
{
	public static bool lvl2LoadObjects04 = false;

	public GameObject Generator01Body;
	public GameObject Generator01LargePipe;
	public GameObject Generator01SmallPipe1;
	public GameObject Generator01SmallPipe2;
	public GameObject Generator02Body;
	public GameObject Generator02LargePipe;
	public GameObject Generator02SmallPipe1;
	public GameObject Generator02SmallPipe2;
	
	public virtual void Start ()
	{

		bool b = true;

		if(lvl2LoadObjects04 == b)
		{
		    Generator01Body.SetActive(true);
			Generator01LargePipe.SetActive(true);
			Generator01SmallPipe1.SetActive(true);
			Generator01SmallPipe2.SetActive(true);
			Generator02Body.SetActive(true);
			Generator02LargePipe.SetActive(true);
			Generator02SmallPipe1.SetActive(true);
			Generator02SmallPipe2.SetActive(true);
		}

		// This is a second if rather than an else, but the flag does not change between the two
		// tests, so exactly one block runs.
		if(!lvl2LoadObjects04)
		{
			Destroy(Generator01Body);
			Destroy(Generator01LargePipe);
			Destroy(Generator01SmallPipe1);
			Destroy(Generator01SmallPipe2);
			Destroy(Generator02Body);
			Destroy(Generator02LargePipe);
			Destroy(Generator02SmallPipe1);
			Destroy(Generator02SmallPipe2);
		}
	}


}
