/*
 * Recycles instances of one prefab. Spawn pops a deactivated instance from the stack and
 * re-enables it, or instantiates a new one and runs the optional callable on it. Unspawn
 * deactivates an instance and pushes it back. The all list holds every instance ever created, so
 * the active count is all minus available.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class GameObjectPool 
{
	private GameObject prefab;
	private Stack available;
	private ArrayList all;
    private ICallable initializationFunction;
    private bool setActiveRecursively;
	
	public GameObjectPool(GameObject prefab, int initialCapacity, ICallable initializationFunction, bool setActiveRecursively)
	{
		this.prefab = prefab;
		if(initialCapacity > 0)
		{
			available = new Stack(initialCapacity);
			all = new ArrayList(initialCapacity);
		}
		else
		{
			available = new Stack();
			all = new ArrayList();
		}
        this.initializationFunction = initializationFunction;
        this.setActiveRecursively = setActiveRecursively;
	}
	
	
	public virtual GameObject Spawn(Vector3 position, Quaternion rotation)
	{
		GameObject obj = null;
		// A new instance keeps the prefab's own active state, while a reused one is switched on
		// explicitly.
		if(available.Count == 0)
		{
			obj = Object.Instantiate(prefab, position, rotation) as GameObject;
            if (initializationFunction != null)
                initializationFunction.Call(new object[] { obj });
			all.Add(obj);
		}
		else
		{
			obj = available.Pop() as GameObject;
			Transform t = obj.transform;
			t.position = position;
			t.rotation = rotation;
			setActive(obj, true);
		}		
		return obj;
	}
	public virtual bool Unspawn(GameObject obj)
	{
		bool result;
		// The Contains check, a linear search, stops a second Unspawn from pushing the same object
		// twice, which would let two Spawn calls return it.
		if(! available.Contains(obj) )
		{
			available.Push(obj);
			setActive(obj, false);
			result = true;
		}
		else
			result = false;
		return result;
	}
	
	public virtual void PrePopulate(int count)
	{
		GameObject[] temp = new GameObject[count];
		// All count instances are spawned before any is returned, so each Spawn finds the stack
		// empty and creates a fresh object. Unspawning inside this loop would let the next Spawn
		// pop the same one.
		for(int i = 0; i < count; i++)
		{
			temp[i] = Spawn(Vector3.zero, Quaternion.identity);
			setActive(temp[i], false);
		}
		for(int i = 0; i < count; i++)
		{
			Unspawn(temp[i]);
		}		
	}
	
	public virtual void UnspawnAll()
	{
		for( int i = 0; i < all.Count; i++)
		{
			GameObject obj = all[i] as GameObject;
			if(obj.activeSelf) Unspawn(obj);
		}
	}
	
	public virtual void Clear()
	{
		UnspawnAll();
		available.Clear();
		all.Clear();
	}
	
	public virtual int GetActiveCount()
	{
		// For example, 5 created with 2 in the stack gives 3 active.
		return all.Count - available.Count;
	}
	
	public virtual int GetAvailableCount()
	{
		return available.Count;
	}
	
	public virtual GameObject GetPrefab()
	{
		return prefab;
	}
	
	public virtual void ForEach(ICallable func, bool activeOnly){
		for(int i = 0; i < all.Count; i++)
		{
			GameObject obj = all[i] as GameObject;
			if(!activeOnly || obj.activeSelf)
				func.Call(new object[] { obj });
		}		
	}
	
	private void setActive(GameObject obj, bool val){
        obj.SetActive(val);
    }

    
}
