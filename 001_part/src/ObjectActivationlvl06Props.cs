/*
 * Decides once, in Start, whether this scene's pickups, boss geometry, boss light, six nodes and
 * gun exist. This is controlled by the static flag LoadObjectsLvl06AmHealth. When the flag is
 * true, everything except the gun is enabled and the gun is enabled by difficulty. When the flag
 * is false, all of them are destroyed. The flag defaults to false and is read only in Start.
 */
using UnityEngine;

public class ObjectActivationlvl06Props : MonoBehaviour {
        static public bool LoadObjectsLvl06AmHealth;
        public GameObject HealthBox1;
        public GameObject HealthBox2;
        public GameObject HealthBox3;
        public GameObject AmmoBox1;
        public GameObject AmmoBox2;
        public GameObject CubeBoss;
        public GameObject Cube_001Boss;
        public GameObject Cube_002Boss;
        public GameObject Cube_003Boss;
        public GameObject Cylinder_001Boss;
        public GameObject Cylinder_002Boss;
        public GameObject Cylinder_003Boss;
        public GameObject Cylinder_004Boss;
        public GameObject Cylinder_005Boss;
        public GameObject Cylinder_006Boss;
        public GameObject Cylinder_007Boss;
        public GameObject PointLightBoss;
        public GameObject node01;
        public GameObject node02;
        public GameObject node03;
        public GameObject node04;
        public GameObject node05;
        public GameObject node06;
        public GameObject MPx3Gun;


	// Use this for initialization
    void Start()
    {
        bool a = true;
        if (LoadObjectsLvl06AmHealth == a)
        {
        HealthBox1.SetActive( true );
        HealthBox2.SetActive( true );
        HealthBox3.SetActive( true );
        AmmoBox1.SetActive( true );
        AmmoBox2.SetActive( true );
        CubeBoss.SetActive( true );
        Cube_001Boss.SetActive( true );
        Cube_002Boss.SetActive( true );
        Cube_003Boss.SetActive( true );
        Cylinder_001Boss.SetActive( true );
        Cylinder_002Boss.SetActive( true );
        Cylinder_003Boss.SetActive( true );
        Cylinder_004Boss.SetActive( true );
        Cylinder_005Boss.SetActive( true );
        Cylinder_006Boss.SetActive( true );
        Cylinder_007Boss.SetActive( true );
        PointLightBoss.SetActive( true );
        node01.SetActive( true );
        node02.SetActive( true );
        node03.SetActive( true );
        node04.SetActive( true );
        node05.SetActive( true );
        node06.SetActive( true );
        // Difficulty 5 or higher enables the gun; at 4, for example, it is explicitly disabled
        // even if it was active in the scene.
        if (GameModel.GetInstance().GetDifficultyLevel() >= 5)
            { MPx3Gun.SetActive(true);}
            else
            { MPx3Gun.SetActive(false); } 

        }
        else
        {
            // Unity defers the actual destruction until the end of the current frame. Here the gun
            // is destroyed whatever the difficulty.
            Destroy(HealthBox1);
            Destroy(HealthBox2);
            Destroy(HealthBox3);
            Destroy(AmmoBox1);
            Destroy(AmmoBox2);
            Destroy(CubeBoss);
            Destroy(Cube_001Boss);
            Destroy(Cube_002Boss);
            Destroy(Cube_003Boss);
            Destroy(Cylinder_001Boss);
            Destroy(Cylinder_002Boss);
            Destroy(Cylinder_003Boss);
            Destroy(Cylinder_004Boss);
            Destroy(Cylinder_005Boss);
            Destroy(Cylinder_006Boss);
            Destroy(Cylinder_007Boss);
            Destroy(PointLightBoss);
            Destroy(node01);
            Destroy(node02);
            Destroy(node03);
            Destroy(node04);
            Destroy(node05);
            Destroy(node06);
            Destroy(MPx3Gun);
        }
    }

}
