// The work-order screen: the footer's AffaireButton puts Prefabs/Affaire under the DialogCanvas; its
// three lists (new staff, staff slots, challenges) sell for BP through the Player.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using V = Views;
using C = Controllers;
using Fu = GoogleFu;

/// <summary>
/// Exercises the work-order screen in a scene built with tutorials skipped. Scene builds it, runs
/// two seconds, closes the ads and grants BP, and Open taps the footer button and takes the Affaire
/// controller from the DialogCanvas. The facts buy from each list by clicking items, then check
/// Player state, BP and the screen's effects on the footer, icon ads and story, and also that
/// closing the screen persists to a freshly loaded Player. States encodes each list as letters so
/// that ownership and affordability compare as strings.
/// </summary>
public class WorkOrderTests
{
	/// <summary>The player closes the interstitials on screen.</summary>
	static void DismissAds()
	{
		foreach (var ad in MainScene.Tagged<Ad.Interstitial>("Interstitial").GetComponentsInChildren<Ad.AutoDestroyInterstitial>()) ad.Dismiss();
	}

	static C.Affaire Open()
	{
		MainScene.Tagged<V.AffaireButton>("FooterAffaire").OnClick();
		Host.Frames(1);
		return MainScene.DialogCanvas.GetComponentInChildren<C.Affaire>();
	}

	static T Item<T>(C.Affaire affaire, Func<T, bool> which) where T : V.ListItemBase
	{
		// Single throws when no item or more than one item matches, so every pick has to name
		// exactly one row.
		return affaire.GetComponentsInChildren<T>().Single(which);
	}

	static void Scene(int bp)
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		Engine.StepSeconds(2f, 1f / 30f);
		DismissAds();
		// Experience is the BP balance the lists spend, as the price arithmetic below shows.
		MainScene.Player.EarnExperience(bp);
	}

	[Fact]
	public void TheScreenSellsStaffSlotsAndChallengesAndCloseSavesAndRestores()
	{
		Scene(1000);
		var p = MainScene.Player;
		// clearCount and a lastTime two minutes back set up the interstitial that opening the
		// screen shows, checked below by its movePrefab name.
		Host.Set(p, "clearCount", 1);
		var ads = MainScene.Tagged<Ad.Interstitial>("Interstitial");
		Host.Set(ads, "lastTime", DateTime.Now.AddMinutes(-2));
		var footer = MainScene.Tagged<Button>("FooterAffaire");
		var story = MainScene.Tagged<V.RandomStory>("RandomStory");

		var affaire = Open();
		Assert.False(footer.interactable);
		Assert.False(MainScene.Tagged<Ad.IconManager>("IconManager").Visible);
		Assert.True(Host.Get<bool>(story, "pause"));
		Assert.Contains(ads.GetComponentsInChildren<Ad.AutoDestroyInterstitial>(), a => a.name.StartsWith("movePrefab"));
		DismissAds();

		var staff = Fu.Staff.Instance.Rows[1];
		var count = Fu.StaffCount.Instance.Rows[0];
		var challenge = Fu.Challenge.Instance.Rows[1];
		affaire.OnAddNewStaff();
		Item<V.NewStaffListItem>(affaire, i => i.Row == staff).OnClick();
		// OnBack plus a frame returns to the menu before the next list is opened.
		affaire.OnBack();
		Host.Frames(1);
		affaire.OnAddNumberOfStaff();
		Item<V.AddStaffListItem>(affaire, i => i.Row == count).OnClick();
		affaire.OnBack();
		Host.Frames(1);
		affaire.OnAddChallenge();
		Item<V.ChallengeListItem>(affaire, i => i.Row == challenge).OnClick();
		Assert.True(p.Contains(staff));
		Assert.Equal(count._count, p.StaffSpawnCount);
		Assert.True(p.Contains(challenge));
		// 1000 minus the three prices paid.
		Assert.Equal(1000 - staff._price - count._price - challenge._price, p.Experience);

		affaire.OnCloseClick();
		Host.Frames(1);
		Assert.True(affaire == null);
		Assert.True(footer.interactable);
		Assert.True(MainScene.Tagged<Ad.IconManager>("IconManager").Visible);
		Assert.False(Host.Get<bool>(story, "pause"));
		// A fresh Player loaded from the save proves that closing the screen wrote everything.
		var saved = new Models.Player();
		saved.Load();
		Assert.True(saved.Contains(staff) && saved.Contains(challenge));
		Assert.Equal(p.Experience, saved.Experience);
		Assert.Equal(count._count, saved.StaffSpawnCount);
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>Each item's state: L locked (details hidden), B buyable, O owned (sealed).</summary>
	static string States<T>(C.Affaire affaire) where T : V.ListItemBase
	{
		// Checks run in order: a hidden Group gives L, otherwise an interactable button gives B,
		// otherwise a visible Seal gives O, and anything else gives '?', which matches no
		// expectation.
		return string.Concat(affaire.GetComponentsInChildren<T>().Select(i =>
			!i.transform.Find("Group").gameObject.activeSelf ? 'L' : i.GetComponent<Button>().interactable ? 'B' : i.transform.Find("Seal").gameObject.activeSelf ? 'O' : '?'));
	}

	static string Expect(string first, int rows)
	{
		// For example, Expect("OB", 5) gives "OBLLL".
		return first.PadRight(rows, 'L');
	}

	static bool Refused(Func<int> changes, Action click)
	{
		var before = changes();
		var bp = MainScene.Player.Experience;
		// Stopping the sound first means IsPlaying afterwards proves that this click played it.
		MainScene.Se("Don'tBuy").Source.Stop();
		click();
		// True only when the count and BP are unchanged and the refusal sound is playing.
		return changes() == before && bp == MainScene.Player.Experience && MainScene.Se("Don'tBuy").IsPlaying;
	}

	[Fact]
	public void ListItemsFollowOwnershipAndABuyShortOfBpChangesNothing()
	{
		// 45 BP pays for staff row 1 and StaffCount row 0 (the final assert) but not for the next
		// item in each list.
		Scene(45);
		var p = MainScene.Player;
		var affaire = Open();
		affaire.OnAddNewStaff();
		// Row 0 is already owned, row 1 can be bought, and every later row is locked.
		Assert.Equal(Expect("OB", Fu.Staff.Instance.Rows.Count), States<V.NewStaffListItem>(affaire));
		Item<V.NewStaffListItem>(affaire, i => i.Row == Fu.Staff.Instance.Rows[1]).OnClick();
		Assert.True(MainScene.Se("Buy").IsPlaying);
		Assert.Equal(Expect("OOB", Fu.Staff.Instance.Rows.Count), States<V.NewStaffListItem>(affaire));
		Assert.True(Refused(() => p.StaffCount, () => Item<V.NewStaffListItem>(affaire, i => i.Row == Fu.Staff.Instance.Rows[2]).OnClick()));
		affaire.OnBack();
		Host.Frames(1);

		affaire.OnAddNumberOfStaff();
		Assert.Equal(Expect("B", Fu.StaffCount.Instance.Rows.Count), States<V.AddStaffListItem>(affaire));
		// The row with _count 2 is StaffCount row 0, whose price the final assert subtracts.
		Item<V.AddStaffListItem>(affaire, i => i.Row._count == 2).OnClick();
		Assert.Equal(Expect("OB", Fu.StaffCount.Instance.Rows.Count), States<V.AddStaffListItem>(affaire));
		Assert.True(Refused(() => p.StaffSpawnCount, () => Item<V.AddStaffListItem>(affaire, i => i.Row._count == 3).OnClick()));
		affaire.OnBack();
		Host.Frames(1);

		affaire.OnAddChallenge();
		// Challenge row 1 shows as buyable, yet the click is refused because the BP is gone.
		Assert.Equal(Expect("OB", Fu.Challenge.Instance.Rows.Count), States<V.ChallengeListItem>(affaire));
		Assert.True(Refused(() => p.Contains(Fu.Challenge.Instance.Rows[1]) ? 1 : 0, () => Item<V.ChallengeListItem>(affaire, i => i.Row == Fu.Challenge.Instance.Rows[1]).OnClick()));
		Assert.Equal(45 - Fu.Staff.Instance.Rows[1]._price - Fu.StaffCount.Instance.Rows[0]._price, p.Experience);
		Assert.Empty(Engine.Exceptions);
	}
}
