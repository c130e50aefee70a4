/*
 * Swaps this object's mesh by its distance to the main camera. Checks run on a timer instead of
 * every frame, and the mesh changes only when the level changes.
 */
using System;
using UnityEngine;

[Serializable]
public class LODManager : MonoBehaviour
{
    public LODManager()
    {
        updateInterval = 1;
        currentLOD = 1;
    }

    public virtual void Awake()
    {
        meshFilter = this.GetComponent(typeof(MeshFilter)) as MeshFilter;
        thisTransform = this.transform;
        // A random first delay between 0 and updateInterval spreads the checks of many objects
        // across the interval.
        float f1 = UnityEngine.Random.Range(0, updateInterval);
        InvokeRepeating("UpdateLOD", f1, updateInterval);
    }

    public virtual void Start()
    {
    }

    public virtual void UpdateLOD()
    {
        // Example: with lodDist1 10 and lodDist2 30, a distance of 20 selects lod2. A distance of
        // 30 or more clears the mesh.
        float f1 = Vector3.Distance(thisTransform.position, Camera.main.transform.position);
        if (f1 < lodDist1)
        {
            if (currentLOD != 1)
            {
                currentLOD = 1;
                meshFilter.mesh = lod1;
            }

        }
        else
        {
            if (f1 < lodDist2)
            {
                if (currentLOD != 2)
                {
                    currentLOD = 2;
                    meshFilter.mesh = lod2;
                }

            }
            else
            {
                // Unlike the nearer levels, this branch sets the mesh to null on every check, even
                // when the level is already 0.
                currentLOD = 0;
                meshFilter.mesh = null;
            }

        }
    }

    public Mesh lod1;
    public Mesh lod2;
    public float lodDist1;
    public float lodDist2;
    public float updateInterval;
    public int currentLOD;
    public MeshFilter meshFilter;
    public Transform thisTransform;
}
