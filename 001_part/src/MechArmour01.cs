/*
 * Toggles the active state of the object tagged "Armour01" through static calls.
 */
using System;
using UnityEngine;

[Serializable]
public class MechArmour01 : MonoBehaviour
{
    public static void SetTrue()
    {
        // SetTrue and SetFalse depend on gos, which only Main assigns.
        gos.SetActive(true);
    }

    public static void SetFalse()
    {
        gos.SetActive(false);
    }

    public virtual void Main()
    {
        gos = GameObject.FindWithTag("Armour01");
    }

    [NonSerialized]
    public static GameObject gos;
}
