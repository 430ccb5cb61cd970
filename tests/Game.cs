using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene of the example as a fresh run of the program would (the game's statics back at their first
// values, nothing saved), and keeps what the scripts log.
static class Game
{
	static List<(FieldInfo field, object value)> statics;
	public static StringWriter Log;

	public static void Start(string scene)
	{
		statics ??= typeof(UIManager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, Copy(f.GetValue(null)))).ToList();
		foreach (var (field, value) in statics)
			field.SetValue(null, Copy(value));
		Host.Reset();
		Screen.width = 1280;
		Host.Out = Log = new StringWriter();
		Scenes.Register();
		Host.Load(scene);
		Host.Frame();
	}

	static object Copy(object value)
	{
		return value is Array array ? array.Clone() : value;
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}
}
