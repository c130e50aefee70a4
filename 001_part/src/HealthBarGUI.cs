/*
 * Holds a process-wide flag for health bar visibility, which starts as true.
 */
using System;
using UnityEngine;

[Serializable]
public class HealthBarGUI : MonoBehaviour
{
    [NonSerialized]
    public static bool showHealthBar = true;
}
