/*
 * Registers the example's scene builders with Host under their names, and gives helpers that build
 * GameObjects and UI or feed simulated mouse and touch input. Make creates an object under an
 * optional parent at a local position, and Add, Button and Text build on it. Point, Drag and Hold
 * set input on Host and advance frames. Each ends with the input released and one more frame, so
 * later frames see no press.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The example's scenes, built in code as Unity scenes would hold them (MenuScene.cs, GameplayScene.cs,
// EditorScene.cs), and the small building and input helpers they and the commands share.
public static partial class Scenes
{
	public static void Register()
	{
		// The menu builder is registered under two names, so loading either one builds the same
		// scene.
		Host.AddScene("MENU_BIKEMASTER", Menu);
		Host.AddScene("Menu", Menu);
		Host.AddScene("GAMEPLAY", Gameplay);
		Host.AddScene("LevelEditor", Editor);
	}

	public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// Without a parent the object stays at the root, so its local position is its world
		// position.
		if (parent)
			go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component
	{
		return Make(name, parent, x, y, z).AddComponent<T>();
	}

	public static Button Button(string name, GameObject parent, UnityAction click)
	{
		Button button = Add<Button>(name, parent);
		button.onClick.AddListener(click);
		return button;
	}

	public static Text Text(string name, GameObject parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	// A blank placeholder picture, named for what it stands for.
	public static Sprite Blank(string name)
	{
		return Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), Vector2.zero);
	}

	public static AudioClip[] Clips(params string[] names)
	{
		AudioClip[] clips = new AudioClip[names.Length];
		for (int i = 0; i < names.Length; i++)
			clips[i] = new AudioClip { name = names[i] };
		return clips;
	}

	// The pointer rests on the point for one frame (pressed or hovering), then leaves the screen.
	public static void Point(Vector2 position, bool pressed)
	{
		Host.SetMouse(position, pressed);
		Host.Frame();
		Host.SetMouse(new Vector2(-1, -1), false);
		Host.Frame();
	}

	public static void Drag(Vector2 from, Vector2 to, float seconds)
	{
		// Steps assume 60 frames a second, with at least one step: 0.5 s gives 30 steps, so 31
		// pressed frames from start to end inclusive.
		int frames = Mathf.Max(1, Mathf.CeilToInt(seconds * 60));
		for (int i = 0; i <= frames; i++)
		{
			Host.SetMouse(Vector2.Lerp(from, to, (float)i / frames), true);
			Host.Frame();
		}
		Host.SetMouse(to, false);
		Host.Frame();
	}

	public static void Hold(float seconds, Vector2 one)
	{
		Touch touch = new Touch();
		touch.position = one;
		Host.SetTouches(touch);
		Host.Run(seconds);
		Host.SetTouches();
		Host.Frame();
	}

	public static void Hold(float seconds, Vector2 one, Vector2 two, Vector2 move)
	{
		Touch first = new Touch();
		first.position = one;
		Touch second = new Touch();
		second.fingerId = 1;
		second.deltaPosition = move;
		// The first finger stays still while the second starts one move past two and moves each
		// frame: 0.1 s gives 6 frames, ending at two + 6 × move.
		int frames = Mathf.CeilToInt(seconds * 60);
		for (int i = 0; i < frames; i++)
		{
			second.position = two + move * (i + 1);
			Host.SetTouches(first, second);
			Host.Frame();
		}
		Host.SetTouches();
		Host.Frame();
	}
}
