using System.Linq;
using UnityEngine;
using Xunit;

public class MainSceneTests
{
	[Fact]
	public void MainSceneLoadsThePlayersStageAndSpawnsStaff()
	{
		Host.Begin();
		MainScene.Build(skipTutorials: true);
		Host.Set(MainScene.Player, "stage", 2);
		Engine.StepSeconds(5f, 1f / 30f);
		Assert.Empty(Engine.Exceptions);
		Assert.Equal("Stage02(Clone)", MainScene.Stage.name);
		Assert.NotEmpty(MainScene.Staff);
		Assert.All(MainScene.Staff, s => Assert.Same(MainScene.Stage.StaffGenerator.transform, s.transform.parent));
	}
}
