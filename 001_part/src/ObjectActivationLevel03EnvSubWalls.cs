/*
 * At scene start, the static flag LoadObjectsLevel03EnviroSub00 decides whether two Level 03
 * sub-walls, the body and pipes of two generators, and a sliding door with its collider elements
 * and armature are enabled or destroyed. Both branches cover the same sixteen objects.
 */
using UnityEngine;

public class ObjectActivationLevel03EnvSubWalls : MonoBehaviour 
{
	/// <summary>
	/// Because the field is static, its value persists across scene loads. It is read only in
	/// Start, so it must be set before this component starts.
	/// </summary>
	public static bool LoadObjectsLevel03EnviroSub00 = false;	// Inicializes static boolean var that determines to load environment

	public GameObject Lvl03SubWall01;
	public GameObject Lvl03SubWall02;
	public GameObject Generator02Body;
	public GameObject Generator02LargePipe;
	public GameObject Generator02SmallPipe1;
	public GameObject Generator02SmallPipe2;
	public GameObject Generator03Body;
	public GameObject Generator03LargePipe;
	public GameObject Generator03SmallPipe1;
	public GameObject Generator03SmallPipe2;
	public GameObject DoorPlacing;
	public GameObject DoorSlide;
	public GameObject DoorWallColliderElement01;
	public GameObject DoorWallColliderElement02;
	public GameObject DoorSlideArmature;
	public GameObject DoorSlideArmatureBone;
	
	/// <summary>
	/// Every field above must be assigned in the Inspector for the enabling branch, because
	/// SetActive is called on each one without a check.
	/// </summary>
	void Start () 
	{
	    if (LoadObjectsLevel03EnviroSub00 == true) // Activates game objects when returning to level 01
	    {
	        Lvl03SubWall01.SetActive(true);
	        Lvl03SubWall02.SetActive(true);
	        Generator02Body.SetActive(true);
	        Generator02LargePipe.SetActive(true);
	        Generator02SmallPipe1.SetActive(true);
	        Generator02SmallPipe2.SetActive(true);
	        Generator03Body.SetActive(true);
	        Generator03LargePipe.SetActive(true);
	        Generator03SmallPipe1.SetActive(true);
	        Generator03SmallPipe2.SetActive(true);
	        
	        // The door parts are enabled together with the walls, so the door and its collider
	        // elements become active in the same Start call.
	        DoorPlacing.SetActive(true);
	        DoorSlide.SetActive(true);
	        DoorWallColliderElement01.SetActive(true);
	        DoorWallColliderElement02.SetActive(true);
	        
			DoorSlide.SetActive(true);
	        DoorSlideArmature.SetActive(true);
	        DoorSlideArmatureBone.SetActive(true);
		}
	    else
	    {
		        // Each object enabled in the other branch is destroyed here. Destruction is
		        // deferred until the end of the frame, and a destroyed parent takes its children
		        // with it.
		        Destroy(Lvl03SubWall01);
	        Destroy(Lvl03SubWall02);
	        Destroy(Generator02Body);
	        Destroy(Generator02LargePipe);
	        Destroy(Generator02SmallPipe1);
	        Destroy(Generator02SmallPipe2);
	 		Destroy(Generator03Body);
	        Destroy(Generator03LargePipe);
	        Destroy(Generator03SmallPipe1);
	        Destroy(Generator03SmallPipe2);
	        
	        Destroy(DoorPlacing);
			Destroy(DoorSlide);
	        Destroy(DoorWallColliderElement01);
	        Destroy(DoorWallColliderElement02);                    
			Destroy(DoorSlideArmature);
			Destroy(DoorSlideArmatureBone);
		}
    
	}	
}
