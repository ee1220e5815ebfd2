// Saving and resuming: GameData on a GameData-tagged object saves the Player on pause and loads it
// in Awake of the next run.
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleFu;
using Models;
using UnityEngine;
using Xunit;

public class SaveTests
{
	static GameData StartGameData()
	{
		var data = Host.Add<GameData>("GameData", "GameData");
		// One frame lets GameData start and load or create its player.
		Host.Frames(1);
		return data;
	}

	static List<Models.Challenge> Challenges(Player player)
	{
		return Host.Get<List<Models.Challenge>>(player, "challenges");
	}

	[Fact]
	public void PauseSavesProgressAndTheNextRunReadsItBack()
	{
		Host.Begin();
		var p = StartGameData().player;
		// Tutorial done, so the next run keeps the progress rather than starting fresh.
		p.tutorial = true;
		p.EarnExperience(500);
		// Clear, Bankrupt and NextStage lead to the Stage 2, Repeat 1 and ClearCount 1 checked
		// after the restart.
		p.Clear();
		p.UnlockCollection(GoogleFu.Collection.rowIds.Collection03.GetRow());
		p.Bankrupt();
		p.NextStage();
		p.prologue = true;
		var staff01 = GoogleFu.Staff.Instance.GetRow(GoogleFu.Staff.rowIds.Staff01);
		// Two clicks give the ClickCount of 2 checked later.
		p.StaffClick(staff01);
		p.StaffClick(staff01);
		p.AddNewStaff(GoogleFu.Staff.Instance.GetRow(GoogleFu.Staff.rowIds.Staff02));
		p.GetStaff(GoogleFu.Staff.rowIds.Staff02).MoveToNext();
		p.AddChallenge(GoogleFu.Challenge.Instance.GetRow(GoogleFu.Challenge.rowIds.Challenge02));
		// Index 1 is the second challenge in the private list; two steps give it a progress to
		// compare.
		Challenges(p)[1].MoveToNext();
		Challenges(p)[1].MoveToNext();
		p.OrderOfTheBoss = 2;
		p.videoRecoverTimer.Start();
		Host.Frames(1);
		// Pausing saves the player to the save folder.
		Engine.Pause(true);

		// Objects go, files stay, so the next GameData reads the save.
		Host.Restart();
		var q = StartGameData().player;
		Assert.True(q.prologue && q.tutorial);
		Assert.Equal(p.Experience, q.Experience);
		Assert.Equal(2, q.Stage);
		Assert.Equal(p.SalesAmount, q.SalesAmount);
		Assert.True(q.SalesAmount > 0);
		Assert.Equal(1, q.Repeat);
		Assert.Equal(1, q.ClearCount);
		Assert.Equal(2, q.OrderOfTheBoss);
		Assert.Equal(2, q.StaffCount);
		Assert.Equal(2, q.GetStaff(GoogleFu.Staff.rowIds.Staff01).ClickCount);
		Assert.Equal(p.GetStaff(GoogleFu.Staff.rowIds.Staff02).Percentage, q.GetStaff(GoogleFu.Staff.rowIds.Staff02).Percentage);
		Assert.Equal(Challenges(p).Select(c => c.Id), Challenges(q).Select(c => c.Id));
		Assert.Equal(Challenges(p)[1].Percentage, Challenges(q)[1].Percentage);
		foreach (var row in GoogleFu.Collection.Instance.Rows)
		{
			Assert.Equal(p.IsAddCollection(row), q.IsAddCollection(row));
			Assert.Equal(p.IsUnlockCollection(row), q.IsUnlockCollection(row));
		}
		Assert.True(q.IsUnlockCollection(GoogleFu.Collection.rowIds.Collection03.GetRow()));
		// All three timers come back valid with the same binary start times.
		Assert.True(q.orderOfTheBossRecoverTimer.IsValid && q.videoRecoverTimer.IsValid && q.FiftyFeverTimer.IsValid);
		Assert.Equal(p.orderOfTheBossRecoverTimer.Binary, q.orderOfTheBossRecoverTimer.Binary);
		Assert.Equal(p.videoRecoverTimer.Binary, q.videoRecoverTimer.Binary);
		Assert.Equal(p.FiftyFeverTimer.Binary, q.FiftyFeverTimer.Binary);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AfterAResetTheNextPauseSavesAFreshPlayer()
	{
		Host.Begin();
		var data = StartGameData();
		// Both flags set, so the run is not treated as unfinished.
		data.player.prologue = data.player.tutorial = true;
		data.player.EarnExperience(300);
		Engine.Pause(true);
		// Between two pauses, so the second pause saves the fresh player in place of the first.
		data.ResetSaveData();
		Engine.Pause(true);
		Engine.Pause(false);
		// The fresh player is hooked as the first was: its fever ends after the fever time.
		data.player.Fever = true;
		Engine.StepSeconds(Constants.Instance.Rows[0]._fevertime + 1f, 1f / 30f);
		Assert.False(data.player.Fever);

		Host.Restart();
		var q = StartGameData().player;
		Assert.False(q.prologue);
		Assert.Equal(0, q.Experience);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ARunThatLeftTheTutorialUnfinishedStartsFreshWithThePrologueKept()
	{
		Host.Begin();
		// Saved with the tutorial unfinished: the next load keeps prologue but drops the
		// experience.
		var p = new Player();
		p.prologue = true;
		p.EarnExperience(300);
		p.Save();

		var q = StartGameData().player;
		Assert.True(q.prologue);
		Assert.Equal(0, q.Experience);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ASecondGameDataDestroysItselfAndTheFirstKeepsItsPlayer()
	{
		Host.Begin();
		var first = StartGameData();
		first.player.EarnExperience(7);
		// The second GameData destroys itself in its first frame; Unity's == then reports it as
		// null.
		var second = Host.Add<GameData>("GameData", "GameData");
		Host.Frames(1);
		Assert.True(second == null);
		Assert.Same(first, GameData.SharedInstance);
		Assert.Equal(7, GameData.SharedInstance.player.Experience);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ResumeAddsTheOrdersRecoveredInTheBackground()
	{
		Host.Begin();
		var p = StartGameData().player;
		p.OrderOfTheBoss = 0;
		var period = Constants.Instance.GetRow(Constants.rowIds.Value)._challengerecoverytime;
		// Started 2.5 periods ago with no orders: resuming adds 2 and leaves about half a period.
		// For example, a period of 600 s leaves about 300 s, checked between 240 and 360.
		p.orderOfTheBossRecoverTimer.Binary = DateTime.Now.AddSeconds(-2.5 * period).ToBinary();
		Engine.Pause(false);
		Assert.Equal(2, p.OrderOfTheBoss);
		Assert.InRange(p.orderOfTheBossRecoverTimer.Remain.TotalSeconds, 0.4 * period, 0.6 * period);
		Assert.Empty(Engine.Exceptions);
	}
}
