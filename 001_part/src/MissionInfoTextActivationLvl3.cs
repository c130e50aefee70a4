/*
 * Activates the mission collider object at start. The static flag starts false and is not read
 * here.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionInfoTextActivationLvl3 : MonoBehaviour
{
    static MissionInfoTextActivationLvl3()
    {
        LoadMissionInfoTextLvl03 = false;
    }

    public virtual void Start()
    {
        MissionColliderObject.SetActive(true);
    }

    [NonSerialized]
    public static bool LoadMissionInfoTextLvl03;
    public GameObject MissionColliderObject;
}
