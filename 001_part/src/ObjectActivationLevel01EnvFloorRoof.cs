using System;
using UnityEngine;

/// <summary>
/// The group of floor, roof and level exit is shown or removed together under one switch.
/// </summary>
[Serializable]
public class ObjectActivationLevel01EnvFloorRoof : MonoBehaviour
{
    /// <summary>
    /// This switch is static and starts out false, so the destroy branch runs unless it was set
    /// before the scene loads.
    /// </summary>
    [NonSerialized]
    public static bool LoadObjectsLevel01FloorRoof00;
    
    // Level01 FloorRoof Objects
    public GameObject Floor;
    public GameObject Roof;
    public GameObject LevelEnd;
   
    public void Start()
    {
        if( LoadObjectsLevel01FloorRoof00 == true )  // leave in braces: can be multiple statments after it, doesnt use a ";" on the "if(x==y){}" block, but within block all openers use semicolons wihin block
        {
            Floor.SetActive(true);
            Roof.SetActive(true);
            LevelEnd.SetActive(true);
        }
        else
        {
            // Destroy takes effect at the end of the frame, and from then on the fields compare
            // equal to null.
            Destroy(Floor);
            Destroy(Roof);
            Destroy(LevelEnd);
        }
    }
}
