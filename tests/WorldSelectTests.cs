/*
 * Builds a world-select screen from two worlds, two world buttons and a level box, then checks
 * what the buttons show and what the screen draws and loads on input. The constructor runs one
 * frame before any test, so the components have set their labels and sprites by the time the tests
 * read them.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// World 0 is open with levels 0 and 1 and 3 neutrinos won; world 1 opens at 5.
/// </summary>
public class WorldSelectTests : SceneTest
{
	private WorldButton[] buttons;
	private WorldSelectScript select;

	public WorldSelectTests()
	{
		GlobalObjects globals = new GameObject("GlobalObjects").AddComponent<GlobalObjects>();
		// Only UnlockedAt is set for each world, and the second world's 5 is what the locked
		// button's label shows.
		globals._LevelData = new LevelData { Worlds = new[] { new WorldData { UnlockedAt = 0 }, new WorldData { UnlockedAt = 5 } } };
		select = new GameObject("WorldSelect").AddComponent<WorldSelectScript>();
		select._LevelBox = select.gameObject.AddComponent<LevelBox>();
		select._LevelBox.BoxPos = new Rect(0, 0, 50, 50);
		select._LevelBox.LevelNames = "Level";
		buttons = new[] { Button(0), Button(1) };
		GameGlobals.GameData.gamestats.LevelState[1] = 3;
		Engine.Frame(Scenes.FrameTime);
	}

	static WorldButton Button(int world)
	{
		// Each sprite sits on its own object, so its active flag can be checked separately from
		// the button's.
		WorldButton button = new GameObject("World" + world).AddComponent<WorldButton>();
		button.WorldIndex = world;
		button._label = button.gameObject.AddComponent<UILabel>();
		button._button = button.gameObject.AddComponent<UIButton>();
		button.EnabledSprite = new GameObject("Enabled").AddComponent<UISprite>();
		button.DisabledSprite = new GameObject("Disabled").AddComponent<UISprite>();
		return button;
	}

	[Fact]
	public void WorldButtonsShowLockedAndOpenWorldsAndAPushSelectsTheWorld()
	{
		Assert.Equal("Neutrinos 3/30", buttons[0]._label.text);
		Assert.True(buttons[0]._button.enabled && buttons[0].EnabledSprite.gameObject.activeSelf);
		Assert.False(buttons[0].DisabledSprite.gameObject.activeSelf);
		Assert.Equal("Unlocked at 5", buttons[1]._label.text);
		Assert.False(buttons[1]._button.enabled || buttons[1].EnabledSprite.gameObject.activeSelf);
		Assert.True(buttons[1].DisabledSprite.gameObject.activeSelf);

		// Before any world is pushed, OnGUI must draw nothing.
		select.SendMessage("OnGUI");
		Assert.Empty(GUI.drawn);
		buttons[0].WorldButtonPushed();
		select.SendMessage("OnGUI");
		Assert.NotEmpty(GUI.drawn);
	}

	[Fact]
	public void LevelBoxesShowTheOpenLevelsAndAClickLoadsOne()
	{
		select.WorldButtonPushed(0);
		// An x of 60 lies past the 50-wide first box, and the held input makes this OnGUI pass
		// count as the click that loads Level1.
		Input.mousePosition = new Vector3(60, 10);
		Input.held = true;
		select.SendMessage("OnGUI");
		Assert.Equal(new[] { "1", "2" }, GUI.drawn);
		Assert.Equal("Level1", Application.loadedLevelName);
	}
}
