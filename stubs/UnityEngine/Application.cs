// Stand-in for the Unity engine (UnityEngine): plain; keeps state, draws nothing. Application, Screen, Time, Input, Debug, GUI.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Only two platforms are defined here, with Unity's numbers for them; Unity's enum has many
	/// more.
	/// </summary>
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	/// <summary>
	/// platform answers Android whatever the machine, while Unity reports the platform the player
	/// actually runs on.
	/// </summary>
	public sealed class Application
	{
		/// <summary>The game's target platform.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static int targetFrameRate { get; set; } = -1;

		public static string loadedLevelName { get { return Engine.LoadedLevel; } }

		public static string streamingAssetsPath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
		}

		/// <summary>GAME_DATA_PATH if set, else a SaveData folder next to the program; created when asked for.</summary>
		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(AppContext.BaseDirectory, "SaveData");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>Follows the machine's UI culture.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				var culture = CultureInfo.CurrentUICulture;
				while (!culture.IsNeutralCulture && !Equals(culture, CultureInfo.InvariantCulture))
				{
					culture = culture.Parent;
				}
				var full = CultureInfo.CurrentUICulture.Name;
				if (culture.TwoLetterISOLanguageName == "zh")
				{
					return full.Contains("Hant") || full.EndsWith("TW") || full.EndsWith("HK") || full.EndsWith("MO")
						? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
				}
				SystemLanguage language;
				var english = culture.EnglishName.Split(' ', '(')[0];
				if (english.Length > 0 && Enum.TryParse(english, out language))
				{
					return language;
				}
				return SystemLanguage.Unknown;
			}
		}

		/// <summary>Takes effect at the end of the frame: the scene's objects not kept by DontDestroyOnLoad are destroyed.</summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestLevel(name);
		}

		/// <summary>Recorded in Engine.OpenedUrls.</summary>
		public static void OpenURL(string url)
		{
			Engine.OpenedUrls.Add(url);
		}
	}

	public sealed class Screen
	{
		public static int width { get { return Engine.screenWidth; } }
		public static int height { get { return Engine.screenHeight; } }
		public static float dpi { get { return Engine.screenDpi; } }
	}

	public sealed class Time
	{
		public static float time { get { return Engine.time; } }
		public static float deltaTime { get { return Engine.deltaTime; } }
	}

	public sealed class Input
	{
		public static Vector3 mousePosition { get { return Engine.MousePosition; } }
		public static bool multiTouchEnabled { get; set; } = true;
	}

	public sealed class Debug
	{
		public static void Log(object message) { Write(Console.Out, message); }
		public static void Log(object message, Object context) { Write(Console.Out, message); }
		public static void LogWarning(object message) { Write(Console.Out, message); }
		public static void LogError(object message) { Write(Console.Error, message); }
		public static void LogError(object message, Object context) { Write(Console.Error, message); }
		public static void LogException(Exception exception) { Write(Console.Error, exception); }

		static void Write(TextWriter writer, object message)
		{
			// Messages are written only while Engine.Logging is on, and any context object is
			// dropped; Unity sends them to its console and log, linked to the context object.
			if (Engine.Logging)
			{
				writer.WriteLine(message == null ? "Null" : message.ToString());
			}
		}
	}

	public sealed class GUI
	{
		/// <summary>Nothing is drawn; true when the host's Engine.GuiClick falls inside.</summary>
		public static bool Button(Rect position, string text)
		{
			return Engine.GuiClick.HasValue && position.Contains(Engine.GuiClick.Value);
		}
	}
}
