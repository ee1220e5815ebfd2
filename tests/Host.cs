// Test host: plays the part of Unity's scene host on the engine stand-in (fresh engine and save
// folder per test, objects a scene would hold, serialized fields, frames).
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Host
{
	/// <summary>Clears the engine, points saved data and PlayerPrefs at a fresh folder and sets no system language.</summary>
	public static string Begin()
	{
		Engine.Reset();
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		Engine.Logging = false;
		var dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dir);
		return dir;
	}

	/// <summary>Ends a run as a restarted app would see it: objects gone, files kept.</summary>
	public static void Restart()
	{
		Engine.Reset();
		Engine.Logging = false;
	}

	public static T Add<T>(string name, string tag = null) where T : Component
	{
		var go = new GameObject(name);
		if (tag != null)
		{
			go.tag = tag;
		}
		return go.AddComponent<T>();
	}

	public static void Set(object target, string field, object value)
	{
		Field(target.GetType(), field).SetValue(target, value);
	}

	public static T Get<T>(object target, string field)
	{
		return (T)Field(target.GetType(), field).GetValue(target);
	}

	public static void Frames(int count, float deltaTime = 1f / 30f)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Step(deltaTime);
		}
	}

	static FieldInfo Field(Type type, string name)
	{
		for (var t = type; t != null; t = t.BaseType)
		{
			var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null)
			{
				return f;
			}
		}
		throw new MissingFieldException(type.Name, name);
	}
}
