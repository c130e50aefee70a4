using UnityEngine;

public class ObjectActivationLevel04EnvColliderWalls : MonoBehaviour 
{
	public static bool LoadColliderWallsEnviroLevel04 = false;	// Inicializes static boolean var that determines to load environment
	
	void Start () 
	{
	    // The true branch is empty, so this script never changes any object.
	    if (LoadColliderWallsEnviroLevel04 == true)
	    {	
		}
    
	}	
}
