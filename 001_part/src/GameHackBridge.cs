/*
 * Destroys its own component on Awake, while the GameObject itself remains.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class GameHackBridge : MonoBehaviour
{
	public virtual void Awake()
	{
		Destroy(this);
	}
}
