/*
 * Two static flags request a minigun on the left or right arm. On the next frame Update consumes
 * each set flag. It plays the weapon change sound, instantiates the gun prefab at that arm's mount
 * and parents it to the mount so the gun follows the arm.
 */
using UnityEngine;
using Melrotor;

[RequireComponent(typeof(AudioSource))]
[System.Serializable]
public class GunInstantiating : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances share it, and the first instance to update consumes the request.
    /// </summary>
    public static bool haveMiniGunLeft = false;
    public static bool haveMiniGunRight = false;
    public GameObject RightarmGUN01;
    public GameObject LeftarmGUN01;
    public GameObject GUN;
    public GameObject GUNRight;
    public AudioClip WeaponChangeSound;

    public virtual void Update()
    {
        if (haveMiniGunLeft == true)
        {
            // Clearing the flag first means one request yields one gun.
            haveMiniGunLeft = false;

            // Uses the AudioSource that RequireComponent guarantees on this object.
            MusicManager.PlayOneShot(audio, WeaponChangeSound);
            GameObject cloneGUN1;
            cloneGUN1 = (GameObject)Instantiate(GUN, LeftarmGUN01.transform.position, LeftarmGUN01.transform.rotation);
            cloneGUN1.transform.parent = LeftarmGUN01.transform;
            cloneGUN1.name = "Minigun";
        }

        if (haveMiniGunRight == true)
        {
            haveMiniGunRight = false;

            MusicManager.PlayOneShot(audio, WeaponChangeSound);
            GameObject cloneGUNRIGHT;
            cloneGUNRIGHT = (GameObject)Instantiate(GUNRight, RightarmGUN01.transform.position, RightarmGUN01.transform.rotation);
            cloneGUNRIGHT.transform.parent = RightarmGUN01.transform;
            cloneGUNRIGHT.name = "MinigunRight";
        }

    }

    public virtual void Main()
    {
    }
}
