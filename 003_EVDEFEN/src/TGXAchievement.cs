/*
 * Wraps one platform IAchievement as one level of a TGAchievement group. It tracks an integer
 * count against maxValue, along with completed, claimed and hidden flags and a dirty flag for
 * saving. Update(IAchievement) merges a platform record. Update(tokens) restores a saved line.
 * ReportProgress applies new progress locally at once and also sends it to the achievement
 * manager. SaveAchievement writes two lines per level and clears dirty. SetCompleted notifies the
 * tracker and leaderboard. In shared groups, completing a level carries its count into the group's
 * current level.
 */
using UnityEngine;
using System;
using EVDEFEN;

/// <summary>
/// EVDEFEN achievement wrapper.
/// </summary>
public class TGXAchievement
{
	private const int TOKEN_COUNT = 6;
	private const string EOL_MARKER = "@";

	public UnityEngine.SocialPlatforms.IAchievement achievement;

	public TGXAchievement(TGAchievement parent, UnityEngine.SocialPlatforms.IAchievement achievement)
	{
		this.parent = parent;
		this.started = false;
		this.achievement = achievement; 
		this.completed = achievement.completed;
		this.hidden = achievement.hidden;
	}

	public TGAchievement parent
	{
		get;
		private set;
	}

	public int level
	{
		get;
		set;
	}

	public int currentValue
	{
		get;
		set;
	}
	
	public int maxValue
	{
		get;
		set;
	}
	
	public int reward1
	{
		get;
		set;
	}
	
	public int reward2
	{
		get;
		set;
	}
	
	public bool started
	{
		get;
		private set;
	}
	
	public bool completed
	{
		get;
		private set;
	}
	
	public bool claimed
	{
		get;
		private set;
	}
	
	public bool hidden
	{
		get;
		private set;
	}

	public bool dirty
	{
		get;
		private set;
	}

	public void Update(UnityEngine.SocialPlatforms.IAchievement achievement)
	{
		// Counts are only reconciled when completion differs, the percentages differ, or the local
		// count is zero while the platform shows progress.
		if ((this.completed != achievement.completed) || (this.achievement.percentCompleted != achievement.percentCompleted) || ((this.currentValue == 0)&&(achievement.percentCompleted > 0)))
		{
			if (achievement.completed)
			{
				if (A.Log) Debug.Log("Game center status is completed");
				// If the stored achievement was already completed, only the count is synced.
				// Otherwise SetCompleted runs, firing the tracker and leaderboard.
				if (this.achievement.completed)
				{
					this.currentValue = this.maxValue;
				}
				else
				{
					this.SetCompleted(this.maxValue);
				}
			}
			else if (this.achievement.completed)
			{
				if (A.Log) Debug.Log("Local status is completed");
				this.currentValue = this.maxValue;
			}
			else if ((this.achievement.percentCompleted < achievement.percentCompleted) && (achievement.percentCompleted > 0))
			{
				// Rounds to the nearest count, keeping it below maxValue. For example, with
				// maxValue 10, 34% gives (int)(3.4+0.5)=3 and 96% gives 10, which is clamped to 9.
				// Completion comes only from the completed flag.
				this.currentValue = Math.Max(0, (int)((float)this.maxValue * (achievement.percentCompleted / 100.0) + 0.5));
				if (this.currentValue >= this.maxValue) this.currentValue = this.maxValue - 1;
				if (A.Log) Debug.Log(String.Format("Fix '{0}' current to {1} {2:0.0}%", achievement.id, this.currentValue, achievement.percentCompleted));
			}
			else if ((this.achievement.percentCompleted > achievement.percentCompleted) && (this.achievement.percentCompleted > 0))
			{
				// When the local percentage is higher, it wins, and the count is recomputed from
				// it in the same way.
				this.currentValue = Math.Max(0, (int)((float)this.maxValue * (this.achievement.percentCompleted / 100.0) + 0.5));
				if (this.currentValue >= this.maxValue) this.currentValue = this.maxValue - 1;
				if (A.Log) Debug.Log(String.Format("Fix '{0}' current to {1} {2:0.0}%", achievement.id, this.currentValue, this.achievement.percentCompleted));
			}
		}

		this.started = true;
		this.dirty = true;
		// The platform object replaces the stored one, so its percentage and completion become the
		// baseline for later comparisons.
		this.achievement = achievement;
		this.completed = achievement.completed;
		if (this.hidden || this.parent.hidden) this.parent.Unhide();
	}

	public void Update(string[] tokens)
	{
		// Only a six-token line ending in the "@" marker is applied; other lines are silently
		// ignored. Token 2 holds the count and token 4 holds the claim flag.
		if ((tokens.Length == TOKEN_COUNT) && (tokens[5] == EOL_MARKER))
		{
			if (!this.started) this.started = true;
			
			string value = tokens[2];
			int parsed;
			if (Int32.TryParse(value, out parsed) && (this.currentValue != parsed))
			{
				this.currentValue = parsed;
				this.dirty = true;
			}
			
			// The percentage is recomputed from the count, for example 7 of 10 gives 70%. Only a
			// value of 100% or more marks the level completed.
			float percent = (float)this.currentValue / (float)this.maxValue * 100.0f;

			if (this.achievement.percentCompleted != percent)
			{
				this.achievement.percentCompleted = percent;
				if (percent >= 100.0f)
				{
					this.achievement.percentCompleted = 100.0;
					this.dirty = true;
					this.completed = true;
				}
			}
			
			value = tokens[4];
			// A claim restored from the file only stands if the level is also completed.
			this.claimed = (this.completed && (value == "1"));
			
			if (A.Log) Debug.Log(String.Format("File Update '{0}' {1} = {2:0.0}% {3} {4}", this.achievement.id, this.currentValue, this.achievement.percentCompleted, this.hidden ? "Hidden" : "-", this.completed ? "Completed" : "-", this.claimed ? "Claimed" : "-"));
		}
	}

	public void SaveAchievement(System.Text.StringBuilder builder, char separator)
	{
		// The first line holds: the reversed groupId, level minus 2, the count, the truncated
		// percentage, claimed as 1/0, and the "@" marker. For example, groupId "abc" at level 3
		// writes "cba" and "1".
		builder.Append(EncodeText(this.parent.groupId)).Append(separator).Append(EncodeNumber(this.level)).Append(separator).Append(this.currentValue).Append(separator).Append((int)this.achievement.percentCompleted).Append(separator).Append(this.claimed ? 1 : 0).Append(separator).Append(EOL_MARKER).Append('\n');
		this.dirty = false;
		
		// The second line holds: groupId followed by its reverse, the negated level encoded (level
		// 3 gives -5), and the claim flag inverted.
		builder.Append(this.parent.groupId + EncodeText(this.parent.groupId)).Append(separator).Append(EncodeNumber(-this.level)).Append(separator).Append(this.currentValue).Append(separator).Append((int)this.achievement.percentCompleted).Append(separator).Append(this.claimed ? 0 : 1).Append(separator).Append(EOL_MARKER).Append('\n');
	}

	private void SetCompleted(int amount)
	{
		this.dirty = true;
		this.currentValue = amount;
		this.achievement.percentCompleted = 100.0;
		this.completed = true;

		if (A.Log) Debug.Log(String.Format("COMPLETED '{0}' max={1} cur={2} hidden={3}", this.achievement.id, this.maxValue, this.currentValue, this.hidden));
		MyGame.AchievementManager.NextSaveTime = DateTime.MinValue;
		
		string id = this.parent.groupId;
		// In parallel groups the tracker id gets the level appended, since all levels share one
		// groupId.
		if (this.parent.parallel) id += this.level.ToString();

		PlayerTracker.AchievementCompleted(id, this.level);

		// The leaderboard gain is the integer average of the two rewards times the level. For
		// example, rewards 5 and 8 at level 2 give 13/2=6, then 12.
		MyGame.Leaderboard.LeaderboardInc(ScoreValueType.AchievementCompleted, ((this.reward1 + this.reward2) / 2) * this.level);
	}

	public void SetClaimed(out int reward1, out int reward2)
	{
		// Rewards are paid once. Calls before completion or after claiming return zeros and change
		// nothing.
		if (this.completed && !this.claimed)
		{
			reward1 = this.reward1;
			reward2 = this.reward2;
			this.dirty = true;
			this.claimed = true;
			MyGame.AchievementManager.NextSaveTime = DateTime.MinValue;
		}
		else
		{
			reward1 = 0;
			reward2 = 0;
		}
	}

	public void SetVisible()
	{
		this.dirty = true;
		this.hidden = false;
		MyGame.AchievementManager.NextSaveTime = DateTime.MinValue;
	}

	public void ReportProgress(int amount, float progressCompleted)
	{
		if (A.Log) Debug.Log(String.Format("REPORT PROGRESS start '{0}' amount={1} progress={2:0.00}% start", this.achievement.id, amount, progressCompleted));

		// Ignored once completed or for negative progress. The manager's callback only logs, and
		// local state is applied immediately as a success, whatever the platform later reports.
		if (!this.completed && (progressCompleted >= 0))
		{
			IAchievementManager achievementManager = MyGame.AchievementManager;
			if (achievementManager != null) achievementManager.ReportProgress(this.achievement.id, progressCompleted,(success) =>
			{
				if (A.Log) Debug.Log(String.Format("REPORT PROGRESS done '{0}' amount={1} progress={2:0.00}% success={3}", this.achievement.id, amount, progressCompleted, success));

			});
			ReportProgressCallback(true, amount, progressCompleted);
		}
		else
		{
			if (A.Log) Debug.LogWarning(String.Format("PROGRESS OVERFLOW? '{0}' completed={1} amount={2} {3:0.00}%", this.achievement.id, this.completed, amount, progressCompleted));
		}
	}

	public static string EncodeText(string text)
	{
		// Reversing is its own inverse, so DecodeText undoes EncodeText.
		return ReverseString(text);
	}

	public static string DecodeText(string text)
	{
		return ReverseString(text);
	}

	public static string EncodeNumber(int value)
	{
		// Offsets by 2, which DecodeNumber reverses, for example 5 becomes "3" and back.
		// DecodeNumber throws on non-numeric text through int.Parse.
		return (value - 2).ToString();
	}

	public static int DecodeNumber(string value)
	{
		return int.Parse(value) + 2;
	}

	private static string ReverseString(string text)
	{
			char[] charArray = text.ToCharArray();
			Array.Reverse( charArray );

		return new string( charArray );
	}

	private void ReportProgressCallback(bool success, int amount, float progressCompleted)
	{
		if (A.Log) Debug.Log(String.Format("PROGRESS '{0}' {1}={2:0.00}% {3}{4}", this.achievement.id, amount, progressCompleted, this.hidden ? "(hidden) " : string.Empty, success ? "SUCCESS" : "ERROR"));
		
		if (success)
		{
			this.started = true;
			if (this.hidden || this.parent.hidden) this.parent.Unhide();
			
			// At 100% or more the passed amount becomes the final count. Otherwise progress only
			// ever raises the stored percentage, never lowers it.
			if (progressCompleted >= 100)
			{
				this.SetCompleted(amount);
			}
			else if (progressCompleted > this.achievement.percentCompleted)
			{
				this.dirty = true;
				this.currentValue = amount;
				this.achievement.percentCompleted = progressCompleted;
			}
			
			// When a level in a shared group completes, its count seeds the group's current level
			// if that level is still at zero, measured against that level's own maxValue. For
			// example, a count of 10 against a maxValue of 25 reports 40%. This may complete that
			// level too and cascade further.
			if (this.completed && this.parent.shared)
			{
				TGXAchievement current = this.parent.Current;
				TGXAchievement done = this;
				if (current != done && current.currentValue == 0)
				{
					float completed = ((float)done.currentValue / (float)current.maxValue) * 100.0f;
					current.ReportProgress(done.currentValue, completed);
				}
			}
		}
	}
}
