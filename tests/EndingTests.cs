// The endings: the ending choice on the last stage (full meter, a resumed save, or the force-reset button),
// the black and white ending scenes, and the clear that starts the game again from the prologue.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Models;
using SmoothMoves;
using V = Views;
using C = Controllers;
using Fu = GoogleFu;

public class EndingTests
{
	const float Dt = 1f / 30f;

	static AnimationClipSM_Lite Clip(string name, params string[] triggers)
	{
		// Each listed trigger lands ten frames after the one before, starting at frame 5. For
		// example, Clip("Run", "Run", "Knock") puts Run at 5 and Knock at 15.
		var clip = new AnimationClipSM_Lite { animationName = name, frameCount = 30 };
		clip.userTriggers.AddRange(triggers.Select((tag, i) => new UserTriggerEvent { frame = 5 + 10 * i, tag = tag }));
		return clip;
	}

	/// <summary>Builds the ending scene as its host when it loads: T with its bone animations, blacks and labels.</summary>
	static void EndingScene<T>(string level, System.Action<T, BoneAnimation[]> bones, params AnimationClipSM_Lite[][] clips) where T : C.EndingBase
	{
		// The handler stays subscribed for the rest of the test and builds only when the loading
		// level's name matches.
		Engine.LevelLoading += name =>
		{
			if (name != level) return;
			var root = new GameObject(level);
			// The root stays inactive until every field is set, so the components' Awake and
			// OnEnable run with bones, blacks and labels already in place.
			root.SetActive(false);
			var ending = MainScene.Node(root, level, typeof(T)).GetComponent<T>();
			// One BoneAnimation node per clip array, named Bone0, !Bone1, !Bone2 and so on. Array
			// i gets clips[i].
			var made = clips.Select((c, i) => MainScene.Node(root, (i == 0 ? "" : "!") + "Bone" + i, typeof(BoneAnimation)).GetComponent<BoneAnimation>()).ToArray();
			for (int i = 0; i < made.Length; i++) made[i].mAnimationClips = clips[i];
			bones(ending, made);
			foreach (var f in new[] { "bottomBlack", "topBlack" }) Host.Set(ending, f, MainScene.Node(root, f + ":I").GetComponent<Image>());
			foreach (var f in new[] { "label", "topLabel" }) Host.Set(ending, f, MainScene.Node(root, f + ":T").GetComponent<Text>());
			root.SetActive(true);
		};
	}

	/// <summary>Taps through the ending until "Prologue" loads; returns the lines shown.</summary>
	static List<string> Play(string[] lines)
	{
		var seen = new List<string>();
		// The loop is capped at 6000 frames, which is 200 simulated seconds at Dt, so an ending
		// that never reaches Prologue fails instead of hanging.
		for (int frame = 0; frame < 6000 && Engine.LoadedLevel != "Prologue"; frame++)
		{
			Engine.Step(Dt);
			var ending = Object.FindObjectOfType<C.EndingBase>();
			var text = ending == null ? null : Host.Get<Text>(ending, "label").text;
			// When no ending exists, text is null and Contains is false, so nothing is tapped.
			if (lines.Contains(text))
			{
				// The ending is tapped on every frame its label shows a listed line. Only a change
				// of line is recorded, so a line held over several frames counts once.
				if (seen.LastOrDefault() != text) seen.Add(text);
				ending.OnClick();
			}
		}
		return seen;
	}

	/// <summary>The player's event handlers that belong to a destroyed object (directly or through a lambda's closure).</summary>
	static string[] DeadHandlers(Player p)
	{
		// Reads each event's backing field by the event's name and expands multicast delegates
		// into their single handlers.
		return typeof(Player).GetEvents()
			.Select(e => Host.Get<System.Delegate>(p, e.Name)).Where(d => d != null)
			.SelectMany(d => d.GetInvocationList())
			.Where(d =>
			{
				// For a delegate whose target holds a <>4__this field, the object in that field is
				// taken as the owner. Otherwise the target itself is.
				var closure = d.Target == null ? null : d.Target.GetType().GetField("<>4__this");
				var owner = (closure == null ? d.Target : closure.GetValue(d.Target)) as Object;
				// The cast checks for a real reference, while == uses Unity's overload, which is
				// true for destroyed objects. Together they match only an owner that is still
				// referenced but already destroyed.
				return (object)owner != null && owner == null;
			})
			.Select(d => d.Method.DeclaringType.FullName + "." + d.Method.Name).ToArray();
	}

	static void AssertCleared(GameData old, int clears, string ending)
	{
		Assert.Equal("Prologue", Engine.LoadedLevel);
		Assert.Contains(ending, UnityUtility.SingletonMonoBehaviour<GoogleAnalytics>.SharedInstance.Analytics.Screens);
		// The GameData from the Main scene must be destroyed by the time Prologue is loaded.
		Assert.True(old == null);
		var p = MainScene.Player;
		Assert.Equal(clears, p.ClearCount);
		Assert.Equal(1, p.Stage);
		Assert.False(p.prologue);
		Assert.Equal(clears, ES2.Load<int>("savedata?tag=clearCount"));
		// Collection03 is added only on the first clear and Collection04 only on the second. With
		// 4 clears, neither is added.
		Assert.Equal(clears == 1, p.IsAddCollection(Fu.Collection.rowIds.Collection03.GetRow()));
		Assert.Equal(clears == 2, p.IsAddCollection(Fu.Collection.rowIds.Collection04.GetRow()));
	}

	[Fact]
	public void AFullMeterOnTheLastStageOffersTheEndingsAndTheBlackEndClearsTheGame()
	{
		var p = StageLoopTests.Scene(stage: 6);
		var sounds = new[] { "BlackEndRun", "BlackEndKnock", "BlackEndOpenTheDoor", "BlackEndHandCuffs" }.Select(MainScene.Se).ToArray();
		// Looping makes IsPlaying afterwards show which sounds the ending stopped. Only
		// BlackEndRun is expected to stop.
		foreach (var se in sounds) se.Source.loop = true;
		EndingScene<C.BlackEnd>("BlackEnd", (end, bones) => Host.Set(end, "bones", bones),
			new[] { Clip("Idle"), Clip("Run", "Run", "Knock") }, new[] { Clip("Door", "OpenTheDoor"), Clip("Arrest", "HandCuffs") }, new[] { Clip("Fall") });
		Engine.StepSeconds(2f, Dt);
		// Filling the last stage's meter brings up EndingSelect within three seconds, instead of
		// moving to another stage.
		p.SalesAmount = p.CurrentStageData._clearsalesamount;
		Engine.StepSeconds(3f, Dt);
		var select = MainScene.DialogCanvas.GetComponentInChildren<V.EndingSelect>();
		Assert.Equal(6, p.Stage);
		Assert.True(MainScene.Bgm("EndSelect").IsPlaying);
		Assert.Equal(1f, MainScene.Bgm("EndSelect").Volume);
		Assert.False(Host.Get<Image>(select, "block").enabled);
		var old = MainScene.GameData;

		select.OnBlack();
		Engine.StepSeconds(3.5f, Dt);
		Assert.Equal("BlackEnd", Engine.LoadedLevel);
		// The Main scene is gone while its player lives on: none of its objects stays on the player's events.
		Assert.Empty(DeadHandlers(p));
		var lines = Fu.MainStoryStageBlack.Instance.Rows.Select(r => r._text).ToArray();
		Assert.Equal(lines, Play(lines));
		AssertCleared(old, 1, "BlackEnd");
		Assert.False(sounds[0].IsPlaying);
		Assert.All(sounds.Skip(1), se => Assert.True(se.IsPlaying));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheForceResetButtonOpensTheEndingsAndTheWhiteEndClearsTheGame()
	{
		var p = StageLoopTests.Scene(stage: 6);
		// With three earlier clears, the white end makes four, so AssertCleared expects neither
		// Collection03 nor Collection04 to be added.
		Host.Set(p, "clearCount", 3);
		MainScene.Se("Siren").Source.loop = true;
		// whiteBone gets the first node (Idle, Walk, Leave) and blackBone gets the second (Fall).
		EndingScene<C.WhiteEnd>("WhiteEnd", (end, bones) => { Host.Set(end, "whiteBone", bones[0]); Host.Set(end, "blackBone", bones[1]); },
			new[] { Clip("Idle"), Clip("Walk"), Clip("Leave") }, new[] { Clip("Fall") });
		Engine.StepSeconds(1f, Dt);
		var button = Object.FindObjectOfType<V.ForceResetButton>();
		Assert.True(Host.Get<Image>(button, "image").gameObject.activeSelf);
		button.OnClick();
		Engine.StepSeconds(0.5f, Dt);
		var dialog = MainScene.DialogCanvas.GetComponentInChildren<V.ForceResetDialog>();
		var light = Host.Get<GameObject>(dialog, "light");
		Assert.True(light.activeSelf && MainScene.Se("Siren").IsPlaying);
		dialog.OnOk();
		Engine.StepSeconds(3f, Dt);
		// dialog == null is Unity's destroyed check. Pressing OK closes the dialog, turns off the
		// light and stops the siren before the ending select opens.
		Assert.True(dialog == null);
		Assert.False(light.activeSelf || MainScene.Se("Siren").IsPlaying);
		var select = MainScene.DialogCanvas.GetComponentInChildren<V.EndingSelect>();
		var old = MainScene.GameData;

		select.OnWhite();
		Engine.StepSeconds(3.5f, Dt);
		Assert.Equal("WhiteEnd", Engine.LoadedLevel);
		var lines = Fu.MainStoryStageWhite.Instance.Rows.Select(r => r._text).ToArray();
		Assert.Equal(lines, Play(lines));
		AssertCleared(old, 4, "WhiteEnd");
		Assert.Empty(Engine.Exceptions);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void AResumedFullLastStageOpensTheEndingsWithWhiteLockedUntilAFirstClear(int clears)
	{
		var p = StageLoopTests.Scene(stage: 6);
		Host.Set(p, "clearCount", clears);
		Host.Set(p, "salesAmount", p.CurrentStageData._clearsalesamount);
		Engine.StepSeconds(3f, Dt);
		var select = MainScene.DialogCanvas.GetComponentInChildren<V.EndingSelect>();
		// When a resumed save is already full on the last stage, no stage object is built and the
		// ending select opens directly.
		Assert.Null(MainScene.Stage);
		// With no clears, the white ending shows its lock image and its button does not respond.
		// The black button responds in both cases.
		Assert.Equal(clears == 0, Host.Get<Image>(select, "lockImage").gameObject.activeSelf);
		Assert.Equal(clears > 0, Host.Get<Button>(select, "whiteButton").interactable);
		Assert.True(Host.Get<Button>(select, "blackButton").interactable);
		Assert.Empty(Engine.Exceptions);
	}
}
