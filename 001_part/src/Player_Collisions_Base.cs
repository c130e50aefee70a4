/*
 * Shared trigger handling for the player across levels. OnTriggerEnterBase consumes the common
 * tags (sticky bullet notice, mechanical and electrical scrap, ammo and health boxes, first
 * level-end contact) and returns true, so subclasses return early and otherwise test their own
 * tags, sending leftovers to TriggerNotHandled. Reaching the level end runs LevelEndBase. It
 * pauses the game, scores health plus ammo, awards scrap bonuses, advances the story, calls the
 * subclass LevelEnd hook, fills the end-screen texts and saves. The static helpers ActivateMech
 * and ActivateEnemy spawn or wake enemies and mark them on the map.
 */
using UnityEngine;
using System.Collections;
using Melrotor;
using EVDEFEN;

/// <summary>
/// Player collisions base.
/// </summary>
[System.Serializable]
[RequireComponent(typeof (AudioSource))]
public class Player_Collisions_Base : MonoBehaviour 
{	
	/// <summary>
	/// Static and shared by all instances; every use checks it for null, so HUD texts are skipped
	/// while it is unset.
	/// </summary>
	public static InGameNGUI inGameNGUI;
	public AudioClip Collect;
	public bool AtLevelEnd;
	string typeName;
	
	public string SpecializationBelow = "---";
	int scrapFound;
	/// <summary>
	/// Stays 0 unless a subclass sets it in Awake; level 0 gets no bonus and no story progress, and
	/// level 1 gets no bonus.
	/// </summary>
	protected int LevelNumber;
	/// <summary>
	/// msBonus and esBonus are written by LevelEndBase and read by LevelEndTexts, which is why the
	/// texts are built after the bonus step.
	/// </summary>
	int msBonus;
	int esBonus;

    public virtual void  Awake()
    {
        typeName = this.GetType().FullName;  
		AtLevelEnd = false;        
    }
	
	public virtual void Start(){}
	public virtual void Update(){}

	/// <summary>
	/// Shared pickups and level end first; the level subclasses add their own tags.
	/// </summary>
	public virtual void OnTriggerEnter(Collider collisionInfo)
	{
		if (OnTriggerEnterBase(collisionInfo)) return;
		TriggerNotHandled(collisionInfo);
	}
	public virtual void OnTriggerStay(Collider other){}
	public virtual void OnTriggerExit(Collider other){}
	public virtual void ShowHudTextSleep(){}
	public virtual void MarkChallengeLevelEnd(float delay){}
	public virtual void SetLevelEndInfo(){}
	public virtual void PlayBossSound(){}
	public virtual IEnumerator DestroyLevelEndDoorSlide(){ yield break; }
	public virtual IEnumerator ActivateBossMech(string colliderNumber, GameObject mechPrefab){ yield break; }
	
	public virtual bool OnTriggerEnterBase(Collider collisionInfo)
	{
		string tag = collisionInfo.gameObject.tag;

		if (tag == "StickyBullet")
		{
			if(inGameNGUI != null)
			{
				inGameNGUI.ShowHudText(Localizer.Get("disp.massive"));
			}	
			return true;
		}
		else if (tag == "ScrapMechanical") 
		{
			scrapFound = GameModel.GetInstance().GetMechanicalScrapFoundAmount();
			ScrapScoring.AddMechanical( scrapFound);
			MusicManager.PlayOneShot(audio,Collect);     
			if (inGameNGUI != null)
			{
				inGameNGUI.ShowHudText(Localizer.Get("disp.mechanical",InGameNGUI.plusNumber(scrapFound)));
			}	
			Destroy (collisionInfo.gameObject);
			return true;
		}
		else if (tag == "ScrapElectrical") 
		{
			scrapFound = GameModel.GetInstance().GetElectricalScrapFoundAmount();	
			ScrapScoring.AddElectrical( scrapFound);
			MusicManager.PlayOneShot(audio,Collect);
			if (inGameNGUI != null)
			{
				inGameNGUI.ShowHudText(Localizer.Get("disp.electrical",InGameNGUI.plusNumber(scrapFound)));
			}	
			Destroy (collisionInfo.gameObject);
			return true;
		} 
		else if (tag == "AmmoBox") 
		{	
			// Adds 20 and clamps to the maximum: ammo 90 of 100 becomes 110, then 100, though the
			// HUD still says +20. When full, only a notice is shown and the box stays; the tag
			// counts as handled either way.
			if(GameModel.GetInstance().GetAmmo() < GameModel.GetInstance().GetMaxAmmo())
			{
				GameModel.GetInstance().AddAmmo(20);
				
				if (GameModel.GetInstance().GetAmmo() > GameModel.GetInstance().GetMaxAmmo())
				{
					GameModel.GetInstance().SetAmmo(GameModel.GetInstance().GetMaxAmmo());
				}
				MusicManager.PlayOneShot(audio,Collect);
				if (inGameNGUI != null)
				{
					inGameNGUI.ShowHudText(Localizer.Get("disp.ammobox", InGameNGUI.plusNumber(20)));
				}
				Destroy (collisionInfo.gameObject);
			}
			else if (GameModel.GetInstance().GetAmmo() == GameModel.GetInstance().GetMaxAmmo())
			{
				if(inGameNGUI != null)
				{
					inGameNGUI.ShowHudText(Localizer.Get("disp.ammo"));
				}
			}
			return true;
		}
		else if (tag == "HealthBox") 
		{
			// The box is taken only while health is below maximum; at maximum a notice is shown
			// and the box stays.
			if(GameModel.GetInstance().GetHealth() < GameModel.GetInstance().GetMaxHealth())
			{	
				GameModel.GetInstance().AddjustCurrentHealth(20);
		        MusicManager.PlayOneShot(audio,Collect);
				if (inGameNGUI != null)
				{
					inGameNGUI.ShowHudText(Localizer.Get("disp.energybox", InGameNGUI.plusNumber(20)));
				}
				Destroy (collisionInfo.gameObject);
			}
			else if (GameModel.GetInstance().GetHealth() == GameModel.GetInstance().GetMaxHealth())
			{
				if(inGameNGUI != null)
				{
					inGameNGUI.ShowHudText(Localizer.Get("disp.energy.full"));
				}
			}
			return true;
			
		}
		


		else if (tag == "LevelEnd") 
		{
			// Only the first contact is consumed; later ones fall through to false and reach the
			// subclass's own checks.
			if (!AtLevelEnd) 
			{
				AtLevelEnd = true;	
				
				if (inGameNGUI != null)
				{
					inGameNGUI.ShowHudText(Localizer.Get("disp.loading"));
				}
				LevelEndBase();

				return true;
			}
		}
	    return false;
	}
	
	protected virtual void TriggerNotHandled (Collider collisionInfo)
	{
	}

	protected virtual void PickUpGear (Collider collisionInfo){
		// Starts at the enum's default value, which is what reaches the upgrade screen if the tag
		// matches no branch.
		SubItemType itemType = new SubItemType();
		string tag = collisionInfo.gameObject.tag;
		if(tag == "MPx3")
		{
			itemType = SubItemType.MPx3; 
			GameModel.GetInstance().AddGun(WeaponType.MPx3);
			EVDEFEN.MyGame.AchievementManager.AchievementValueSet("mpx3", 1 );
		}
		else if(tag == "CoreD")
		{
			itemType = SubItemType.CoreD;
			GameModel.GetInstance().AddGun(WeaponType.CoreD);
			EVDEFEN.MyGame.AchievementManager.AchievementValueSet("cored", 1 );
		}
		else if(tag == "Plasma01")
		{
			itemType = SubItemType.Plasma;
			GameModel.GetInstance().AddGun(WeaponType.Plasma01);
			EVDEFEN.MyGame.AchievementManager.AchievementValueSet("plasma", 1 );
		}
		else if(tag == "MiniGun")
		{
			itemType = SubItemType.RO88;
			GameModel.GetInstance().AddGun(WeaponType.RO88);
			EVDEFEN.MyGame.AchievementManager.AchievementValueSet("minigun", 1 );
			LevelEndScreen.MiniGunFound = true;
			
		}
		else if(tag == "Canon")
		{
			itemType = SubItemType.Detoc;
			GameModel.GetInstance().AddGun(WeaponType.Detoc);
			EVDEFEN.MyGame.AchievementManager.AchievementValueSet("detoc", 1 );
		}
		else if(tag == "LaserBeamer")
		{
			itemType = SubItemType.Laser;
			GameModel.GetInstance().AddLaser();
			EVDEFEN.MyGame.AchievementManager.AchievementValueSet("com.melrotor.tg.gear.1", 1 );
		    
		}
		else if(tag == "RadarItem")
		{
			itemType = SubItemType.Radar;
			GameModel.GetInstance().AddRadar();
			EVDEFEN.MyGame.AchievementManager.AchievementValueSet("com.melrotor.tg.gear.2", 1 );
			// Only the radar and armour branches destroy the pickup object here.
			Destroy (collisionInfo.gameObject);
		
			
		}
		else if(tag == "Armour01")
		{
			itemType = SubItemType.Plate;
			GameModel.GetInstance().AddArmor();
			EVDEFEN.MyGame.AchievementManager.AchievementValueSet("com.melrotor.tg.gear.3", 1 );
			Destroy (collisionInfo.gameObject);
		}

		
		// Saves after every pickup; the upgrade screen is shown only if its instance exists, one
		// frame later via ShowUpgradeScreenInGame.
		GameModel.SaveGameModel();
		if (UniversalUpgrade.INSTANCE != null) 
		{
			StartCoroutine(ShowUpgradeScreenInGame(itemType));
		}
	}


	protected virtual IEnumerator ShowUpgradeScreenInGame(SubItemType itemType)
	{
		yield return null;
		UniversalUpgrade.INSTANCE.ShowUpgradeScreenInGame(itemType);
	}
	
	
	
	
	
	protected virtual void  LevelEndBase()
	{
		this.AtLevelEnd = true;
		/// Pause the game
		ObjectActivation.SendPauseMessage();
		
		// The score is health plus ammo truncated to int, e.g. 75.5 health and 40 ammo add 115.
		int playerScore = (int)(GameModel.GetInstance().GetHealth() + GameModel.GetInstance().GetAmmo());
		GameModel.GetInstance().AddScore(playerScore);
		
		if (this.LevelNumber > 1) {
			// Both bonuses come from the same entry of the electrical table for the current
			// difficulty, so they are equal.
			msBonus = GameConstants.ElectricalScrapFoundAmountTable[GameModel.GetInstance().GetDifficultyLevel()-1];
			esBonus = GameConstants.ElectricalScrapFoundAmountTable[GameModel.GetInstance().GetDifficultyLevel()-1];
			ScrapScoring.AddElectrical(msBonus);
			ScrapScoring.AddMechanical(esBonus);
		} else { //Training level, no bonus
			msBonus = 0;
			esBonus = 0;
		}
		
		if (this.LevelNumber > 0) {
			GameModel.GetInstance().IncreaseStoryLevelReached();
		}
		
		// The subclass hook runs before the texts are built and before saving, so its state
		// changes are included in the save.
		LevelEnd();
		LevelEndTexts();
		GameModel.SaveGameModel();
	}
	
	protected virtual void  LevelEndTexts()
	{
		LevelEndScreen.Text00 = Localizer.Get("disp.area",this.LevelNumber);
		
		//Bonus level is training level
		if(this.LevelNumber == 1 && LevelEndScreen.TrainingBonusRecieved)
		{
			LevelEndScreen.Text01 = Localizer.Get("disp.no");
		}
		else
		{
			LevelEndScreen.Text01 = Localizer.Get("disp.bonus",msBonus,esBonus);
		}

		LevelEndScreen.Text02 = Localizer.Get("disp.points",Mathf.Floor(GameModel.GetInstance().GetHealth() + GameModel.GetInstance().GetAmmo()));	
		LevelEndScreen.Text03 = Localizer.Get("disp.ammo2",Mathf.Floor(GameModel.GetInstance().GetAmmo())) + " "+ Localizer.Get("disp.energy2",Mathf.Floor(GameModel.GetInstance().GetHealth()));

        LevelEndScreen.Text04 = LevelUpTexts.GetPlayerLevelEndText1();
        LevelEndScreen.Text05 = LevelUpTexts.GetPlayerLevelEndText2(); 
		LevelEndScreen.Text06 = LevelUpTexts.GetPlayerLevelUpGearUnlockText();
		
		
		// Cleared after the three level-up texts have been read from LevelUpTexts.
		GameData.INSTANCE.IsLevelUp = false;
		
	}
	
	
	
	protected virtual void LevelEnd(){}


	protected static IEnumerator ActivateMech(string colliderNumber, GameObject mechPrefab, GameObject silentMechCollider)
	{
		// Runs difficulty minus one times, so difficulty 1 spawns nothing and difficulty 3 spawns
		// two mechs ten seconds apart. Each pass hides a random active placeholder tagged
		// SilentMech plus the number and spawns the mech at its position and rotation. The int
		// Random.Range excludes the upper bound, and a hidden placeholder is no longer found, so
		// no spot is reused.
		for (int i = 1; i < GameModel.GetInstance().GetDifficultyLevel(); i ++)			{
			GameObject[] mechObjects = GameObject.FindGameObjectsWithTag("SilentMech" + colliderNumber);
			if (mechObjects.Length > 0) 
			{
				int objectIndex = Mathf.FloorToInt(Random.Range(0, mechObjects.Length));
				mechObjects[objectIndex].SetActive(false);
				GameObject MechInst = Instantiate(mechPrefab, mechObjects[objectIndex].transform.position, mechObjects[objectIndex].transform.rotation) as GameObject;
				var entry = MechInst.AddComponent(typeof(NJGMapItem)) as NJGMapItem;
				entry.type = 2;
				MechInst.SetActive(true);
			}	      	
			yield return new WaitForSeconds(10);
		}
		// The collider is disabled only after the last ten-second wait.
		if (silentMechCollider != null) {
			silentMechCollider.SetActive(false);
		}
	}	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Makes sure the object carries a map entry of type 2, adding one if it is missing or
	/// correcting its type, then activates the object.
	/// </summary>
	public static void ActivateEnemy(GameObject enemyObject){
		var entry = enemyObject.GetComponent(typeof(NJGMapItem)) as NJGMapItem;
		if(!entry)
		{
			entry = enemyObject.AddComponent(typeof(NJGMapItem)) as NJGMapItem;
			entry.type = 2;
		}
		else if(entry.type != 2) {
			entry.type = 2;
		}
		enemyObject.SetActive(true);		
	}
}
