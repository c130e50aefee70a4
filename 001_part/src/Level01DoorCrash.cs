/*
 * Opens a level door when a sticky bullet strikes it after enough generator blasts. Each sticky
 * hit sets off an explosion at the info plate. Once GameModel's GeneratorBlastAmount passes a
 * difficulty threshold, the door is retagged and animated and the plate is destroyed. A coroutine
 * then hides the sliding part four seconds later.
 */
using System.Collections;
using static EVDEFEN.MyGame;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]

public class Level01DoorCrash : MonoBehaviour
{
    public GameObject Level01Door;
    public GameObject DoorSlide;
    public GameObject Player;

    public GameObject DoorMalFunctionInfoPlate;
    public GameObject DoorOpenSound;
    public GameObject SnowParticles;

    public Transform explosion;

    public void Start( )
    {
        DoorSlide.SetActive(true);
    }

    public void OnTriggerEnter( Collider collisionInfo )
    {
        if ((collisionInfo.gameObject.tag == "StickyBullet") && (DoorMalFunctionInfoPlate != null))
        {
            int i;
            Vector3 portalExplosionAt = DoorMalFunctionInfoPlate.transform.position;
            Instantiate(explosion, portalExplosionAt, Quaternion.identity);
            // Difficulty above 1 needs more than 4 blasts, so at least 5. Otherwise at least 3 are
            // needed.
            if (GameModel.GetInstance().GetDifficultyLevel() > 1)
                i = 4;
            else
                i = 2;
            if (GameModel.GetInstance().GeneratorBlastAmount > i)
            {
                Level01Door.gameObject.tag = "Wall";
                DoorSlide.gameObject.tag = "Wall";
                DoorOpenSound.SetActive(true);
                SnowParticles.SetActive(true);
                AchievementManager.AchievementValueInc("doors", 1);
                Level01Door.animation.Play("DoorOpen");
                Object.Destroy(DoorMalFunctionInfoPlate);
                // Unity destroys objects at the end of the frame. Nulling the field makes the null
                // test above fail right away for any further hit.
                DoorMalFunctionInfoPlate = null;
                StartCoroutine(HideObject());
            }
        }
    }

    public IEnumerator HideObject( )
    {
        yield return new WaitForSeconds(4);
        DoorSlide.SetActive(false);
    }
}
