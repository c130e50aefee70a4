/*
 * Static flags request a minigun or a cannon on the left arm. Update fits the requested gun at the
 * arm mount, parents it there and names it.
 */
using UnityEngine;

[System.Serializable]
public class GunInstantiatingLeft : MonoBehaviour
{
    /// <summary>
    /// Both flags are static and shared by every instance, so the first instance to update consumes
    /// a request.
    /// </summary>
    public static bool haveMiniGunLeft = false;
    public static bool haveCanonGunLeft = false;
    public GameObject LeftarmGUN01;
    public GameObject GUN;
    public GameObject Canon;

    public virtual void Update()
    {
        if (haveMiniGunLeft == true)
        {
            // Each branch clears both flags, so the gun is fitted once; if both are set, the
            // minigun branch runs first and wins.
            haveMiniGunLeft = false;
            haveCanonGunLeft = false;
            GameObject cloneGUN1;
            cloneGUN1 = (GameObject)Instantiate(GUN, LeftarmGUN01.transform.position, LeftarmGUN01.transform.rotation);
            cloneGUN1.transform.parent = LeftarmGUN01.transform;
            cloneGUN1.name = "Minigun";
        }
        // The minigun branch has already cleared this flag, so this runs only when the cannon
        // alone was requested.
        if (haveCanonGunLeft == true)
        {
            haveCanonGunLeft = false;
            haveMiniGunLeft = false;
            GameObject cloneGUN1;
            cloneGUN1 = (GameObject)Instantiate(Canon, LeftarmGUN01.transform.position, LeftarmGUN01.transform.rotation);
            cloneGUN1.transform.parent = LeftarmGUN01.transform;
            cloneGUN1.name = "Canon";
        }
    }

    public virtual void Main()
    {
    }
}
