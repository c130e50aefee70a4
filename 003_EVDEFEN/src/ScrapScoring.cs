/*
 * Keeps the player's mechanical and electrical scrap totals and one flag as static state shared by
 * the whole game. Each change of a total goes through its Set method, which marks the save game
 * dirty only when the value actually differs. The Add methods also raise an achievement counter by
 * the same amount, while the Reward variants change only the total. The gear classes read the
 * totals to test affordability.
 */
using UnityEngine;

public static class ScrapScoring
{
	private static int mechanicalScrap = 0;
	private static int electricalScrap = 0;
	private static bool FaceBookLiked = false;
	
	//---- mechanical stuff ----//

	public static  int GetMechanical()
	{
		return mechanicalScrap;
	}

	public static string getMechanicalScrapAmount()
	{
		return mechanicalScrap.ToString();
	}
	
	public static void AddMechanical(int amount)
	{
		SetMechanical(mechanicalScrap + amount);	
		EVDEFEN.MyGame.AchievementManager.AchievementValueInc("scavenger", amount); // increment achievement
	}

	public static void AddMechanicalReward(int amount)
	{
		SetMechanical(mechanicalScrap + amount);	
	}

	public static void SetMechanical(int amount)
	{
		if (mechanicalScrap != amount)
		{
			mechanicalScrap = amount;
			
			Melrotor.SaveGame.SetDirty();
		}
	}
	
	//---- electrical stuff ----//

	public static  int GetElectrical()
	{
		return electricalScrap;
	}
	
	public static string getElectricalScrapAmount()
	{
		return electricalScrap.ToString();
	}
	
	public static void AddElectrical(int amount)
	{
		SetElectrical(electricalScrap + amount);		
		EVDEFEN.MyGame.AchievementManager.AchievementValueInc("looter", amount); // increment achievement
	}

	public static void AddElectricalReward(int amount)
	{
		SetElectrical(electricalScrap + amount);		
	}

	public static void SetElectrical(int amount)
	{
		if (electricalScrap != amount)
		{
			electricalScrap = amount;
			Melrotor.SaveGame.SetDirty();

		}
	}
	
	// one time achievement
	public static bool GetFaceBookLiked()
	{
		return  FaceBookLiked;
	}


	public static void SetFaceBookLiked(bool state)
	{	
		// Unlike SetFaceBookLikedTrue, this does not mark the save game dirty.
		FaceBookLiked = state;
	}

	public static void SetFaceBookLikedTrue()
	{
		if(FaceBookLiked == false)
		{	
			FaceBookLiked = true;
			Melrotor.SaveGame.SetDirty();
		}
	}
	
}
