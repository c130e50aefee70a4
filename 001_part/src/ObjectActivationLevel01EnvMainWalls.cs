/*
 * Toggles a set of 20 wall objects when the component starts, steered by one static flag. When the
 * flag is true, all of them are made active. When it is false, each one is destroyed, so none of
 * them can be brought back in this scene afterwards. The flag is read only in Start, so it has to
 * be set before that runs.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLevel01EnvMainWalls : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances and not stored with the component. It defaults to false when nothing
    /// assigns it, which sends Start into the destroy branch.
    /// </summary>
    [NonSerialized]
    public static bool LoadObjectsLevel01Enviro00;
    
    // Level01 MainWalls Objects
    public GameObject MainWalls01;
    public GameObject MainWalls02;
    public GameObject MainWalls03;
    public GameObject EnvWallPrefab01;
    public GameObject EnvWallPrefab02;
    public GameObject EnvWallPrefab03;
    public GameObject EnvWallPrefab04;
    public GameObject EnvWallPrefab11;
    public GameObject EnvWallPrefab14;
    public GameObject EnvWallPrefab15;
    public GameObject EnvWallPrefab16;
    public GameObject EnvWallPrefab19;
    public GameObject EnvWallPrefab21;
    public GameObject EnvWallPrefab24;
    public GameObject EnvWallPrefab25;
    public GameObject EnvWallPrefab26;
    public GameObject EnvWallPrefab27;
   
    public void Start()
    {
        // Only true activates the walls. Anything else removes them.
        if( LoadObjectsLevel01Enviro00 == true )  // leave in braces: can be multiple statments after it, doesnt use a ";" on the "if(x==y){}" block, but within block all openers use semicolons wihin block
        {
            MainWalls01.SetActive(true);
            MainWalls02.SetActive(true);
            MainWalls03.SetActive(true);
            EnvWallPrefab01.SetActive(true);
            EnvWallPrefab02.SetActive(true);
            EnvWallPrefab03.SetActive(true);
            EnvWallPrefab04.SetActive(true);
            EnvWallPrefab11.SetActive(true);
            EnvWallPrefab14.SetActive(true);
            EnvWallPrefab15.SetActive(true);
            EnvWallPrefab16.SetActive(true);
            EnvWallPrefab19.SetActive(true);
            EnvWallPrefab21.SetActive(true);
            EnvWallPrefab24.SetActive(true);
            EnvWallPrefab25.SetActive(true);
            EnvWallPrefab26.SetActive(true);
            EnvWallPrefab27.SetActive(true);
        }
        else
        {
            // Destroy is carried out after the current update loop, not at once. From then on,
            // these references compare equal to null, and they stay that way for the rest of the
            // scene.
            Destroy(MainWalls01);
            Destroy(MainWalls02);
            Destroy(MainWalls03);
            Destroy(EnvWallPrefab01);
            Destroy(EnvWallPrefab02);
            Destroy(EnvWallPrefab03);
            Destroy(EnvWallPrefab04);
            Destroy(EnvWallPrefab11);
            Destroy(EnvWallPrefab14);
            Destroy(EnvWallPrefab15);
            Destroy(EnvWallPrefab16);
            Destroy(EnvWallPrefab19);
            Destroy(EnvWallPrefab21);
            Destroy(EnvWallPrefab24);
            Destroy(EnvWallPrefab25);
            Destroy(EnvWallPrefab26);
            Destroy(EnvWallPrefab27);
        }
    }
}
