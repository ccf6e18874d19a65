using System;
using System.Collections.Generic;
using UnityEngine;

// Starts the game at its first scene (or the scene named on the command line) and reads standard input a line at a time:
//   N KEY KEY ...   runs N frames holding those keys (KeyCode names)
//   show            prints what is on screen
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.LoadScene(args.Length > 0 ? args[0] : Scenes.First);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "show")
			{
				Console.WriteLine("-- frame " + Engine.Frame + ", scene " + Engine.SceneName);
				foreach (string shown in Engine.ScreenLines())
					Console.WriteLine(shown);
				continue;
			}
			if (!int.TryParse(words[0], out int frames))
			{
				Console.Error.WriteLine("host: a line is `N KEY...` or `show`, not: " + line);
				continue;
			}
			List<KeyCode> keys = new List<KeyCode>();
			for (int i = 1; i < words.Length; i++)
			{
				if (Enum.TryParse(words[i], out KeyCode key))
					keys.Add(key);
				else
					Console.Error.WriteLine("host: no key named " + words[i]);
			}
			Engine.Run(frames, keys.ToArray());
		}
	}
}
