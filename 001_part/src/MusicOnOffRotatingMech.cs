/*
 * An empty component with no members or behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicOnOffRotatingMech : MonoBehaviour
{
}
