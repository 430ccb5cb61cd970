/*
 * Plays the GAMEPLAY scene on chosen levels by pressing buttons, holding the forward touch point
 * and advancing simulated time. It then checks bike position, pages shown, Time.timeScale, scores
 * and saved progress. Play starts in the menu scene because Game.Start restores every static, so
 * the level number and multiplayer flag must be written after it and before GAMEPLAY loads. Many
 * checks depend on fixed durations after which the bike is airborne, crashed or past the finish.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
	/// <summary>
	/// Screen point held to drive the bike forward.
	/// </summary>
	static readonly Vector2 Forward = new Vector2(1072, 144);

	static void Play(int level, bool multiPlayer = false)
	{
		Game.Start("MENU_BIKEMASTER");
		LevelSelection_BikeMaster.SelectedLevel = level;
		Menu_BikeMaster.IsMultiPlayer = multiPlayer;
		Host.Load("GAMEPLAY");
		Host.Frame();
	}

	static void JumpWithStunt()
	{
		// Ride for 1.5 s and coast 1.8 s, then open the stunt help, dismiss it and perform one
		// stunt, the same steps the stunt-help test checks one by one.
		Scenes.Hold(1.5f, Forward);
		Host.Run(1.8f);
		Host.Press("StuntButton");
		Host.Press("StuntHelpOk");
		Host.Press("StuntIcon");
	}

	static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	[Fact]
	public void LevelStart_SpawnsSelectedLevel_ShowsStuntTarget()
	{
		Play(2);
		Assert.True(Game.Shown("Level2(Clone)"));
		Assert.False(Game.Shown("Level1(Clone)"));
		Assert.Equal("0/1", Game.Text("StuntTargetText"));
	}

	[Fact]
	public void ForwardTouch_DrivesBike_SpeedCapped_RiderPoses_CameraFollows()
	{
		Play(1);
		Host.Run(0.5f);
		// With no touch the bike stays at x 0. Holding Forward for 2 s brings its speed to between
		// 16.9 and 17.4 while the camera tracks its x, and letting go switches the rider from
		// RidePose to LeanNormal within 0.1 s.
		Assert.Equal(0, At("Bike").x);
		Touch touch = new Touch();
		touch.position = Forward;
		Host.SetTouches(touch);
		Host.Run(2);
		Assert.Equal("RidePose", Game.Find<Animation>("AnChar").playing);
		Assert.InRange(Game.Find<Rigidbody2D>("Bike").velocity.x, 16.9f, 17.4f);
		Assert.Equal(At("Bike").x, At("MainCamera").x, 3);
		Host.SetTouches();
		Host.Run(0.1f);
		Assert.Equal("LeanNormal", Game.Find<Animation>("AnChar").playing);
	}

	[Fact]
	public void Crash_OpensResumePage_LosesScore_FailScreenReplayAndHome()
	{
		Play(2);
		Scenes.Hold(1.5f, Forward);
		Host.Run(2.5f);
		// After 2.5 s the bike is above y 5 and the resume page is not yet open. The crash half a
		// second later opens it and cuts level 2's score, kept at index 1, to 1400.
		Assert.True(At("Bike").y > 5);
		Assert.False(Game.Shown("ResumePage"));
		Host.Run(0.5f);
		Assert.True(Game.Shown("ResumePage"));
		Assert.Equal(1400, GameController.levelscores[1]);
		Host.Press("ResumeSkip");
		Assert.False(Game.Shown("ResumePage"));
		Assert.True(Game.Shown("Levelfail"));
		Host.Run(0.5f);
		// The fail screen ignores a tap half a second after it opens and accepts one after a full
		// second, restarting the bike at (0, 0.75, 0).
		Scenes.Point(new Vector2(640, 359), true);
		Assert.True(Game.Shown("Levelfail"));
		Host.Run(0.5f);
		Scenes.Point(new Vector2(640, 359), true);
		Assert.False(Game.Shown("Levelfail"));
		Assert.Equal(new Vector3(0, 0.75f, 0), At("Bike"));
		Scenes.Hold(1.5f, Forward);
		Host.Run(3);
		// A second crash takes another 100, from 1400 to 1300.
		Assert.Equal(1300, GameController.levelscores[1]);
		Host.Press("ResumeSkip");
		Host.Run(1);
		Scenes.Point(new Vector2(424, 450), true);
		Assert.Equal("MENU_BIKEMASTER", Application.loadedLevelName);
		Assert.True(Game.Shown("UpgradePage"));
	}

	[Fact]
	public void Finish_WithStunt_ShowsSummary_UnlocksNextLevel_AddsCoins()
	{
		Play(1);
		JumpWithStunt();
		Host.Run(5.4f);
		Assert.True(At("Bike").x > 120);
		Assert.False(Game.Shown("LevelCompletePage"));
		Host.Run(2.2f);
		Assert.True(Game.Shown("LevelCompletePage"));
		Assert.Equal("1000", Game.Text("LevelScore"));
		Assert.Equal("500", Game.Text("LevelCoins"));
		Assert.Equal("1000", Game.Text("TotalScoreText"));
		// The saved balance is the 50 a new save starts with plus the 500 coins won; only world
		// a's unlocked count moves, to 2.
		Assert.Equal(550, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal(2, PlayerPrefs.GetInt(PlayerPrefManager.levels_Wa_Unlocked));
		Assert.False(PlayerPrefs.HasKey(PlayerPrefManager.levels_Wb_Unlocked));
	}

	[Fact]
	public void Finish_WithoutStunt_OpensFailPage()
	{
		Play(1);
		Scenes.Hold(1.5f, Forward);
		Host.Run(8.5f);
		Assert.True(Game.Shown("Levelfail"));
		Assert.False(Game.Shown("LevelCompletePage"));
		// Reaching the finish without the required stunt counts as a fail, so nothing is unlocked.
		Assert.False(PlayerPrefs.HasKey(PlayerPrefManager.levels_Wa_Unlocked));
	}

	[Fact]
	public void StuntHelp_FreezesTime_StuntCounts_LandingMidStuntCrashes()
	{
		Play(1);
		Scenes.Hold(1.5f, Forward);
		Host.Run(1.8f);
		Host.Press("StuntButton");
		Assert.True(Game.Shown("StuntHelpImg"));
		// The help pauses the game at timeScale 0, so the bike's x is unchanged after half a
		// second, and its Ok button restores 1.
		Assert.Equal(0, Time.timeScale);
		float x = At("Bike").x;
		Host.Run(0.5f);
		Assert.Equal(x, At("Bike").x);
		Host.Press("StuntHelpOk");
		Assert.False(Game.Shown("StuntHelp"));
		Assert.Equal(1, Time.timeScale);
		Host.Press("StuntIcon");
		Assert.Equal("1/1", Game.Text("StuntTargetText"));
		Assert.Equal("Backflip", Game.Find<Animation>("StuntChar").playing);
		Host.Run(2.25f);
		Assert.False(Game.Shown("StuntChar"));
		// A second stunt started after the first one's 2.25 s animation ends with the resume page
		// open.
		Host.Press("StuntIcon");
		Host.Run(3.5f);
		Assert.True(Game.Shown("ResumePage"));
	}

	[Fact]
	public void Pause_FreezesTime_ThenCloseReplayAndHome()
	{
		Play(1);
		Scenes.Hold(0.5f, Forward);
		Host.Press("PauseButton");
		Assert.True(Game.Shown("PausePage"));
		Assert.Equal(0, Time.timeScale);
		float x = At("Bike").x;
		Host.Run(0.5f);
		Assert.Equal(x, At("Bike").x);
		Host.Press("PauseClose");
		Assert.False(Game.Shown("PausePage"));
		Host.Run(0.5f);
		Assert.True(At("Bike").x > x);
		// closed mid-intro and opened again, the panel still slides in to its place
		Host.Press("PauseButton");
		Host.Run(0.2f);
		Host.Press("PauseClose");
		Host.Press("PauseButton");
		Host.Run(1);
		Assert.Equal(0, At("PausePanel").x, 3);
		Host.Press("PauseClose");
		Host.Press("PauseButton");
		// Replay restores timeScale 1 and puts the bike back at x 0; Home loads the Menu scene on
		// its upgrade page.
		Host.Press("PauseReplay");
		Host.Run(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, At("Bike").x);
		Host.Press("PauseButton");
		Host.Press("PauseHome");
		Host.Run(0.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Game.Shown("UpgradePage"));
	}

	[Fact]
	public void Star_TouchedByHead_ClonesEffect_ShowsInfo_IsDestroyed()
	{
		Play(1);
		Scenes.Hold(1.5f, Forward);
		// Within 0.4 s the star is gone, its effect has been cloned, and the info message shows
		// for under a second.
		Assert.True(Game.Shown("Star"));
		Assert.False(Game.Shown("InfoMessage"));
		Host.Run(0.4f);
		Assert.False(Game.Shown("Star"));
		Assert.True(Game.Shown("StarEffect(Clone)"));
		Assert.True(Game.Shown("InfoMessage"));
		Host.Run(1);
		Assert.False(Game.Shown("InfoMessage"));
	}

	[Fact]
	public void Trigger_StartsLevelProps_PingAndRotateobjRunAlone()
	{
		Play(3);
		Host.Run(0.5f);
		// Pinger and Spinner move before the bike sets anything off, while the other props wait
		// for the trigger. After it, the block turns dynamic, Pusher and PathMover move, Slider
		// reaches x 5 and Turner reaches 90 degrees.
		Assert.True(At("Pinger").y > 50);
		Assert.True(GameObject.Find("Spinner").transform.eulerAngles.z > 0);
		Scenes.Hold(1, Forward);
		Assert.True(Game.Find<Rigidbody2D>("Block0").isKinematic);
		Assert.Equal(20, At("Pusher").x);
		Assert.Equal(new Vector3(0, 40, 0), At("PathMover"));
		Assert.Equal(0, At("Slider").x);
		Assert.Equal(0, GameObject.Find("Turner").transform.eulerAngles.z);
		Host.Run(1.5f);
		Assert.False(Game.Find<Rigidbody2D>("Block0").isKinematic);
		Assert.True(At("Pusher").x > 21);
		Assert.True(At("PathMover").y > 41);
		Assert.Equal(5, At("Slider").x, 3);
		Assert.Equal(90, GameObject.Find("Turner").transform.eulerAngles.z, 3);
		// a point mover under a raised parent lifts by its height first, then goes to its point
		Moveinpath lifter = Scenes.Add<Moveinpath>("Lifter", Scenes.Make("Raised", null, 0, 10));
		// With an empty Movepos, the mover goes to Pointmove alone. Starting under a parent at y
		// 10, it is between 10.5 and 12 after 0.1 s and rests at (5, 12, 0) after 3.2 s in all.
		lifter.Ismove = true;
		lifter.Movepos = new Vector3[0];
		lifter.Pointmove = Scenes.Make("Point", null, 5, 12);
		Host.Frame();
		lifter.Startnow();
		Host.Run(0.1f);
		Assert.InRange(At("Lifter").y, 10.5f, 12);
		Host.Run(3.1f);
		Assert.Equal(new Vector3(5, 12, 0), At("Lifter"));
	}

	[Fact]
	public void HeadHit_ShowsResetButton_StopsBikeControl()
	{
		Play(3);
		Scenes.Hold(1.5f, Forward);
		Host.Run(1.2f);
		// The head hit lands between 1.2 and 1.7 s, showing the reset button and disabling RBike;
		// pressing the button opens the resume page.
		Assert.False(Game.Shown("ResetButton"));
		Host.Run(0.5f);
		Assert.True(Game.Shown("ResetButton"));
		Assert.False(Game.Find<RBike>("Bike").enabled);
		Host.Press("ResetButton");
		Assert.True(Game.Shown("ResumePage"));
	}

	[Fact]
	public void MultiPlayer_Crash_RespawnsAboveStartAfterOneSecond()
	{
		Play(2, true);
		Scenes.Hold(1.5f, Forward);
		Host.Run(1.7f);
		Assert.True(At("Bike").x > 40);
		Host.Run(0.2f);
		// In multiplayer, a crash past x 40 puts the bike back near the start at y 2.75 with no
		// resume page.
		Assert.InRange(At("Bike").x, 0, 3);
		Assert.Equal(2.75f, At("Bike").y, 3);
		Assert.False(Game.Shown("ResumePage"));
	}

	[Fact]
	public void ScoreLoss_FlooredAtHalf_FullAgainAfterCompletion()
	{
		Play(1);
		for (int i = 0; i < 6; i++)
		{
			// IsresumePage is cleared before each call so every NotifyLevelFail counts. After six
			// fails the completed level scores 500, half the 1000 a later clean completion shows,
			// and the two add to a 1500 total.
			GameController.IsresumePage = false;
			GameController.NotifyLevelFail();
		}
		JumpWithStunt();
		Host.Run(8);
		Assert.Equal("500", Game.Text("LevelScore"));
		Host.Press("CompleteHome");
		Host.Frame();
		Host.Load("GAMEPLAY");
		Host.Frame();
		JumpWithStunt();
		Host.Run(8);
		Assert.Equal("1000", Game.Text("LevelScore"));
		Assert.Equal("1500", Game.Text("TotalScoreText"));
	}

	[Fact]
	public void UnlockNextLevel_OnlyFromNewest_PerWorld_NotPastLast_NotInDailyChallenge()
	{
		Play(1);
		// Trace: with a at 3, finishing level 3 raises it to 4, while level 2 is not the newest
		// and changes nothing. In world 2, with b at 2 and the level still 2, only b rises, to 3.
		// Level 15 at 15 stays put, and daily-challenge play leaves level 5 at 5.
		string a = PlayerPrefManager.levels_Wa_Unlocked;
		string b = PlayerPrefManager.levels_Wb_Unlocked;
		PlayerPrefs.SetInt(a, 3);
		PlayerPrefs.SetInt(b, 1);
		LevelSelection_BikeMaster.SelectedLevel = 3;
		GameController.Instance.UnlockNextLevel();
		Assert.Equal(4, PlayerPrefs.GetInt(a));
		Assert.Equal(1, PlayerPrefs.GetInt(b));
		LevelSelection_BikeMaster.SelectedLevel = 2;
		GameController.Instance.UnlockNextLevel();
		Assert.Equal(4, PlayerPrefs.GetInt(a));
		SelectWorld_BM.selectedWorld = 2;
		PlayerPrefs.SetInt(b, 2);
		GameController.Instance.UnlockNextLevel();
		Assert.Equal(3, PlayerPrefs.GetInt(b));
		Assert.Equal(4, PlayerPrefs.GetInt(a));
		SelectWorld_BM.selectedWorld = 1;
		PlayerPrefs.SetInt(a, 15);
		LevelSelection_BikeMaster.SelectedLevel = 15;
		GameController.Instance.UnlockNextLevel();
		Assert.Equal(15, PlayerPrefs.GetInt(a));
		DailyChallangePage_BM.isDailyChalLevelPlaying = true;
		PlayerPrefs.SetInt(a, 5);
		LevelSelection_BikeMaster.SelectedLevel = 5;
		GameController.Instance.UnlockNextLevel();
		Assert.Equal(5, PlayerPrefs.GetInt(a));
	}
}
