/*
 * Moves every collider that enters this trigger to destination's position, with no tag check;
 * rotation is left unchanged.
 */
using UnityEngine;

using System;

using Boo.Lang;

using UnityScript.Lang;

[System.Serializable]
public class TeleporterStart : MonoBehaviour
{
    public Transform destination;

    public virtual void OnTriggerEnter(Collider other)
    {
      other.transform.position = destination.position;
    }


}
