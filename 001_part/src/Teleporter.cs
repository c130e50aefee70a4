/*
 * Moves a collider that enters this trigger to destination's position. When tagSelector is null or
 * empty, any object is moved; otherwise only objects with that tag are moved.
 */
using UnityEngine;

using System;

using Boo.Lang;

using UnityScript.Lang;

[System.Serializable]
public class Teleporter : MonoBehaviour
{
    public string tagSelector;

    public Transform destination;

    public virtual void OnTriggerEnter(Collider other)
    {
      if (!string.IsNullOrEmpty(tagSelector) && other.transform.gameObject.tag != tagSelector)
        return;

      other.transform.position = destination.position;
    }


}
