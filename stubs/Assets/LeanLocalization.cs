// Replaces the Lean Localization asset: each language's phrases come from a plain "Name = Text" file, Languages/<language>.txt in the working folder.
using System.Collections.Generic;
using System.IO;

namespace Lean.Localization {

	public static class LeanLocalization {

		// set when the language changes, cleared by whoever redraws for it
		public static bool check_change_lang;
		static string currentLanguage = "English";
		static Dictionary<string, string> phrases;

		public static string CurrentLanguage {
			get { return currentLanguage; }
			set {
				if (currentLanguage != value) {
					currentLanguage = value;
					check_change_lang = true;
				}
				phrases = null;
			}
		}

		/// <summary>
		/// The phrase in the current language, or the name itself where there is none.
		/// </summary>
		public static string GetTranslationText (string name) {
			if (phrases == null) {
				phrases = new Dictionary<string, string>();
				string path = Path.Combine("Languages", currentLanguage + ".txt");
				if (File.Exists(path)) {
					foreach (string line in File.ReadAllLines(path)) {
						int eq = line.IndexOf('=');
						if (eq > 0) {
							phrases[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
						}
					}
				}
			}
			string text;
			return phrases.TryGetValue(name, out text) ? text : name;
		}
	}
}
