/*
 * Subclasses UIDragObject and adds a nested serializable Boundary holding minimum and maximum x
 * and y floats.
 */
using UnityEngine;


public class UIDragObjectConstraint : UIDragObject
{
    [System.Serializable]
    public class Boundary
    {
        public float xMin;
        public float xMax;
        public float yMin;
        public float yMax;
    }
}
