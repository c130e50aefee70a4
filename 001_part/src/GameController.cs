/*
 * Keeps the mech's equipment objects in step with the equipped flags stored in GameModel.
 * InitializeGear runs first: it activates every LineRenderer under Mech_01/Armature, caches the
 * tagged armor, radar, laser and laser-beam objects in static fields, and sets each one's
 * visibility from the model. Each Equip or Unequip method writes the flag to the model, then shows
 * or hides the cached object if one was found. Toggle methods choose between them from the current
 * flag, and toggling the radar also shows or hides the minimap through the dispatcher.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Melrotor;

[Serializable]
public class GameController : MonoBehaviour
{
	// Killa mech parts
	[NonSerialized]
	private static GameObject GameObjectArmor01 = null;
	[NonSerialized]
	private static GameObject GameObjectRadar01 = null;
	[NonSerialized]
	private static GameObject GameObjectLaser01 = null;
	[NonSerialized]
	private static GameObject GameObjectLaser01Beam = null;

	/// <summary>
	/// Call this before the Equip, Unequip and Toggle methods; until it runs, the cached objects
	/// are null and those methods only change the model.
	/// </summary>
	public static void InitializeGear()
	{
		// If Mech_01/Armature is not found, renderer activation is skipped and the gear setup
		// below still runs.
		GameObject mechArmature = GameObject.Find("Mech_01/Armature");
		if ( null != mechArmature )
		{
                    // Passing true includes inactive children, so renderers that start hidden are
                    // found and switched on.
                    foreach(LineRenderer item in mechArmature.GetComponentsInChildren<LineRenderer>(true))
                    {
                         if ( A.Log ) Debug.Log("GameController : LineRenderer found for " + item.gameObject.FullName() + " active=" + item.gameObject.activeSelf);

                        if (!item.gameObject.activeSelf)
                            item.gameObject.SetActive(true);
                    }
		}
                var model = GameModel.GetInstance();
		
		// FindWithTag only returns active objects, so a tagged object that is inactive at this
		// point is cached as null.
		GameObjectArmor01 = GameObject.FindWithTag("Armour01") as GameObject;
		GameObjectRadar01 = GameObject.FindWithTag("radarEquipped") as GameObject;
		GameObjectLaser01 = GameObject.FindWithTag("laserEquipped") as GameObject;
		GameObjectLaser01Beam = GameObject.FindWithTag("laserEquippedBeam") as GameObject;
		if ( null != GameObjectArmor01 ) GameObjectArmor01.SetActive( model.HasArmorEquipped() );
		if ( null != GameObjectRadar01 ) GameObjectRadar01.SetActive( model.HasRadarEquipped() );
		
		// In FPS mode both laser objects are hidden whatever the equipped flag says.
		if (model.UseFpsMode())
                {
			if ( null != GameObjectLaser01 ) GameObjectLaser01.SetActive(false);
			if ( null != GameObjectLaser01Beam ) GameObjectLaser01Beam.SetActive(false);
		}
		else
                { 
			if ( null != GameObjectLaser01 ) GameObjectLaser01.SetActive( model.HasLaserEquipped());
			if ( null != GameObjectLaser01Beam ) GameObjectLaser01Beam.SetActive( model.HasLaserEquipped());
		}
	}

        public static void EquipArmor()
	{
		// The model is updated even when no armor object was cached.
		GameModel.GetInstance().EquipArmor(true);
		if ( null != GameObjectArmor01 ) GameObjectArmor01.SetActive(true);
	}

	public static void UnequipArmor()
        {
            GameModel.GetInstance().EquipArmor(false);
		if ( null != GameObjectArmor01 ) GameObjectArmor01.SetActive(false);
	}

	/// <summary>
	/// Nothing happens unless the model reports HasLaser, and the same gate is used by ToggleLaser
	/// and ToggleRadar.
	/// </summary>
	public static void ToggleArmor()
	{
            var model = GameModel.GetInstance();
		
		if (model.HasLaser())
		{
			if (model.HasArmorEquipped())
			{
				UnequipArmor();
			}
			else
			{
				EquipArmor();
			}
		}
	}




	public static void EquipLaser()
	{
            var model = GameModel.GetInstance();

            model.EquipLaser(true);
		
		// In FPS mode the flag is still stored, but the laser objects stay hidden, as in
		// InitializeGear.
		if (model.UseFpsMode())
			return;
		
		if ( null != GameObjectLaser01 )
			GameObjectLaser01.SetActive(true);
		if ( null != GameObjectLaser01Beam )
			GameObjectLaser01Beam.SetActive(true);
		
	}
	
	public static void UnequipLaser()
        {
            // Hiding does not depend on FPS mode.
            GameModel.GetInstance().EquipLaser(false);
		if ( null != GameObjectLaser01 ) GameObjectLaser01.SetActive(false);
		if ( null != GameObjectLaser01Beam ) GameObjectLaser01Beam.SetActive(false);
	}
	
	public static void ToggleLaser()
	{
            var model = GameModel.GetInstance();
		
		if (model.HasLaser())
		{
			if (model.HasLaserEquipped())
			{
				UnequipLaser();
			}
			else
			{
				EquipLaser();
			}
		}
	}


	
	public static void EquipRadar()
        {
            GameModel.GetInstance().EquipRadar(true);
            if (null != GameObjectRadar01)
            GameObjectRadar01.SetActive(true);
	}
	
	public static void UnequipRadar()
        {
            GameModel.GetInstance().EquipRadar(false);
            if (null != GameObjectRadar01)
            GameObjectRadar01.SetActive(false);
	}
	
	/// <summary>
	/// The minimap follows the radar: unequipping sends HideRadar and equipping sends ShowRadar.
	/// </summary>
	public static void ToggleRadar()
        {
            var model = GameModel.GetInstance();
		
		if (model.HasLaser())
		{
			if (model.HasRadarEquipped())
                        {
				UnequipRadar();
				ToggleMiniMap(false);
			}
			else
                        {
				EquipRadar();
				ToggleMiniMap(true);
			}
		}
	}

	
	public static void EquipFrame()
	{
	}
	
	public static void UnequipFrame()
	{
	}
	
	
	public static void EquipStorage()
	{
	}
	
	public static void UnequipStorage()
	{
	}
	
	
	public static void EquipScrapeX()
	{
	}
	
	public static void UnequipScrapeX()
	{
	}
	
	
	/// <summary>
	/// DontRequireReceiver means no error is raised when nothing on the dispatcher handles the
	/// message, and a null dispatcher means no message is sent.
	/// </summary>
	private static void ToggleMiniMap(bool show)
	{
                var dispatcher = GameData.INSTANCE.dispatcherComponent;
		if (null != dispatcher)
                { 
			if (show)
				dispatcher.SendMessage("ShowRadar", SendMessageOptions.DontRequireReceiver);
			else
				dispatcher.SendMessage("HideRadar", SendMessageOptions.DontRequireReceiver);
		}
	}
}
