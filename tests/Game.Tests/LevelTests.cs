using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	// A new one-player game on theme 1: the main menu loads the sheets, controls and texts (MainMenu.Start),
	// then the statics chargeNewLevel and resetDifficult set, and "level1".
	internal static void StartLevel()
	{
		Game.Start("MainMenu");
		Engine.Run(1);
		infoSingleton.saveSlot = 1;
		infoSingleton.twoPlayers = false;
		infoSingleton.gameMode = infoSingleton.NORMAL_MODE;
		infoSingleton.badguyGroups = 1;
		infoSingleton.isLevelBoss = false;
		infoSingleton.isSecretRoom = false;
		PlayerStats.resetGame();
		infoSingleton.dungeonCount = 1;
		infoSingleton.dificulty = 0;
		infoSingleton.dungeonLvl = 0;
		infoSingleton.badguyLevel = 0;
		Engine.LoadScene("level1");
	}

	internal static GameObject Named(string name)
	{
		return Engine.Objects().First(g => g.name == name);
	}

	[Fact]
	public void TheGridHasHalfItsCellsOneBossDoorTwoWayLinksAndEveryRoomReachable()
	{
		StartLevel();
		int cols = infoSingleton.maxRol, rows = infoSingleton.maxCol;
		Dictionary<(int, int), GestorDoors> doors = new Dictionary<(int, int), GestorDoors>();
		for (int x = 0; x < cols; x++)
			for (int y = 0; y < rows; y++)
				doors[(x, y)] = Named("Room_" + x + "_" + y).GetComponent<GestorDoors>();
		// A door to the next cell: yesDoor shown, and not the boss door (it leads to the boss level)
		bool Link(int x, int y, int side)
		{
			GestorDoors d = doors[(x, y)];
			Door door = new[] { d.nordDoor, d.sudDoor, d.estDoor, d.westDoor }[side].GetComponent<Door>();
			return door.yesDoor.activeSelf && !door.isBossDoor;
		}
		(int, int)[] step = { (0, 1), (0, -1), (1, 0), (-1, 0) };

		Assert.Single(doors.Values, d => d.nordDoor.GetComponent<Door>().isBossDoor);
		List<(int, int)> rooms = doors.Keys.Where(c => Enumerable.Range(0, 4).Any(s => Link(c.Item1, c.Item2, s))).ToList();
		Assert.True(rooms.Count >= cols * rows / 2);
		foreach ((int x, int y) in rooms)
			for (int s = 0; s < 4; s++)
				if (Link(x, y, s))
					Assert.True(Link(x + step[s].Item1, y + step[s].Item2, s ^ 1));

		HashSet<(int, int)> seen = new HashSet<(int, int)> { (cols / 2, 0) };
		Queue<(int, int)> todo = new Queue<(int, int)>(seen);
		while (todo.Count > 0)
		{
			(int x, int y) = todo.Dequeue();
			for (int s = 0; s < 4; s++)
				if (Link(x, y, s) && doors.ContainsKey((x + step[s].Item1, y + step[s].Item2)) && seen.Add((x + step[s].Item1, y + step[s].Item2)))
					todo.Enqueue((x + step[s].Item1, y + step[s].Item2));
		}
		Assert.Subset(seen, rooms.ToHashSet());
	}

	[Fact]
	public void TheHudIsUpInTheStartRoom()
	{
		StartLevel();
		Engine.Run(30);

		Vector3 cam = Camera.main.transform.position;
		Assert.Equal(new Vector3(-15f + 14.35f * (infoSingleton.maxRol / 2), 15.5f, -10), cam);
		Assert.True(GameObject.Find("Room_" + infoSingleton.maxRol / 2 + "_0").activeSelf);
		Assert.True(infoSingleton.miniMap[(infoSingleton.maxCol - 1) * infoSingleton.maxRol + infoSingleton.maxRol / 2].activeSelf);
		List<string> screen = Engine.ScreenLines();
		Assert.Contains(screen, l => l.StartsWith("coins_P1") && l.Contains("text=\"00000\""));
		Assert.Contains(screen, l => l.Contains("text=\"Damage\""));
		Transform doll = GameObject.Find("BD_paper_doll_P1").transform;
		Assert.Equal(5, Engine.Objects().Count(g => g.transform.parent == doll));
		// The doll shows what the hero wears from the start: always a weapon and a shield; no doll for player 2
		Assert.All(new[] { "weapon_P1", "shield_P1" }, p => Assert.NotNull(GameObject.Find(p).GetComponent<SpriteRenderer>().sprite));
		Assert.Null(GameObject.Find("weapon_P2"));
		Assert.Null(GameObject.Find("character_info_P2"));
		Assert.Null(GameObject.Find("purse"));
		// The power bar fills at 30 crowns and stays full above
		PlayerStats.Crown = 45;
		Engine.Run(1);
		Assert.Equal(infoSingleton.magicBar[9], Named("manaBar").GetComponent<SpriteRenderer>().sprite);
		PlayerStats.Crown = 12;
	}
}
