/*
 * Decides once, in Start, whether this scene's three health boxes and four ammo boxes stay in
 * play. If the static flag LoadObjectsLvl03AmHealth is true they are enabled; otherwise they are
 * destroyed.
 */
using UnityEngine;

public class ObjectActivationlvl03Props : MonoBehaviour {
    static public bool LoadObjectsLvl03AmHealth;
    public GameObject HealthBox2;
    public GameObject HealthBox1;
    public GameObject HealthBox3;
    public GameObject AmmoBox1;
    public GameObject AmmoBox2;
    public GameObject AmmoBox3;
    public GameObject AmmoBox4;


	// Use this for initialization
    void Start()
    {
        bool a = true;
        // The flag is read only here, so setting it after the scene has started changes nothing.
        // It defaults to false, which destroys all seven objects.
        if (LoadObjectsLvl03AmHealth == a)
        {
            HealthBox2.SetActive(true);
            HealthBox1.SetActive(true);
            HealthBox3.SetActive(true);
            AmmoBox1.SetActive(true);
            AmmoBox2.SetActive(true);
            AmmoBox3.SetActive(true);
            AmmoBox4.SetActive(true);
        }
        else
        {
            Destroy(HealthBox1);
            Destroy(HealthBox2);
            Destroy(HealthBox3);
            Destroy(AmmoBox1);
            Destroy(AmmoBox2);
            Destroy(AmmoBox3);
            Destroy(AmmoBox4);
        }


    }

}
