using UnityEngine;

public class ObjectActivationLevel02EnvSubWalls : MonoBehaviour 
{
	public static bool LoadObjectsLevel02EnviroSub00 = false;	// Inicializes static boolean var that determines to load environment

	public GameObject SubWall02;
	
	void Start () 
	{
	    // Same rule as the main walls: true activates the wall, false destroys it at start.
	    if (LoadObjectsLevel02EnviroSub00 == true) // Activates game objects when returning to level 01
	        SubWall02.SetActive(true);
	    else
	        Destroy(SubWall02);

		
	}	
}
