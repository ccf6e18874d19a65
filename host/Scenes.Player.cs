using UnityEngine;

public static partial class Scenes
{
	// The heroes of "level1" ("hero", and "hero2" in two-player games).
	static void Heroes()
	{
	}
}
