/*
 * Checks Program.Boot's first scene: Prologue for a fresh start, and Main after a restart once a
 * saved player has seen the prologue.
 */
using Models;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void NewPlayerStartsWithThePrologue()
	{
		Host.Begin();
		Assert.Equal("Prologue", Program.Boot());
	}

	[Fact]
	public void SavedPlayerWhoSawThePrologueGoesToMain()
	{
		Host.Begin();
		var player = new Player();
		player.prologue = true;
		player.Save();
		Host.Restart();
		Assert.Equal("Main", Program.Boot());
		Assert.Empty(Engine.Exceptions);
	}
}
