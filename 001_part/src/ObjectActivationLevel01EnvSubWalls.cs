/*
 * Keeps the WallMaster object and activates it when the static flag is true, and destroys it
 * otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLevel01EnvSubWalls : MonoBehaviour
{
    [NonSerialized]
    public static bool LoadObjectsLevel01EnviroSub00;
    
    // Level01 SubWalls Objects
    public GameObject WallMaster;
   
    public void Start()
    {
        if( LoadObjectsLevel01EnviroSub00 == true ) WallMaster.SetActive(true); else Destroy(WallMaster);
    }
}
