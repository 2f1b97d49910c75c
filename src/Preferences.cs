using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs: the level being played and the highest level
/// unlocked. A new player has both at 1.
/// </summary>
public class Preferences
{
    static Preferences instance;

    public static Preferences Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Preferences();
            }
            return instance;
        }
    }

    public int Level
    {
        get { return PlayerPrefs.GetInt("Level", 1); }
        set { PlayerPrefs.SetInt("Level", value); }
    }

    public int LevelUnlock
    {
        get { return PlayerPrefs.GetInt("LevelUnlock", 1); }
        set { PlayerPrefs.SetInt("LevelUnlock", value); }
    }
}
