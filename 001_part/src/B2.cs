/*
 * Player shooter that fires whatever GameModel reports as the right weapon, using B0's logic.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent( typeof(AudioSource) )]
public class B2 : B0
{
	public B2()
	{
	}
	
    protected override Melrotor.WeaponBase GetWeapon()
    {
		return GameModel.GetInstance().GetRightWeapon();
    }
	
	public void Main ()
	{
		
	}
}
