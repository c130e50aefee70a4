/*
 * A projectile that sticks to the first thing it hits, other than an object named MainCamera, and
 * explodes after a countdown. OnCollisionEnter freezes it at the contact point and sets a
 * fixed-time deadline. Update polls that deadline and starts the Explode coroutine once. Explode
 * spawns effects and then branches on the name of the object it is stuck to: enemy mechs and the
 * patrol car are destroyed. If it is stuck to the player, the game ends and a scene is loaded
 * after three seconds.
 */
using UnityEngine;
using System.Collections;

using System;

using Boo.Lang;

using UnityScript.Lang;

[System.Serializable]
public class StickyBullet : MonoBehaviour
{
    [NonSerialized]
    public static bool GameOverByStickyBullet;
    [NonSerialized]
    public static bool doorHit;

    public AudioClip explodeSound;
    public GameObject explosion;
    public GameObject Enemyexplosion;
    public GameObject MiniGun;
    public AudioClip MiniGunInstantiateSound;
    public float timer = 1.0F;
    public float createTime;
    public float explosionLife = 5;
    public float countdown = 5;
    private bool explosionActivated;
    private float timeSet;
    private Vector3 explosionLocation;
    private Quaternion explosionDirection;
    private GameObject stuckOn;


    public virtual void OnCollisionEnter(Collision collision)
    {
      // doorHit is static and is only ever set to true in this class.
      if (collision.gameObject.tag == "Door")
        doorHit = true;
      // Contacts with MainCamera are ignored, so the bullet keeps flying.
      if (collision.gameObject.name != "MainCamera")
      {
        stuckOn = collision.gameObject;

        // Making the body kinematic stops physics from moving it, and removing the collider
        // prevents further contacts, so the first valid hit decides stuckOn.
        rigidbody.isKinematic = true;

        Destroy(collider);

        ContactPoint contact = collision.contacts[0];
        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);

        explosionDirection = rot;

        Component explosionsc = explosion.GetComponent("Bullet");
        explosionLocation = contact.point;
        transform.position = contact.point;

        // For example, a hit at fixed time 12.0 with a countdown of 5 explodes on the first Update
        // where Time.fixedTime is at least 17.0.
        timeSet = Time.fixedTime + countdown;
        explosionActivated = true;
      }
    }


    public virtual IEnumerator Explode()
    {
      GameObject exp = (GameObject)GameObject.Instantiate(explosion, transform.position, transform.rotation);
      GameObject.Instantiate(explosion, transform.position, transform.rotation);
      MusicManager.PlayOneShot(this.audio, explodeSound);
      
      // Unity's bool conversion makes stuckOn false when it was never set or has been destroyed.
      // When the bullet is stuck to the player it is not scheduled for destruction, so the
      // coroutine can reach the scene load.
      if (!(stuckOn && stuckOn.name == "Player"))
        Destroy(gameObject, timer);


      if (stuckOn && stuckOn.name == "EnemyMech01")
      {
        GameObject Enemyexp = (GameObject)Instantiate(Enemyexplosion, gameObject.transform.position, Quaternion.identity);
        Destroy(stuckOn);
      }

      if (stuckOn && stuckOn.name == "EnemyMech01WithMiniGun")
      {
        GameObject Enemyexp2 = (GameObject)Instantiate(Enemyexplosion, gameObject.transform.position, Quaternion.identity);
        GameObject newMiniGun2 = (GameObject)Instantiate(MiniGun, transform.position, Quaternion.identity);
        MusicManager.PlayOneShot(this.audio, MiniGunInstantiateSound);
        Destroy(stuckOn);
      }

      if (stuckOn && stuckOn.name == "PatrolCar")
      {
        Destroy(stuckOn);
      }

      if (stuckOn && stuckOn.name == "Player")
      {
        HealthAmountCounting.GameOver = true;
        Player_Collisions.MenuLoadObjects00 = true;
        TextHints.textOn = true;
        TextHints.message = "Electronics Destruct - Game Over";
        GameOverByStickyBullet = true;
        // The game-over text stays up for three seconds before the scene is loaded.
        yield return new WaitForSeconds(3);
        Application.LoadLevel("RotatingMech");
      }
    }


    public virtual void Update()
    {
      // At start timeSet is 0, so the time test passes at once, but explosionActivated stays false
      // until a collision arms it.
      if ((Time.fixedTime >= timeSet) && explosionActivated == true)
      {
        StartCoroutine(Explode());
        explosionActivated = false;
        // Kept alive when stuck on the player so the game-over reload can run.
        if (!(stuckOn && stuckOn.name == "Player"))
          Destroy(gameObject);
      }
    }


    public virtual IEnumerator GameOverFunction()
    {
      yield return new WaitForSeconds(3);
      Application.LoadLevel("RotatingMech");
    }
}
