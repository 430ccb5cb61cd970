/*
 * Drives the level editor scene through its tutorial, level-complete screen, sound, photos, pinch
 * zoom and ground outline, with every test beginning at Game.Start so that statics and saved
 * values start fresh. Finish fakes a finished run: it writes the distance, remaining seconds and
 * score statics, then enables the completion script. Clicks at fixed screen points then stand in
 * for that screen's buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EditorTests
{
	/// <summary>
	/// The values are written before the completion script is enabled and a frame runs, so they are
	/// in place when it builds its results.
	/// </summary>
	static void Finish(int distance, int seconds, int score)
	{
		Menu.lvldistance = distance;
		Leveltarget.roundedRestSeconds = seconds;
		Motorcycle_Controller.score = score;
		Game.Find<Levelcomplete>("Levelcompleteobj").enabled = true;
		Host.Frame();
	}

	static void Click(float x, float y)
	{
		Scenes.Point(new Vector2(x, y), true);
	}

	static string Text(string name)
	{
		return Game.Find<GUIText>(name).text;
	}

	static Image Hint()
	{
		return Game.Find<Image>("HelpImage");
	}

	[Fact]
	public void Tutorial_DisablesButtons_StepsThroughHints_OkOpensEditorMenu()
	{
		Game.Start("LevelEditor");
		Host.Run(1);
		// At the first start, the tutorial refuses presses on Snap and OtherObj, while
		// InventoryObj still answers.
		Assert.False(Host.Press("Snap"));
		Assert.False(Host.Press("OtherObj"));
		Assert.True(Host.Press("InventoryObj"));
		Assert.Equal("Hint1", Hint().sprite.name);
		// Writing Helpcount skips ahead. From 2, HelpNext hides the holder and half a second later
		// the second hint appears at its own position; from 8, it lands on Hint7.
		Tutorialhelp.Helpcount = 2;
		Host.Press("HelpNext");
		Host.Frame();
		Assert.False(Game.Shown("HelpHolder"));
		Host.Run(0.5f);
		Assert.Equal("Hint2", Hint().sprite.name);
		Assert.Equal(new Vector3(-401, 119, 0), Hint().transform.localPosition);
		Tutorialhelp.Helpcount = 8;
		Host.Press("HelpNext");
		Host.Run(0.5f);
		Assert.Equal("Hint7", Hint().sprite.name);
		Assert.True(Host.Press("HelpOk"));
		Host.Frame();
		Host.Frame();
		Assert.True(Game.Shown("EditorMenu"));
		Assert.False(Game.Shown("MainMenu"));
	}

	[Fact]
	public void EditorComplete_Publish_Share_Terms_UntickBlocksPublish()
	{
		Game.Start("LevelEditor");
		Finish(1, 35, 50);
		// the pointer resting over a button is no click
		Scenes.Point(new Vector2(400, 200), false);
		Assert.Equal("", Text("lvlcode"));
		// Each click at (200, 200) flips the Selectbutton texture. While it shows Deselect, the
		// publish click at (400, 200) leaves lvlcode empty; only once it is back on Select does
		// publishing store a code in LevelServer.Levels.
		Click(200, 200);
		Assert.Equal("Deselect", Game.Find<GUITexture>("Selectbutton").texture.name);
		Click(400, 200);
		Assert.Equal("", Text("lvlcode"));
		Click(200, 200);
		Assert.Equal("Select", Game.Find<GUITexture>("Selectbutton").texture.name);
		Click(400, 200);
		string code = Text("lvlcode");
		Assert.Contains("FinishFlag 20 0", LevelServer.Levels[code]);
		Click(600, 500);
		Assert.Contains("OpenURL http://www.games-portal.example/share?code=" + code, Game.Log.ToString());
		Click(600, 200);
		Assert.Contains("OpenURL http://www.games-portal.example/terms.html", Game.Log.ToString());
	}

	[Fact]
	public void EditorComplete_NextEdits_ReplayTestsAgain_HomeCreateNew_ToMenu()
	{
		// Clicks at x 200 and 1000 stay in the editor, one opening EditText and the other entering
		// test mode, and both remove the Levelcomplete component; x 400 and 800 load the Menu
		// scene.
		foreach (float x in new[] { 200f, 1000f })
		{
			Game.Start("LevelEditor");
			Finish(1, 35, 50);
			Click(x, 500);
			Assert.Equal(x == 200, Game.Shown("EditText"));
			Assert.Equal(x == 1000, MainView.nowinTestMode);
			Assert.Null(GameObject.Find("Levelcompleteobj").GetComponent<Levelcomplete>());
		}
		foreach (float x in new[] { 400f, 800f })
		{
			Game.Start("LevelEditor");
			Finish(1, 35, 50);
			Click(x, 500);
			Assert.Equal("Menu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void EditorComplete_TimeBonus_UnderAndOverEachDistanceLimit()
	{
		// Each row is distance, seconds and expected bonus. The limits are 40, 110 and 234 s for
		// distances 1 to 3, giving 3000 below the limit and 1000 at or above it, so 109 s on
		// distance 2 gives 3000 and 110 s gives 1000.
		int[,] cases = { { 1, 39, 3000 }, { 1, 40, 1000 }, { 1, 60, 1000 }, { 2, 55, 3000 }, { 2, 109, 3000 }, { 2, 110, 1000 }, { 2, 120, 1000 }, { 3, 233, 3000 }, { 3, 234, 1000 }, { 3, 240, 1000 } };
		for (int c = 0; c < cases.GetLength(0); c++)
		{
			Game.Start("LevelEditor");
			Finish(cases[c, 0], cases[c, 1], 0);
			Assert.Equal(cases[c, 2].ToString(), Text("Timebonus"));
		}
	}

	[Fact]
	public void EditorComplete_TotalAndHalfAsCash_AddUpOverTwoLevels()
	{
		Game.Start("LevelEditor");
		Finish(1, 35, 50);
		// Cash is half the level total and adds up across levels: 4500 gives 2250, then a 2070
		// total adds 1035 for 3285, which is also the saved Earnedcash.
		Assert.Equal("4500", Text("Totallevelscore"));
		Assert.Equal("2250", Text("Cash"));
		Click(400, 500);
		Host.Load("LevelEditor");
		Host.Frame();
		Finish(2, 200, 7);
		Assert.Equal("2070", Text("Totallevelscore"));
		Assert.Equal("3285", Text("Cash"));
		Assert.Equal(3285, PlayerPrefs.GetInt(gameEnum.Earnedcash));
	}

	[Fact]
	public void EditorSound_OneShotStopsAfterHalfSecond_LoopKeepsPlaying()
	{
		Game.Start("LevelEditor");
		GameObject sound = GameObject.Find("EditorSound");
		AudioSource source = sound.GetComponent<AudioSource>();
		sound.SendMessage("Checksound", 1);
		Host.Frame();
		Assert.Equal("place", source.clip.name);
		Assert.True(source.isPlaying);
		Host.Run(0.5f);
		Assert.False(source.isPlaying);
		sound.SendMessage("Checksoundloop", 2);
		Host.Run(1);
		Assert.Equal("motor", source.clip.name);
		Assert.True(source.loop);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void Photos_TwoSnaps_ShowFirstShot_ThenCleared()
	{
		Game.Start("LevelEditor");
		// Tutorial mode is switched off and the scene reloaded, since the tutorial test shows Snap
		// refused while it is on.
		Tutorialhelp.HelpMode = false;
		Host.Load("LevelEditor");
		Host.Run(1.5f);
		Host.Press("Snap");
		Host.Frame();
		Host.Press("Snap");
		Host.Frame();
		Host.Press("ShowPhotos");
		Host.Frame();
		// a shot is Screen.width / 1.75 wide
		Assert.Equal(732, Game.Find<Image>("Photo1").overrideSprite.texture.width);
		Assert.All(capture.Photosarray, Assert.Null);
	}

	[Fact]
	public void PinchApart_ShrinksCameraSize()
	{
		Game.Start("LevelEditor");
		Scenes.Hold(0.5f, new Vector2(400, 360), new Vector2(600, 360), new Vector2(5, 0));
		Assert.Equal(3.5f, Game.Find<Camera>("Camera").orthographicSize, 3);
	}

	[Fact]
	public void EditorComplete_OnWideScreen_InsetsScaleToWidth()
	{
		Game.Start("LevelEditor");
		Screen.width = 1920;
		Finish(1, 35, 50);
		Rect inset = Game.Find<GUITexture>("Next").pixelInset;
		// The inset width is one tenth of the 1920 screen width.
		Assert.Equal(192, inset.width, 3);
		Assert.Equal(96, inset.height, 3);
	}

	[Fact]
	public void GroundOutline_JoinsHitsOverBothGrounds()
	{
		Game.Start("LevelEditor");
		Host.Frame();
		// One frame draws 33 segments from the origin to (20, 2, 0), including one rising from (8,
		// 0) to (12, 2).
		Assert.Equal(33, Host.Lines.Count);
		Assert.Equal(Vector3.zero, Host.Lines[0].from);
		Assert.Contains((new Vector3(8, 0, 0), new Vector3(12, 2, 0)), Host.Lines);
		Assert.Equal(new Vector3(20, 2, 0), Host.Lines[32].to);
	}
}
