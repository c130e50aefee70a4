/*
 * Destroys its GameObject on the first frame the inventory returns an MPx3-type weapon.
 */
using UnityEngine;
using Melrotor;

[System.Serializable]
public class GunDestroyScriptMPx3 : MonoBehaviour
{
    public virtual void Update()
    {
        if (GameModel.GetInstance().Inventory.GetWeaponByType(WeaponType.MPx3) != null)
        {
            Destroy(gameObject);
        }

    }

    public virtual void Main()
    {
    }
}
