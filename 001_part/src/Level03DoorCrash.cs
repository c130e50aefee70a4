/*
 * Runs the level's scripted doors by polling shared flags each frame. A code key opens the
 * overseer door, and a dead turret opens the turret door. Each door opens with its animation, and
 * a coroutine removes its slide after 4 seconds. Start resets the static flags, so values left
 * over from an earlier scene do not carry into this one.
 */
using System;
using UnityEngine;

[Serializable]
public class Level03DoorCrash : MonoBehaviour
{
    static Level03DoorCrash()
    {
        haveCodeKey = false;
    }

    public virtual void Start()
    {
        ExplodeTurrent01.TurrentAlive = true;
        haveCodeKey = false;
        HasOpenedFirstOverseerDoor = false;
        HasLevelEndDoorAccess = false;
    }

    public virtual void Update()
    {
        // haveCodeKey is cleared inside this block, so one key pickup opens the door once.
        if (haveCodeKey == true && !HasOpenedFirstOverseerDoor)
        {
            // Retagging both objects as "Wall" changes how other tag-checking code treats them
            // once the door is open.
            Level01OverseerDoor.gameObject.tag = "Wall";
            OverseerDoorSlide.gameObject.tag = "Wall";
            haveCodeKey = false;
            Level01OverseerDoor.animation.Play("DoorOpen");
            // inGameNGUI is static and may never have been assigned, so it is null-checked before
            // use.
            if (inGameNGUI != null)
                inGameNGUI.deactivateCodeKey(null);
            StartCoroutine(DestroyDoorSlide());
            EVDEFEN.MyGame.AchievementManager.AchievementValueInc("doors", 1);
        }

        // TurretDoorOpened is a per-instance latch, so the achievement counts only once.
        if (!ExplodeTurrent01.TurrentAlive && !TurretDoorOpened)
        {
            TurretDoorOpened = true;
            EVDEFEN.MyGame.AchievementManager.AchievementValueInc("doors", 1);
            turret01Door.animation.Play("DoorOpen");
            turret01DoorPlate.SetActive(false);
            StartCoroutine(DestroyTurretDoorSlide());
        }

    }

    public virtual System.Collections.IEnumerator DestroyDoorSlide()
    {
        yield return new WaitForSeconds(4);
        OverseerDoorSlide.SetActive(false);
        // After the slide is hidden, the player's key flag and the key display are cleared.
        Player_Collisions_Level3.haveCodeKey = false;
        if (inGameNGUI != null)
            inGameNGUI.deactivateCodeKey(null);
    }

    public virtual System.Collections.IEnumerator DestroyTurretDoorSlide()
    {
        yield return new WaitForSeconds(4);
        UnityEngine.Object.Destroy(turretDoorSlide);
    }

    public GameObject turret01Door;
    public GameObject turret01DoorPlate;
    public GameObject turretDoorSlide;
    public bool TurretDoorOpened;
    public GameObject Level01OverseerDoor;
    public GameObject OverseerDoorSlide;
    public GameObject Player;
    [NonSerialized]
    public static bool haveCodeKey;
    [NonSerialized]
    public static InGameNGUI inGameNGUI;
    [NonSerialized]
    public static bool HasOpenedFirstOverseerDoor;
    [NonSerialized]
    public static bool HasLevelEndDoorAccess;
    public GameObject LevelEndDoor;
    public GameObject LevelEndDoorSlide;
    public GameObject LevelEndDoorPlate;
}
