/*
 * Gives each test a fresh engine with the game's scenes installed and captures console output in
 * log, so tests can assert on logged ads, analytics and URLs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays a fresh engine through the start's scenes and events.</summary>
public abstract class Play
{
	protected const string Started = "call UIController StartLevel";
	protected readonly StringWriter log = new StringWriter();

	/// <summary>
	/// Console.SetOut swaps a process-wide writer and Engine is used statically, which is why
	/// parallel tests are turned off for the assembly.
	/// </summary>
	protected Play()
	{
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		Console.SetOut(log);
	}

	protected static void Do(params string[] events)
	{
		foreach (string e in events) Program.Command(e);
	}

	protected static void Load(int level, params string[] events)
	{
		Engine.Load(level);
		Do(events);
	}

	protected static GameObject Find(string name) { return Engine.Find(name); }

	protected static T Get<T>(string name) where T : Component { return Engine.Find(name).GetComponent<T>(); }
}
