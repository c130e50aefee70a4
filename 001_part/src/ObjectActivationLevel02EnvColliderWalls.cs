/*
 * Handles a set of 19 wall objects at start, using its own static flag, separate from the Level01
 * walls class. When the flag is true, every listed wall is activated. When it is false, every
 * listed wall is destroyed, and that cannot be undone for the rest of the scene. The field names
 * repeat numbers used in the Level01 class, but they are separate Inspector references.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLevel02EnvColliderWalls : MonoBehaviour
{
    /// <summary>
    /// Default false, so if nothing sets it before Start, all 19 walls are destroyed.
    /// </summary>
    [NonSerialized]
    public static bool LoadColliderWalls2Enviro02;
    
    // Level02 WallCollider Objects
    public GameObject Wall06;
    public GameObject Wall09;
    public GameObject Wall17;
    public GameObject Wall19;
    public GameObject Wall35;
    public GameObject Wall36;
    public GameObject Wall56;
    public GameObject Wall60;
    public GameObject Wall61;
    public GameObject Wall67;
    public GameObject Wall72;
    public GameObject Wall74;
    public GameObject Wall75;
    public GameObject Wall80;
    public GameObject Wall83;
    public GameObject Wall93;
    public GameObject Wall102;
    public GameObject Wall110;
    public GameObject Wall116;
   
    public void Start()
    {
        if( LoadColliderWalls2Enviro02 == true )  // leave in braces: can be multiple statments after it, doesnt use a ";" on the "if(x==y){}" block, but within block all openers use semicolons wihin block
        {
            Wall06.SetActive(true);
            Wall09.SetActive(true);
            Wall17.SetActive(true);
            Wall19.SetActive(true);
            Wall35.SetActive(true);
            Wall36.SetActive(true);
            Wall56.SetActive(true);
            Wall60.SetActive(true);
            Wall61.SetActive(true);
            Wall67.SetActive(true);
            Wall72.SetActive(true);
            Wall74.SetActive(true);
            Wall75.SetActive(true);
            Wall80.SetActive(true);
            Wall83.SetActive(true);
            Wall93.SetActive(true);
            Wall102.SetActive(true);
            Wall110.SetActive(true);
            Wall116.SetActive(true);
        }
        else
        {
            // Destruction happens after the current update loop, so the walls still exist for the
            // rest of this frame's Start and Update calls.
            Destroy(Wall06);
            Destroy(Wall09);
            Destroy(Wall17);
            Destroy(Wall19);
            Destroy(Wall35);
            Destroy(Wall36);
            Destroy(Wall56);
            Destroy(Wall60);
            Destroy(Wall61);
            Destroy(Wall67);
            Destroy(Wall72);
            Destroy(Wall74);
            Destroy(Wall75);
            Destroy(Wall80);
            Destroy(Wall83);
            Destroy(Wall93);
            Destroy(Wall102);
            Destroy(Wall110);
            Destroy(Wall116);
        }
    }
}
