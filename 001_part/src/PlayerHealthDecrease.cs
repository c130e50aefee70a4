/*
 * Turns hits on the player into health changes in the GameModel. Trigger contacts are looked up by
 * tag in per-difficulty damage tables, and area hits are scaled by difficulty. A nitrogen hit
 * broadcasts a pause and starts a static countdown, which Update ends by broadcasting a resume.
 */
using UnityEngine;
using EVDEFEN;

/// <summary>
/// This script is attached to the player will decrease the player's health when he got hit by a bullet.
/// </summary>
[System.Serializable]
public class PlayerHealthDecrease : MonoBehaviour 
{
	public static float FreezeTimer;
	public static InGameNGUI inGameNGUI;   
	
	public virtual void Update()
	{
		if(FreezeTimer > 0)
		{
			FreezeTimer -= Time.deltaTime;
			// The resume message goes out only on the frame the timer drops below zero; after that
			// the outer check stops any further countdown.
			if(FreezeTimer < 0)
			{
				this.gameObject.BroadcastMessage("OnResumeGame", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public virtual void OnTriggerEnter(Collider hit)
	{
		string tag = hit.gameObject.tag;
		
		if (tag == "EnemyBullet")
		{
			// The tables are indexed by difficulty minus one, so difficulty 1 reads element 0; the
			// value is negated and cast to int before being applied.
			GameModel.GetInstance().AddjustCurrentHealth( (int)(-GameConstants.Damages1[GameModel.GetInstance().GetDifficultyLevel()-1]));
		}
		
		else if ( tag == "StickyBullet")
		{
			GameModel.GetInstance().AddjustCurrentHealth( (int)(-GameConstants.Damages2[GameModel.GetInstance().GetDifficultyLevel()-1]));
		}
		
		else  if (tag == ("BossBullet"))
		{
			GameModel.GetInstance().AddjustCurrentHealth( (int)(-GameConstants.Damages5[GameModel.GetInstance().GetDifficultyLevel()-1]));
		}
		else  if (tag == ("Bullet"))
		{
			GameModel.GetInstance().AddjustCurrentHealth( (int)(-GameConstants.Damages3[GameModel.GetInstance().GetDifficultyLevel()-1]));
		}
	}
	
	public virtual void OnDetonatorForceHitRange(int damage)
	{	
		// Multiplying before dividing keeps small values: damage 30 at difficulty 2 gives 60/6 =
		// 10, while damage 2 at difficulty 1 truncates to 0.
		int hitDamage = damage*(GameModel.GetInstance().GetDifficultyLevel())/6;

		if(hitDamage> 1)
		{	
			if(inGameNGUI != null)
			{		
				string text = Localizer.Get("display.blastdamage",hitDamage);
				inGameNGUI.ShowHudText(text);
			}
		}
		// The call returns the new health, which decides whether the achievement below is set.
		int newHealth = GameModel.GetInstance().AddjustCurrentHealth(-hitDamage);

		if(newHealth <=0)
		{

			EVDEFEN.MyGame.AchievementManager.AchievementValueSet("com.melrotor.tg.expert.1", 1 );

		}


	}

	public virtual void OnMissileHitRange(int damage)
	{
		int newHealth= GameModel.GetInstance().AddjustCurrentHealth(-damage*(GameModel.GetInstance().GetDifficultyLevel())/6);

		if(newHealth <=0)
		{

			EVDEFEN.MyGame.AchievementManager.AchievementValueSet("com.melrotor.tg.expert.3", 1 );

		}
	}
	
	public virtual void OnRaycastWeaponHit(int damage)
	{	
		// Damage is applied as given, neither scaled nor negated, so the sender's sign decides
		// whether health goes down.
		GameModel.GetInstance().AddjustCurrentHealth(damage);
	}
	
	public virtual void OnNitrogenBlastHitRange(float freezeTime)
	{
		this.gameObject.BroadcastMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
		FreezeTimer = freezeTime;
	}
}
