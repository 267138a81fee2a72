[System.Serializable]
public class LevelData
{
	public WorldData[] Worlds;
}

[System.Serializable]
public class WorldData
{
	// The neutrinos won in all worlds that open this one.
	public int UnlockedAt;
}
