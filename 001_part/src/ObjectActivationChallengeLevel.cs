/*
 * Builds or clears the challenge level at start, depending on the static LoadObjects flag. When
 * the flag is true it calls GameController.InitializeGear, keeps each tagged silo and generator at
 * random, activates the fixed level objects and calls MusicFix. FindMechs then collects and hides
 * the tagged enemy mech groups, and a random share of each group the player has unlocked is
 * re-enabled. Enabled mechs are retagged "Enemy", and a final tag search fills the static
 * EnemyMechs array and EnemyMechsAmount. When the flag is false it destroys the tagged props and
 * the referenced objects instead.
 */
using UnityEngine;

[System.Serializable]
public partial class ObjectActivationChallengeLevel : MonoBehaviour
{
	public static bool LoadObjects = false;
	public GameObject floor;
	public GameObject MainWalls;
	public GameObject Prefabs;
	public GameObject ProcessorPins;
	public GameObject HealthBox;
	public GameObject AmmoBox;
	public GameObject Cube;
	public GameObject Cylinder;
	public GameObject MainPit;
	public GameObject MotorCenter;
	public GameObject Plane_;
	public GameObject armature;
	public GameObject cameraObjectPlayer;
	public GameObject HandLeft;
	public GameObject HandRight;
	public GameObject MotorLight;
	public GameObject MuzzleLeft01;
	public GameObject MuzzleLeft02;
	public GameObject MuzzleRight01;
	public GameObject MuzzleRight02;
	public GameObject WaypointMaster;

	public GameObject[] Silos;   // located under Prefabs
	public GameObject[] Generators;  // located under Prefabs
	public GameObject[] BlastedSilos;  // located under Prefabs
	public GameObject[] BlastedGenerators;  // located under Prefabs

	public GameObject[] EnemyMechsTr;   // only for tutorial
	public GameObject[] EnemyMechs01;
	public GameObject[] EnemyMechs02;
	public GameObject[] EnemyMechs03;
	public GameObject[] EnemyMechs04;

	public static GameObject[] EnemyMechs;    // added to array later (so update is needed)

	/// <summary>
	/// Set only in the load branch, to EnemyMechs.Length; the destroy branch leaves it unchanged.
	/// </summary>
	public static int EnemyMechsAmount;
	
	public virtual void Start ()
	{
		bool b = true;
		
		if(LoadObjects == b) // called once from mission start
		{
			GameController.InitializeGear(); // in this script because the player values should be set only on mission start!
			// Prefabs is activated before the tag search, because FindGameObjectsWithTag only
			// returns active objects; silos under an inactive parent are not found.
			Prefabs.SetActive(true);
			// Replaces whatever the Inspector held in Silos with the RandomSilo objects that are
			// active now.
			Silos = GameObject.FindGameObjectsWithTag("RandomSilo");
			int i = 0;
			while(i < Silos.Length)
			{
				// Random.value lies between 0 and 1, so each silo is kept with roughly even odds,
				// independently of the others.
				if(Random.value < 0.5f)
	   				Silos[i].SetActive(true);

				else
	   				Silos[i].SetActive(false);

		 		i++;
			}

			Generators = GameObject.FindGameObjectsWithTag("RandomGenerator");
			int j = 0;
			while(j < Generators.Length)
			{
				if(Random.value < 0.5f)
	   				Generators[j].SetActive(true);
				
				else
	   				Generators[j].SetActive(false);
	   			
		 		j++;
			}

			floor.SetActive(true);
			MainWalls.SetActive(true);
			WaypointMaster.SetActive(true);
			ProcessorPins.SetActive(true);
			MainPit.SetActive(true);
			MotorCenter.SetActive(true);
			cameraObjectPlayer.SetActive(true);
			armature.SetActive(true);
			HandLeft.SetActive(true);
			HandRight.SetActive(true);
			MotorLight.SetActive(true);
			MuzzleLeft01.SetActive(true);
			MuzzleLeft02.SetActive(true);
			MuzzleRight01.SetActive(true);
			MuzzleRight02.SetActive(true);			
			HealthBox.SetActive(true);
			AmmoBox.SetActive(true);

			MusicFix();
			// Must run while the challenge mechs are still active, because the tag search finds
			// only active objects. It also deactivates them, so each group below starts hidden.
			FindMechs(); // update mechs array

			// The training group is considered only at difficulty 2 or higher and after the
			// training level is passed; otherwise FindMechs leaves it hidden.
			if(GameModel.GetInstance().GetDifficultyLevel() >= 2 && LevelEndScreen.TrainingLevelPassed == true)
			{
				foreach (GameObject Mech in EnemyMechsTr)
				{
					// A mech is enabled when Random.value*6 is below the difficulty, so the chance
					// is about difficulty/6. At difficulty 3 the test becomes Random.value < 0.5,
					// roughly one mech in two; at difficulty 0 no mech passes.
					if (UnityEngine.Random.value*6 < GameModel.GetInstance().GetDifficultyLevel())
					{
						Mech.SetActive (true);
						// The new tag takes the mech out of its challenge group tag, so the final
						// "Enemy" search counts it.
						Mech.tag = "Enemy";
					}
					else
						Mech.SetActive (false);
				}
			}

			// A group whose level has not been passed is skipped, and its mechs stay inactive.
			if(LevelEndScreen.Level01Passed == true)
			{
				foreach(GameObject Mech in EnemyMechs01)
				{
					if (UnityEngine.Random.value*6 < GameModel.GetInstance().GetDifficultyLevel())
					{
						Mech.SetActive(true);
						Mech.tag = "Enemy";
					}
					else
						Mech.SetActive (false);

				}
			}

			if(LevelEndScreen.Level02Passed == true)
			{
				foreach(GameObject Mech in EnemyMechs02)
				{
					if (UnityEngine.Random.value*6 < GameModel.GetInstance().GetDifficultyLevel())
					{
						Mech.SetActive(true);
						Mech.tag = "Enemy";
					}
					else
						Mech.SetActive (false);
				}
			}

			if(LevelEndScreen.Level03Passed == true)
			{
				foreach(GameObject Mech in EnemyMechs03)
				{
					if (UnityEngine.Random.value*6 < GameModel.GetInstance().GetDifficultyLevel())
					{
						Mech.SetActive(true);
						Mech.tag = "Enemy";
					}
					else
						Mech.SetActive (false);
				}
			}

			if(LevelEndScreen.Level04Passed == true)
			{
				foreach(GameObject Mech in EnemyMechs04)
				{
					if (UnityEngine.Random.value*6 < GameModel.GetInstance().GetDifficultyLevel())
					{
						Mech.SetActive(true);
						Mech.tag = "Enemy";
					}

					else
						Mech.SetActive (false);
				}
			}

			// Runs after every group has been decided, so the array holds the enabled mechs plus
			// any other active object already tagged Enemy.
			ObjectActivationChallengeLevel.EnemyMechs = GameObject.FindGameObjectsWithTag("Enemy"); // added because EnemyMechs is empty on start (so update is needed)
			ObjectActivationChallengeLevel.EnemyMechsAmount = ObjectActivationChallengeLevel.EnemyMechs.Length;
		}

	else // Destroy unwanted objects
	   {
		 	   // Prefabs is not activated in this branch, so silos under an inactive Prefabs are
		 	   // not found here; Destroy(Prefabs) below removes them together with their parent.
		 	   Silos = GameObject.FindGameObjectsWithTag("RandomSilo");
		 	   int h = 0;
		 	   while(h < Silos.Length)
		 	   {
		 	 	   Destroy(Silos[h]);
		 	 	   h++;
		 	   }

		 		Generators = GameObject.FindGameObjectsWithTag("RandomGenerator");
		 	   int j = 0;
		 	   while(j < Generators.Length)
		 	   {
		     		   Destroy(Generators[j]);
		     		   j++;
		 	   }

		 	   BlastedSilos = GameObject.FindGameObjectsWithTag("BlastedRandomSilo");
		 	   int k = 0;
		 	   while(k < BlastedSilos.Length)
		 	   {
		 	 	   Destroy(BlastedSilos[k]);
		 	 	   k++;
		 	   }

		 	   BlastedGenerators = GameObject.FindGameObjectsWithTag("BlastedRandomGenerator");
		 	   int m = 0;
		 	   while(m < BlastedGenerators.Length)
		 	   {
		 	 	   Destroy(BlastedGenerators[m]);
		 	 	   m++;
		 	   }

			Destroy(WaypointMaster);
			Destroy(ProcessorPins);
			Destroy(floor);
			Destroy(MainWalls);
			Destroy(Prefabs);
			Destroy(Cube);
			Destroy(Cylinder);
			Destroy(MainPit);
			Destroy(MotorCenter);
			Destroy(Plane_);
			Destroy(cameraObjectPlayer);
			Destroy(armature);
			Destroy(HandLeft);
			Destroy(HandRight);
			Destroy(MotorLight);
			Destroy(MuzzleLeft01);
			Destroy(MuzzleLeft02);
			Destroy(MuzzleRight01);
			Destroy(MuzzleRight02);
			Destroy(HealthBox);
			Destroy(AmmoBox);
		}
	}

	/// <summary>
	/// Fills each group array from its tag and deactivates every member, leaving the caller to
	/// choose which to re-enable. Objects that are already inactive when this runs are not found
	/// and are left out of the arrays.
	/// </summary>
	public virtual void FindMechs()
	{
		EnemyMechsTr = GameObject.FindGameObjectsWithTag("ChallengeEnemyTr");
		EnemyMechs01 = GameObject.FindGameObjectsWithTag("ChallengeEnemy01");
		EnemyMechs02 = GameObject.FindGameObjectsWithTag("ChallengeEnemy02");
		EnemyMechs03 = GameObject.FindGameObjectsWithTag("ChallengeEnemy03");
		EnemyMechs04 = GameObject.FindGameObjectsWithTag("ChallengeEnemy04");
	
		foreach (GameObject Mech in EnemyMechsTr)
		{
			Mech.SetActive(false); // make sure all enemy mecks are inactive
		}
		
		foreach (GameObject Mech in EnemyMechs01)
		{
			Mech.SetActive(false);
		}
		
		foreach (GameObject Mech in EnemyMechs02)
		{
			Mech.SetActive(false);
		}
		
		foreach (GameObject Mech in EnemyMechs03)
		{
			Mech.SetActive(false);
		}
		
		foreach (GameObject Mech in EnemyMechs04)
		{
			Mech.SetActive(false);
		}
	}
}
