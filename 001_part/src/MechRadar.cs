/*
 * Holds a reference to a radar object assigned on the component.
 */
using System;
using UnityEngine;

[Serializable]
public class MechRadar : MonoBehaviour
{
    public GameObject radarobject;
}
