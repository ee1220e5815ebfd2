/*
 * The localization singleton picks a two-letter language code and returns Localize sheet text in
 * that language. If the text is empty, it falls back to Japanese.
 */
using UnityEngine;

public class Localize : UnityUtility.SingletonMonoBehaviour<Localize>
{
	private const string DEFAULT_LANGUAGE = "ja";

	public SystemLanguage forceLanguage = SystemLanguage.Unknown;

	/// <summary>
	/// This value is static and only set while empty, so the first Awake fixes the language for
	/// every later instance.
	/// </summary>
	private static string language = string.Empty;
	void Awake()
	{
		if (string.IsNullOrEmpty(language))
		{
			if (forceLanguage == SystemLanguage.Unknown)
			{
				language = GetLanguageHeader(Application.systemLanguage);
			}
			else
			{
				language = GetLanguageHeader(forceLanguage);
			}
		}
	}

	private string GetLanguageHeader(SystemLanguage systemLanguage)
	{
		// Japanese becomes "ja" and English becomes "en".
		return systemLanguage.ToString().ToLower().Substring(0, 2);
	}

	public string GetText(GoogleFu.Localize.rowIds id)
	{
		return GetText(id.ToString());
	}

	public string GetText(string id)
	{
		var row = GoogleFu.Localize.Instance.GetRow(id);
		var text = row.GetStringData(language);
		// Empty or missing text in the chosen language falls back to the "ja" column.
		if(string.IsNullOrEmpty(text))
		{
			text = row.GetStringData(DEFAULT_LANGUAGE);
		}
		
		return text;
	}
}
