/*
 * Player shooter that fires whatever GameModel reports as the left weapon, using B0's logic.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent( typeof(AudioSource) )]
public class B : B0
{
	public B()
	{
	}
	
    protected override Melrotor.WeaponBase GetWeapon()
    {
		return GameModel.GetInstance().GetLeftWeapon();
    }
	
	public void Main ()
	{
		
	}
}
