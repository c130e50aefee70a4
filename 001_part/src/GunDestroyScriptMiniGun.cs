/*
 * Destroys its GameObject on the first frame the inventory returns an RO88-type weapon.
 */
using UnityEngine;
using Melrotor;

[System.Serializable]
public class GunDestroyScriptMiniGun : MonoBehaviour
{
    public virtual void Update()
    {
        if (GameModel.GetInstance().Inventory.GetWeaponByType(WeaponType.RO88) != null)
        {
            Destroy(gameObject);
        }

    }

    public virtual void Main()
    {
    }
}
