/*
 * At scene start, the static flag LoadObjectsLevel03Enviro00 decides the fate of nineteen
 * Inspector-assigned Level 03 hall walls and environment prefabs. When it is true, all nineteen
 * are enabled. When it is false, all nineteen are destroyed.
 */
using UnityEngine;

public class ObjectActivationLevel03EnvMainWalls : MonoBehaviour 
{
	/// <summary>
	/// The field is static, so it keeps its value across scene loads. Start reads it once, so
	/// changing it later does not affect objects already handled in this scene.
	/// </summary>
	public static bool LoadObjectsLevel03Enviro00 = false;	// Inicializes static boolean var that determines to load environment
	public static bool LoadObjectsLevel03Enviro02 = false;	// Inicializes static boolean var that determines to load environment


	public GameObject Hall01MainWall02;
	public GameObject Hall01MainWall03;
	public GameObject Hall01MainWall04;
	public GameObject Hall01MainWall05;
	public GameObject Hall01MainWall06;
	public GameObject Hall01MainWall07;
	public GameObject Hall01MainWall08;
	public GameObject Hall01MainWall10;
	public GameObject Hall01MainWall12;
	public GameObject Hall01MainWall15;

	public GameObject EnvPrefab07;
	public GameObject EnvPrefab08;
	public GameObject EnvPrefab10;
	public GameObject EnvPrefab11;
	
	public GameObject Hall03MainWall03;
	public GameObject Hall03MainWall06;
	public GameObject EnvPrefab19;
	public GameObject EnvPrefab22;
	public GameObject EnvPrefab23;
	
	/// <summary>
	/// Start runs a single time per component instance, so the choice holds for as long as these
	/// objects live in this scene.
	/// </summary>
	void Start () 
	{
	    // Both branches list the same nineteen objects. After Start, each one is either active or
	    // marked for destruction, never left untouched.
	    if (LoadObjectsLevel03Enviro00 == true)		// Activates game objects when returning to level 01
	    {
	        Hall01MainWall02.SetActive(true);
	        Hall01MainWall03.SetActive(true);
	        Hall01MainWall04.SetActive(true);
	        Hall01MainWall05.SetActive(true);
	        Hall01MainWall06.SetActive(true);
	        Hall01MainWall07.SetActive(true);
	        Hall01MainWall08.SetActive(true);
	        Hall01MainWall10.SetActive(true);
	        Hall01MainWall12.SetActive(true);
	        Hall01MainWall15.SetActive(true);
	        
	        // The environment prefabs follow the hall walls in the same branch, so walls and
	        // prefabs always appear or disappear together.
	        EnvPrefab07.SetActive(true);
	        EnvPrefab08.SetActive(true);
	        EnvPrefab10.SetActive(true);
	        EnvPrefab11.SetActive(true);
	        
	        Hall03MainWall03.SetActive(true);
	        Hall03MainWall06.SetActive(true);

	        EnvPrefab19.SetActive(true);
	        EnvPrefab22.SetActive(true);
	        EnvPrefab23.SetActive(true);						

		}
	    else								// Destroys unnecessary game objects, this only happend once at the start.
	    {
	        // Removal happens at the end of the frame. After that, any other script still holding
	        // one of these references sees it compare equal to null under Unity's overloaded
	        // equality.
	        Destroy(Hall01MainWall02);
	        Destroy(Hall01MainWall03);
	        Destroy(Hall01MainWall04);
	        Destroy(Hall01MainWall05);
	        Destroy(Hall01MainWall06);
	        Destroy(Hall01MainWall07);
	        Destroy(Hall01MainWall08);
	        Destroy(Hall01MainWall10);
	        Destroy(Hall01MainWall12);
	        Destroy(Hall01MainWall15);
	        
	        Destroy(EnvPrefab07);
	        Destroy(EnvPrefab08);
	        Destroy(EnvPrefab10);
	        Destroy(EnvPrefab11);
	        
	        Destroy(Hall03MainWall03);
	        Destroy(Hall03MainWall06);
	        Destroy(EnvPrefab19);
	        Destroy(EnvPrefab22);
	        Destroy(EnvPrefab23);
		}
    
	}	
}
