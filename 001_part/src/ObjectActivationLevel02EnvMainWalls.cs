/*
 * At scene start, one static flag decides what happens to the main wall, the elevator wall and
 * four elevator collider walls assigned in the Inspector: all six are enabled when the flag is
 * true, and all six are destroyed otherwise.
 */
using UnityEngine;

public class ObjectActivationLevel02EnvMainWalls : MonoBehaviour 
{
    public static bool LoadObjectsLevel02Enviro00 = false;	// Inicializes static boolean var that determines to load environment

    public GameObject MainWalls01;
	public GameObject ElevatorWall;
	public GameObject ElevatorColliderWall01;
	public GameObject ElevatorColliderWall02;
	public GameObject ElevatorColliderWall03;
	public GameObject ElevatorColliderWall04;
	
	void Start () 
	{
	    if (LoadObjectsLevel02Enviro00 == true)		// Activates game objects when returning to level 01
	    {
	        MainWalls01.SetActive(true);
	        ElevatorWall.SetActive(true);
			ElevatorColliderWall01.SetActive(true);
			ElevatorColliderWall02.SetActive(true);
			ElevatorColliderWall03.SetActive(true);
			ElevatorColliderWall04.SetActive(true);
		}
	    else
	    {
	        // The flag defaults to false and this class never sets it, so unless it is true before
	        // Start runs, these walls are removed for this scene load.
	        Destroy(MainWalls01);
	        Destroy(ElevatorWall);
			Destroy(ElevatorColliderWall01);
			Destroy(ElevatorColliderWall02);
			Destroy(ElevatorColliderWall03);
			Destroy(ElevatorColliderWall04);
		}
    
	}	
}
