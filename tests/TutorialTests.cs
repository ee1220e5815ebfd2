// The tutorials of the Main scene: the first-play tutorial and the collection tutorial, each line
// finished and moved on by taps on its view, waiting for what it teaches, then recorded and saved.
using System.Linq;
using Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using V = Views;
using C = Controllers;
using Object = UnityEngine.Object;

/// <summary>
/// Drives the Main scene's two tutorials through a simulated host. Helpers tap the tutorial view to
/// read lines, step engine time, and swipe the staff until some game state holds, and each fact
/// then checks slides, the boss's height and the saved flags. Read expects two taps per line, one
/// to finish typing and one to advance, while Showing covers lines that wait for the player. Every
/// fact starts with Host.Begin and MainScene.Build and ends by asserting that Engine.Exceptions is
/// empty.
/// </summary>
public class TutorialTests
{
	/// <summary>
	/// The key pads n to two digits, so n = 7 gives "TutorialLine07" and n = 30 gives
	/// "TutorialLine30".
	/// </summary>
	static string Line(int n)
	{
		return Localize.SharedInstance.GetText("TutorialLine" + n.ToString("00"));
	}

	/// <summary>For each line: a tap finishes its typing (the whole line shows), a second tap moves on.</summary>
	static void Read(V.Tutorial view, int from, int to)
	{
		for (int n = from; n <= to; n++)
		{
			view.OnClick();
			// Advances 0.3 s of engine time in 1/30 s steps before checking that the full line is
			// on screen.
			Engine.StepSeconds(0.3f, 1f / 30f);
			Assert.Equal(Line(n), view.text.text);
			view.OnClick();
			Host.Frames(1);
		}
	}

	/// <summary>A line shown while the tutorial waits for the player: it types on by itself.</summary>
	static void Showing(V.Tutorial view, int n)
	{
		Engine.StepSeconds(0.5f, 1f / 30f);
		Assert.NotEmpty(view.text.text);
		// The argument order makes this check that the shown text is a prefix of the full line,
		// since the line may still be typing.
		Assert.StartsWith(view.text.text, Line(n));
	}

	static Sprite Slide(V.Tutorial view)
	{
		return view.transform.Find("Background").GetComponent<Image>().sprite;
	}

	/// <summary>The player taps the staff on the stage until the condition holds.</summary>
	static void TapStaff(System.Func<bool> until)
	{
		// Stops after 3000 steps of 0.1 s (300 s simulated), and the assert below fails if the
		// condition never came true.
		for (float t = 0f; t < 300f && !until(); t += 0.1f)
		{
			foreach (var staff in MainScene.Staff) staff.OnSwipe();
			Engine.Step(0.1f);
		}
		Assert.True(until());
	}

	[Fact]
	public void TheFirstPlayTutorialTeachesSalesBpAndHiringThenRecordsItsEnd()
	{
		Host.Begin();
		MainScene.Build();
		var player = MainScene.Player;
		// Only prologue is set, so player.tutorial stays false and the first-play tutorial is the
		// one that runs.
		player.prologue = true;
		var tutorial = Object.FindObjectOfType<C.Tutorial>();
		var view = tutorial.GetComponent<V.Tutorial>();
		var boss = (RectTransform)tutorial.transform.Find("Boss");
		// The boss's resting height, so that the 130-unit lift while the work-order screen is
		// open, and its return afterwards, can be checked.
		var y = boss.anchoredPosition.y;
		Host.Frames(2);
		var first = Slide(view);
		Assert.NotNull(first);
		Assert.True(view.transform.Find("Background").gameObject.activeSelf);

		Read(view, 1, 5);
		Showing(view, 6);
		Assert.NotSame(first, Slide(view));
		TapStaff(() => player.SalesAmount > 0);
		Read(view, 7, 11);
		Assert.Same(first, Slide(view));
		Read(view, 12, 13);
		// Line 14 waits for the first BP, which the first sale brought.
		Read(view, 15, 18);
		Showing(view, 19);

		Object.FindObjectOfType<V.AffaireButton>().OnClick();
		Host.Frames(2);
		var affaire = Object.FindObjectOfType<C.Affaire>();
		Assert.Equal(y + 130f, boss.anchoredPosition.y);
		Showing(view, 20);
		affaire.OnAddNewStaff();
		Host.Frames(2);
		Showing(view, 21);
		var staff02 = GoogleFu.Staff.Instance.Rows[1];
		// Rows[1] is the second staff row, and the staff are swiped until BP covers its price.
		TapStaff(() => player.CanSpend(staff02._price));
		affaire.GetComponentsInChildren<V.NewStaffListItem>().First(i => i.Row == staff02).OnClick();
		Host.Frames(2);
		Assert.Equal(2, player.StaffCount);
		// Unity's overloaded == treats a destroyed object as null, so this shows that the screen
		// closed after the hire.
		Assert.True(affaire == null);
		Assert.Equal(y, boss.anchoredPosition.y);

		Read(view, 22, 28);
		// The finished flag stays false until the last line is read.
		Assert.False(player.tutorial);
		Read(view, 29, 29);
		Host.Frames(1);
		// After its last line the controller destroys itself and saves the flag.
		Assert.True(tutorial == null);
		Assert.True(player.tutorial);
		Assert.True(ES2.Load<bool>("savedata?tag=tutorial"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheCollectionTutorialRunsOnTheFirstCollectionScreenThenRecordsItsEnd()
	{
		Host.Begin();
		MainScene.Build();
		var player = MainScene.Player;
		// With all three flags set, the collection tutorial is the only one left pending.
		player.prologue = player.tutorial = player.tutorialFever = true;
		var tutorial = Object.FindObjectOfType<C.TutorialCollection>();
		var view = tutorial.GetComponent<V.TutorialCollection>();
		Host.Frames(10);
		// It stays hidden until the collection screen opens.
		Assert.False(view.transform.Find("Background").gameObject.activeSelf);

		Object.FindObjectOfType<V.BlackcardButton>().OnClick();
		Host.Frames(2);
		Assert.True(view.transform.Find("Background").gameObject.activeSelf);
		var first = Slide(view);
		Read(view, 30, 35);
		Showing(view, 36);
		Assert.NotSame(first, Slide(view));
		var cards = Object.FindObjectOfType<C.Collection>().GetComponentsInChildren<V.CollectionListItem>();
		// cards[1] opens a detail dialog and cards[2] a lock dialog, as the assert below checks.
		foreach (var card in new[] { cards[1], cards[2] })
		{
			card.OnClick();
			Host.Frames(15);
			var dialog = (V.DialogOneButtonBase)Object.FindObjectOfType<V.CollectionDetailDialog>() ?? Object.FindObjectOfType<V.CollectionLockDialog>();
			Assert.Equal(card == cards[1], dialog is V.CollectionDetailDialog);
			dialog.OnOk();
			Host.Frames(15);
			Read(view, card == cards[1] ? 37 : 39, card == cards[1] ? 37 : 39);
			if (card == cards[1]) Showing(view, 38);
		}
		Assert.False(player.tutorialCollection);
		Read(view, 40, 40);
		Host.Frames(1);
		Assert.True(tutorial == null);
		Assert.True(player.tutorialCollection);
		Assert.True(ES2.Load<bool>("savedata?tag=tutorialCollection"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void FinishedTutorialsRemoveThemselves()
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		Host.Frames(2);
		Assert.Null(Object.FindObjectOfType<C.Tutorial>());
		Assert.Null(Object.FindObjectOfType<C.TutorialCollection>());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheCollectionTutorialWaitsForTheFirstPlayTutorial()
	{
		Host.Begin();
		MainScene.Build();
		MainScene.Player.prologue = true;
		var background = Object.FindObjectOfType<C.TutorialCollection>().transform.Find("Background").gameObject;
		Host.Frames(2);
		Object.FindObjectOfType<V.BlackcardButton>().OnClick();
		Host.Frames(10);
		Assert.False(background.activeSelf);
		MainScene.Player.tutorial = true;
		Host.Frames(2);
		Assert.True(background.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TutorialSiblingPutsItselfAndTheTutorialsBeforeTheOtherChildren()
	{
		Host.Begin();
		MainScene.Build();
		var canvas = Object.FindObjectOfType<C.Tutorial>().transform.parent;
		var before = canvas.Cast<Transform>().Select(t => t.name).ToArray();
		var sibling = MainScene.Node(canvas.gameObject, "Sibling", typeof(TutorialSibling));
		Host.Frames(1);
		var tutorials = new[] { "Tutorial", "TutorialFever", "TutorialCollection" };
		// Expected order: Sibling first, then the three tutorials, then every other child in its
		// earlier order.
		Assert.Equal(new[] { "Sibling" }.Concat(tutorials).Concat(before.Except(tutorials)), canvas.Cast<Transform>().Select(t => t.name));
		Assert.Empty(Engine.Exceptions);
	}
}
