// The stage loop in the Main scene: staff tapped for sales and BP, staged staff failures, the next stage
// with its main story, bankruptcy, and the rules they rest on.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Models;
using V = Views;
using C = Controllers;
using Fu = GoogleFu;

public class StageLoopTests
{
	/// <summary>
	/// The frame length passed to StepSeconds: 30 frames a second.
	/// </summary>
	const float Dt = 1f / 30f;

	/// <summary>Steers the rolls through the data (put back on Dispose): the chance that a tap stages a failure,
	/// and the chance that Staff01 (first tier) and Challenge01 (first step) survive it.</summary>
	internal sealed class Rolls : IDisposable
	{
		/// <summary>
		/// The values as they stand before the constructor changes them, so Dispose can put them
		/// back for later tests that share the same data rows.
		/// </summary>
		readonly int enter = Fu.Constants.Instance.Rows[0]._stafffailenterpercentage;
		readonly float staff = Fu.Staff.Instance.Rows[0]._percentages[0];
		readonly float challenge = Fu.Challenge.Instance.Rows[0]._percentages[0];

		/// <summary>
		/// In the tests below, Enter 0 stages no failure and 101 stages one on the tap. The
		/// survival chances default to 100, and staff 0 or challenge -1 makes that roll fail.
		/// </summary>
		public Rolls(int enter, float staff = 100f, float challenge = 100f)
		{
			Enter = enter;
			Fu.Staff.Instance.Rows[0]._percentages[0] = staff;
			Fu.Challenge.Instance.Rows[0]._percentages[0] = challenge;
		}

		/// <summary>
		/// Write-only, so a test can change the chance in mid-run, as the failure test does before
		/// its second tap.
		/// </summary>
		public int Enter { set { Fu.Constants.Instance.Rows[0]._stafffailenterpercentage = value; } }

		public void Dispose()
		{
			Enter = enter;
			Fu.Staff.Instance.Rows[0]._percentages[0] = staff;
			Fu.Challenge.Instance.Rows[0]._percentages[0] = challenge;
		}
	}

	/// <summary>The Main scene (with the collection manager it holds) for a player past the tutorials.</summary>
	internal static Player Scene(int stage = 1, int spawn = 1)
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		Host.Add<CollectionManager>("CollectionManager");
		Host.Set(MainScene.Player, "stage", stage);
		Host.Set(MainScene.Player, "staffSpawnCount", spawn);
		return MainScene.Player;
	}

	static string Text(Component c, string field)
	{
		// Reads the Text beside the component held in the named field.
		return Host.Get<Component>(c, field).GetComponent<Text>().text;
	}

	static T Dialog<T>() where T : Component
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	[Fact]
	public void TappedStaffEarnSalesAndBpTheHeaderFollowsAndNewStaffSpawn()
	{
		// Rolls(0) keeps failures out, so every tap succeeds.
		using (new Rolls(0))
		{
			var p = Scene(spawn: 2);
			// Double experience: each tap earns twice the row's experience, checked below as 2
			// taps × experience × 2.
			p.DoubleEarnExperience = true;
			Host.Frames(1);
			// The stage's child order before any staff arrive, compared again after the staff are
			// sorted.
			var order = Children(MainScene.Stage.transform);
			Engine.StepSeconds(8f, Dt);
			var tapped = MainScene.Staff;
			Assert.Equal(2, tapped.Length);
			// Sorting by height moves only the staff: the stage's parts and each staff's parts keep their order.
			Assert.Equal(order, Children(MainScene.Stage.transform));
			Assert.All(tapped, s => Assert.Equal(new[] { "Body", "Balloon" }, Children(s.transform)));
			foreach (var staff in tapped)
			{
				staff.OnClick();
				var balloon = Host.Get<Image>(staff, "balloon");
				Assert.True(balloon.gameObject.activeSelf && balloon.sprite != null);
			}
			// After 10 s, the tapped staff have finished and gone, and two new ones have spawned
			// to refill spawn 2.
			Engine.StepSeconds(10f, Dt);

			var row = Fu.Staff.Instance.Rows[0];
			Assert.All(tapped, s => Assert.True(s == null));
			Assert.Equal(2, MainScene.Staff.Length);
			// Sales: 2 taps × the first row's sales amount.
			Assert.Equal(2 * row._salesamount, p.SalesAmount);
			Assert.Equal(2 * row._experience * 2, p.Experience);
			Assert.Equal(2, p.GetStaff(Fu.Staff.rowIds.Staff01).ClickCount);

			var header = UnityEngine.Object.FindObjectOfType<V.Header>();
			Assert.Equal(Localize.SharedInstance.GetText(Fu.Localize.rowIds.StageTitle01), Text(header, "stageName"));
			Assert.Equal("1", Text(header, "repeatCount"));
			Assert.Equal(p.Experience.ToString(), Text(header, "bpLocalize"));
			// The sales meter is 590 wide when full, so its width is 590 × the sales fraction,
			// compared to 3 decimal places.
			Assert.Equal(590 * p.PercentageSalesAmount, Host.Get<Image>(header, "salesMeter").rectTransform.sizeDelta.x, 3);
			Assert.Equal(p.Experience.ToString(), Text(UnityEngine.Object.FindObjectOfType<HeaderExpLabel>(), "expLocalize"));
			var graph = UnityEngine.Object.FindObjectOfType<CenterGraph>();
			Assert.Equal(p.PercentageSalesAmount, Host.Get<Image>(graph, "blackMeter").fillAmount);
			Assert.Equal(p.WhiteCompanyPercentageSalesAmount, Host.Get<Image>(graph, "whiteMeter").fillAmount);
			Assert.Empty(Engine.Exceptions);
		}
	}

	static string[] Children(Transform t)
	{
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name).ToArray();
	}

	[Fact]
	public void AStaffTappedBeforeItHasSettledStillCarriesTheJob()
	{
		using (new Rolls(0))
		{
			var p = Scene();
			// Steps single frames, up to 300, only until the first staff appears. That way it is
			// tapped before it has settled and before it has a NavMeshAgent.
			for (int i = 0; i < 300 && MainScene.Staff.Length == 0; i++) Host.Frames(1);
			var staff = MainScene.Staff.Single();
			Assert.Null(staff.GetComponent<NavMeshAgent>());
			staff.OnClick();
			Engine.StepSeconds(10f, Dt);
			Assert.True(staff == null);
			Assert.Equal(Fu.Staff.Instance.Rows[0]._salesamount, p.SalesAmount);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AStaffFailureBankruptsTheStageOrPutsTheStaffBack(bool fails)
	{
		// Enter 101 stages a failure on the tap; staff chance 0 makes the staff fail, 100 lets it
		// survive.
		using (var rolls = new Rolls(101, fails ? 0f : 100f))
		{
			var p = Scene(spawn: 2);
			Engine.StepSeconds(8f, Dt);
			var tapped = MainScene.Staff[0];
			var other = MainScene.Staff[1];
			var black = MainScene.Tagged<Image>("ClickFailBlack");
			tapped.OnClick();
			// Half a second in, the tapped staff has been replaced by a copy under the
			// ClickFailBlack image, the overlay is on, and the other staff's animator has stopped
			// at speed 0.
			Engine.StepSeconds(0.5f, Dt);
			var copy = black.GetComponentInChildren<V.Staff>();
			Assert.True(black.enabled && copy != null && tapped == null);
			Assert.Equal(0f, other.GetComponentInChildren<Animator>().speed);
			// Only one staff is outside the overlay: the untapped one.
			Assert.Single(MainScene.Staff, s => s.transform.parent != black.transform);
			Engine.StepSeconds(2f, Dt);
			var failed = Dialog<V.StaffFailed>();
			var model = p.GetStaff(Fu.Staff.rowIds.Staff01);
			var row = model.Row;
			if (fails)
			{
				failed.OnOk();
				Host.Frames(2);
				// The second page: the current and next percentages and the stage's bankruptcy BP.
				var next = string.Format(Localize.SharedInstance.GetText("FailedNext"), (int)row._percentages[0], (int)row._percentages[1], Fu.Stage.Instance.Rows[0]._bankruptbonusexperience);
				Assert.Equal(next, failed.transform.Find("Background/NextLabel").GetComponent<Text>().text);
				failed.OnOk();
				Engine.StepSeconds(3f, Dt);
				// After the failure, the staff moves on to its next percentage. The stage goes
				// bankrupt to Stage01 with Repeat 1, collection 17 is added, and the other staff
				// is gone with the old stage.
				Assert.Equal(row._percentages[1], model.Percentage);
				Assert.Equal(1, model.ClickCount);
				Assert.Equal(1, p.Repeat);
				Assert.True(p.IsAddCollection(Fu.Collection.rowIds.Collection17.GetRow()));
				Assert.True(other == null);
				Assert.Equal("Stage01(Clone)", MainScene.Stage.name);
			}
			else
			{
				// A survived failure shows no dialog, restarts the other staff's animation and
				// puts the tapped staff back on the stage.
				Assert.Null(failed);
				Assert.Equal(1f, other.GetComponentInChildren<Animator>().speed);
				var back = MainScene.Staff.Single(s => s != other);
				// Failures are turned off for the second tap, so it completes and earns one sales
				// amount without a repeat.
				rolls.Enter = 0;
				back.OnClick();
				Engine.StepSeconds(8f, Dt);
				Assert.True(back == null);
				Assert.Equal(2, MainScene.Staff.Length);
				Assert.Equal(0, p.Repeat);
				Assert.Equal(row._salesamount, p.SalesAmount);
			}
			// Either way, the overlay is off and the copy is removed.
			Assert.False(black.enabled);
			Assert.True(copy == null);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AFullMeterMovesToTheNextStageAndPlaysTheStoryOfTheStageLeft()
	{
		// Stage 2 with 3 staff. Setting sales to the clear amount fills the meter and moves to
		// stage 3.
		var p = Scene(stage: 2, spawn: 3);
		Engine.StepSeconds(12f, Dt);
		var old = MainScene.Stage;
		// The sorted ids of the staff before the change, used to show that the same staff carry
		// over.
		var idle = MainScene.Staff.Select(s => s.Id).OrderBy(id => id).ToArray();
		var bp = p.Experience;
		p.SalesAmount = p.CurrentStageData._clearsalesamount;
		Engine.StepSeconds(1.5f, Dt);

		Assert.Equal(3, p.Stage);
		// Rows[2] belongs to stage 3, so the bonus earned is the clear bonus of the stage entered.
		Assert.Equal(bp + Fu.Stage.Instance.Rows[2]._clearbonusexperience, p.Experience);
		Assert.True(old == null);
		Assert.Equal("Stage03(Clone)", MainScene.Stage.name);
		Assert.Equal(idle, MainScene.Staff.Select(s => s.Id).OrderBy(id => id).ToArray());
		// The new stage is saved through ES2 under the stage tag.
		Assert.Equal(3, ES2.Load<int>("savedata?tag=stage"));
		var story = MainScene.Tagged<C.MainStory>("MainStory");
		var icons = MainScene.Tagged<Ad.IconManager>("IconManager");
		var random = MainScene.Tagged<V.RandomStory>("RandomStory");
		// While the story plays, its music runs, the ad icons hide and the random story is paused.
		Assert.True(story.IsPlaying && MainScene.Bgm("Stage_To_Stage").IsPlaying);
		Assert.False(icons.Visible);
		Assert.True(Host.Get<bool>(random, "pause"));
		Engine.StepSeconds(4f, Dt);
		// After 4 s, the story of stage 2 shows its first line, its background and the next
		// button.
		Assert.Equal(Fu.MainStoryStage02.Instance.Rows[0]._text, Host.Get<Text>(story, "label").text);
		Assert.Equal(Fu.StoryMain.Instance.GetRow("MainStoryStage02")._bgname, Host.Get<Image>(story, "centerImage").sprite.name);
		Assert.True(Host.Get<GameObject>(story, "next").activeSelf);

		// Finishing the story shows the icons, turns on stage fever, unpauses the random story,
		// turns the screen fade off and starts the stage 3 music.
		story.OnNext();
		Engine.StepSeconds(3f, Dt);
		Assert.False(story.IsPlaying || MainScene.Bgm("Stage_To_Stage").IsPlaying);
		Assert.True(icons.Visible && p.StageFever);
		Assert.False(Host.Get<bool>(random, "pause"));
		Assert.False(MainScene.Tagged<Image>("ScreenFade").enabled);
		Assert.True(MainScene.Bgm("Stage3_4").IsPlaying);
		Assert.Equal(Localize.SharedInstance.GetText(Fu.Localize.rowIds.StageTitle03), Text(UnityEngine.Object.FindObjectOfType<V.Header>(), "stageName"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AFailedChallengeBankruptsTheStageBackToStageOne()
	{
		// Challenge chance -1 makes the challenge fail.
		using (new Rolls(0, challenge: -1f))
		{
			var p = Scene(stage: 3);
			Engine.StepSeconds(2f, Dt);
			// A stage 3 story is added so the test can show that bankruptcy clears it.
			p.AddStory("Stage3_1");
			var bp = p.Experience;
			MainScene.ChallengeManager.Show();
			Host.Frames(2);
			// The four presses walk through the challenge dialogs (start, confirm and two
			// manufacture steps), each after 10 frames so the dialog is open.
			foreach (var press in new Action[] { () => Dialog<V.ChallengeStart>().OnOk(), () => Dialog<V.ChallengeConfirm>().OnOk(),
				() => Dialog<V.ChallengeManufacture>().OnOk(), () => Dialog<V.ChallengeManufacture>().OnOk() })
			{
				Host.Frames(10);
				press();
			}
			Engine.StepSeconds(4f, Dt);
			var failed = Dialog<V.ChallengeFailed>();
			// The failed dialog has two pages, each closed by OnOk.
			failed.OnOk();
			Host.Frames(2);
			failed.OnOk();
			Engine.StepSeconds(3f, Dt);

			Assert.Equal(1, p.Stage);
			Assert.Equal(1, p.Repeat);
			// Going bankrupt from stage 3 earns Rows[2]'s bankrupt bonus.
			Assert.Equal(bp + Fu.Stage.Instance.Rows[2]._bankruptbonusexperience, p.Experience);
			Assert.False(p.ContainsStory("Stage3_1"));
			Assert.Equal("Stage01(Clone)", MainScene.Stage.name);
			Assert.True(p.IsAddCollection(Fu.Collection.rowIds.Collection19.GetRow()));
			// A failed challenge adds collection 19, not the collection 17 that a staff failure
			// adds.
			Assert.False(p.IsAddCollection(Fu.Collection.rowIds.Collection17.GetRow()));
			Assert.False(MainScene.Tagged<Image>("ScreenFade").enabled);
			Assert.True(MainScene.Bgm("Stage1_2").IsPlaying);
			Assert.False(MainScene.Bgm("Stage3_4").IsPlaying);
			var header = UnityEngine.Object.FindObjectOfType<V.Header>();
			// The header shows Repeat plus one: 2 after the first bankruptcy, 1 before any.
			Assert.Equal("2", Text(header, "repeatCount"));
			Assert.Equal(Localize.SharedInstance.GetText(Fu.Localize.rowIds.StageTitle01), Text(header, "stageName"));
			Assert.Equal(p.Experience.ToString(), Text(header, "bpLocalize"));
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void EachStaffTypeSpawnsUpToItsShareOfTheSpawnCount()
	{
		using (new Rolls(0))
		{
			var p = Scene(spawn: 10);
			p.EarnExperience(100000);
			foreach (var row in Fu.Staff.Instance.Rows) p.AddNewStaff(row);
			// With every row added, each staff type may have one staff out, so the 10 spawned
			// staff all have different ids.
			Assert.Equal(1, p.StaffNumberOfEachStaffType);
			Engine.StepSeconds(33f, Dt);
			var ids = MainScene.Staff.Select(s => s.Id).ToArray();
			Assert.Equal(10, ids.Length);
			Assert.Equal(10, ids.Distinct().Count());
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void SalesAreClampedToTheClearAmountAndEverySetThatReachesItReportsAFullMeter()
	{
		Host.Begin();
		// A bare Player with no scene, to test its rules directly.
		var p = new Player();
		var full = 0;
		p.FullSalesAmount += (sender, e) => full++;
		var clear = p.CurrentStageData._clearsalesamount;
		// One below the clear amount raises no event.
		p.SalesAmount = clear - 1;
		Assert.Equal(0, full);
		// An overshoot is clamped to the clear amount and raises the event.
		p.SalesAmount = clear + 7;
		Assert.Equal(clear, p.SalesAmount);
		Assert.Equal(1f, p.PercentageSalesAmount);
		// clear + 1 clamps back to clear and raises the event again, so each set that reaches the
		// amount counts, even when sales were already full.
		p.SalesAmount += 1;
		Assert.Equal(2, full);
		Assert.Equal(clear, p.SalesAmount);
	}

	[Fact]
	public void NextStageEarnsTheEnteredStagesClearBonusAndBankruptTheLeftStagesBankruptBonus()
	{
		Host.Begin();
		var p = new Player();
		var stages = Fu.Stage.Instance.Rows;
		var order = new System.Collections.Generic.List<string>();
		// Logs stage and sales at each raise. The first NextStage reports sales 10, so sales are
		// cleared after the event. Bankrupt reports 0 right after sales were set to 10, so it
		// clears them before the event.
		p.UpdateStage += (sender, e) => order.Add("stage " + p.Stage + " sales " + p.SalesAmount);
		p.SalesAmount = 10;
		p.Fever = true;
		// Two NextStage calls from stage 1 reach stage 3, earning the clear bonuses of Rows[1] and
		// Rows[2], zeroing sales and ending fever.
		p.NextStage();
		p.NextStage();
		Assert.Equal(3, p.Stage);
		Assert.Equal(stages[1]._clearbonusexperience + stages[2]._clearbonusexperience, p.Experience);
		Assert.Equal(0, p.SalesAmount);
		Assert.False(p.Fever);
		p.AddStory("Stage3_1");
		p.SalesAmount = 10;
		// Bankrupt from stage 3 returns to stage 1, counts a repeat, clears sales and the stage's
		// stories, and adds the bankrupt bonus of Rows[2].
		p.Bankrupt();
		Assert.Equal(1, p.Stage);
		Assert.Equal(1, p.Repeat);
		Assert.Equal(0, p.SalesAmount);
		Assert.False(p.ContainsStory("Stage3_1"));
		Assert.Equal(stages[1]._clearbonusexperience + stages[2]._clearbonusexperience + stages[2]._bankruptbonusexperience, p.Experience);
		Assert.Equal(new[] { "stage 2 sales 10", "stage 3 sales 0", "stage 1 sales 0" }, order);
	}
}
