// Shared set-up for the tests: the game runs on the engine stand-in with the example host's scenes,
// driven by the host's own commands. The scripts keep static state, so tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter();

	/// <summary>
	/// A fresh engine with the start scene loaded; the device language is LANG (none: Unknown).
	/// </summary>
	protected GameTest(string lang = "C")
	{
		Environment.SetEnvironmentVariable("LANG", lang);
		Console.SetOut(log);
		AMEvents.Ad.Interstitial.loaded = false;
		AMEvents.Ad.Interstitial.shown = 0;
		Engine.Reset();
		Engine.Start(Scenes.Names, Scenes.Build);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Engine.errors);
	}

	/// <summary>
	/// Loads a scene straight away and lets its scripts start.
	/// </summary>
	protected static void Open(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step();
		Engine.Step();
	}

	/// <summary>
	/// One typed command of the example host, e.g. "click PlayButMenu" or "wait 2".
	/// </summary>
	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Execute(command);
	}

	protected static GameObject Obj(string name) { return Engine.objects.First(o => o.name == name); }
	protected static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }
	protected static string Text(string name) { return Get<UILabel>(name).text; }
	protected static string Scene { get { return Application.loadedLevelName; } }
}
