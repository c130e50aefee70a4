/*
 * Groups the TGXAchievement levels of one achievement and derives group state as each is added.
 * The group stays hidden only while no member is completed and every member is hidden. It counts
 * as parallel when every member has maxValue 1. Current picks the level in play, and GetNext walks
 * the list in insertion order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using EVDEFEN;

/// <summary>
/// EVDEFEN achievement.
/// </summary>
public class TGAchievement
{
	public readonly string groupId;

	public readonly int groupIndex;

	public readonly List<TGXAchievement> Achievements;

	public TGAchievement(int groupIndex, string groupId, bool upgradeable, bool hidden, bool shared)
	{
		this.groupIndex = groupIndex;
		this.groupId = groupId;
		this.upgradeable = upgradeable;
		this.hidden = hidden;
		this.shared = shared;
		this.hiddenOrg = hidden;
		
		this.Achievements = new List<TGXAchievement>();
	}

	public bool upgradeable
	{
		get;
		private set;
	}

	public bool hidden
	{
		get;
		private set;
	}

	public bool parallel
	{
		get;
		private set;
	}

	public bool shared
	{
		get;
		private set;
	}

	private bool hiddenOrg
	{
		get;
		set;
	}

	private int completedCount;
	private int hiddenCount;
	private int singleCount;

	public void Add(TGXAchievement achievement)
	{
		this.Achievements.Add(achievement);
		if (achievement.completed) ++this.completedCount;
		if (achievement.hidden) ++this.hiddenCount;
		if (achievement.maxValue == 1) ++this.singleCount;
		// Recomputed on every Add. For example, two hidden, uncompleted members plus one visible
		// member make the group visible.
		if ((this.completedCount == 0) && (this.hiddenCount == this.Achievements.Count))
		{
			this.hidden = true;
		}
		else
		{
			this.hidden = false;
		}
		// For example, three members with maxValue 1 make the group parallel, but adding a member
		// with maxValue 5 ends that.
		this.parallel = (this.singleCount == this.Achievements.Count);
	}

	public TGXAchievement Current
	{
		get
		{
			// A parallel group always reports its first member, and GetNext returns null for it,
			// so there is no progression through levels.
			if (this.parallel) return this.Achievements[0];
			
			TGXAchievement last = null;
			foreach (TGXAchievement xachievement in this.Achievements)
			{
				// A level counts as done if either the local flag or the platform achievement says
				// completed; if all are done, the last level is returned.
				if (!xachievement.completed && !xachievement.achievement.completed)
				{
					return xachievement;
				}
				last = xachievement;
			}
			if (last == null)
			{
				Debug.LogError("ERROR: No un-completed or completed achievements");
				return this.Achievements[this.Achievements.Count-1];
			}
			return last;
		}
	}

	public TGXAchievement GetNext(TGXAchievement current)
	{
		if (this.parallel) return null;
		
		for (int n = 0; n < this.Achievements.Count; ++n)
		{
			// Members are matched by reference. The result is null for the last member or for an
			// achievement not in this group.
			if (current == this.Achievements[n])
			{
				if (n == (this.Achievements.Count -1)) return null;
				return this.Achievements[n+1];
			}
		}
		return null;
	}

	public int CompletedAchievementCount
	{
		get
		{
			int count = 0;
			foreach (TGXAchievement xachievement in this.Achievements)
			{
				// Counts local or platform completion, whereas UnclaimedAchievementCount looks
				// only at the local completed flag.
				if (xachievement.completed || xachievement.achievement.completed) ++count;
			}
			return count;
		}
	}

	public int UnclaimedAchievementCount
	{
		get
		{
			int count = 0;
			foreach (TGXAchievement xachievement in this.Achievements)
			{
				if (xachievement.completed && !xachievement.claimed) ++count;
			}
			return count;
		}
	}

	public void SetVisible()
	{
		this.hidden = false;
		MyGame.AchievementManager.NextSaveTime = DateTime.MinValue;
	}

	public void Unhide()
	{
		// Acts only on a hidden group, and then clears the hidden flag of each hidden member as
		// well.
		if (this.hidden)
		{
			this.SetVisible();
			foreach (TGXAchievement xachievement in this.Achievements)
			{
				if (xachievement.hidden) xachievement.SetVisible();
			}
		}
	}
}
