/*
 * A lazily made process-wide singleton that holds the user data and the game data read from
 * GameData.json beside the executable. The per-level list comes from that data's custom levels
 * entry.
 */
using GameDataEditor;
using System.Collections.Generic;

public class Main
{
    private static Main instance;

    private UserData userData = new UserData();

    private DataManager gameData;

    // One record per level for the whole run, so best stars and unlocks are kept.
    private List<LevelData> levels;

    public static Main Sington()
    {
        if (instance == null)
        {
            instance = new Main();
            instance.gameData = new DataManager(System.IO.Path.Combine(System.AppContext.BaseDirectory, "GameData.json"));
            instance.gameData.TryGetCustom("levels", out instance.levels);
        }
        return instance;
    }

    public UserData GetUserData()
    {
        return userData;
    }

    public LevelData GetNowLevelData(int level)
    {
        // Levels are 1-based, so level 1 gives levels[0], and a number past the list's end gives
        // null.
        return level <= levels.Count ? levels[level - 1] : null;
    }

    public DataManager GetGameData()
    {
        return gameData;
    }
}
