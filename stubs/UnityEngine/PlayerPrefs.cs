// Stand-in for UnityEngine.PlayerPrefs: kept in playerprefs.json under Application.persistentDataPath
// (read when first needed; written by Save, and at the end of a frame that changed it).
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}
		static Store store;
		static bool dirty;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		// Forget (at each boot) drops the store, so it is read again from the boot's data folder.
		static Store Data { get { return store ??= Load(); } }
		static Store Load()
		{
			string path = FilePath;
			return File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) ?? new Store() : new Store();
		}

		static void Remove(string key) { var d = Data; d.ints.Remove(key); d.floats.Remove(key); d.strings.Remove(key); }

		public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; dirty = true; }
		public static void SetFloat(string key, float value) { Remove(key); Data.floats[key] = value; dirty = true; }
		public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; dirty = true; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Data.floats.TryGetValue(key, out float v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static bool HasKey(string key) { var d = Data; return d.ints.ContainsKey(key) || d.floats.ContainsKey(key) || d.strings.ContainsKey(key); }
		public static void DeleteKey(string key) { Remove(key); dirty = true; }

		/// <summary>
		/// Unity also writes its prefs on its own when the application quits; here the file is
		/// written only by Save, by Flush at the end of a frame that changed a key, and by the
		/// Flush in PlayerLoop.Reset.
		/// </summary>
		public static void Save()
		{
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented));
			dirty = false;
		}

		internal static void Forget() { store = null; dirty = false; }
		internal static void Flush() { if (dirty && store != null) Save(); }
	}
}
