/*
 * Component whose Start and Update methods are empty, so it does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyStates : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
