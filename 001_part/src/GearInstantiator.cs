/*
 * Spawns the Gear prefab at this object's position, with a sound, but only when CheckGear allows
 * it. CheckGear reads shared GameModel and ElevatorWaypoints state, so the same spawner can
 * produce nothing depending on held items and difficulty.
 */
using System;
using UnityEngine;

[Serializable]
public class GearInstantiator : MonoBehaviour
{
    public virtual void InstantiateGear()
    {
        if (CheckGear())
        {
            // The sound plays before the spawn. The spawned instance is not kept.
            MusicManager.PlayOneShot(this.audio, GearInstantiateSound);
            GameObject gameObject1 = (GameObject)UnityEngine.Object.Instantiate(Gear, this.transform.position, Quaternion.identity);
        }
    }

    public virtual bool CheckGear()
    {
        bool flag1 = false;
        // Each tag has its own rule. Canon always passes. MiniGun needs difficulty 2 or higher, so
        // at difficulty 1 it is skipped. Armour01 needs no armour and difficulty 3 or higher.
        // LaserBeamer and codeKey pass only when not already held. Any other tag fails.
        if ((Gear.gameObject.tag == "LaserBeamer" && !GameModel.GetInstance().HasLaser()) || Gear.gameObject.tag == "Canon" || (Gear.gameObject.tag == "MiniGun" && GameModel.GetInstance().GetDifficultyLevel() >= 2) || (Gear.gameObject.tag == "Armour01" && !GameModel.GetInstance().HasArmor() && GameModel.GetInstance().GetDifficultyLevel() >= 3) || (Gear.gameObject.tag == "codeKey" && !ElevatorWaypoints.haveCodeKey))
            flag1 = true;
        return flag1;
    }

    public AudioClip GearInstantiateSound;
    public GameObject Gear;
}
