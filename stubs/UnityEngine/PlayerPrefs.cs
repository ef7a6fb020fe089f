// Stand-in for the Unity engine's PlayerPrefs: whole numbers by key, written to a file at each change so they are
// there on the next run. The file is the one the environment variable PLAYERPREFS_FILE names, else
// puzzle/playerprefs.txt in the user's application data folder (~/.config on Linux).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class PlayerPrefs
{
	static string path;
	static Dictionary<string, int> prefs;

	static Dictionary<string, int> Prefs
	{
		get
		{
			string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "puzzle", "playerprefs.txt");
			if (file != path)
			{
				path = file;
				prefs = File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new Dictionary<string, int>();
			}
			return prefs;
		}
	}

	public static bool HasKey(string key)
	{
		return Prefs.ContainsKey(key);
	}

	public static int GetInt(string key, int defaultValue = 0)
	{
		return Prefs.TryGetValue(key, out int value) ? value : defaultValue;
	}

	public static void SetInt(string key, int value)
	{
		Prefs[key] = value;
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
	}
}
