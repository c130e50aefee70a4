/*
 * Defines the contract for an achievement service: callers read, progress, increment, reveal,
 * unlock or display achievements, and implementations report outcomes through the delegate fields
 * by achievement id.
 */
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace EVDEFEN.Service
{
    public delegate void AchievementLoaded(List<IAchievement> achievements);
    public delegate void AchievementCallback(string id);

    public abstract class IAchievementClient : IService
    {
        /// <summary>
        /// These are plain public delegate fields, so a new assignment replaces any earlier handler
        /// unless callers combine handlers with +=.
        /// </summary>
        public AchievementLoaded OnAchievementsLoad;
        public AchievementCallback OnProgressSuccess;
        public AchievementCallback OnProgressError;
        public AchievementCallback OnUnlock;
        public AchievementCallback OnReveal;

        abstract public List<IAchievement> GetAchievements();
        abstract public IAchievement GetAchievement(string id);

        abstract public void SetProgress(string id, double progress);
        abstract public void Increment(string id, int amount);

        abstract public void Reveal(string id);
        abstract public void Unlock(string id);
        abstract public void ShowUI();
    }

}
