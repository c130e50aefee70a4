/*
 * Holds static right-arm weapon flags, with the default gun flag starting true, plus mount and
 * prefab references.
 */
using UnityEngine;

[System.Serializable]
public class GunInstantiatingRight : MonoBehaviour
{
    public static bool haveMiniGunRight = false;
    public static bool haveDefaultGunRight = true;
    public static bool haveCanonGunRight = false;
    public GameObject RightarmGUN01;
    public GameObject GUNRight;
    public GameObject CanonRight;
    public Transform prefab;

    public virtual void Main()
    {
    }
}
