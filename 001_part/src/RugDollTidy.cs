/*
 * Destroys its GameObject thirty seconds after the component starts.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class RugDollTidy : MonoBehaviour
{
	public virtual void Start()
	{
		GameObject.Destroy(gameObject,30f);
	}
	
}
