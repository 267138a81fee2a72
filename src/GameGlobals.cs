using UnityEngine;

/// <summary>
/// What every scene shares: the game data, and the way to the scene's managers.
/// </summary>
public static class GameGlobals
{
	public static GameData GameData;
	public static bool bComingFromGame = false;

	public static void Init()
	{
		GameData = new GameData();
	}

	public static GlobalObjects GetGlobalObjects()
	{
		return (GlobalObjects)Object.FindObjectOfType(typeof(GlobalObjects));
	}

	public static GameManager GetGameManager()
	{
		return (GameManager)Object.FindObjectOfType(typeof(GameManager));
	}

	public static ControlsManager GetControlsManager()
	{
		return (ControlsManager)Object.FindObjectOfType(typeof(ControlsManager));
	}

	public static BondManager GetBondManager()
	{
		return GetGameManager()._BondManager;
	}
}
