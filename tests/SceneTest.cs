using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (GameGlobals, the live objects, PlayerPrefs).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, an empty save file and the default game data.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Scenes.Clear();
		PlayerPrefs.path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		PlayerPrefs.DeleteAll();
		GameGlobals.Init();
		SaveGameDataIO.SetupDefault();
		AudioSource.played.Clear();
		Gizmos.drawn.Clear();
		GUI.drawn.Clear();
		Input.held = Input.heldLastFrame = false;
	}
}
