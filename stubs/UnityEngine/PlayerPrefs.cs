// Stand-in for the Unity engine (UnityEngine): working replacement of PlayerPrefs: one JSON file (PlayerPrefs.json) in Application.persistentDataPath, written on each change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;
		static string storePath;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Store Current
		{
			get
			{
				var path = FilePath;
				if (store == null || storePath != path)
				{
					storePath = path;
					store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : null;
					store = store ?? new Store();
				}
				return store;
			}
		}

		internal static void ClearCache()
		{
			store = null;
			storePath = null;
		}

		public static bool HasKey(string key)
		{
			var s = Current;
			return s.ints.ContainsKey(key) || s.floats.ContainsKey(key) || s.strings.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Current.ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Current.strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			DeleteKey(key, false);
			Current.ints[key] = value;
			// Each Set writes the file at once here; Unity keeps changes in memory until Save is
			// called or the application quits.
			Save();
		}

		public static void SetString(string key, string value)
		{
			DeleteKey(key, false);
			Current.strings[key] = value ?? "";
			Save();
		}

		static void DeleteKey(string key, bool save)
		{
			var s = Current;
			s.ints.Remove(key);
			s.floats.Remove(key);
			s.strings.Remove(key);
			if (save)
			{
				Save();
			}
		}

		public static void Save()
		{
			var s = Current;
			File.WriteAllText(storePath, JsonSerializer.Serialize(s));
		}
	}
}
