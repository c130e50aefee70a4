/*
 * Shows the mission info panel and turns off Player_Collisions.raycastOn while the static flag is
 * set. The flag is reset only by the static constructor, not in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionInfoTextActivation : MonoBehaviour
{
    static MissionInfoTextActivation()
    {
        LoadMissionInfoText = false;
    }

    public virtual void Start()
    {
        MissionInfoEmpty.SetActive(false);
    }

    public virtual void Update()
    {
        if (LoadMissionInfoText == true)
        {
            MissionInfoEmpty.SetActive(true);
            Player_Collisions.raycastOn = false;
        }
        else
        {
            MissionInfoEmpty.SetActive(false);
            // Player raycasts are turned back on whenever the panel is hidden.
            Player_Collisions.raycastOn = true;
        }

    }

    [NonSerialized]
    public static bool LoadMissionInfoText;
    public GameObject MissionInfoEmpty;
}
