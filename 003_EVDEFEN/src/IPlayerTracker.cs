/// <summary>
/// The analytics events PlayerTracker forwards to its inner tracker.
/// </summary>
public interface IPlayerTracker
{
    void GameUpgraded(string from, string to);
    /// <summary>
    /// Both level events pass the newly reached level, not a step.
    /// </summary>
    void DifficultyLevelReached(int newDifficultyLevel);
    void PlayerLevelReached(int newPlayerLevel);
    void Purchase(string storeId, string productType, string currency, int amount);
    void GearUpgraded(string gear, int level);
    void AchievementCompleted(string achievementId, int level);
    /// <summary>
    /// The four level events take no arguments; difficulty and level name come back as text from
    /// the two getters below.
    /// </summary>
    void LevelStarted();
    void LevelCompleted();
    void LevelGameOver();
    void LevelEnd();
    void GameQuit();
    string GetDifficulty();
    string GetLevelName();
}
