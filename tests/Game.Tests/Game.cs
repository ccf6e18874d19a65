using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene through the host's builders, with a fresh PlayerPrefs file, as the host does.
static class Game
{
	public static void Start(string scene)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
		Scenes.Register();
		Engine.LoadScene(scene);
	}
}
