/*
 * Activates the mission info object when the scene starts.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionInfoTextActivationLvl6 : MonoBehaviour
{
    public virtual void Start()
    {
        MissionInfoEmpty.SetActive(true);
    }

    public GameObject MissionInfoEmpty;
}
