/*
 * Tracks tiered achievements: each group (TGAchievement) holds ordered tiers (TGXAchievement), and
 * the tiers are looked up by group id or by full tier id. The constructor builds every table from
 * the hard-coded values in InitAchievements. Progress comes in through AchievementValueInc or
 * AchievementValueSet and ends in the private AchievementValueSet overload, which caps a tier,
 * carries the overflow into the next tier, reports progress and marks the manager dirty. A save to
 * file follows, at most every 30 seconds. LoadAchievements restores progress from the file and
 * ProcessLoadedAchievements merges platform state, but ResynchronizeAchievements reports only if
 * SetGameCenter was called first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Melrotor;

namespace EVDEFEN
{
public class AchievementManager : IAchievementManager
{
	/// <summary>
	/// Passed to both BinarySave and BinaryLoad, so the file is written and read with the same
	/// version value.
	/// </summary>
	public const int SAVE_GAME_VERSION = 14011701;
    private const string achievementIdFormat = "com.melrotor.tg.{0}.{1}";
    private const char achievementSeparator = '\t';
    /// <summary>
    /// Set by any progress or claim; the IsDirty getter also sets it once any tier reports its own
    /// dirty flag.
    /// </summary>
    private bool _IsDirty;
    private IBaseAchievements _GameCenter;

	public AchievementManager()
	{
		Initialize();
	}
	
	public List<string> AchievementKeys { get; private set; }
	public Dictionary<string, TGAchievement> Achievements { get; private set; }
	public Dictionary<string, TGXAchievement> SubAchievements { get; private set; }

	public DateTime NextSaveTime { get; set; }

	/// <summary>
	/// Latches: once a tier is dirty, _IsDirty becomes true, and the getter keeps returning true
	/// without scanning again.
	/// </summary>
	public bool IsDirty
	{
		get
		{
			if (!_IsDirty)
			{
                foreach (TGXAchievement subAchiev in SubAchievements.Values)
                {
                    if (subAchiev.dirty)
                    {
                        _IsDirty = true;
                        break;
                    }
                }
			}
			return _IsDirty;
		}
	}

    /// <summary>
    /// -1 means not yet computed, so the first read always counts even when nothing is dirty.
    /// </summary>
    private int _CompletedAchievementCount = -1;
	public int CompletedAchievementCount
	{
		get
		{
			if (IsDirty || _CompletedAchievementCount == -1)
			{
                _CompletedAchievementCount = 0;
                foreach (TGXAchievement subAchiev in SubAchievements.Values)
                {
                    // A tier counts if it completed locally or if its platform achievement object
                    // says completed.
                    if (subAchiev.completed || subAchiev.achievement.completed)
                        _CompletedAchievementCount += 1;
                }
			}
			return _CompletedAchievementCount;
		}
	}

    private int _UnclaimedAchievementCount = -1;
    public int UnclaimedAchievementCount
    {
        get
        {
            if (IsDirty || _UnclaimedAchievementCount == -1)
            {
                _UnclaimedAchievementCount = 0;
                foreach (TGXAchievement subAchiev in SubAchievements.Values)
                {
                    if (subAchiev.completed && !subAchiev.claimed)
                        _UnclaimedAchievementCount += 1;
                }
            }
            return _UnclaimedAchievementCount;
        }
    }

    public void SetGameCenter(IBaseAchievements gameCenter)
    {
        if (A.Log)
            Debug.Log("SetGameCenter " + gameCenter);
        _GameCenter = gameCenter;
    }

    /// <summary>
    /// Works only when the platform is available and amount is positive. A group id adds to the
    /// group's current tier. A tier id adds to that tier only. Amounts go through the private
    /// overload, so overflow past a tier's maximum carries on to the next tier.
    /// </summary>
    public void AchievementValueInc(string groupId, int amount)
    {
        if (MyGame.isGameCenterAvailable && amount > 0)
        {
            TGAchievement tga;
            TGXAchievement current;
            GetAchievement(groupId, out tga, out current);
            // GetAchievement hands back the group's current tier; a group id takes the group branch.
            if (Achievements.ContainsKey(groupId))
                current = null;
            if (current == null)
            {
                if (tga == null)
                {
                    Debug.LogError(string.Format("Achievement '{0}' NOT found", groupId));
                    return;
                }
                if (tga.parallel)
                {
                    Debug.LogError(string.Format("Achievement '{0}' is PARALLEL", groupId));
                    return;
                }
                if (!tga.Current.completed)
                    AchievementValueSet(tga.Current, tga.Current.currentValue + amount);

                // The leaderboard is also incremented for these two groups, even when the current
                // tier is already completed.
                if (groupId == "bots")
                    MyGame.Leaderboard.LeaderboardInc(ScoreValueType.WhiteBotKilled, amount);
                else if (groupId == "bosses")
                    MyGame.Leaderboard.LeaderboardInc(ScoreValueType.UberBotKilled, amount);
            }
            else if (!current.completed)
            {
                AchievementValueSet(current, current.currentValue + amount);
            }
        }
    }

    /// <summary>
    /// Unlike AchievementValueInc, a group id is not forced into the group branch here:
    /// GetAchievement returns the group's Current tier as current, and the new total goes to that
    /// tier. Zero is accepted, and the private overload can use it to start a tier.
    /// </summary>
    public void AchievementValueSet(string groupId, int amount)
    {
        if (MyGame.isGameCenterAvailable && amount >= 0)
        {
            TGAchievement tga;
            TGXAchievement current;
            GetAchievement(groupId, out tga, out current);
            if (current == null)
            {
                if (tga == null)
                {
                    Debug.LogError(string.Format("Achievement '{0}' NOT found", groupId));
                    return;
                }
                if (tga.parallel)
                {
                    Debug.LogError(string.Format("Achievement '{0}' is PARALLEL", groupId));
                    return;
                }
                if (!tga.Current.completed)
                    AchievementValueSet(tga.Current, amount);
            }
            else if (!current.completed)
            {
                AchievementValueSet(current, amount);
            }
        }
    }

    /// <summary>
    /// Values only move up: the new amount is applied only if it is larger than the stored value or
    /// the tier has not started yet.
    /// </summary>
    private void AchievementValueSet(TGXAchievement current, int amount)
    {
        if (!current.completed)
        {
            if (amount > current.currentValue || !current.started)
            {
                // Example: maxValue 10, amount 13 gives 130%, which the next check clamps to 100.
                float percent = (float)amount / (float)current.maxValue * 100f;
                if (A.Log)
                    Debug.Log(string.Format("SET '{0}' {1}->{2}/{3} {4:0.0}%", current.achievement.id, current.currentValue, amount, current.maxValue, percent));
                if (percent > 100f)
                    percent = 100f;
                // The stored value changes before the percent check below, so a higher value is
                // kept even when no progress is reported.
                current.currentValue = amount;
                // Reaching the maximum shows the localized reached message on the HUD once, while
                // the tier is still not completed.
                if (current.currentValue >= current.maxValue || percent == 100f)
                {
                    percent = 100f;
                    if (!current.completed)
                    {
                        string arr_cache_name = Localizer.Get(LK.GetAchievementTitle(current.parent.groupId));
                        string text = Localizer.Get("achievement.reached", arr_cache_name);
                        HUDProxy.ShowHudText(text);
                    }
                }
                // Progress is reported only when the percentage rises past the platform object's
                // value, or on the first set of an unstarted tier.
                if (percent > current.achievement.percentCompleted || !current.started)
                {
                    _IsDirty = true;
                    // Example: maxValue 10 and value 13: the tier is capped at 10 and reported at
                    // 100%, and the remaining 3 is passed to the next tier of the group, if there
                    // is one.
                    if (current.currentValue > current.maxValue)
                    {
                        int remainingValue = current.currentValue - current.maxValue;
                        current.currentValue = current.maxValue;

                        current.ReportProgress(current.currentValue, percent);

                        TGXAchievement next = current.parent.GetNext(current);
                        if (next != null)
                            AchievementValueSet(next, remainingValue);
                    }
                    else
                        current.ReportProgress(amount, percent);
                }
            }
            else if (amount == current.currentValue)
            {
                if (A.Log)
                    Debug.LogWarning(string.Format("CAN NOT SET '{0}' {1}->{2} (same value)", current.achievement.id, current.currentValue, amount));
            }
            else if (A.Log)
                Debug.LogWarning(string.Format("CAN NOT SET '{0}' {1}->{2} (new value smaller)", current.achievement.id, current.currentValue, amount));
        }
        // Runs after every call, even for a completed tier. It saves through the instance held by
        // MyGame, and NextSaveTime limits saves to one every 30 seconds.
        if (DateTime.Now > MyGame.AchievementManager.NextSaveTime && IsDirty)
		{
			MyGame.AchievementManager.SaveAchievements();
		}
    }

    public void ReportProgress(string achievementID, double progress, Action<bool> callback)
    {
        if (_GameCenter != null)
            _GameCenter.ReportProgress(achievementID, progress, callback);
    }

	/// <summary>
	/// Writes only tiers with progress, started or completed. The file is written only when the
	/// text differs from the last text saved or loaded.
	/// </summary>
	public void SaveAchievements()
	{
		if (IsDirty)
		{
            StringBuilder sb = new StringBuilder();
            foreach (TGAchievement parAchiev in Achievements.Values)
            {
                foreach (TGXAchievement achiev in parAchiev.Achievements)
                {
                    if (achiev.currentValue > 0 || achiev.started || achiev.completed)
                        achiev.SaveAchievement(sb, achievementSeparator);
                }
            }
            string text = sb.ToString();
            // Texts of different length always count as different, so the full comparison runs
            // only when the lengths match.
            bool isDifferent = text.Length == lastSave.Length ? text != lastSave : true;
            if (isDifferent)
            {
                lastSave = text;
                string fileName = BootLoader.AchievementsFileName;
                StringObfuscator.BinarySave(fileName, lastSave, SAVE_GAME_VERSION);
            }
		}
        // The next save window is moved forward even when nothing was dirty.
        NextSaveTime = DateTime.Now.AddSeconds(30);
	}

	/// <summary>
	/// Claims just one tier per call: the first completed, unclaimed tier in group order. Its
	/// positive rewards are added to the scrap totals.
	/// </summary>
	public void ClaimAchievement(string groupId)
	{
		TGAchievement tga = GetTGAchievement(groupId);

        foreach (TGXAchievement achiev in tga.Achievements)
        {
            if (achiev.completed && !achiev.claimed)
            {
                int electricalReward;
                int mechanicalReward;
                achiev.SetClaimed(out electricalReward, out mechanicalReward);

                _IsDirty = true;
                if (electricalReward > 0)
                    ScrapScoring.AddElectricalReward(electricalReward);
                if (mechanicalReward > 0)
                    ScrapScoring.AddMechanicalReward(mechanicalReward);
                break;
            }
        }
	}

	/// <summary>
	/// Moves a saved state map into achievements. Only positive values are applied. Upgrade groups
	/// get their value set and then all rewards claimed. Gear entries are keyed by tier id. "fix"
	/// is spread over its tiers. Every other key is only logged.
	/// </summary>
	public void UpgradeFromModel(Dictionary<string, int> stateMap)
	{
		if (A.Log)
			Debug.LogWarning("AchievementManager.UpgradeFromModel START, upgr count = " + stateMap.Count);
		foreach (string id in stateMap.Keys)
		{
			int value = stateMap[id];
			if (value > 0)
			{
                string key = id;
                switch (key)
                {
                    case "hero":
                    case "difficulty":
                    case "detoc":
                    case "minigun":
                    case "mpx3":
                    case "plasma":
                    case "mk108":
                    case "cored":
                        if (A.Log) Debug.Log(string.Format("UpgradeAchievement '{0}' to {1}", id, value));
                        UpgradeAndClaimAutoAchievement(id, value);
                        break;
                    // These keys are full tier ids, so UpgradeAndClaimAutoAchievementItem sets
                    // that tier directly and claims across its whole group.
                    case "com.melrotor.tg.gear.1":
                    case "com.melrotor.tg.gear.2":
                    case "com.melrotor.tg.gear.3":
                        if (A.Log) Debug.Log(string.Format("UpgradeAchievement '{0}' to {1}", id, value));
                        UpgradeAndClaimAutoAchievementItem(id, value);
                        break;
                    case "fix":
                        if (A.Log) Debug.Log(string.Format("UpgradeAchievement '{0}' to {1}", id, value));
                        UpgradeAndClaimStandardAchievement("fix", value);
                        break;
                    default:
                        if (A.Log) Debug.Log(string.Format("UpgradeAchievement '{0}' to {1} NOT HANDLED", id, value));
                        break;
                }
			}
			else
			{
				if (A.Log) Debug.Log(string.Format("UpgradeAchievement '{0}' to {1} SKIPPED", id, value));
			}
		}
		if (A.Log)
			Debug.LogWarning("AchievementManager.UpgradeFromModel END");
	}
	
	private void UpgradeAndClaimAutoAchievement(string groupId, int value)
	{
		AchievementValueSet(groupId, value);
		ClaimAllAchievements(groupId);
	}

	private void UpgradeAndClaimAutoAchievementItem(string achievementId, int value)
	{
		AchievementValueSet(achievementId, value);
        TGXAchievement arr = GetTGXAchievement(achievementId);
        string groupId = arr.parent.groupId;
        ClaimAllAchievements(groupId);
	}
	
	/// <summary>
	/// Spreads value over tiers. Each pass reads the group's Current tier again and sets at most
	/// that tier's maximum. Example: value 20 with a first tier of maxValue 1 sets 1, and 19 is
	/// left for the following passes.
	/// </summary>
	private void UpgradeAndClaimStandardAchievement(string groupId, int value)
	{
		while (value > 0)
		{
            TGAchievement tga;
            TGXAchievement arr;
            GetAchievement(groupId, out tga, out arr);

			int subValue = value > arr.maxValue ? arr.maxValue : value;

			value -= subValue;
			if (A.Log)
				Debug.Log(string.Format("AchievementManager.UpgradeAchievement '{0}' to {1}, remaining value {2}", arr.achievement.id, subValue, value));
			AchievementValueSet(arr.achievement.id, subValue);
		}
		ClaimAllAchievements(groupId);
	}

	/// <summary>
	/// Each ClaimAchievement call claims the first unclaimed completed tier. Tiers before the one
	/// being visited are already claimed by then, so every call claims the visited tier.
	/// </summary>
	private void ClaimAllAchievements(string groupId)
	{
		if (A.Log)
			Debug.Log(string.Format("AchievementManager.ClaimAllAchievements group: {0}", groupId));
        TGAchievement tga = GetTGAchievement(groupId);
        foreach (TGXAchievement aa in tga.Achievements)
		{
			if (aa.completed && !aa.claimed) // process only completed and not claimed
			{
				if (A.Log)
					Debug.Log(string.Format("ClaimAchievement '{0}'", aa.achievement.id));
				ClaimAchievement(groupId);
			}
		}
	}
	
	/// <summary>
	/// Platform achievements are matched by id. Ids that are not known are logged as errors by
	/// GetTGXAchievement and skipped.
	/// </summary>
	public void ProcessLoadedAchievements(List<IAchievement> achievements)
	{
		if (A.Log)
			Debug.Log(string.Format("AchievementManager.ProcessLoadedAchievements: {0}", achievements.Count));
        foreach (IAchievement iAchiev in achievements)
		{
            TGXAchievement achiev = GetTGXAchievement(iAchiev.id);
            if (achiev != null)
                achiev.Update(iAchiev);
		}
	}
    private bool resynchronizeDone = false;
    /// <summary>
    /// Runs once per instance. The flag is set before the platform check, so an early call made
    /// without a platform uses up the single run. Tiers that the platform object marks completed
    /// but local state does not are reported at their maximum with 100%.
    /// </summary>
    public void ResynchronizeAchievements()
    {
        if (!resynchronizeDone)
        {
            resynchronizeDone = true;
            if (_GameCenter == null)
                return;
            int synch = 0;
            foreach (TGAchievement parAchiev in Achievements.Values)
            {
                if (parAchiev.CompletedAchievementCount > 0)
                {
                    foreach (TGXAchievement achiev in parAchiev.Achievements)
                    {
                        if (achiev.achievement.completed && !achiev.completed)
                        {
                            if (A.Log)
                                Debug.LogWarning(string.Format("RESYNCHRONIZE '{0}'", achiev.achievement.id));
                            achiev.ReportProgress(achiev.maxValue, 100);
                            synch++;
                        }
                    }
                }
            }
            if (synch == 0 && A.Log)
                Debug.Log("Achievements are all up to date for " + _GameCenter);
        }
    }

    public void ResetAllAchievements()
	{
	}

    /// <summary>
    /// Groups is cleared before InitAchievements because Dictionary.Add throws on a duplicate id.
    /// NextSaveTime at MinValue lets the first dirty change save at once.
    /// </summary>
    private void Initialize()
    {
        AchievementKeys = new List<string>();
        Achievements = new Dictionary<string, TGAchievement>();
        SubAchievements = new Dictionary<string, TGXAchievement>();
        Groups.Clear();
        InitAchievements();
        NextSaveTime = DateTime.MinValue;
    }

	/// <summary>
	/// Each line holds tab-separated fields. Field 0 is the encoded group name and field 1 the
	/// encoded level, which together rebuild the tier id passed to Update. Lines with fewer than
	/// two fields or a negative level are skipped.
	/// </summary>
	public void LoadAchievements()
	{
        string fileName = BootLoader.AchievementsFileName;
        if (File.Exists(fileName))
        {
            lastSave = StringObfuscator.BinaryLoad(fileName, SAVE_GAME_VERSION);
            string[] lines = lastSave.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                if (line.Length > 0)
                {
                    string[] elements = line.Split(achievementSeparator);
                    if (elements.Length > 1)
                    {
                        string groupName = TGXAchievement.DecodeText(elements[0]);
                        int achIndex = TGXAchievement.DecodeNumber(elements[1]);
                        if (achIndex >=0)
                        {
                            string id = string.Format(achievementIdFormat, groupName, achIndex);
                            TGXAchievement achiev = GetTGXAchievement(id);
                            if (achiev != null)
                                achiev.Update(elements);
                            else if (A.Log)
                                Debug.LogWarning("Achievement not found for " + id);
                        }
                    }
                }
            }
            // A hidden group is made visible, together with all its hidden tiers, as soon as any
            // hidden tier shows progress, a start or completion.
            foreach (TGAchievement parAchiev in Achievements.Values)
            {
                if (parAchiev.hidden)
                {
                    bool visible = false;
                    foreach (TGXAchievement achiev in parAchiev.Achievements)
                    {
                        if (achiev.hidden && (achiev.started || achiev.completed || achiev.currentValue > 0))
                        {
                            visible = true;
                            break;
                        }
                    }
                    if (visible)
                    {
                        parAchiev.SetVisible();
                        foreach (TGXAchievement achiev in parAchiev.Achievements)
                        {
                            if (achiev.hidden)
                                achiev.SetVisible();
                        }
                    }
                }
            }
        }
        if (A.Log)
            Debug.Log("LoadAchievements Achievements=" + SubAchievements.Count + ", Completed=" + CompletedAchievementCount);
	}

    /// <summary>
    /// An id longer than every group id cannot be a group id, so it is tried first as a tier id.
    /// Otherwise it is resolved as a group, which gives that group's Current tier. If it is not a
    /// group, it is tried as a tier id. On a miss, both outputs are null.
    /// </summary>
    private void GetAchievement(string groupId, out TGAchievement tga, out TGXAchievement achievement)
    {
        if (groupId.Length > maxGroupIdLength)
        {
            achievement = GetTGXAchievement(groupId);
            if (achievement != null)
            {
                tga = achievement.parent;
                return;
            }
        }
        tga = GetTGAchievement(groupId);
        if (tga != null)
        {
            achievement = tga.Current;
        }
        else
        {
            achievement = GetTGXAchievement(groupId);
            if (achievement != null)
            {
                tga = achievement.parent;
            }
        }
    }

    private TGAchievement GetTGAchievement(string groupId)
    {
        TGAchievement tga;
        if (Achievements.TryGetValue(groupId, out tga))
        {
            return tga;
        }
        else
            return null;
    }

    private TGXAchievement GetTGXAchievement(string achievementId)
    {
        TGXAchievement tgxAchiev;
        if (SubAchievements.TryGetValue(achievementId, out tgxAchiev))
        {
            return tgxAchiev;
        }
        else
        {
            Debug.LogError(string.Format("TGXAchievement '{0}' not found", achievementId));
        }
        return null;
    }

    /// <summary>
    /// Returns an empty string for an unknown tier id.
    /// </summary>
    private string GroupId(string achievementId)
    {
        string groupId;
        if (Groups.TryGetValue(achievementId, out groupId))
        {
            return groupId;
        }
        return string.Empty; 
    }

    #region Initialize Achievements

    /// <summary>
    /// Maps each tier id to the id of its group.
    /// </summary>
    private readonly Dictionary<string, string> Groups = new Dictionary<string, string>();
    /// <summary>
    /// Length of the longest group id; GetAchievement uses it to tell tier ids from group ids.
    /// </summary>
    private int maxGroupIdLength;
    /// <summary>
    /// Text of the last save or load. SaveAchievements compares against it to skip writing
    /// identical content.
    /// </summary>
    private string lastSave = string.Empty;

    private void InitAchievements()
    {
        maxGroupIdLength = 0;
        InitA(82, "bosses", false, false, false, 1, 10, 100, 4, 20, 60, 4, 20, 60);
        InitA(77, "bots", false, false, false, 10, 100, 1000, 2, 10, 30, 2, 10, 30);
        InitA(112, "cored", true, false, true, 1, 5, 10, 10, 100, 200, 10, 100, 200);
        InitA(2, "death", false, true, false, 1, 100, 1000, 2, 10, 30, 2, 10, 30);
        InitA(87, "detoc", true, false, true, 1, 5, 10, 4, 20, 60, 4, 20, 60);
        InitA(52, "difficulty", true, false, true, 2, 4, 6, 4, 20, 60, 4, 20, 60);
        InitA(17, "doors", false, true, false, 1, 10, 100, 2, 10, 30, 2, 10, 30);
        InitA(22, "elevator", false, true, false, 1, 1, 100, 2, 10, 30, 2, 10, 30);
        InitA(42, "expert", false, true, false, 1, 1, 1, 2, 10, 30, 2, 10, 30);
        InitA(7, "fix", true, false, false, 1, 15, 44, 3, 15, 45, 3, 15, 45);
        InitA(37, "freeze", false, true, false, 1, 10, 100, 2, 10, 30, 2, 10, 30);
        InitA(117, "gear", true, true, false, 1, 1, 1, 10, 10, 10, 10, 10, 10);
        InitA(47, "hero", true, false, true, 2, 5, 10, 4, 20, 60, 4, 20, 60);
        InitA(62, "looter", false, false, false, 10, 250, 5000, 3, 15, 45, 3, 15, 45);
        InitA(92, "minigun", true, false, true, 1, 5, 10, 4, 20, 60, 4, 20, 60);
        InitA(107, "mk108", true, false, true, 1, 5, 10, 4, 20, 60, 4, 20, 60);
        InitA(97, "mpx3", true, false, true, 1, 5, 10, 10, 20, 60, 10, 20, 60);
        InitA(102, "plasma", true, false, true, 1, 5, 10, 10, 100, 200, 10, 100, 200);
        InitA(67, "reactors", false, false, false, 10, 100, 1000, 2, 10, 30, 2, 10, 30);
        InitA(12, "sanity", false, false, false, 100, 1000, 10000, 3, 15, 45, 3, 15, 45);
        InitA(58, "scavenger", false, false, false, 10, 250, 5000, 3, 15, 45, 3, 15, 45);
        InitA(72, "tanks", false, false, false, 10, 100, 1000, 2, 10, 30, 2, 10, 30);
        InitA(27, "thunder", false, false, false, 1, 20, 300, 3, 15, 45, 3, 15, 45);
        InitA(32, "winter", false, false, false, 1, 10, 100, 4, 20, 60, 4, 20, 60);
    }

    /// <summary>
    /// aValues holds three equal rows: thresholds, then reward1, then reward2. Example: "bosses"
    /// has row = 3, so tier 2 gets maxValue aValues[1] = 10, reward1 aValues[4] = 20 and reward2
    /// aValues[7] = 20. Tier ids are numbered from 1.
    /// </summary>
    private void InitA(int groupIndex, string groupId, bool upgradeable, bool hidden, bool shared, params int[] aValues)
    {
        if (groupId.Length > maxGroupIdLength)
            maxGroupIdLength = groupId.Length;

        int row = aValues.Length / 3;

        TGAchievement tga = new TGAchievement(groupIndex, groupId, upgradeable, hidden, shared);
        for (int i = 0; i < row; i++)
        {
            int number = i + 1;
            string id = string.Format(achievementIdFormat, groupId, number);
            TGXAchievement tgx = new TGXAchievement(tga, new AchievementDummy(id, hidden));
            {
                tgx.level = number;
                tgx.currentValue = 0;
                tgx.maxValue = aValues[i];
                tgx.reward1 = aValues[i + row];
                tgx.reward2 = aValues[i + row * 2];
            }
            tga.Add(tgx);
            Groups.Add(id, groupId);
            SubAchievements.Add(id, tgx);
        }
        AchievementKeys.Add(groupId);
        Achievements.Add(groupId, tga);
    }

	#endregion

    /// <summary>
    /// Implements IAchievement with only an id and a hidden flag. completed is never set in this
    /// class, and ReportProgress reports nothing: it calls the callback with true straight away.
    /// </summary>
    public class AchievementDummy : IAchievement
    {
        public AchievementDummy(string id, bool hidden)
        {
            this.id = id;
            this.hidden = hidden;
        }
        public bool completed { get; private set; }
        public bool hidden { get; private set; }
        public string id { get; set; }
        public DateTime lastReportedDate { get; private set; }
        public double percentCompleted { get; set; }
        public void ReportProgress(Action<bool> callback) { callback.Invoke(true); }
    }

	#region ProcessLoadedAchievements

    /// <summary>
    /// The first pass sizes the array. The second pass fills it in the same dictionary order, with
    /// num starting at -1 for the pre-increment.
    /// </summary>
    public IAchievement[] GetIAchievements()
    {
        int length = 0;
        foreach (TGAchievement arr in this.Achievements.Values)
        {
            length += arr.Achievements.Count;
        }
        IAchievement[] a = new IAchievement[length];
        int num = -1;
        foreach (TGAchievement arr in this.Achievements.Values)
        {
            foreach (TGXAchievement tgxAchiev in arr.Achievements)
            {
                a[++num] = tgxAchiev.achievement;
            }
        }
        return a;
    }

	#endregion
}
}
