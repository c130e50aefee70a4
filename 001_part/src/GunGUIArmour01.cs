/*
 * A component with only an empty Main method and no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class GunGUIArmour01 : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
