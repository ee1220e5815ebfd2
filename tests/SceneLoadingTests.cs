// Scene loading helpers: LoadScene, the Singleton<T> guards and the splash screen's close.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneLoadingTests
{
	[Theory]
	[InlineData("Main", "Main")]
	[InlineData("", "")]
	public void LoadSceneWaitsItsTimeThenLoadsItsScene(string scene, string loaded)
	{
		Host.Begin();
		var load = Host.Add<LoadScene>("LoadScene");
		Host.Set(load, "waitTime", 2f);
		Host.Set(load, "sceneName", scene);
		// With waitTime 2, 1.9 s of steps is still short of the load, and 2.2 s in all is past it.
		Engine.StepSeconds(1.9f, 0.1f);
		Assert.Equal("", Engine.LoadedLevel);
		Engine.StepSeconds(0.3f, 0.1f);
		Assert.Equal(loaded, Engine.LoadedLevel);
		Assert.Null(Engine.RequestedLevel);
		Assert.Empty(Engine.Exceptions);
	}

	[Theory]
	[InlineData(typeof(SingletonAds))]
	public void ASecondSingletonCopyDestroysItself(Type type)
	{
		Host.Begin();
		var first = new GameObject("First").AddComponent(type);
		var second = new GameObject("Second");
		second.AddComponent(type);
		// A singleton of another type on a third object shows that the guard compares by type and
		// leaves other singletons alone.
		var other = new GameObject("Other").AddComponent(type == typeof(SingletonAds) ? typeof(SingletonSounds) : typeof(SingletonAds));
		// One frame lets the copies start up and the destroy take effect; Unity's == null is true
		// for a destroyed object.
		Host.Frames(1);
		Assert.True(first != null && other != null);
		Assert.True(second == null);
		Assert.Single(UnityEngine.Object.FindObjectsOfType(type));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheSplashScreenClosesAfterItsDelayAndTellsItsListener()
	{
		Host.Begin();
		var splash = Host.Add<SplashScreenViewController>("Splash");
		LightGameViewControllerBase finished = null;
		splash.OnViewFinish += view => finished = view;
		// The splash closes after 4.8 s and by 5.3 s, when OnViewFinish is raised with the splash
		// itself.
		Engine.StepSeconds(4.8f, 0.1f);
		Assert.Null(finished);
		Engine.StepSeconds(0.5f, 0.1f);
		Assert.Same(splash, finished);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ClosingWithNobodyListeningOnlyLogs()
	{
		Host.Begin();
		var splash = Host.Add<SplashScreenViewController>("Splash");
		// With a 1 s delay and no OnViewFinish handler, closing writes a log line and leaves the
		// splash object in place.
		Host.Set(splash, "delay", 1f);
		// Console output goes to a StringWriter and is restored in finally, so a failing step
		// cannot leave later tests writing into it.
		var output = Console.Out;
		var log = new StringWriter();
		try
		{
			Console.SetOut(log);
			Engine.Logging = true;
			Engine.StepSeconds(1.5f, 0.1f);
		}
		finally
		{
			Engine.Logging = false;
			Console.SetOut(output);
		}
		Assert.Contains("nobody is listening", log.ToString());
		Assert.True(splash != null);
		Assert.Empty(Engine.Exceptions);
	}
}
