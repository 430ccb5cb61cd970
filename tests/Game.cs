using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene of the example as a fresh run of the program would (the game's statics back at their first
// values, nothing saved), and keeps what the scripts log.
static class Game
{
	static List<(FieldInfo field, object value)> statics;
	public static StringWriter Log;

	// Taken when the test assembly loads, before any test sets a static.
	[ModuleInitializer]
	internal static void Snapshot()
	{
		statics = typeof(UIManager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, Copy(f.GetValue(null)))).ToList();
	}

	public static void Start(string scene)
	{
		foreach (var (field, value) in statics)
			field.SetValue(null, Copy(value));
		Host.Reset();
		Host.Out = Log = new StringWriter();
		Scenes.Register();
		Host.Load(scene);
		Host.Frame();
	}

	static object Copy(object value)
	{
		// Static collections start empty: emptied in place, keeping their comparers.
		if (value is ICollection && !(value is Array))
			value.GetType().GetMethod("Clear", Type.EmptyTypes).Invoke(value, null);
		return value is Array array ? array.Clone() : value;
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Find<UnityEngine.UI.Text>(name).text;
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}
}
