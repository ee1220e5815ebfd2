// NGUI UILabel and Localization: working replacement of the two parts used; the label keeps its
// text, Localization.Get returns the text registered for a key, or the key itself.
using System.Collections.Generic;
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
	// Filled by the host: key -> text.
	public static readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

	public static string Get(string key) {
		string text;
		return key != null && Texts.TryGetValue(key, out text) ? text : key;
	}
}
