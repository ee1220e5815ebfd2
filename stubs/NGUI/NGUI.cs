// NGUI UILabel and Localization: working replacement of the two parts used; the label keeps its
// text, Localization.Get reads Resources/Localization.csv next to the program on first use (NGUI's
// form: a "KEY,<language>,..." header, then one line a key) and returns a key's text in the column
// named after the system language, else the first language column; a key the file lacks is returned
// as it is.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour {
	[SerializeField]
	string mText = "";

	public string text {
		get { return mText; }
		set { mText = value; }
	}
}

public static class Localization {
	static string[] languages;
	static Dictionary<string, string[]> texts;

	public static string Get(string key) {
		if (texts == null) {
			Load();
		}
		string[] row;
		if (key == null || !texts.TryGetValue(key, out row)) {
			return key;
		}
		int column = Math.Max(0, Array.IndexOf(languages, Application.systemLanguage.ToString()));
		return row[column];
	}

	static void Load() {
		var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv"));
		languages = lines[0].Split(',').Skip(1).ToArray();
		var table = new Dictionary<string, string[]>();
		foreach (var line in lines.Skip(1)) {
			var cells = line.Split(',');
			table[cells[0]] = cells.Skip(1).ToArray();
		}
		texts = table;
	}
}
