// The start: does the host's part for the Boot scene (what Unity would do) on the engine stand-in,
// then prints the scene that Boot chose.
using System;
using UnityEngine;
using Models;

public static class Program
{
	static int Main()
	{
		Console.WriteLine(Boot());
		return 0;
	}

	/// <summary>Creates the Boot scene's objects, steps frames until Boot loads a scene, returns its name.</summary>
	public static string Boot()
	{
		var gameData = new GameObject("GameData");
		gameData.tag = "GameData";
		gameData.AddComponent<GameData>();
		gameData.AddComponent<UnityUtility.DontDestroyOnLoadObject>();
		new GameObject("Localize").AddComponent<Localize>();
		new GameObject("Boot").AddComponent<global::Boot>();
		var start = Application.loadedLevelName;
		for (int frame = 0; frame < 600 && Application.loadedLevelName == start; frame++)
		{
			Engine.Step(1f / 30f);
		}
		return Application.loadedLevelName;
	}
}
