/*
 * Destroys its GameObject on the first frame the inventory returns a Detoc-type weapon.
 */
using UnityEngine;
using Melrotor;

[System.Serializable]
public class GunDestroyScriptCanon : MonoBehaviour
{
    public virtual void Update()
    {
        if (GameModel.GetInstance().Inventory.GetWeaponByType(WeaponType.Detoc) != null)
        {
            Destroy(gameObject);
        }

    }

    public virtual void Main()
    {
    }
}
