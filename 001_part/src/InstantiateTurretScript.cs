/*
 * Spawns a copy of the turret prefab, named "DefaultTurret", at this transform while the shared
 * Turret02Active flag is set.
 */
using System;
using UnityEngine;

[Serializable]
public class InstantiateTurretScript : MonoBehaviour
{
    public virtual void Update()
    {
        bool flag1 = true;
        // This is checked every frame, so a new turret is spawned on each frame that the flag
        // stays true.
        if (flag1 && ObjectActivationTurret02.Turret02Active)
        {
            GameObject gameObject1 = (GameObject)UnityEngine.Object.Instantiate(turret, this.transform.position, this.transform.rotation);
            gameObject1.name = "DefaultTurret";
        }

    }

    public GameObject turret;
}
