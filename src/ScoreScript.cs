/*
 * Keeps the player's settings and record in one static object and saves it as JSON to a file under
 * the persistent data path. DeleteRecord reloads that file, zeroes the record and saves it again.
 */
using System.IO;
using UnityEngine;

public static class ScoreScript
{
    [System.Serializable]
    public class PlayerValues
    {
        public bool effects = true;
        public bool music = true;
        public int record;
    }

    public static PlayerValues playerValues = new PlayerValues();

    static string SavePath => Path.Combine(Application.persistentDataPath, "playerValues.json");

    public static void LoadPlayerValues()
    {
        // A missing file gives the defaults (effects and music on, record 0); otherwise the whole
        // file replaces the object.
        playerValues = File.Exists(SavePath)
            ? JsonUtility.FromJson<PlayerValues>(File.ReadAllText(SavePath))
            : new PlayerValues();
    }

    public static void SavePlayerValues()
    {
        File.WriteAllText(SavePath, JsonUtility.ToJson(playerValues));
    }

    public static void DeleteRecord()
    {
        // Loads first, since OptionsMenuActions never does, so the saved settings are kept.
        LoadPlayerValues();
        playerValues.record = 0;
        SavePlayerValues();
    }
}
