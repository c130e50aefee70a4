/*
 * When the shared MegageneratorShot flag is set, spawns an explosion and a ragdoll at this
 * object's position and then destroys this object.
 */
using System;
using UnityEngine;

[Serializable]
public class MegaGeneratorEnemyRagDollInstantiation : MonoBehaviour
{
    public virtual void Update()
    {
        if (MegaGeneratorGameover.MegageneratorShot == true)
        {
            Transform transform1 = (Transform)UnityEngine.Object.Instantiate(explosion, this.gameObject.transform.position, Quaternion.identity);
            GameObject gameObject1 = (GameObject)UnityEngine.Object.Instantiate(RugDoll, this.transform.position, this.transform.rotation);
            // Because the object is destroyed, the spawn happens once per instance.
            UnityEngine.Object.Destroy(this.gameObject);
        }

    }

    public GameObject RugDoll;
    public Transform explosion;
}
