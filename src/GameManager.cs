using UnityEngine;

public class GameManager : MonoBehaviour
{
	public BondManager _BondManager;
	public string MenuScene;

	public void InstigateGameOver()
	{
		GameGlobals.bComingFromGame = true;
		Application.LoadLevel(MenuScene);
	}
}
