// Replacement for the online server that editor levels are published to: keeps each uploaded level in
// memory under the code it answers; no network.
using System.Collections.Generic;

public static class LevelServer
{
	public static Dictionary<string, string> Levels = new Dictionary<string, string> ();

	public static string Upload (string level)
	{
		string code = "LVL" + (Levels.Count + 1);
		Levels [code] = level;
		return code;
	}
}
