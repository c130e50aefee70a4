/*
 * Serializable component with no members, so attaching it adds no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class ExplodeEnemiesFlyingBot : MonoBehaviour
{
}
