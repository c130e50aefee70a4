using UnityEngine;

/// <summary>
/// Named screen positions (and their defaults) kept between runs, as GameData.GameSettings;
/// GameSettingsLocal keeps them in a local file.
/// </summary>
public interface IGameSettings
{
    Vector2 GetPosition(string name);
    Vector2 GetDefault(string name);
    void SetPosition(string name, Vector2 position);
    void SetDefault(string name, Vector2 position);
    void Save();
}
