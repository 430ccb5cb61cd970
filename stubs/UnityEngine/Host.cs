// Stand-in for the Unity engine: the Host API that plays Unity's part (scenes, frame loop, input), plus Time, Application, Input, Screen, Debug, Resources, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine;

public static class Host
{
    internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
    internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
    internal static int pending = -1;

    public static void Reset()
    {
        foreach (var g in Engine.all.ToArray()) if (g.transform.p == null) Engine.Kill(g);
        Engine.all.Clear(); Engine.invokes.Clear(); Engine.cos.Clear(); Engine.doomed.Clear(); Physics.contacts.Clear();
        Engine.time = Engine.acc = 0; Engine.frame = 0;
        scenes.Clear(); resources.Clear(); pending = -1;
        PlayerPrefs.prefs.Clear(); prefsFile = null;
        Input.mousePosition = Vector3.zero; Input.held = Input.was = false; Input.touches = new Touch[0];
        Lines.Clear();
        Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0; Time.timeScale = 1;
        Application.loadedLevel = -1; Application.loadedLevelName = "";
        AudioListener.volume = 1; Screen.width = 1280; Screen.height = 720;
    }
    public static void AddScene(string name, Action build) => scenes.Add((name, build));
    public static void Load(string name) { int i = Index(name); if (i >= 0) LoadNow(i); }
    internal static int Index(string name)
    {
        int i = scenes.FindIndex(s => s.name == name);
        if (i < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
        return i;
    }
    internal static void LoadNow(int i)
    {
        pending = -1;
        foreach (var g in Engine.all.ToArray()) if (g.transform.p == null && !g.keep && !g.IsAsset) Engine.Kill(g);
        Application.loadedLevel = i;
        Application.loadedLevelName = scenes[i].name;
        Build(scenes[i].build);
    }
    public static void Build(Action build)
    {
        Engine.depth++;
        try { build(); }
        finally { if (--Engine.depth == 0) Engine.RefreshAll(); }
    }
    public static T Asset<T>(T obj) where T : Object
    {
        var g = obj as GameObject ?? (obj as Component)?.gameObject;
        if (g != null) { g.assetFlag = true; if (Engine.depth == 0) Engine.Refresh(g, true); }
        return obj;
    }
    public static void AddResource(string path, Object asset) => resources[path] = asset;

    // Returns whether the frame ended in a scene load.
    public static bool Frame()
    {
        const float dt = 1 / 60f;
        Engine.frame++;
        Time.unscaledDeltaTime = dt;
        Time.deltaTime = dt * Time.timeScale;
        Engine.time += Time.deltaTime;
        Time.time = (float)Engine.time;
        Lines.Clear();
        Engine.Run(Engine.Behaviours(), null);
        Engine.acc += Time.deltaTime;
        while (Engine.acc >= 0.02 - 1e-6)
        {
            Engine.acc -= 0.02;
            float d = Time.deltaTime;
            Time.deltaTime = 0.02f;
            Engine.Run(Engine.Behaviours(), "FixedUpdate");
            Physics.Step(0.02f);
            Time.deltaTime = d;
        }
        Engine.Run(Engine.Behaviours(), "Update");
        Engine.RunInvokes();
        Engine.Resume(false);
        Engine.Run(Engine.Behaviours(), "LateUpdate");
        Engine.Resume(true);
        Engine.RunDestroy();
        bool load = pending >= 0;
        if (load) LoadNow(pending);
        Input.was = Input.held;
        return load;
    }
    public static void Run(float seconds) { for (int i = (int)Math.Ceiling(seconds * 60 - 1e-4); i > 0; i--) Frame(); }
    public static void SetMouse(Vector2 position, bool held) { Input.mousePosition = position; Input.held = held; }
    public static void SetTouches(params Touch[] touches) => Input.touches = (Touch[])(touches ?? new Touch[0]).Clone();
    public static bool Press(string name)
    {
        foreach (var g in Objects())
        {
            var b = g.GetComponent<Button>();
            if (g._name == name && g.activeInHierarchy && b != null && b.enabled && b.interactable)
            {
                Engine.Safe(b.onClick.Invoke);
                return true;
            }
        }
        return false;
    }
    static string prefsFile;
    public static string PrefsFile
    {
        get => prefsFile;
        set { prefsFile = value; if (value != null && File.Exists(value)) PlayerPrefs.Read(value); }
    }
    public static TextWriter Out = Console.Out;
    public static List<(Vector3 from, Vector3 to)> Lines = new List<(Vector3, Vector3)>();
    public static IEnumerable<GameObject> Objects() => Engine.all.Where(g => !g.dead && !g.IsAsset).ToArray();
}

public static class Time
{
    public static float time, deltaTime, unscaledDeltaTime, timeScale = 1;
}

public static class Application
{
    public static int loadedLevel = -1;
    public static string loadedLevelName = "";
    /// <summary>
    /// The scene loads only at the end of Host.Frame, after LateUpdate and pending destroys.
    /// </summary>
    public static void LoadLevel(string name) { int i = Host.Index(name); if (i >= 0) Host.pending = i; }
    public static void LoadLevel(int i)
    {
        if (i < 0 || i >= Host.scenes.Count) Debug.LogError("Scene with build index " + i + " couldn't be loaded.");
        else Host.pending = i;
    }
    /// <summary>
    /// Only writes the URL to Host.Out; Unity opens it in the system browser.
    /// </summary>
    public static void OpenURL(string url) => Host.Out.WriteLine("OpenURL " + url);
}

public struct Touch
{
    public Vector2 position, deltaPosition;
    public int fingerId;
}

public static class Input
{
    internal static bool held, was;
    public static Vector3 mousePosition;
    public static Touch[] touches = new Touch[0];
    public static int touchCount => touches.Length;
    public static Touch GetTouch(int i) => touches[i];
    /// <summary>
    /// Only button 0 exists here: any other button reads as not held, unlike Unity, which reports
    /// buttons 1 and 2 too.
    /// </summary>
    public static bool GetMouseButton(int b) => b == 0 && held;
    public static bool GetMouseButtonDown(int b) => b == 0 && held && !was;
}

public static class Screen
{
    /// <summary>
    /// Fixed at 1280 by 720 unless assigned, unlike Unity, which reports the real window size.
    /// </summary>
    public static int width = 1280, height = 720;
}

public static class Debug
{
    public static void Log(object m) => Host.Out.WriteLine(m);
    public static void LogError(object m) => Host.Out.WriteLine(m);
    /// <summary>
    /// Only records the segment in Host.Lines, which is cleared at the start of each frame; Unity
    /// draws it in the Scene view.
    /// </summary>
    public static void DrawLine(Vector3 a, Vector3 b) => Host.Lines.Add((a, b));
}

public static class Resources
{
    /// <summary>
    /// A path with no added resource gives a new 2x2 texture named after its last segment, unlike
    /// Unity, which returns null.
    /// </summary>
    public static Object Load(string path) =>
        Host.resources.TryGetValue(path, out var o) ? o : new Texture2D(2, 2) { name = path.Substring(path.LastIndexOf('/') + 1) };
}

public static class PlayerPrefs
{
    internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
    static T Get<T>(string k, T d) => prefs.TryGetValue(k, out var v) && v is T t ? t : d;
    /// <summary>
    /// Every set rewrites the whole prefs file at once when one is set; Unity writes to disk only
    /// on Save or at quit.
    /// </summary>
    static void Set(string k, object v) { prefs[k] = v; Save(); }
    public static int GetInt(string k, int d = 0) => Get(k, d);
    public static string GetString(string k, string d = "") => Get(k, d);
    public static void SetInt(string k, int v) => Set(k, v);
    public static void SetString(string k, string v) => Set(k, v ?? "");
    public static bool HasKey(string k) => prefs.ContainsKey(k);
    // File format: one "key type value" line per key (type i or s), key and value URL-escaped.
    static readonly System.Globalization.CultureInfo Inv = System.Globalization.CultureInfo.InvariantCulture;
    static void Save()
    {
        if (Host.PrefsFile != null)
            File.WriteAllLines(Host.PrefsFile, prefs.Select(p => Uri.EscapeDataString(p.Key) + (p.Value is int ? " i " : " s ")
                + Uri.EscapeDataString(Convert.ToString(p.Value, Inv))));
    }
    internal static void Read(string file)
    {
        prefs.Clear();
        foreach (var p in File.ReadAllLines(file).Select(l => l.Split(' ').Select(Uri.UnescapeDataString).ToArray()).Where(p => p.Length == 3))
            prefs[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[2];
    }
}
