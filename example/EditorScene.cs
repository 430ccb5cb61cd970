// Builds the LevelEditor scene: tutorial, editor level-complete screen, editor sounds, photos, pinch zoom, ground outline.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The camera is orthographic with half-height 5, so it shows 10 world units vertically;
	/// PinchZoom and MainView sit on the same object, and the lookup in
	/// LevelEditorController.NotifyLevelFail finds this object by its name "Camera".
	/// </summary>
	static void Editor()
	{
		Camera camera = Add<Camera>("Camera", null, 0, 0, -10);
		camera.orthographic = true;
		camera.orthographicSize = 5;
		PinchZoom zoom = camera.gameObject.AddComponent<PinchZoom>();
		zoom._camera = camera;
		zoom.orthoZoomSpeed = 0.01f;
		MainView view = camera.gameObject.AddComponent<MainView>();
		view.editPanel = Make("EditPanel");
		Text("EditText", view.editPanel, "edit mode");
		// The edit-mode panel starts hidden.
		view.editPanel.SetActive(false);

		capture shots = Add<capture>("Capture");
		// An empty Photo array, so capture starts with no GUI textures to fill.
		shots.Photo = new GUITexture[0];
		showphotos photos = Add<showphotos>("Photos");
		photos.Image = new[] { Add<Image>("Photo1", photos.gameObject) };
		Button("ShowPhotos", null, () => photos.ShowImage());

		Tutorialhelp help = Add<Tutorialhelp>("Tutorial");
		GameObject tut = help.gameObject;
		help.Objlistpar = Make("ObjList", tut);
		Button("InventoryObj", help.Objlistpar, () => { });
		Button("InventoryObj", help.Objlistpar, () => { });
		Button("OtherObj", help.Objlistpar, () => { });
		help.Themeslistpar = Make("ThemesList", tut);
		help.Themesbtn = Make("ThemesButton", tut);
		help.Scorebar = Make("Scorebar", tut);
		help._Inventlist = Add<InventoryList>("InventoryList", tut);
		help.Inventorylist = help._Inventlist.gameObject;
		help.Inventorylist.AddComponent<ScrollRect>();
		help.Inventorybtn = Button("InventoryButton", tut, () => { }).gameObject;
		help.Themebtn = Button("ThemeButton", tut, () => { }).gameObject;
		// The coroutine runs on the capture object, so it lives as long as that object does, not
		// the button.
		help.Snapbtn = Button("Snap", tut, () => shots.StartCoroutine(shots.Capturedata1())).gameObject;
		help.Endpointbtn = Button("EndPoint", tut, () => { }).gameObject;
		help.Startpointbtn = Button("StartPoint", tut, () => { }).gameObject;
		help.Testlevelbtn = Button("TestLevel", tut, () => { }).gameObject;
		help._mainview = view;
		help.HelpHolder = Make("HelpHolder", tut);
		help.Help_images = Add<Image>("HelpImage", help.HelpHolder).gameObject;
		// Seven blank hint sprites, Hint1 to Hint7, given to TutSprite as its tutorial images.
		Sprite[] hints = new Sprite[7];
		for (int i = 0; i < hints.Length; i++)
			hints[i] = Blank("Hint" + (i + 1));
		help.Help_images.AddComponent<TutSprite>().tutImages = hints;
		help.Arrow = Make("Arrow", help.HelpHolder);
		Button("HelpNext", help.HelpHolder, () => help.Nexthelp());
		// This click goes through the static Tutorialhelp.Obj rather than the local help; the
		// button stays hidden at first.
		help.okBtn = Button("HelpOk", help.HelpHolder, () => Tutorialhelp.Obj.gotoEditor()).gameObject;
		help.okBtn.SetActive(false);

		// Editor level-complete screen: click points (insets are fitted to 128x64 from their corner) are the rect centres,
		// top row y 500: Next 200, Home 400, Share 600, Createnew 800, Replay 1000; bottom row y 200: Selectbutton 200,
		// Fb 400, Terms 600, LevelscoreGui 800, Moregames 1000.
		GameObject screen = Make("Levelcompleteobj");
		string[] items = { "Next", "Home", "Share", "Createnew", "Replay", "Selectbutton", "Fb", "Terms", "LevelscoreGui", "Moregames" };
		for (int i = 0; i < items.Length; i++)
		{
			// Each position is the click point less half the 128x64 inset, normalised by 1280x720;
			// for example, Terms (i 7, column 7 % 5 + 1 = 3) gets ((600 - 64) / 1280, (200 - 32) /
			// 720) ≈ (0.419, 0.233).
			GUITexture gui = Add<GUITexture>(items[i], screen, (200 * (i % 5 + 1) - 64) / 1280f, ((i < 5 ? 500 : 200) - 32) / 720f);
			gui.pixelInset = new Rect(0, 0, 128, 64);
			// Index 5 is Selectbutton, the only item given a texture.
			if (i == 5)
				gui.texture = (Texture2D)Resources.Load("Leveleditortexture/Select");
		}
		// Levelcomplete starts disabled; the console's enable command can switch it on.
		screen.AddComponent<Levelcomplete>().enabled = false;
		foreach (string name in new[] { "Confirmpopup", "conformationPage", "Playarecontrols" })
			Add<GUITexture>(name + "Item", Make(name));
		foreach (string name in new[] { "publishsuccses", "spublish", "Levelcompletesetup" })
			Make(name);
		foreach (string name in new[] { "lvlcode", "Scorelevel", "Totallevelscore", "Timebonus", "Flipsscore", "Cash" })
			Add<GUIText>(name);
		Add<Camera>("Completecamera").gameObject.AddComponent<Loopmove>();
		Add<Leveltarget>("LevelTarget");
		LevelParser parser = Add<LevelParser>("LevelParser");
		parser.levelRoot = Make("EditorLevel").transform;
		// These three children of levelRoot are what LevelParser.saveToServer writes out, one line
		// each.
		Make("StartFlag", parser.levelRoot.gameObject, 0, 0);
		Make("Ramp", parser.levelRoot.gameObject, 6, 1);
		Make("FinishFlag", parser.levelRoot.gameObject, 20, 0);

		Leveleditorsound sound = Add<Leveleditorsound>("EditorSound");
		sound.gameObject.AddComponent<AudioSource>();
		// Clip order is click, place, motor.
		sound.Sounds = Clips("click", "place", "motor");

		// Ground outline: rays down from PolyStart towards PolyEnd hit two 3D ground boxes (x 0..8 top 0, x 12..20 top 2).
		PolyGenerator poly = Add<PolyGenerator>("PolyGenerator");
		// Both ends sit at y 10, above both boxes, so downward rays from 0 to 20 meet a surface.
		poly.start = Make("PolyStart", poly.gameObject, 0, 10).transform;
		poly.end = Make("PolyEnd", poly.gameObject, 20, 10).transform;
		// Centre is the span's middle and the top minus half the height: x 4 and y -0.5 give x
		// 0..8 with top 0; Ground2 at 16, 1.5 gives 12..20 with top 2.
		Add<BoxCollider>("Ground1", poly.gameObject, 4, -0.5f).size = new Vector3(8, 1, 1);
		Add<BoxCollider>("Ground2", poly.gameObject, 16, 1.5f).size = new Vector3(8, 1, 1);
	}
}
