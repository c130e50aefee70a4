using UnityEngine;

/// <summary>
/// Each wall is either activated or destroyed once at start, depending on the static flag.
/// </summary>
public class ObjectActivationLevel03EnvColliderWalls : MonoBehaviour 
{
	public static bool LoadColliderWallsEnviroLevel03 = false;	// Inicializes static boolean var that determines to load environment
	
	public GameObject Wall45;
	public GameObject Wall60;
	public GameObject Wall82;
	public GameObject Wall83;
	public GameObject Wall84;
	public GameObject Wall85;
	public GameObject Wall86;
	public GameObject Wall87;
	public GameObject Wall98;
	public GameObject Wall99;


	void Start () 
	{
	    // The flag is static, so its value carries over from whatever set it before this scene
	    // loaded.
	    if (LoadColliderWallsEnviroLevel03 == true)		// Activates game objects when returning to level 01
	    {
	        Wall45.SetActive(true);
	        Wall60.SetActive(true);
	        Wall82.SetActive(true);
	        Wall83.SetActive(true);
	        Wall84.SetActive(true);
	        Wall85.SetActive(true);
	        Wall86.SetActive(true);
	        Wall87.SetActive(true);
	        Wall98.SetActive(true);
	        Wall99.SetActive(true);
		
		}
	    else								// Destroys unnecessary game objects, this only happend once at the start.
	    {
	        Destroy(Wall45);
	        Destroy(Wall60);
	        Destroy(Wall82);
	        Destroy(Wall83);
	        Destroy(Wall84);
	        Destroy(Wall85);
	        Destroy(Wall86);
	        Destroy(Wall87);
	        Destroy(Wall98);
	        Destroy(Wall99);
		}
    
	}	
}
