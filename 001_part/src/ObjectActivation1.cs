/*
 * At Start, activates the distant aeroplane and every part of the door when the static
 * LoadObjects01 is true, and otherwise destroys them. The flag defaults to false, so these objects
 * are removed unless it is set true before Start.
 */
using UnityEngine;

[System.Serializable]
public class ObjectActivation1 : MonoBehaviour
{
	public static bool LoadObjects01 = false;
	
	public GameObject AeroPlane;
	public GameObject Door;
	public GameObject DoorPlacing;
	public GameObject DoorSlide;
	public GameObject DoorCollider01;
	public GameObject DoorCollider02;
	public GameObject DoorArmature;
	
	public virtual void Start () {
		
		bool LoadObjects01Statement = true;
		
		if( LoadObjects01 == LoadObjects01Statement )
		{
			AeroPlane.SetActive(true);
			Door.SetActive(true);
			DoorPlacing.SetActive(true);
			DoorSlide.SetActive(true);
			DoorCollider01.SetActive(true);
			DoorCollider02.SetActive(true);
			DoorArmature.SetActive(true);
		}
		else 
		{
			
			// Large Aero Plane In Distance
			Destroy(AeroPlane);
			
			// Door That Opens
			Destroy(Door);
			Destroy(DoorPlacing);
			Destroy(DoorSlide);
			Destroy(DoorCollider01);
			Destroy(DoorCollider02);
			Destroy(DoorArmature);
			
		}
	}
}
