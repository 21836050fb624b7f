// Stand-in for Unity's PlayerPrefs: not Unity's code. The values are kept in a JSON file in
// Application.persistentDataPath, read when that folder is first used and written on Save.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		class Saved {
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Dictionary<string, object> values;
		static string loadedFrom;

		public static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		static Dictionary<string, object> Values {
			get {
				if (loadedFrom != FilePath) {
					loadedFrom = FilePath;
					var saved = File.Exists(FilePath) ? JsonSerializer.Deserialize<Saved>(File.ReadAllText(FilePath)) : new Saved();
					values = saved.ints.Select(p => new KeyValuePair<string, object>(p.Key, p.Value))
						.Concat(saved.floats.Select(p => new KeyValuePair<string, object>(p.Key, p.Value)))
						.Concat(saved.strings.Select(p => new KeyValuePair<string, object>(p.Key, p.Value)))
						.ToDictionary(p => p.Key, p => p.Value);
				}
				return values;
			}
		}

		static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetFloat(string key, float value) => Values[key] = value;
		public static void SetString(string key, string value) => Values[key] = value;
		public static void DeleteKey(string key) => Values.Remove(key);
		public static void DeleteAll() => Values.Clear();

		/// <summary>
		/// Only Save writes the file; Unity also writes PlayerPrefs when the application quits.
		/// </summary>
		public static void Save() {
			var saved = new Saved {
				ints = Values.Where(p => p.Value is int).ToDictionary(p => p.Key, p => (int)p.Value),
				floats = Values.Where(p => p.Value is float).ToDictionary(p => p.Key, p => (float)p.Value),
				strings = Values.Where(p => p.Value is string).ToDictionary(p => p.Key, p => (string)p.Value),
			};
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(saved, new JsonSerializerOptions { WriteIndented = true }));
		}
	}
}
