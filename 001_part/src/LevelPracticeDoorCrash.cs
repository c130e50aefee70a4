/*
 * Opens the practice door when the shared DoorOpen flag is set. The object then destroys itself 4
 * seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelPracticeDoorCrash : MonoBehaviour
{
    static LevelPracticeDoorCrash()
    {
        DoorOpen = false;
    }

    public virtual void Start()
    {
        DoorOpen = false;
    }

    public virtual void Update()
    {
        // DoorOpen is never cleared here. Each frame replays the animation and starts another
        // coroutine until the first coroutine destroys this object.
        if (DoorOpen == true)
        {
            LevelPracticeDoor.animation.Play("DoorOpen");
            StartCoroutine(DestroyObject());
        }

    }

    public virtual System.Collections.IEnumerator DestroyObject()
    {
        yield return new WaitForSeconds(4);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public GameObject LevelPracticeDoor;
    public GameObject DoorSlide;
    public GameObject Player;
    [NonSerialized]
    public static bool DoorOpen;
}
