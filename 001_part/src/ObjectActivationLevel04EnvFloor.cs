using UnityEngine;

public class ObjectActivationLevel04EnvFloor : MonoBehaviour 
{
	public static bool LoadObjectsLevel04Floor = false;	// Inicializes static boolean var that determines to load LEVEL ENVIRO
	public GameObject Floor;
	public GameObject UpHillGround;

	void Start () 
	{
	    // True activates the floor and uphill ground, false destroys both; both fields must be
	    // assigned.
	    if (LoadObjectsLevel04Floor == true)		// Activates game objects when returning to level 01
	    {
	        Floor.SetActive(true);			
	        UpHillGround.SetActive(true);	

		}
	    else								// Destroys unnecessary game objects, this only happend once at the start.
	    {	
	        Destroy(Floor);
	        Destroy(UpHillGround);
		}
		
	}	
}
