/*
 * Exercises the save file, the splash and first-play scenes, neutrino counting and the sound
 * option against the shared state that SceneTest resets. Each test drives static globals directly
 * and reads the results back through them, so later steps in a test depend on earlier ones.
 */
using UnityEngine;
using Xunit;

public class SaveAndSceneTests : SceneTest
{
	[Fact]
	public void SplashWritesTheDefaultsFadesThenLoadsAndTheNextRunLoadsTheSave()
	{
		GameGlobals.bComingFromGame = true;
		Scenes.Splash("Menu");
		// RunUntilLoad returns how long the scene ran before loading, so a fade that ends outside
		// this window fails.
		Assert.InRange(Scenes.RunUntilLoad(), 8.5f, 9.5f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(GameGlobals.bComingFromGame);
		Assert.True(SaveGameDataIO.Exists());
		Assert.Equal(1, GameGlobals.GameData.gameoptions.bSoundOn);

		GameGlobals.GameData.gamestats.HiScore = 42;
		SaveGameDataIO.Save();
		// Clearing the scene and reinitialising the globals drops the in-memory 42, so the second
		// splash can only get it from the saved file.
		Scenes.Clear();
		GameGlobals.Init();
		Scenes.Splash("Menu");
		Scenes.RunUntilLoad();
		Assert.Equal(42, GameGlobals.GameData.gamestats.HiScore);
	}

	[Fact]
	public void FirstPlaySceneFadesItsLabelThenLoads()
	{
		FirstPlayScene scene = new GameObject("FirstPlay").AddComponent<FirstPlayScene>();
		scene.TextureImage = scene.gameObject.AddComponent<UILabel>();
		scene.SceneToLoad = "Menu";
		Assert.InRange(Scenes.RunUntilLoad(), 8.5f, 9.5f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SaveThenLoadBringsBackEveryFieldAndDeleteGivesTheDefaults()
	{
		GameData saved = GameGlobals.GameData;
		saved.gamestats.HiScore = 7;
		saved.gamestats.ArcadeModeUnlocked = 1;
		saved.gameoptions.bSoundOn = saved.gameoptions.bMusicOn = saved.gameoptions.bPlayTutorial = 0;
		// The i % 10 and i % 4 writes repeat the same values across iterations, so only the first
		// ten WorldPlayed and four ParticleColour slots end up set.
		for (int i = 0; i < 256; i++)
		{
			saved.gamestats.LevelState[i] = i % 5;
			saved.gamestats.WorldPlayed[i % 10] = i % 10 + 1;
			saved.gameoptions.ParticleColour[i % 4] = 3 - i % 4;
		}
		SaveGameDataIO.Save();
		GameGlobals.Init();
		SaveGameDataIO.Load();
		// Strict equivalence fails on any field the round trip drops or adds.
		Assert.Equivalent(saved, GameGlobals.GameData, true);

		SaveGameDataIO.Delete();
		GameGlobals.Init();
		SaveGameDataIO.SetupDefault();
		GameData defaults = GameGlobals.GameData;
		GameGlobals.Init();
		SaveGameDataIO.Load();
		// With the file deleted, Load must leave exactly what SetupDefault gives.
		Assert.Equivalent(defaults, GameGlobals.GameData, true);
	}

	[Fact]
	public void NeutrinosCountOnlyTheWorldsOwnWonLevels()
	{
		int[] state = GameGlobals.GameData.gamestats.LevelState;
		state[9] = 3;
		state[10] = 4;
		state[19] = 2;
		state[20] = 5;
		// The expected 3 is index 9's value and 6 is index 10 plus index 19, so index 20's 5
		// counts for neither world.
		Assert.Equal(3, GameGlobals.GameData.GetNumNeutrinosInWorld(0));
		Assert.Equal(6, GameGlobals.GameData.GetNumNeutrinosInWorld(1));
	}

	[Fact]
	public void SoundPlaysOnlyWhileTheOptionIsOn()
	{
		RENSANEXAudio.PlaySound("SFX/Change");
		GameGlobals.GameData.gameoptions.bSoundOn = 0;
		RENSANEXAudio.PlaySound("SFX/BondStarted");
		Assert.Equal(new[] { "SFX/Change" }, AudioSource.played);
	}
}
