/*
 * Shows the level 2 mission info panel while its static flag is set. Start clears the flag, so
 * each scene load begins with the panel hidden.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionInfoTextActivationLvl2 : MonoBehaviour
{
    static MissionInfoTextActivationLvl2()
    {
        LoadMissionInfoTextLvl02 = false;
    }

    public virtual void Start()
    {
        LoadMissionInfoTextLvl02 = false;
    }

    public virtual void Update()
    {
        if (LoadMissionInfoTextLvl02 == true)
            MissionInfoEmpty.SetActive(true);
        else
            MissionInfoEmpty.SetActive(false);
    }

    [NonSerialized]
    public static bool LoadMissionInfoTextLvl02;
    public GameObject MissionInfoEmpty;
}
