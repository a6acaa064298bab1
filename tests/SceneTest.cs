// Base of the tests: one static world, so tests run one at a time. Each starts a new scene on a
// prefs file of its own, with no player signed in and no proxy, and reads what the game logs.
using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;
	protected Scene Scene;

	protected SceneTest()
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
		Environment.SetEnvironmentVariable("SOCIAL_USER", null);
		Environment.SetEnvironmentVariable("http_proxy", null);
		Console.SetOut(log);
	}

	/// <summary>Builds and loads the scene, as the start does.</summary>
	protected Scene Start()
	{
		Scene = new Scene();
		Engine.Load();
		return Scene;
	}

	/// <summary>Loads the scene and waits for the start menu.</summary>
	protected Scene StartMenu()
	{
		Start();
		Run("wait 2");
		return Scene;
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
			Scene.Run(command);
	}

	protected string Log => log.ToString();
	protected bool Shown(string name) => Scene.Gui.Objetos.Concat(Scene.Gui.Textos.Select(t => t.gameObject)).Single(o => o.name == name).activeInHierarchy;
	protected string Text(string name) => Scene.Gui.Textos.Single(t => t.name == name).text;
	protected static void Save(string key, int value) => ObscuredPrefs.SetInt(key, value);

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(PlayerPrefs.FilePath);
	}
}
