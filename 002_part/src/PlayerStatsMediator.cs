/*
 * Fills a stats panel with two labels: the left one shows player level and scrap against the next
 * level-up threshold and speed, the right one the mechanical and electrical scrap amounts for the
 * difficulty plus the upcoming thresholds. Awake registers the singleton and hands its hud to
 * HUDProxy; OnDestroy undoes each only if this instance still owns it. Format strings are reloaded
 * from Localizer only when the language changes, and DoUpdate then redraws both labels.
 */
using System;
using EVDEFEN;
using Melrotor;
using UnityEngine;

public class PlayerStatsMediator : MonoBehaviour
{
	#region Singleton
	public static PlayerStatsMediator INSTANCE { get; private set; }
	#endregion

	#region Public Data
	public GameObject PlayerStatsPanel;
	public HUDText hud;
	public UIButton CudlrButton;
    public UILabel CudlrLabel;
    #endregion

    #region Private Data
    private UILabel leftLabel;
	private UILabel rightLabel;

	private string mLanguage;
	private String leftFormat4;
	private String leftFormat2;
	private String rightFormat4;
	private String rightFormat3;
	private String rightFormat2;
	#endregion
	
	#region Initialization and monobehaviour life cycle
	private void Awake()
	{
		INSTANCE = this;
		HUDProxy.hud = hud;
	}

	private void OnDestroy()
	{
		if (INSTANCE == this) { INSTANCE = null; }
		// Another panel may have replaced the shared hud in its own Awake; that value is left in
		// place.
		if (HUDProxy.hud == hud) { HUDProxy.hud = null; }
	}

	private void Start()
	{
		if (PlayerStatsPanel == null)
		{
			PlayerStatsPanel = gameObject;
		}		
		SetupLabels(PlayerStatsPanel);
		OnLocalize();
	}
	#endregion

	#region Interface

	public void CudlrClick() {
	}

	public void ShowNGUI()
	{
		DoUpdate();
	}

	public void OnLocalize()
	{
		// Format strings are cached per language, so repeated calls only redraw.
		if (Localizer.currentLanguage != mLanguage)
		{
			mLanguage = Localizer.currentLanguage;
			leftFormat4 = Localizer.Get("menu.rotmech.level4");
			leftFormat2 = Localizer.Get("menu.rotmech.level2");
			rightFormat4 = Localizer.Get("menu.rotmech.scrap4");
			rightFormat3 = Localizer.Get("menu.rotmech.scrap3");
			rightFormat2 = Localizer.Get("menu.rotmech.scrap2");
			
		}
		DoUpdate();
	}

	#endregion

	#region Private Methods
	/// <summary>
	/// Public, so other code can redraw the panel. It returns without drawing while GameData
	/// doesn't exist. Difficulty is lowered by one before it indexes the scrap tables.
	/// </summary>
	public void DoUpdate()
	{
		if (GameData.INSTANCE== null) { 
			return; 
		}
		int gamePlayLevel = GameData.INSTANCE.GetPlayerLevel();
		int gamePlayDifficulty = GameData.INSTANCE.GetDifficultyLevel()-1;
		int currentScrap = GameData.INSTANCE.GetScore();
				
		int lastLevelIndex = GameConstants.LevelUpScores.Length-1;
		// Below level 10 the left label gets four arguments: level, scrap, next threshold and next
		// speed. For example, level 3 reads LevelUpScores[4] and SpeedLvl[4]. From level 10 on it
		// gets only level and scrap.
		if (gamePlayLevel < 10)
		{
			int nextPlayerLevel = gamePlayLevel + 1;
			var atts = new object[4];

			atts[0] = gamePlayLevel;
			atts[1] = currentScrap;
			atts[2] = GameConstants.LevelUpScores[nextPlayerLevel];

			atts[3] = GameConstants.SpeedLvl[nextPlayerLevel];

			leftLabel.text = String.Format(leftFormat4, atts);
		}
		else
		{
			leftLabel.text = String.Format(leftFormat2, gamePlayLevel, currentScrap);
		}
		
		// Lists as many upcoming thresholds as the table still holds: two while level+2 is in
		// range, one at the second-to-last index, none at the last. With 12 entries (last index
		// 11), level 9 shows entries 10 and 11, level 10 shows 11, and level 11 shows none.
		if (gamePlayLevel < lastLevelIndex - 1 )
		{
			var atts = new object[4];
			atts[0] = GameConstants.MechanicalScrapFoundAmountTable[gamePlayDifficulty];
			atts[1] = GameConstants.ElectricalScrapFoundAmountTable[gamePlayDifficulty];
			atts[2] = GameConstants.LevelUpScores[gamePlayLevel+1];
			atts[3] = GameConstants.LevelUpScores[gamePlayLevel+2];
			
			rightLabel.text = String.Format(rightFormat4, atts);
		}
		else if (gamePlayLevel < lastLevelIndex) 
		{
			var atts = new object[3];
			atts[0] = GameConstants.MechanicalScrapFoundAmountTable[gamePlayDifficulty];
			atts[1] = GameConstants.ElectricalScrapFoundAmountTable[gamePlayDifficulty];
			atts[2] = GameConstants.LevelUpScores[gamePlayLevel+1];
			rightLabel.text = String.Format(rightFormat3, atts);
		}
		else
		{
			var atts = new object[2];
			atts[0] = GameConstants.MechanicalScrapFoundAmountTable[gamePlayDifficulty];
			atts[1] = GameConstants.ElectricalScrapFoundAmountTable[gamePlayDifficulty];
			rightLabel.text = String.Format(rightFormat2, atts);
		}
	}
	
	/// <summary>
	/// Picks the labels named LabelLeft and LabelRight, inactive ones included. DoUpdate writes to
	/// both, so both must exist.
	/// </summary>
	private void SetupLabels(GameObject labelRoot)
	{
		if (labelRoot == null )
		{
			Debug.LogError("labelRoot not found for " + gameObject.name);
			return;
		}
		UILabel[] labels = labelRoot.GetComponentsInChildren<UILabel>(true);
		foreach (UILabel label in labels)
		{
			if (label.name == "LabelLeft")
			{
				leftLabel = label;
			}
			else if (label.name == "LabelRight")
			{
				rightLabel = label;
			}
		}
	}
	#endregion
}
