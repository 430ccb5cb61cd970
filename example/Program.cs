/*
 * Runs the game headless: Main registers the scene builders, points preferences at a file beside
 * the program, loads the menu and runs one frame, then reads commands line by line until quit or
 * end of input. Each command drives Host (time, presses, loading) or Scenes (pointer input), or
 * reaches game objects by name through Find, SendMessage or reflection. A failing command prints
 * its message and the loop goes on. Show prints a snapshot of every active object's visible state.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The start: a console host playing Unity's part for the game's scripts (scenes, frames, input, screen),
// driven by commands typed on standard input (see README.md).
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.PrefsFile = Path.Combine(AppContext.BaseDirectory, "game.prefs");
		Host.Load("MENU_BIKEMASTER");
		Host.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Split on spaces with empty entries dropped; blank lines and lines starting with #
			// are skipped.
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#"))
				continue;
			if (a[0] == "quit")
				break;
			try
			{
				Command(a);
			}
			catch (Exception e)
			{
				// Prints the inner exception's message when there is one, as for errors raised
				// inside a method called by reflection.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static float F(string s)
	{
		// Invariant culture, so "0.5" reads as one half whatever the machine's locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Command(string[] a)
	{
		switch (a[0])
		{
		case "wait":
			Host.Run(F(a[1]));
			break;
		case "press":
			if (!Host.Press(a[1]))
				Console.WriteLine("no button " + a[1]);
			// A scene the press loaded gets its Start frame, as before Unity draws it
			if (Host.Frame())
				Host.Frame();
			break;
		case "tap":
			// A tap and a mouse click differ only in the flag passed to Scenes.Point.
			Scenes.Point(new Vector2(F(a[1]), F(a[2])), true);
			break;
		case "mouse":
			Scenes.Point(new Vector2(F(a[1]), F(a[2])), false);
			break;
		case "drag":
			Scenes.Drag(new Vector2(F(a[1]), F(a[2])), new Vector2(F(a[3]), F(a[4])), F(a[5]));
			break;
		case "touch":
			// touch SECONDS X Y [X2 Y2 [DX DY]]: one or two touches held; the second moves by DX,DY each frame
			Vector2 one = new Vector2(F(a[2]), F(a[3]));
			// Five parts or fewer means one touch; "touch 2 100 200 300 400" has six parts, so two
			// touches with DX, DY left at zero.
			if (a.Length < 6)
				Scenes.Hold(F(a[1]), one);
			else
				Scenes.Hold(F(a[1]), one, new Vector2(F(a[4]), F(a[5])), a.Length > 7 ? new Vector2(F(a[6]), F(a[7])) : Vector2.zero);
			break;
		case "send":
			GameObject target = GameObject.Find(a[1]);
			// A fourth part is sent as an int argument; otherwise the message carries no argument.
			if (a.Length > 3)
				target.SendMessage(a[2], int.Parse(a[3]));
			else
				target.SendMessage(a[2]);
			if (Host.Frame())
				Host.Frame();
			break;
		case "set":
			int dot = a[1].LastIndexOf('.');
			// Split at the last dot: "BikeUpgrade.IsGamePaused" gives type BikeUpgrade and field
			// IsGamePaused.
			string name = a[1].Substring(0, dot);
			// Game types are looked up first, then the same name in the UnityEngine namespace,
			// which is how "Screen.width" resolves.
			Type type = typeof(UIManager).Assembly.GetType(name) ?? typeof(Screen).Assembly.GetType("UnityEngine." + name);
			FieldInfo field = type.GetField(a[1].Substring(dot + 1));
			// Only static fields can be set; the text is converted to the field's type, so "true"
			// sets a bool.
			field.SetValue(null, Convert.ChangeType(a[2], field.FieldType, CultureInfo.InvariantCulture));
			break;
		case "enable":
			// The component type is looked up by name in the game's assembly and must be a
			// Behaviour; one frame then runs.
			Behaviour behaviour = (Behaviour)GameObject.Find(a[1]).GetComponent(typeof(UIManager).Assembly.GetType(a[2]));
			behaviour.enabled = true;
			Host.Frame();
			break;
		case "where":
			Transform t = GameObject.Find(a[1]).transform;
			// The angle is the z rotation rounded to whole degrees.
			Console.WriteLine(a[1] + " at " + t.position + ", angle " + t.eulerAngles.z.ToString("0", CultureInfo.InvariantCulture));
			break;
		case "load":
			Host.Load(a[1]);
			Host.Frame();
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("commands: wait S | press NAME | tap X Y | mouse X Y | drag X1 Y1 X2 Y2 S | touch S X Y [X2 Y2 [DX DY]] | send OBJECT METHOD [INT] | set Class.field VALUE (also Screen.width) | enable OBJECT Component | where OBJECT | load SCENE | show | quit");
			break;
		}
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + ", coins " + StoreManager.GET_COINS());
		foreach (GameObject go in Host.Objects().Where(g => g.activeInHierarchy))
		{
			// An object counts as a page when any of its MonoBehaviours has a public method named
			// Open.
			if (go.GetComponents<MonoBehaviour>().Any(m => m.GetType().GetMethod("Open") != null))
				Console.WriteLine("page " + go.name);
			Text text = go.GetComponent<Text>();
			GUIText guiText = go.GetComponent<GUIText>();
			TextMesh mesh = go.GetComponent<TextMesh>();
			// Text wins over GUIText, and GUIText over TextMesh; an empty result prints nothing.
			string shown = text ? text.text : guiText ? guiText.text : mesh ? mesh.text : null;
			if (!string.IsNullOrEmpty(shown))
				Console.WriteLine("  " + go.name + ": " + shown);
			Image image = go.GetComponent<Image>();
			// An override sprite, when set, is reported instead of the base sprite.
			Sprite sprite = image ? (image.overrideSprite ? image.overrideSprite : image.sprite) : null;
			if (sprite)
				Console.WriteLine("  " + go.name + ": image " + sprite.name + " " + sprite.texture.width + "x" + sprite.texture.height);
			SpriteRenderer skin = go.GetComponent<SpriteRenderer>();
			// A sprite renderer with alpha below 1 is reported as dimmed.
			if (skin && skin.color.a < 1)
				Console.WriteLine("  " + go.name + ": dimmed");
			AudioSource audio = go.GetComponent<AudioSource>();
			if (audio && audio.clip)
				Console.WriteLine("  " + go.name + ": sound " + audio.clip.name + (audio.isPlaying ? " playing" : " stopped") + (audio.loop ? " loop" : ""));
			Camera cam = go.GetComponent<Camera>();
			if (cam && cam.enabled)
				Console.WriteLine("  " + go.name + ": camera at " + go.transform.position + ", size " + cam.orthographicSize.ToString("0.00", CultureInfo.InvariantCulture));
		}
		// Bike speed is the horizontal velocity; the rider line reads CharController.obj, so it
		// depends on that Awake having run.
		if (RBike.obj)
			Console.WriteLine("bike at " + RBike.obj.transform.position + ", speed " + RBike.obj.GetComponent<Rigidbody2D>().velocity.x.ToString("0.0", CultureInfo.InvariantCulture) + ", rider " + CharController.obj.GetComponent<Animation>().playing);
		if (Host.Lines.Count > 0)
			Console.WriteLine("lines drawn " + Host.Lines.Count);
	}
}
