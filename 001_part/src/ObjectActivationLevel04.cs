/*
 * Once, at scene start, the static flag LoadObjects00Lvl04 sets up or removes the Level 04
 * content. When the flag is true, each active object tagged RandomSilo or RandomGenerator gets an
 * independent, roughly even chance to stay enabled. The fixed pit, motor, raycast and camera
 * objects are then enabled, the boss is enabled only if StoryGUIlvl0.showGUI is true, the CoreDGun
 * is set from the difficulty, and MusicFix is called last. When the flag is false, every active
 * object carrying any of the four tags is destroyed, along with the Inspector-assigned objects.
 */
using UnityEngine;				//namespace for all things related to Unity

public partial class ObjectActivationLevel04 : MonoBehaviour //the class name has to be the same as the filename the scripting is going to be appied to.
{
	public static bool LoadObjects00Lvl04 = false;	// Inicializes static boolean var that determines to load LEVEL 04

	public GameObject Obstacle02Wall02;
	public GameObject Cube;
	public GameObject Cylinder;
	public GameObject MainPit;
	public GameObject MotorCenter;
	public GameObject Plane_;
	public GameObject armature;
	public GameObject HandLeft;
	public GameObject HandRight;
	public GameObject MotorLight;
	public GameObject MuzzleLeft01;
	public GameObject MuzzleLeft02;
	public GameObject MuzzleRight01;
	public GameObject MuzzleRight02;
	public GameObject RaycastLeft01;
	public GameObject RaycastRight01;
	public GameObject RaycastLeft02;
	public GameObject RaycastRight02;
	public GameObject Boss;
	public GameObject waypointmaster;
	public GameObject cameraObject;
	public GameObject tacticalAiCameraObject;

	/// <summary>
	/// Start fills these arrays with FindGameObjectsWithTag, which replaces any array assigned in
	/// the Inspector.
	/// </summary>
	public GameObject[] Silos;
	public GameObject[] Generators;

	public GameObject[] BlastedSilos;
	public GameObject[] BlastedGenerators;

    public GameObject CoreDGun;

	void Start () 
	{
	    if (LoadObjects00Lvl04 == true)		// Activates game objects when returning to level 01
	    {
	     	GameController.InitializeGear();
			    
			// FindGameObjectsWithTag returns only active objects, so a silo already disabled in
			// the scene is never rolled and stays disabled. An empty result simply skips the loop.
			Silos = GameObject.FindGameObjectsWithTag("RandomSilo");
			
			foreach (GameObject Silo in Silos) 
			{
	       		// Random.value lies in [0, 1], so each object has about a 50% chance. A roll of
	       		// 0.31 enables it, while 0.50 or 0.72 disables it. The rolls are independent, so
	       		// anywhere from none to all of the objects may remain.
	       		if (Random.value < 0.50) 
					Silo.SetActive(true);
				else
					Silo.SetActive(false);
	    	}	
		
			Generators = GameObject.FindGameObjectsWithTag("RandomGenerator");
			
			foreach (GameObject Generator in Generators) 
			{
	       		if (Random.value < 0.50) 
					Generator.SetActive(true);
				else
					Generator.SetActive(false);
	    	}		
	    
	    	GameController.InitializeGear();
	    	
			waypointmaster.SetActive(true);
			
			Obstacle02Wall02.SetActive(true);
			MainPit.SetActive(true);
			MotorCenter.SetActive(true);
			armature.SetActive(true);
			HandLeft.SetActive(true);
			HandRight.SetActive(true);
			MotorLight.SetActive(true);
			MuzzleLeft01.SetActive(true);
			MuzzleLeft02.SetActive(true);
			MuzzleRight01.SetActive(true);
			MuzzleRight02.SetActive(true);
			
			RaycastLeft01.SetActive(true);
			RaycastRight01.SetActive(true);
			RaycastLeft02.SetActive(true);
			RaycastRight02.SetActive(true);


            // The boss is enabled only when StoryGUIlvl0.showGUI is true. Otherwise it keeps the
            // state it was saved with in the scene.
            if (StoryGUIlvl0.showGUI == true)
                Boss.SetActive(true);

			cameraObject.SetActive(true);
			tacticalAiCameraObject.SetActive(true);

            // A difficulty of 4 or higher enables the gun: level 3 hides it and level 4 shows it.
            if (GameModel.GetInstance().GetDifficultyLevel() >= 4)
                CoreDGun.SetActive(true);
            else
                CoreDGun.SetActive(false);

            // This runs only after every object in this branch has been enabled.
            MusicFix();
		}
	    else
	    {
			// The tags are searched again because this branch is the one that skips the random
			// pass. Only active tagged objects are found, so inactive ones are not destroyed here.
			Silos = GameObject.FindGameObjectsWithTag("RandomSilo");
			foreach (GameObject Silo in Silos) 
			{
	        	Destroy(Silo);
	    	}	
		
			Generators = GameObject.FindGameObjectsWithTag("RandomGenerator");
			foreach (GameObject Generator in Generators) 
			{
	        	Destroy(Generator);
	    	}	
							
			
			// The blasted tags are looked up only in this branch, so the activating branch leaves
			// those objects in their scene state.
			BlastedSilos = GameObject.FindGameObjectsWithTag("BlastedRandomSilo");
			foreach (GameObject BlastedSilo in BlastedSilos) 
			{
	        	Destroy(BlastedSilo);
	    	}	
		
			BlastedGenerators = GameObject.FindGameObjectsWithTag("BlastedRandomGenerator");
			foreach (GameObject BlastedGenerator in BlastedGenerators) 
			{
	        	Destroy(BlastedGenerator);
	    	}	
						
			Destroy(waypointmaster);
	 
	        Destroy(Obstacle02Wall02);
	        Destroy(Cube);
	        Destroy(Cylinder);
	        Destroy(MainPit);
			Destroy(MotorCenter);
			Destroy(Plane_);
	        Destroy(armature);
			Destroy(HandLeft);
			Destroy(HandRight);
			Destroy(MotorLight);
			Destroy(MuzzleLeft01);
			Destroy(MuzzleLeft02);
			Destroy(MuzzleRight01);
			Destroy(MuzzleRight02);		
			Destroy(RaycastLeft01);
			Destroy(RaycastRight01);
			Destroy(RaycastLeft02);
			Destroy(RaycastRight02);
			Destroy(Boss);				

			Destroy(cameraObject);
			Destroy(tacticalAiCameraObject);

            Destroy(CoreDGun);
		}
		
	}	
}
