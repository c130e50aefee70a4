/*
 * Destroys its GameObject on the first frame the game model reports owned armour.
 */
using UnityEngine;


[System.Serializable]
public class GunDestroyScriptArmour : MonoBehaviour
{
    public virtual void Update()
    {
        if (GameModel.GetInstance().HasArmor())
        {
            Destroy(gameObject);
        }

    }

    public virtual void Main()
    {
    }
}
