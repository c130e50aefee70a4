using UnityEngine;

public class ObjectActivationLevel03EnvFloor : MonoBehaviour 
{
	public static bool LoadObjectsLevel03Floor = false;	// Inicializes static boolean var that determines to load LEVEL ENVIRO
	public GameObject Floor;
	public GameObject Roof;
    public GameObject LevelDecor;

	void Start () 
	{
	    // Floor, roof and decor share one flag, so they always appear or go away together.
	    if (LoadObjectsLevel03Floor == true)		// Activates game objects when returning to level 01
	    {
	        Floor.SetActive(true);
	        Roof.SetActive(true);
	        LevelDecor.SetActive(true);

		}
	    else								// Destroys unnecessary game objects, this only happend once at the start.
	    {	
	        Destroy(Floor);
	        Destroy(Roof);
	        Destroy(LevelDecor);
		}

	}	
}
