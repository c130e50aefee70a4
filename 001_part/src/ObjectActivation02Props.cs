/*
 * At Start, activates the health boxes, ammo boxes and LevelDecor when the static
 * LoadObjects02AmHealth is true, and otherwise destroys each one. Because the flag defaults to
 * false, they are removed unless it is set true before this Start runs.
 */
using UnityEngine;

[System.Serializable]
public class ObjectActivation02Props : MonoBehaviour
{
	public static bool LoadObjects02AmHealth = false;
	
	public GameObject HealthBox1;
	public GameObject HealthBox2;
	
	public GameObject AmmoBox1;
	public GameObject AmmoBox2;
	public GameObject AmmoBox3;
	public GameObject AmmoBox4;
	
	public GameObject LevelDecor;
	
	public virtual void Start () {
		
		
		bool LoadObjects02Statement = true;
		
		if( LoadObjects02AmHealth == LoadObjects02Statement )
		{
			// Power Boxes
			AmmoBox2.SetActive(true);
			AmmoBox3.SetActive(true);
			AmmoBox1.SetActive(true);
			AmmoBox4.SetActive(true);
			
			// Health Boxes
			HealthBox2.SetActive(true);
			HealthBox1.SetActive(true);
			
			// LevelDecor
			LevelDecor.SetActive(true);
		}
		else
		{
		
			// Power Boxes
			Destroy(AmmoBox1);
			Destroy(AmmoBox2);
			Destroy(AmmoBox3);
			Destroy(AmmoBox4);
			
			// Health Boxes
			Destroy(HealthBox2);
			Destroy(HealthBox1);
			
			// LevelDecor
			Destroy(LevelDecor);
		}
	}
}
