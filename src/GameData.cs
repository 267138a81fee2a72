/// <summary>
/// The player's options and progress, as SaveGameDataIO saves and loads them.
/// </summary>
public class GameData
{
	public GameOptions gameoptions = new GameOptions();
	public GameStats gamestats = new GameStats();

	/// <summary>
	/// A world holds 10 levels. A level's state is -1 locked, 0 open, and above 0 the neutrinos
	/// won there.
	/// </summary>
	public int GetNumNeutrinosInWorld(int world)
	{
		int num = 0;
		for (int i = world * 10; i < world * 10 + 10; i++)
		{
			if (gamestats.LevelState[i] > 0)
				num += gamestats.LevelState[i];
		}
		return num;
	}
}

public class GameOptions
{
	// 1 for on.
	public int bSoundOn;
	public int bMusicOn;
	public int bPlayTutorial;
	// The palette entry for Red, Green, Blue and Yellow.
	public int[] ParticleColour = new int[4];
}

public class GameStats
{
	public int HiScore;
	public int ArcadeModeUnlocked;
	public int[] LevelState = new int[256];
	public int[] WorldPlayed = new int[10];
}
