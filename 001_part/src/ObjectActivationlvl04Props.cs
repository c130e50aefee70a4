/*
 * Decides once, in Start, whether this scene's health and ammo boxes, level decor and silent enemy
 * mech exist. The static flag LoadObjectsLvl04AmHealth enables all seven objects when true and
 * destroys them when false.
 */
using UnityEngine;

public class ObjectActivationlvl04Props : MonoBehaviour {
    static public bool LoadObjectsLvl04AmHealth;
    public GameObject HealthBox1;
    public GameObject HealthBox2;
    public GameObject HealthBox3;
    public GameObject AmmoBox1;
    public GameObject AmmoBox2;
    public GameObject LevelDecor;
    public GameObject enemyMechSilent;


	// Use this for initialization
    void Start()
    {
        // Despite its name, this local holds the bool true, so the test below passes exactly when
        // the flag is true.
        bool trueString = true;
        if (LoadObjectsLvl04AmHealth == trueString){
        HealthBox1.SetActive(true);
        HealthBox2.SetActive(true);
        HealthBox3.SetActive(true);
        AmmoBox1.SetActive(true);
        AmmoBox2.SetActive(true);
        LevelDecor.SetActive(true);
        enemyMechSilent.SetActive(true);
        }
        else
        {
            Destroy(HealthBox1);
            Destroy(HealthBox2);
            Destroy(HealthBox3);
            Destroy(AmmoBox1);
            Destroy(AmmoBox2);
            Destroy(LevelDecor);
            Destroy(enemyMechSilent);
        }
    }

}
