// Stand-in for UnityEngine.PlayerPrefs: saved preferences kept in a JSON file, read at first use
// and written on Save.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string folder = Path.Combine (Path.GetTempPath (), "nightclub-prefs");

		/// <summary>The folder that holds the preferences file; setting it reads that folder's file.</summary>
		public static string Folder {
			get { return folder; }
			set { folder = value; values = null; }
		}

		static string FilePath { get { return Path.Combine (folder, "playerprefs.json"); } }

		static Dictionary<string, JsonElement> Values {
			get {
				if (values == null)
					values = File.Exists (FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (File.ReadAllText (FilePath))
						: new Dictionary<string, JsonElement> ();
				return values;
			}
		}

		public static void SetInt (string key, int value) { Values [key] = JsonSerializer.SerializeToElement (value); }
		public static void SetString (string key, string value) { Values [key] = JsonSerializer.SerializeToElement (value); }

		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue)
		{
			JsonElement e;
			int result;
			return Values.TryGetValue (key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32 (out result) ? result : defaultValue;
		}

		public static string GetString (string key) { return GetString (key, string.Empty); }
		public static string GetString (string key, string defaultValue)
		{
			JsonElement e;
			return Values.TryGetValue (key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString () : defaultValue;
		}

		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static void DeleteKey (string key) { Values.Remove (key); }
		public static void DeleteAll () { Values.Clear (); }

		public static void Save ()
		{
			// Only Save writes the file here; Unity also writes PlayerPrefs to disk when the
			// application quits.
			Directory.CreateDirectory (folder);
			File.WriteAllText (FilePath, JsonSerializer.Serialize (Values));
		}
	}
}
