/*
 * Destroys its GameObject on the first frame the inventory returns a Plasma01-type weapon.
 */
using UnityEngine;
using Melrotor;

[System.Serializable]
public class GunDestroyScriptPlasma01 : MonoBehaviour
{
    public virtual void Update()
    {
        if (GameModel.GetInstance().Inventory.GetWeaponByType(WeaponType.Plasma01) != null)
        {
            Destroy(gameObject);
        }

    }

    public virtual void Main()
    {
    }
}
