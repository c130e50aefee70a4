/*
 * At Start, activates the health and ammo boxes when the static LoadObjects01AmHealth is true, and
 * otherwise destroys them; it defaults to false.
 */
using UnityEngine;

[System.Serializable]
public class ObjectActivation01Props : MonoBehaviour
{
	public static bool LoadObjects01AmHealth = false;
	
	public GameObject HealthBoxes;
	public GameObject AmmoBoxes;
	
	public virtual void Start () {
				
		bool LoadObjects01Statement = true;
		
		if( LoadObjects01AmHealth == LoadObjects01Statement )
		{
			HealthBoxes.SetActive(true);
			AmmoBoxes.SetActive(true);

		}
		else
		{
		
			// Health Boxes
			Destroy(HealthBoxes);
			
			Destroy(AmmoBoxes);

		}
	}
}
