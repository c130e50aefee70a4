/*
 * Makes two laser objects' visibility follow the static lazerbeamon flag on every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class MechLazerBeam : MonoBehaviour
{
    static MechLazerBeam()
    {
        lazerbeamon = false;
        // These values are set once when the type is first used, not on each scene load.
        havelazerbeam = false;
    }

    public virtual void Update()
    {
        if (lazerbeamon == true)
        {
            laserbeamempty.SetActive(true);
            laserbeamBody.SetActive(true);
        }
        else
        {
            laserbeamempty.SetActive(false);
            laserbeamBody.SetActive(false);
        }
    }

    [NonSerialized]
    public static bool lazerbeamon;
    [NonSerialized]
    public static bool havelazerbeam;
    public GameObject laserbeamempty;
    public GameObject laserbeamBody;
}
