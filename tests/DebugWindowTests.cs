// The debug window: DebugWindow.Start puts one Prefabs/DebugItem per DebugItem.ItemType in its list and
// wires each item's Click to the handler of the same name.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using V = Views;
using C = Controllers;
using T = Views.DebugItem.ItemType;

public class DebugWindowTests
{
	/// <summary>
	/// Looked up on every access, so after ClearSaveData rebuilds the scene it finds the current
	/// window.
	/// </summary>
	static C.DebugWindow Window { get { return UnityEngine.Object.FindObjectOfType<C.DebugWindow>(); } }

	static Models.Player Scene(int stage)
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		// Writes the player's private stage field directly, before the two seconds of frames, so
		// the scene starts on that stage.
		Host.Set(MainScene.Player, "stage", stage);
		Engine.StepSeconds(2f, 1f / 30f);
		return MainScene.Player;
	}

	static V.DebugItem Press(T type)
	{
		// Inactive items are included because the list is hidden until the window is shown. Single
		// throws if a type has no item or more than one.
		var item = Window.GetComponentsInChildren<V.DebugItem>(true).Single(i => i.Type == type);
		item.OnClick();
		return item;
	}

	/// <summary>
	/// For example, Experience 500 before BpPlus1000 and 1500 after gives 1000.
	/// </summary>
	static int Delta(Func<int> value, T type)
	{
		var before = value();
		Press(type);
		return value() - before;
	}

	/// <summary>
	/// The window counts as open only when Group is shown and ShowButton is hidden at the same
	/// time.
	/// </summary>
	static bool Open { get { return Window.transform.Find("Group").gameObject.activeSelf && !Window.transform.Find("ShowButton").gameObject.activeSelf; } }

	[Fact]
	public void EachItemChangesThePlayerAsNamedAndClearSaveDataWaitsForThePause()
	{
		var p = Scene(6);
		// The window holds one item per ItemType, in enum order.
		Assert.Equal(Enum.GetValues(typeof(T)).Cast<T>(), Window.GetComponentsInChildren<V.DebugItem>(true).Select(i => i.Type));
		Assert.Equal(1000, Delta(() => p.Experience, T.BpPlus1000));
		Assert.Equal(10000, Delta(() => p.Experience, T.BpPlus10000));
		Assert.Equal(100000, Delta(() => p.Experience, T.BpPlus100000));
		Assert.Equal(1, Delta(() => p.SalesAmount, T.SalesAmountPlus1));
		Assert.Equal(10, Delta(() => p.SalesAmount, T.SalesAmountPlus10));
		Assert.Equal(100, Delta(() => p.SalesAmount, T.SalesAmountPlus100));
		Assert.Equal(1000, Delta(() => p.SalesAmount, T.SalesAmountPlus1000));
		Assert.Equal(10000, Delta(() => p.SalesAmount, T.SalesAmountPlus10000));
		Assert.Equal(1, Delta(() => p.Repeat, T.RepeatPlus));
		Assert.Equal(1, Delta(() => p.ClearCount, T.ClearPlus));
		// -1 undoes exactly the +1 from the previous press. That equals a reset to zero when the
		// count started at zero.
		Assert.Equal(-1, Delta(() => p.Repeat, T.ResetRepeat));
		Assert.Equal(-1, Delta(() => p.ClearCount, T.ResetClear));
		Assert.Equal("ResetPrologue False", Press(T.ResetPrologue).transform.Find("Text").GetComponent<Text>().text);
		Assert.False(p.prologue);
		Press(T.CanFever);
		Assert.True(p.CanFever);
		p.OrderOfTheBoss = 0;
		Press(T.RecoverOrderOfTheBoss);
		Assert.Equal(3, p.OrderOfTheBoss);
		Press(T.UnlockAllCollections);
		Assert.All(GoogleFu.Collection.Instance.Rows, row => Assert.True(p.IsUnlockCollection(row)));
		Press(T.Double);
		Assert.True(p.DoubleEarnExperience);

		// ClearSaveData does not replace the player at once. The new player appears only after
		// Engine.Pause(true), and the reloaded save then holds start values.
		Press(T.ClearSaveData);
		Host.Frames(1);
		Assert.Same(p, MainScene.Player);
		Engine.Pause(true);
		Assert.NotSame(p, MainScene.Player);
		var saved = new Models.Player();
		saved.Load();
		Assert.Equal(0, saved.Experience);
		Assert.Equal(1, saved.Stage);
		Assert.False(saved.tutorial);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ShowAndCloseToggleTheWindowAndAStageChangeClosesIt()
	{
		var p = Scene(1);
		Assert.False(Open);
		Window.OnShow();
		Assert.True(Open);
		Window.OnClose();
		Assert.False(Open);
		Window.OnShow();
		Press(T.SalesAmountPlus100000);
		// Adding 100000 sales on stage 1 leaves exactly the stage's clear amount, so the add stops
		// at that amount.
		Assert.Equal(p.CurrentStageData._clearsalesamount, p.SalesAmount);
		Assert.True(Open);
		// Reaching the clear amount moves the game to stage 2 within two seconds, and the stage
		// change hides the window.
		Engine.StepSeconds(2f, 1f / 30f);
		Assert.Equal(2, p.Stage);
		Assert.False(Open);
		Assert.Empty(Engine.Exceptions);
	}
}
