// Builds the GAMEPLAY scene: the bike and rider, three level prefabs, touch controls, the HUD and the fail, complete and pause pages.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Gameplay()
	{
		// Touch controls, cloned by RBike; the boxes sit in front of the camera (screen ≈ (1072,144), (208,144), (208,504), (1072,504)).
		GameObject ui = Host.Asset(Make("UICamera(Controls)", null, 1000, 0, -10));
		ui.AddComponent<Camera>();
		// Each box is 4x4 at z 10 in front of that camera: the lower right is forward, the lower
		// left backward, and the upper corners lean.
		GameplayBox("ForwardInput", ui, 6, -3, 10, 4);
		GameplayBox("BackwardInput", ui, -6, -3, 10, 4);
		GameplayBox("LeftLean", ui, -6, 2, 10, 4);
		GameplayBox("RightLean", ui, 6, 2, 10, 4);
		Host.AddResource("UICamera(Controls)", ui);

		// Levels: ground top at y 0, finish at x 120. Level 1 has a gap for a stunt jump and a star, level 2 a wheelie
		// stretch, level 3 a beam at head height and props high above the path that a trigger at x 10 starts.
		GameObject[] levels = new GameObject[3];
		for (int i = 0; i < 3; i++)
			GameplayTrigger<LevelFinishTrigger>("Finish", levels[i] = Host.Asset(Make("Level" + (i + 1))), 120);
		// Level 1's ground runs from -5 to 40 and then from 75 to 130, leaving a 35-unit gap.
		GameplayGround(levels[0], -5, 40);
		GameplayGround(levels[0], 75, 130);
		GameObject star = Make("Star", levels[0], 20, 2.55f);
		star.AddComponent<CircleCollider2D>().isTrigger = true;
		star.AddComponent<GainCoinScript>();
		star.AddComponent<TextMesh>().text = "star";
		GameplayGround(levels[1], -5, 30);
		// Only the 5-unit piece from 30 to 35 carries the Wheely tag; the ground on either side is
		// untagged.
		GameplayGround(levels[1], 30, 35).tag = "Wheely";
		GameplayGround(levels[1], 35, 130);
		GameObject l3 = levels[2];
		GameplayGround(l3, -5, 130);
		// A 3D box spanning y 2.3 to 2.9, meeting the head's 3D box (bike y 0.75 plus the head's
		// 1.8); a 2D-only collider would not reach it.
		Make("Beam", l3, 40, 2.6f).AddComponent<BoxCollider>().size = new Vector3(1, 0.6f, 1);
		// When something from another hierarchy enters, Checktriggeraction broadcasts Startnow
		// once to everything under Level3.
		GameplayTrigger<Checktriggeraction>("TriggerAction", l3, 10);
		Enablegravity falling = Add<Enablegravity>("Falling", l3, 60, 25);
		// The lists start empty.
		falling.pos = new List<Vector3>();
		falling.rot = new List<Vector3>();
		falling.allrigids = new List<Rigidbody2D>();
		// Two blocks at local x 0 and 2, each with a 2D body and a box.
		for (int i = 0; i < 2; i++)
			GameplayBody2D(Make("Block" + i, falling.gameObject, 2 * i, 0));
		GameplayBody2D(Add<Movefwd>("Pusher", l3, 20, 30.4f).gameObject);
		// A 100-wide platform centred at x 50, spanning x 0..100 with its top at y 30, under the
		// pusher.
		Make("Constant (4)", l3, 50, 29.5f).AddComponent<BoxCollider2D>().size = new Vector2(100, 1);
		// Pathstring must match the path's pathName, "Path1", for the mover to use these nodes.
		Add<Moveinpath>("PathMover", l3, 0, 40).Pathstring = "Path1";
		iTweenPath path = Add<iTweenPath>("Path1", l3);
		path.pathName = "Path1";
		path.nodes.AddRange(new[] { new Vector3(0, 40, 0), new Vector3(5, 45, 0), new Vector3(10, 40, 0) });
		// Four moving props in a row at y 50, at x 0, 10, 20 and 30.
		Add<Simplemove>("Slider", l3, 0, 50).Valuetomove = 5;
		Rotatobjectto turner = Add<Rotatobjectto>("Turner", l3, 10, 50);
		turner.Anglevalue = 90;
		turner.Timetofinish = 1;
		Add<Ping>("Pinger", l3, 20, 50).Value = 51;
		Rotateobj spinner = Add<Rotateobj>("Spinner", l3, 30, 50);
		spinner.Isrotate = true;
		spinner.Value = 1;
		spinner.Timetofinish = 2;

		LevelsManager levelsManager = Add<LevelsManager>("LevelsManager");
		// One holder, one default material, one theme, and the three levels built above.
		levelsManager.Level_obj = new[] { Make("LevelHolder") };
		levelsManager.WorldSky = new[] { new Material() };
		levelsManager.themes = new[] { Host.Asset(Make("Theme")) };
		levelsManager.levels = levels;

		GameEffectsControler effects = Add<GameEffectsControler>("Effects");
		// Three end effects, one completion effect and a star effect labelled "sparkle".
		effects.EndParticleEffects = new[] { Host.Asset(Make("EndEffect1")), Host.Asset(Make("EndEffect2")), Host.Asset(Make("EndEffect3")) };
		effects.particleSystems = new[] { Host.Asset(Make("CompleteEffect")) };
		effects.stareffparent = Host.Asset(Make("StarEffect"));
		effects.stareffparent.AddComponent<TextMesh>().text = "sparkle";
		effects.eff1 = Host.Asset(Make("StarParticles")).AddComponent<ParticleEmitter>();

		SoundManager sound = Add<SoundManager>("SoundManager");
		// Three effect sources plus separate music and bike sources, each on its own child object.
		sound.source1 = Add<AudioSource>("Sound1", sound.gameObject);
		sound.source2 = Add<AudioSource>("Sound2", sound.gameObject);
		sound.source3 = Add<AudioSource>("Sound3", sound.gameObject);
		sound.music = Add<AudioSource>("Music", sound.gameObject);
		// Only the first of the returned clips is used as music.
		sound.music.clip = Clips("theme")[0];
		sound.bike = Add<AudioSource>("BikeSound", sound.gameObject);
		sound.clips1 = Clips("complete", "fail");
		sound.clips2 = Clips("click", "crash", "boost", "flip", "land", "star");
		sound.clips3 = Clips("cheer");
		sound.bikeClips = Clips("idle", "engine");

		InfoText info = Add<InfoText>("InfoText");
		info.text = Text("InfoMessage", info.gameObject, "Star collected").gameObject;
		// Hidden at start; InfoText.ShowText shows it and hides it again after one second.
		info.text.SetActive(false);
		// The MainCamera tag is set on the camera's object, the tag Unity's Camera.main looks for.
		Add<Camera>("MainCamera", null, 0, 0, -10).gameObject.AddComponent<SmoothFollowCs>().tag = "MainCamera";

		// The bike: 2D body and wheels for riding, the animated rider with its head, the ragdoll and the 3D body for a crash.
		GameObject bike = Make("Bike", null, 0, 0.75f);
		// The bike starts at y 0.75 with mass 100.
		bike.AddComponent<Rigidbody2D>().mass = 100;
		RBike rbike = bike.AddComponent<RBike>();
		// Wheels at local x 1 and -1, each with a 2D body and a circle collider.
		rbike.frontwheel = GameplayWheel("FrontWheel", bike, 1);
		rbike.backwheel = GameplayWheel("BackWheel", bike, -1);
		rbike.FSuspension = Make("FSuspension", bike);
		rbike.BWheelRod = Make("BWheelRod", bike);
		rbike.COM = Make("COM", bike).transform;
		BoxCollider2D bikeTrigger = Add<BoxCollider2D>("BikeTrigger", bike);
		bikeTrigger.isTrigger = true;
		bikeTrigger.offset = new Vector2(0, 0.5f);
		// The 2x1 trigger offset by 0.5 covers local y 0 to 1 above the bike's origin.
		bikeTrigger.size = new Vector2(2, 1);
		rbike.AnChar = Make("AnChar", bike);
		rbike.AnChar.AddComponent<CharController>();
		rbike.AnChar.AddComponent<Animation>();
		rbike.Hipp = GameplayPart("Hipp", rbike.AnChar, false);
		// The head sits 1.8 above the rider, with a 2D trigger circle of radius 0.3 and a 0.6 3D
		// box, so it can meet both 2D and 3D colliders.
		GameObject head = GameplayPart("HeadCollision", rbike.AnChar, false, 1.8f);
		head.AddComponent<CircleCollider2D>().isTrigger = true;
		head.GetComponent<CircleCollider2D>().radius = 0.3f;
		head.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 1);
		PlayerTrigger headTrigger = head.AddComponent<PlayerTrigger>();
		headTrigger.probikeRef = rbike;
		headTrigger.BikeRef = bike;
		// The ragdoll parts under PhChar are kinematic bodies; only the four limbs get hinges.
		rbike.PhChar = Make("PhChar", bike);
		GameplayPart("Hips001", rbike.PhChar, false);
		rbike.rightLeg = GameplayPart("RightLeg", rbike.PhChar, true);
		rbike.leftleg = GameplayPart("LeftLeg", rbike.PhChar, true);
		rbike.righthand = GameplayPart("RightHand", rbike.PhChar, true);
		rbike.lefthand = GameplayPart("LeftHand", rbike.PhChar, true);
		rbike.bike3d_col = GameplayPart("bike3d_col", bike, false, 0.5f);
		rbike.StuntChar = Make("StuntChar", bike);
		rbike.StuntChar.AddComponent<Animation>();
		rbike.StuntChar.AddComponent<StuntController>().stunts = new[] { "Backflip" };

		// HUD and pages.
		BikeUpgrade upgrade = Add<BikeUpgrade>("BikeUpgrade");
		// StartPosition takes the bike's spawn point, (0, 0.75, 0), read before anything moves it.
		upgrade.StartPosition = bike.transform.position;
		// The icon's click calls RBike.obj.ShowStunt; BikeUpgrade.ShowStunt and HideStuntIcon only
		// toggle this object.
		upgrade.stuntIcon = GameplayLabel(Button("StuntIcon", upgrade.gameObject, () => RBike.obj.ShowStunt()), "Stunt!");
		upgrade.stuntIcon.SetActive(false);
		GameController game = Add<GameController>("GameController");
		// The stunt target text hangs on a bare GameObject made here rather than through Make.
		game.StuntTargetText = Text("StuntTargetText", new GameObject("StuntTarget"));
		game.stunthelppage = Make("StuntHelp");
		game.StuntHelpImg = Add<Image>("StuntHelpImg", game.stunthelppage);
		game.WheelyHelpImg = Add<Image>("WheelyHelpImg", game.stunthelppage);
		game.StuntDescription = Text("StuntDescription", game.stunthelppage, "Tap the stunt icon while in the air");
		Button("StuntHelpOk", game.stunthelppage, () => game.HideStuntPage());
		game.stunthelppage.SetActive(false);
		Button("StuntButton", null, () => GameController.Instance.ShowStuntHelp(true));
		// The reset button reports a level failure and starts hidden; PlayerTrigger holds it.
		headTrigger.resetButton = GameplayLabel(Button("ResetButton", null, () => GameController.NotifyLevelFail()), "Reset");
		headTrigger.resetButton.SetActive(false);

		// The pause page is stored on GameController and starts inactive; PauseButton is the only
		// way shown to open it.
		Pause_BikeMaster pause = game.pauseScriptRef = Add<Pause_BikeMaster>("PausePage");
		GameObject pausePanel = Make("PausePanel", pause.gameObject);
		pause.objectsType1 = new[] { pausePanel };
		pause.objectsType2 = new GameObject[0];
		Button("PauseClose", pausePanel, () => pause.Close());
		Button("PauseReplay", pausePanel, () => pause.Replay());
		Button("PauseHome", pausePanel, () => pause.goHome());
		pause.gameObject.SetActive(false);
		GameObject pauseButton = Button("PauseButton", null, () => pause.Open()).gameObject;

		ResumePage resume = game._resumepage = Add<ResumePage>("ResumePage");
		// Skip closes the resume page first, then shows the fail page.
		Button("ResumeSkip", resume.gameObject, () => { resume.Close(); GameController.Instance.ShowLevelFialPage(); });
		resume.gameObject.SetActive(false);

		// Fail screen: after 1 s its tweens put Home at screen ≈ (424,450) and Levelreplay at ≈ (640,359).
		LevelFail_BikeMaster fail = game.levelFailRef = Add<LevelFail_BikeMaster>("Levelfail");
		Levelfail failScreen = fail.gameObject.AddComponent<Levelfail>();
		// Levelfail points to this same object, so LevelFail_BikeMaster.Open activates the fail
		// screen.
		fail.Levelfail = fail.gameObject;
		failScreen.levelFail_BMRef = fail;
		failScreen.Titleobj = Text("FailTitle", fail.gameObject, "Level failed").gameObject;
		// The three 2x2 boxes sit at x -503, -500 and -497 near the fail camera at x -500.
		failScreen.Home = GameplayBox("Home", fail.gameObject, -503, 0, 0, 2);
		failScreen.Replay = GameplayBox("Levelreplay", fail.gameObject, -500, 0, 0, 2);
		failScreen.Moregames = GameplayBox("Moregames", fail.gameObject, -497, 0, 0, 2);
		failScreen.Bg = Make("FailBg", fail.gameObject);
		failScreen.targetCamera = Add<Camera>("FailCamera", fail.gameObject, -500, 0, -10);
		// The fail screen keeps a reference to the pause button made above.
		failScreen.pauseBtn = pauseButton;
		fail.gameObject.SetActive(false);

		LevelCompletePage complete = game.lvlCompleteScriptRef = Add<LevelCompletePage>("LevelCompletePage");
		// summaryTxts order: level score, level coins, total score.
		game.summaryTxts = new[] { Text("LevelScore", complete.gameObject), Text("LevelCoins", complete.gameObject), Text("TotalScoreText", complete.gameObject) };
		Button("CompleteHome", complete.gameObject, () => GameController.Instance.GoHome());
		complete.gameObject.SetActive(false);
		game._loadingpage = Add<LoadingPage>("LoadingPage");
		game._loadingpage.gameObject.SetActive(false);
	}

	/// <summary>
	/// Makes a 3D box size x size across and 1 deep, at the given position under the parent.
	/// </summary>
	static GameObject GameplayBox(string name, GameObject parent, float x, float y, float z, float size)
	{
		GameObject box = Make(name, parent, x, y, z);
		box.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
		return box;
	}

	/// <summary>
	/// Ground is a 1-high 2D box with its top at y 0, centred between the ends: from -5 to 40 gives
	/// centre 17.5 and width 45.
	/// </summary>
	static GameObject GameplayGround(GameObject level, float from, float to)
	{
		GameObject ground = Make("Ground", level, (from + to) / 2, -0.5f);
		ground.AddComponent<BoxCollider2D>().size = new Vector2(to - from, 1);
		return ground;
	}

	/// <summary>
	/// Adds a 1-wide, 10-high 2D trigger at x under the level and puts the behaviour T on it.
	/// </summary>
	static void GameplayTrigger<T>(string name, GameObject level, float x) where T : Component
	{
		BoxCollider2D trigger = Add<BoxCollider2D>(name, level, x);
		trigger.isTrigger = true;
		trigger.size = new Vector2(1, 10);
		trigger.gameObject.AddComponent<T>();
	}

	static void GameplayBody2D(GameObject go)
	{
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<BoxCollider2D>();
	}

	/// <summary>
	/// A wheel is its own 2D body under the bike, at local x, with a circle collider.
	/// </summary>
	static Rigidbody2D GameplayWheel(string name, GameObject bike, float x)
	{
		Rigidbody2D wheel = Add<Rigidbody2D>(name, bike, x);
		wheel.gameObject.AddComponent<CircleCollider2D>();
		return wheel;
	}

	// A kinematic 3D body (rider and crash parts), with a hinge for the ragdoll's limbs.
	static GameObject GameplayPart(string name, GameObject parent, bool hinge, float y = 0)
	{
		GameObject part = Make(name, parent, 0, y);
		part.AddComponent<Rigidbody>().isKinematic = true;
		if (hinge)
			part.AddComponent<HingeJoint>();
		return part;
	}

	/// <summary>
	/// Returns the button's object so the caller can store or hide it.
	/// </summary>
	static GameObject GameplayLabel(Button button, string text)
	{
		button.gameObject.AddComponent<Text>().text = text;
		return button.gameObject;
	}
}
