/*
 * Destroys its GameObject on the first frame the game model reports a laser.
 */
using UnityEngine;


[System.Serializable]
public class GunDestroyScriptLaserBeamer : MonoBehaviour
{
    public virtual void Update()
    {
        if (GameModel.GetInstance().HasLaser())
        {
            Destroy(gameObject);
        }

    }

    public virtual void Main()
    {
    }
}
