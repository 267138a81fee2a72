using UnityEngine;

public class WorldSelectScript : MonoBehaviour
{
	public LevelBox _LevelBox;
	private int SelectedWorld = -1;

	/// <summary>
	/// A world opens when the neutrinos won in all worlds reach its UnlockedAt.
	/// </summary>
	void Start()
	{
		LevelData levels = GameGlobals.GetGlobalObjects()._LevelData;
		int neutrinos = 0;
		for (int i = 0; i < levels.Worlds.Length; i++)
			neutrinos += GameGlobals.GameData.GetNumNeutrinosInWorld(i);

		foreach (WorldButton b in FindObjectsOfType(typeof(WorldButton)))
			b.SetAvailable(neutrinos >= levels.Worlds[b.WorldIndex].UnlockedAt);
	}

	public void WorldButtonPushed(int index)
	{
		SelectedWorld = index;
	}

	/// <summary>
	/// Draws a box for each open level of the selected world, and loads the level clicked.
	/// </summary>
	void OnGUI()
	{
		if (SelectedWorld < 0) { return; }

		for (int i = 0; i < 10; i++)
		{
			int level = SelectedWorld * 10 + i;
			if (GameGlobals.GameData.gamestats.LevelState[level] >= 0 &&
				_LevelBox.Draw(new Vector2(i * _LevelBox.BoxPos.width, 0.0f), i))
			{
				Application.LoadLevel(_LevelBox.LevelNames + level);
			}
		}
	}
}
