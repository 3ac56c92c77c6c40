// Plain stand-in for the Unity engine, not Unity's code: saved preferences and the player's
// application calls that src/ makes.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Kept in memory for the process.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;
		public static bool HasKey(string key) => values.ContainsKey(key);

		// There is no disk behind these values to write to.
		public static void Save() { }
	}

	public static class Application
	{
		/// <summary>Ends the current scene and records the level asked for, for the host to build.</summary>
		public static void LoadLevel(string name)
		{
			GameObject.EndScene();
			Host.LevelAsked = name;
		}

		/// <summary>No browser here: logs the address that it would open.</summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}
}
