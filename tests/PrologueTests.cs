// The prologue: Controllers.Prologue in the Prologue scene types its lines, plays the bone clip,
// marks the prologue as seen and loads Main.
using System.Collections.Generic;
using System.Linq;
using Controllers;
using GoogleFu;
using Models;
using SmoothMoves;
using UnityEngine;
using UnityEngine.UI;
using UnityUtility;
using Xunit;

public class PrologueTests
{
	/// <summary>
	/// Builds a sound as PlaySound reads it: a prefab with an AudioSource holding a one-second clip
	/// (44100 samples at 44100 Hz), and the player object under a parent carrying the tag, e.g. tag
	/// "Bgm" gives a parent named "Bgms".
	/// </summary>
	internal static T Sound<T>(string tag, string name) where T : PlaySound
	{
		var prefab = Engine.CreatePrefab(name + "Sound");
		prefab.AddComponent<AudioSource>().clip = AudioClip.Create(name, 44100, 1, 44100, false);
		var parent = new GameObject(tag + "s");
		parent.tag = tag;
		var sound = new GameObject(name);
		sound.transform.SetParent(parent.transform);
		var play = sound.AddComponent<T>();
		Host.Set(play, "soundPrefab", prefab);
		return play;
	}

	sealed class Scene
	{
		public GameData data;
		public Prologue prologue;
		public Text label, topLabel;
		public Image topBlack;
		public PlayBgm bgm;
	}

	static Scene Build()
	{
		var s = new Scene();
		s.data = Host.Add<GameData>("GameData", "GameData");
		// DontDestroyOnLoadObject keeps GameData alive when Main loads, so its player can still be
		// checked afterwards.
		s.data.gameObject.AddComponent<DontDestroyOnLoadObject>();
		s.bgm = Sound<PlayBgm>("Bgm", "Prologue");
		Sound<PlaySe>("Se", "Text");
		var bone = Host.Add<BoneAnimation>("Bone");
		bone.mAnimationClips = new[]
		{
			new AnimationClipSM_Lite { animationName = "Idle", frameCount = 10 },
			new AnimationClipSM_Lite { animationName = "Sakura", frameCount = 120 },
		};
		s.prologue = Host.Add<Prologue>("Prologue");
		s.label = Host.Add<Text>("Label");
		s.topLabel = Host.Add<Text>("TopLabel");
		Host.Set(s.prologue, "bone", bone);
		Host.Set(s.prologue, "black", Host.Add<Image>("Black"));
		s.topBlack = Host.Add<Image>("TopBlack");
		Host.Set(s.prologue, "topBlack", s.topBlack);
		Host.Set(s.prologue, "label", s.label);
		Host.Set(s.prologue, "topLabel", s.topLabel);
		return s;
	}

	static string[] Lines
	{
		// Expected lines in the MainStoryPrologue table's row order.
		get { return MainStoryPrologue.Instance.Rows.Select(r => r._text).ToArray(); }
	}

	[Fact]
	public void ThePrologueTypesItsLinesMarksThePlayerAndLoadsMain()
	{
		Host.Begin();
		var s = Build();
		var analytics = SingletonMonoBehaviour<GoogleAnalytics>.SharedInstance.Analytics;
		var seen = new List<string>();
		// Up to 1500 frames (50 s at 30 fps), stopping as soon as Main is the loaded level.
		for (int frame = 0; frame < 1500 && Engine.LoadedLevel != "Main"; frame++)
		{
			Engine.Step(1f / 30f);
			// Either label may show a line. A label whose text equals a whole line counts as fully
			// typed and gets a click to move on.
			foreach (var text in new[] { s.label.text, s.topLabel.text })
			{
				if (Lines.Contains(text))
				{
					// A line waiting on screen across several frames is recorded once, so seen
					// ends up as the lines in order.
					if (seen.LastOrDefault() != text)
					{
						seen.Add(text);
					}
					s.prologue.OnClick();
				}
			}
		}
		Assert.Equal(Lines, seen);
		Assert.Equal("Main", Engine.LoadedLevel);
		Assert.True(s.data.player.prologue);
		Assert.Equal(new[] { "Prologue" }, analytics.Screens);
		// At the end the top cover is opaque black, and the music has stopped with its volume put
		// back to 1.
		Assert.Equal(new Color(0, 0, 0, 1), s.topBlack.color);
		Assert.False(s.bgm.IsPlaying);
		Assert.Equal(1f, s.bgm.Volume);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AClickWhileTypingShowsTheWholeLineAndOnlyTheNextClickMovesOn()
	{
		Host.Begin();
		var s = Build();
		// Waits, up to 300 frames, for typing to begin.
		for (int frame = 0; frame < 300 && s.label.text == ""; frame++)
		{
			Engine.Step(1f / 30f);
		}
		// Part of the first line is shown, so the click below lands mid-typing.
		Assert.True(s.label.text.Length > 0 && s.label.text.Length < Lines[0].Length);
		s.prologue.OnClick();
		Host.Frames(4);
		Assert.Equal(Lines[0], s.label.text);
		// 90 frames (3 s) with no click: a finished line stays and does not move on by itself.
		Host.Frames(90);
		Assert.Equal(Lines[0], s.label.text);
		s.prologue.OnClick();
		Host.Frames(4);
		// The second click starts the next line, and the prologue is not yet marked as seen.
		Assert.True(Lines[1].StartsWith(s.label.text) && s.label.text.Length < Lines[1].Length);
		Assert.False(s.data.player.prologue);
		Assert.Empty(Engine.Exceptions);
	}
}
