/*
 * Keeps named screen positions, their defaults and a gift code string in one in-memory
 * PositionKeeper, and moves it to and from a JSON file named by BootLoader.LocalSaveFileName. The
 * constructor loads at once, while the setters change only memory, so nothing reaches disk until
 * Save is called.
 */
using System.Collections.Generic;
using System.IO;
using Serialization;
using UnityEngine;

public class GameSettingsLocal : IGameSettings
{
    private PositionKeeper pKeep;

    public GameSettingsLocal()
    {
        Load();
    }

    /// <summary>
    /// Writes only when the file is present. Load creates the file, so a missing file means it
    /// was removed after loading.
    /// </summary>
    public void Save()
    {
        string fileName = BootLoader.LocalSaveFileName;
        if(File.Exists(fileName))
        {
            string json = UnitySerializer.JSONSerialize(pKeep);
            File.WriteAllText(fileName, json);
        }
    }

    public void Load()
    {
        string fileName = BootLoader.LocalSaveFileName;
        if(File.Exists(fileName))
        {
            string json = File.ReadAllText(fileName);
            // The as cast yields null for a null or wrongly typed result, and a fresh keeper then
            // takes its place.
            pKeep = UnitySerializer.JSONDeserialize(json) as PositionKeeper;
            if(pKeep == null)
            {
                pKeep = new PositionKeeper();
            }
        }
        else
        {
            // Dispose closes the handle that File.Create opens, so a later WriteAllText can open
            // the same file.
            File.Create(fileName).Dispose();

            pKeep = new PositionKeeper();
        }
    }

    public Vector2 GetPosition(string name)
    {
        // Unknown names yield Vector2.zero, which callers can't tell apart from a stored zero.
        if (pKeep.positions.ContainsKey(name))
        {
            return pKeep.positions[name];
        }

        return Vector2.zero;
    }

    public Vector2 GetDefault(string name)
    {
        if (pKeep.defaults.ContainsKey(name))
        {
            return pKeep.defaults[name];
        }

        return Vector2.zero;
    }
    
    public void SetPosition(string name, Vector2 position)
    {
        // The indexer adds or overwrites, so setting a name twice keeps the last value.
        pKeep.positions[name] = position;
    }

    public void SetDefault(string name, Vector2 position)
    {
        pKeep.defaults[name] = position;
    }

    public void SetcurrentGiftCode(string currentGiftCode)
    {
        pKeep.currentGiftCode = currentGiftCode;
    }


    public string GetcurrentGiftCode()
    {
        return pKeep.currentGiftCode;
    }

    [System.Serializable]
    private class PositionKeeper
    {
        public Dictionary<string, Vector2> positions = new Dictionary<string, Vector2>();
        public Dictionary<string, Vector2> defaults = new Dictionary<string, Vector2>();
        public string currentGiftCode = string.Empty;
    }
}
