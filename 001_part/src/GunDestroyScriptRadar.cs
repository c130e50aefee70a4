/*
 * Destroys its GameObject on the first frame the game model reports a radar.
 */
using UnityEngine;


[System.Serializable]
public class GunDestroyScriptRadar : MonoBehaviour
{
    public virtual void Update()
    {
        if (GameModel.GetInstance().HasRadar())
        {
            Destroy(gameObject);
        }

    }

    public virtual void Main()
    {
    }
}
