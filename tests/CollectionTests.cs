// The collection: CollectionManager adds entries on the game's events, BlackcardButton opens the
// collection screen, its cards open the lock or detail dialog, the badge and percentage follow.
using System;
using System.Linq;
using Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using V = Views;
using C = Controllers;
using Id = GoogleFu.Collection.rowIds;
using Object = UnityEngine.Object;

public class CollectionTests
{
	/// <summary>The Main scene past the tutorials, with the scene's CollectionManager, started.</summary>
	static Player Scene()
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		Host.Add<CollectionManager>("CollectionManager");
		Host.Frames(3);
		return MainScene.Player;
	}

	static Id[] Added(Player player)
	{
		// Checks every value of the rowIds enum against the player, in declaration order, so
		// results from two calls can be compared with set operations.
		return Enum.GetValues(typeof(Id)).Cast<Id>().Where(id => player.IsAddCollection(id.GetRow())).ToArray();
	}

	/// <summary>Runs what the game does and returns the entries it added.</summary>
	static Id[] Adds(Player player, Action action)
	{
		var before = Added(player);
		action();
		// Except is a set difference, so entries added before the action are not reported again.
		// For example, before {01, 02} and after {01, 02, 07} gives {07}.
		return Added(player).Except(before).ToArray();
	}

	/// <summary>Steps frames until find returns an object (at most the given simulated seconds).</summary>
	static T Wait<T>(Func<T> find, float seconds = 10f) where T : Object
	{
		// find is tried before each 0.1 s step, so a present object returns at once. The default
		// of 10 s allows up to 100 steps, and the result is null if nothing appears.
		for (float t = 0f; find() == null && t < seconds; t += 0.1f) Engine.Step(0.1f);
		return find();
	}

	static T Wait<T>() where T : Object
	{
		// Passes FindObjectOfType<T> as the finder, so this waits for the first active object of
		// type T.
		return Wait(Object.FindObjectOfType<T>);
	}

	/// <summary>Taps the dialog's OK until it closes (some take a first tap to finish their text).</summary>
	static void Ok(V.DialogOneButtonBase dialog)
	{
		// dialog != null uses Unity's overloaded equality, so the loop stops once the dialog is
		// destroyed. There are at most three taps, each followed by half a simulated second.
		for (int i = 0; i < 3 && dialog != null; i++)
		{
			dialog.OnOk();
			Engine.StepSeconds(0.5f, 0.1f);
		}
	}

	static string Text(Component root, string child)
	{
		// Inactive children are searched too. First throws if no Text has that name, which fails
		// the test instead of returning an empty string.
		return root.GetComponentsInChildren<Text>(true).First(t => t.name == child).text;
	}

	static string Local(string id)
	{
		return Localize.SharedInstance.GetText(id);
	}

	[Fact]
	public void BlackcardOpensTheCollectionWhoseCardsOpenLockAndDetailDialogs()
	{
		var player = Scene();
		var button = Object.FindObjectOfType<V.BlackcardButton>();
		// The card badge is the button's "New" child. Its activeSelf is read again later through
		// the same reference.
		var badge = button.transform.Find("New").gameObject;
		Assert.True(badge.activeSelf);

		button.OnClick();
		Host.Frames(2);
		var screen = Object.FindObjectOfType<C.Collection>();
		Assert.Same(MainScene.DialogCanvas, screen.transform.parent);
		Assert.Equal("10", Text(screen, "BarLabel"));
		var cards = screen.GetComponentsInChildren<V.CollectionListItem>();
		// There is one card per collection row, in the same order as the table rows, so card i
		// shows row i.
		Assert.Equal(GoogleFu.Collection.Instance.Rows, cards.Select(c => c.Row));
		// Re-reads the sprite each time it is called, so later calls see the art a card switches
		// to after it is added or viewed.
		Func<int, string> art = i => cards[i].GetComponentsInChildren<Image>().First(x => x.name == "Image").sprite.name;
		Assert.Equal(new[] { "card_lock", "card_default" }, new[] { art(0), art(1) });

		cards[0].OnClick();
		Host.Frames(2);
		var lockDialog = Object.FindObjectOfType<V.CollectionLockDialog>();
		Assert.Equal(Local("CollectionHint01"), Text(lockDialog, "hintLabel2"));
		Assert.Equal(Local("CollectionLockTitle01"), Text(lockDialog, "lockTitleLabel"));
		Assert.True(lockDialog.transform.Find("Background/Review").gameObject.activeSelf);
		// Answering the rating prompt as RATED is what adds Collection01. The 15 frames let the
		// lock dialog close and the card art change from card_lock to card_default.
		lockDialog.OnReviewClick();
		AndroidRateUsPopUp.Answer(AndroidDialogResult.RATED);
		Host.Frames(15);
		Assert.Null(Object.FindObjectOfType<V.CollectionLockDialog>());
		Assert.True(player.IsAddCollection(Id.Collection01.GetRow()));
		Assert.Equal("card_default", art(0));

		// The badge stays on while any added entry is still unviewed. It turns off only after
		// cards 0, 1 and 5 are each opened once.
		foreach (var i in new[] { 0, 1, 5 })
		{
			Assert.True(badge.activeSelf);
			cards[i].OnClick();
			Host.Frames(15);
			var detail = Object.FindObjectOfType<V.CollectionDetailDialog>();
			var row = cards[i].Row;
			Assert.Same(row, detail.Row);
			Assert.Equal(new[] { row._titlelocalizeid, row._serieslocalizeid, row._descriptionlocalizeid }.Select(Local),
				new[] { "titleLabel", "seriesLabel", "descriptionLabel" }.Select(n => Text(detail, n)));
			Assert.Equal(row._detailimage, detail.GetComponentsInChildren<Image>().First(x => x.name == "DetailImage").sprite.name);
			var twitter = detail.GetComponentInChildren<TwitterButton>();
			// The share text fills SnsCollection's placeholder with the row's lock title, not its
			// detail title.
			Assert.Equal(string.Format(Local("SnsCollection"), Local(row._locktitlelocalizeid)), twitter.message);
			Assert.NotNull(twitter.texture);
			// Opening the detail dialog is what marks the row unlocked. The card then shows
			// row._listimage instead of the default art.
			Assert.True(player.IsUnlockCollection(row));
			Assert.Equal(row._listimage, art(i));
			detail.OnOk();
			Host.Frames(15);
		}
		Assert.False(badge.activeSelf);

		screen.OnCloseClick();
		Host.Frames(2);
		Assert.Null(Object.FindObjectOfType<C.Collection>());
		// c == null goes through Unity's overloaded equality, which is true for destroyed cards.
		// Assert.Null would only test the C# reference.
		Assert.All(cards, c => Assert.True(c == null));
		// NextStage adds a new entry (Collection07, per the other test), which turns the badge
		// back on.
		player.NextStage();
		Assert.True(badge.activeSelf);
		Assert.Empty(Engine.Exceptions);

		// Closing saved what was added and viewed.
		Host.Restart();
		MainScene.Build();
		// Collection07 was added by NextStage but never viewed, so it reads as not unlocked after
		// the reload, like Collection03.
		Assert.Equal(new[] { true, true, false, false }, new[] { Id.Collection01, Id.Collection02, Id.Collection07, Id.Collection03 }
			.Select(id => MainScene.Player.IsUnlockCollection(id.GetRow())));
		Assert.Equal(15, MainScene.Player.CollectionCompletePercentage);
	}

	[Fact]
	public void EachConditionAddsItsEntryWhenMetAndThePercentageCountsThem()
	{
		var player = Scene();
		player.EarnExperience(1000);
		Assert.Equal(10, player.CollectionCompletePercentage);
		// Each step checks that exactly the listed entry is added, and that nothing is added
		// before its condition is met.
		Assert.Equal(new[] { Id.Collection07 }, Adds(player, player.NextStage));
		var spawn = GoogleFu.StaffCount.Instance.Rows[0];
		// The first staff-count add is not enough; the second add of the same row adds
		// Collection14.
		Assert.Empty(Adds(player, () => player.AddStaffCount(spawn)));
		Assert.Equal(new[] { Id.Collection14 }, Adds(player, () => player.AddStaffCount(spawn)));
		Assert.Equal(new[] { Id.Collection05 }, Adds(player, () => player.AddNewStaff(GoogleFu.Staff.Instance.Rows[1])));
		var staff01 = GoogleFu.Staff.Instance.Rows[0];
		// Forty-nine clicks on the same staff add nothing, and the fiftieth adds Collection16.
		Assert.Empty(Adds(player, () => { for (int i = 0; i < 49; i++) player.StaffClick(staff01); }));
		Assert.Equal(new[] { Id.Collection16 }, Adds(player, () => player.StaffClick(staff01)));
		Assert.Equal(new[] { Id.Collection18 }, Adds(player, () => player.AddChallenge(GoogleFu.Challenge.Instance.Rows[1])));
		// The first clear adds Collection03, the second adds Collection04, and a third adds
		// nothing. This matches AssertCleared in the ending tests.
		Assert.Equal(new[] { Id.Collection03 }, Adds(player, player.Clear));
		Assert.Equal(new[] { Id.Collection04 }, Adds(player, player.Clear));
		Assert.Empty(Adds(player, player.Clear));
		Assert.Equal(45, player.CollectionCompletePercentage);
		Assert.Empty(Engine.Exceptions);
	}
}
