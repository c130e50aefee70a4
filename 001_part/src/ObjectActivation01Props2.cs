using UnityEngine;

[System.Serializable]
public class ObjectActivation01Props2 : MonoBehaviour
{
	
	/// <summary>
	/// Static flag read once at Start, so it must be set before the scene loads.
	/// </summary>
	public static bool LoadObjects01AmHealth2 = false;
	
	public GameObject HealthBox2;
	public GameObject HealthBox2Plate;
	public GameObject AmmoBox6;
	public GameObject AmmoBox6Plate;
	
	public virtual void Start () {
		
		bool LoadObjects01Statement = true;

		// Unlike the sibling scripts, the off branch only deactivates these objects, so they can
		// be turned back on later.
		if( LoadObjects01AmHealth2 == LoadObjects01Statement )
		{
			// Health Boxes
			HealthBox2.SetActive(true);
			
			// Health Box Places/Plates
			HealthBox2Plate.SetActive(true);

			// Power Boxes
			AmmoBox6.SetActive(true);
			
			// Power Boxex Places/Plates
			AmmoBox6Plate.SetActive(true);

		}
		else
		{
		
			// Power Boxes
			AmmoBox6.SetActive(false);
			
			// Power Boxes Places/Plates
			AmmoBox6Plate.SetActive(false);

			// Health Boxes
			HealthBox2.SetActive(false);
			
			// Health Box Places/Plates
			HealthBox2Plate.SetActive(false);

		}

	}
}
