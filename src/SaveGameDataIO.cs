/*
 * Persists the stats and options in GameGlobals.GameData through EncryptedPlayerPrefs using static
 * calls. Save and Load each set the key array themselves, so callers need not call SetupEncryption
 * first. Startup code checks Exists, then either loads or fills in defaults and saves, while
 * Delete wipes all PlayerPrefs and writes the defaults back. Save and Load must use identical key
 * names and loop counts, or stored values will not be found.
 */
using UnityEngine;

public class SaveGameDataIO
{
    public static void SetupEncryption()
    {
        EncryptedPlayerPrefs.keys = new string[5];
        EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_0";
        EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_1";
        EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_2";
        EncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_3";
        EncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_4";
    }

    public static void Save()
    {
        Debug.Log("Save");
        SetupEncryption();

        EncryptedPlayerPrefs.SetInt("HiScore", GameGlobals.GameData.gamestats.HiScore);
        EncryptedPlayerPrefs.SetInt("ArcadeModeUnlocked", GameGlobals.GameData.gamestats.ArcadeModeUnlocked);

        EncryptedPlayerPrefs.SetInt("bSoundbOn", GameGlobals.GameData.gameoptions.bSoundOn);
        EncryptedPlayerPrefs.SetInt("bMusicOn", GameGlobals.GameData.gameoptions.bMusicOn);
        EncryptedPlayerPrefs.SetInt("bPlayTutorial", GameGlobals.GameData.gameoptions.bPlayTutorial);

        // The counts 4, 256 and 10 index the GameData arrays directly, so they must not exceed
        // those arrays' lengths; keys are the name plus the index, e.g. LevelState3.
        for (int i = 0; i < 4; i++)
        {
            EncryptedPlayerPrefs.SetInt("ParticleColour" + i, GameGlobals.GameData.gameoptions.ParticleColour[i]);
        }
        for (int i = 0; i < 256; i++)
        {
            EncryptedPlayerPrefs.SetInt("LevelState" + i, GameGlobals.GameData.gamestats.LevelState[i]);
        }

        for (int i = 0; i < 10; i++)
        {
            EncryptedPlayerPrefs.SetInt("WorldPlayed" + i, GameGlobals.GameData.gamestats.WorldPlayed[i]);
        }
    }

    public static void Load()
    {
        Debug.Log("Load");
        SetupEncryption();

        GameGlobals.GameData.gamestats.HiScore = EncryptedPlayerPrefs.GetInt("HiScore");
        GameGlobals.GameData.gamestats.ArcadeModeUnlocked = EncryptedPlayerPrefs.GetInt("ArcadeModeUnlocked");
        
        for (int i = 0; i < 4; i++)
        {
            GameGlobals.GameData.gameoptions.ParticleColour[i] = EncryptedPlayerPrefs.GetInt("ParticleColour" + i);
        }

        GameGlobals.GameData.gameoptions.bSoundOn = EncryptedPlayerPrefs.GetInt("bSoundbOn");
        GameGlobals.GameData.gameoptions.bMusicOn = EncryptedPlayerPrefs.GetInt("bMusicOn");
        GameGlobals.GameData.gameoptions.bPlayTutorial = EncryptedPlayerPrefs.GetInt("bPlayTutorial");

        for (int i = 0; i < 256; i++)
        {
            GameGlobals.GameData.gamestats.LevelState[i] = EncryptedPlayerPrefs.GetInt("LevelState" + i);
        }

        for (int i = 0; i < 10; i++)
        {
            GameGlobals.GameData.gamestats.WorldPlayed[i] = EncryptedPlayerPrefs.GetInt("WorldPlayed" + i);
        }
    }

    public static void Delete()
    {
        Debug.Log("Delete");

        // DeleteAll clears every PlayerPrefs entry of the app, not only the ones written here.
        PlayerPrefs.DeleteAll();

        SetupDefault();

        Save();
    }

    public static bool Exists()
    {
        // Only HiScore is tested, because every Save writes it.
        if (PlayerPrefs.HasKey("HiScore"))
            return true;

        return false;
    }

    public static void SetupDefault()
    {
        Debug.Log("SetupDefault");
        GameGlobals.GameData.gamestats.HiScore = 0;
        GameGlobals.GameData.gamestats.ArcadeModeUnlocked = 0;

        // Options are stored as the integers 1 or 0.
        GameGlobals.GameData.gameoptions.bSoundOn = 1;
        GameGlobals.GameData.gameoptions.bMusicOn = 1;
        GameGlobals.GameData.gameoptions.bPlayTutorial = 1;

        // Each particle slot starts with its own index as its colour, so slots 0 to 3 get 0 to 3.
        for (int i = 0; i < 4; i++)
            GameGlobals.GameData.gameoptions.ParticleColour[i] = i;

        // Every level starts at -1 except level 0, which is then set to 0; all ten WorldPlayed
        // entries also start at -1.
        for (int i = 0; i < 256; i++)
            GameGlobals.GameData.gamestats.LevelState[i] = -1;
        GameGlobals.GameData.gamestats.LevelState[0] = 0;

        for (int i = 0; i < 10; i++)
            GameGlobals.GameData.gamestats.WorldPlayed[i] = -1;
    }

}
