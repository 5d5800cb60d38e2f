// Stand-in for SmartLocalization's LanguageManager: reads the game's language files
// (Resources/Localization/<code>.txt, one "key=text" a line) beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SmartLocalization
{
	public class LanguageManager
	{
		public delegate void ChangeLanguageEventHandler (LanguageManager thisLanguageManager);

		static LanguageManager instance;
		Dictionary<string, string> texts = new Dictionary<string, string> ();

		/// <summary>The language shown when none has been chosen.</summary>
		public const string DefaultLanguage = "en";

		public event ChangeLanguageEventHandler OnChangeLanguage;

		/// <summary>The code of the language in use.</summary>
		public string CurrentLanguage { get; private set; }

		public static LanguageManager Instance {
			get {
				if (instance == null) {
					instance = new LanguageManager ();
					instance.Load (DefaultLanguage);
				}
				return instance;
			}
		}

		static string FileOf (string code)
		{
			return Path.Combine (AppContext.BaseDirectory, "Resources", "Localization", code + ".txt");
		}

		bool Load (string code)
		{
			if (string.IsNullOrEmpty (code) || code.IndexOfAny (Path.GetInvalidFileNameChars ()) >= 0 || !File.Exists (FileOf (code)))
				return false;
			Dictionary<string, string> read = new Dictionary<string, string> ();
			foreach (string line in File.ReadAllLines (FileOf (code))) {
				int eq = line.IndexOf ('=');
				if (eq > 0)
					read [line.Substring (0, eq).Trim ()] = line.Substring (eq + 1).Trim ();
			}
			texts = read;
			CurrentLanguage = code;
			return true;
		}

		public void ChangeLanguage (string languageCode)
		{
			if (!Load (languageCode)) {
				Debug.LogWarning ("LanguageManager: no language '" + languageCode + "'; keeping " + CurrentLanguage);
				return;
			}
			if (OnChangeLanguage != null)
				OnChangeLanguage (this);
		}

		public string GetTextValue (string key)
		{
			string text;
			if (texts.TryGetValue (key, out text))
				return text;
			Debug.LogWarning ("LanguageManager: no text for key '" + key + "'");
			return null;
		}
	}
}
