/*
 * Start clears the shared static objectActivationEmptyDestroying flag. After that, every Update
 * checks the flag and destroys objectActivationEmpty once any code sets it true.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationObjectActivationEmpty : MonoBehaviour
{
	[NonSerialized]
	public static bool objectActivationEmptyDestroying;

	public GameObject objectActivationEmpty;

	public virtual void Start()
	{
		// Statics keep their values across scene loads, so clearing the flag here stops a leftover
		// true from destroying the object on the first Update.
		objectActivationEmptyDestroying = false;
	}

	public virtual void Update()
	{
		bool flag = true;
		if (objectActivationEmptyDestroying == flag)
		{
			UnityEngine.Object.Destroy(objectActivationEmpty);
		}
	}

	public virtual void Main()
	{
	}
}
