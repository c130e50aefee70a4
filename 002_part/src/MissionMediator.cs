/*
 * Shows the mission text and, on the challenge level, a countdown timer. Start detects the
 * challenge scene by name, finds the mission and timer labels, shows the timer only on that level,
 * then OnLocalize builds the text through DoUpdate. On the challenge level it picks one of two
 * texts by sanity; elsewhere it looks up a key from the active level and difficulty.
 */
using UnityEngine;
using EVDEFEN;
using Melrotor;


public class MissionMediator : MonoBehaviour
{
	#region Singleton
	public static MissionMediator INSTANCE { get; private set; }
	#endregion

	#region Public Data
	public GameObject MyGameRoot;
	public UILabel missionInfo;
	public UILabel timer;
	public TweenScale tweenScale;
	public TweenColor tweenColor;
	public bool IsLevelChallenge;
	#endregion

	#region Private Data
	private string mLanguage;
	#endregion

	#region Initialization and monobehaviour life cycle
	private void Awake()
	{
		INSTANCE = this;
	}

	private void OnDestroy()
	{
		if (INSTANCE == this) { INSTANCE = null; }
	}

	private void Start()
	{
		// Must be set before SetupObjects and DoUpdate, which both rely on it.
		IsLevelChallenge = Application.loadedLevelName == "Challenge_Level"; 

		if (MyGameRoot == null)
		{
			MyGameRoot = gameObject;
		}

		SetupObjects();
		if(timer!=null)
		{
			timer.gameObject.SetActive(IsLevelChallenge);
		}

		OnLocalize();
	}
	#endregion

	#region Interface
	public void UpdateQuestInfo(string text)
	{
		if (missionInfo != null)
		{
			missionInfo.text = text;
		}
	}

	/// <summary>
	/// Splits the seconds into m:ss, for example 125 gives 2:05. At 60 seconds or less the scale
	/// and colour tweens are switched on, and both start only if a scale tween exists. The enabled
	/// check stops this from repeating on later calls.
	/// </summary>
	public void UpdateTimer(int seconds)
	{
		if (timer != null)
		{
			int minutes = seconds / 60;
			int remainingSeconds = seconds - (60 * minutes);
			timer.text = string.Format ("{0:}:{1:00}", minutes, remainingSeconds);
			if(tweenScale!=null && !tweenScale.enabled && seconds <=60)
			{
				if (tweenScale != null) {tweenScale.enabled = true;}
				if (tweenColor != null) {tweenColor.enabled = true;}
			}
		}
	}

	public void ShowCodekey(bool show)
	{
		Debug.LogError("ShowCodekey message not implemented in " + gameObject);
	}

	public void OnLocalize()
	{
		if (Localizer.currentLanguage != mLanguage)
		{
			mLanguage = Localizer.currentLanguage;
		}
		DoUpdate();
	}
	#endregion
	
	#region Private Methods
	private void DoUpdate()
	{
		string missionText;
		if(IsLevelChallenge)
		{
			// Only a sanity of exactly 100 selects the first text.
			if(GameData.INSTANCE.GetSanity()==100)
			{
				missionText = Localizer.Get("challenge.level.texts.8"); 
			}
			else
			{
				missionText = Localizer.Get("challenge.level.texts.3"); 
			}
		}
		else
		{
			int gamePlayLevel = GameData.INSTANCE.GetActiveLevel() + 1;
			int gamePlayDifficulty = GameData.INSTANCE.GetDifficultyLevel();

			// The mission key is built from one more than the active level, together with the
			// difficulty as returned.
			missionText = Localizer.Get(LK.GetMissionKey(gamePlayLevel, gamePlayDifficulty));
		}
		UpdateQuestInfo(missionText);
	}

	/// <summary>
	/// A matching label replaces the inspector reference. The tweens come from the timer label's
	/// own GameObject and stay null if it has none.
	/// </summary>
	private void SetupObjects()
	{
		bool includeInactive = true;
		UILabel[] uiLabels = MyGameRoot.GetComponentsInChildren<UILabel>(includeInactive);
		foreach (var uiLabel in uiLabels)
		{
			switch (uiLabel.name)
			{
				case "LabelMissionInfo":
					Attach(out missionInfo, uiLabel); break;
				case "LabelTimer":
					Attach(out timer, uiLabel);
					Attach(out tweenScale, uiLabel.gameObject.GetComponent<TweenScale>());
					Attach(out tweenColor, uiLabel.gameObject.GetComponent<TweenColor>());
					break;
			}
		}
	}
	private void Attach<T>(out T label, T component) { label = component; }
	#endregion
}
