using UnityEngine;
using Melrotor;

[System.Serializable]
public class GunDestroyScriptCoreD : MonoBehaviour
{
    public virtual void Update()
    {
        // Checked every frame; vanishes once the inventory holds a CoreD.
        if (GameModel.GetInstance().Inventory.GetWeaponByType(WeaponType.CoreD) != null)
        {
            Destroy(gameObject);
        }

    }

    public virtual void Main()
    {
    }
}
