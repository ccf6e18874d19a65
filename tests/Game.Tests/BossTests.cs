using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
	// A one-player game as the menu starts it (texts, controls, chargeNewLevel), on the boss level of a theme, as the
	// boss door leaves it: the played themes marked, isLevelBoss set, "level1" loaded.
	static GameObject BossLevel(int theme, params int[] played)
	{
		Game.Start("MainMenu");
		Engine.Run(1);
		infoSingleton.saveSlot = 1;
		infoSingleton.twoPlayers = false;
		infoSingleton.gameMode = infoSingleton.NORMAL_MODE;
		infoSingleton.isSecretRoom = false;
		PlayerStats.resetGame();
		PlayerPrefs.SetString("1_isDead", "FALSE");
		infoSingleton.lifeActual = 100;
		infoSingleton.playerHasAura_P1 = false;
		infoSingleton.dungeonCount = 1;
		infoSingleton.dificulty = 2;
		infoSingleton.dungeonLvl = 0;
		infoSingleton.badguyLevel = 0;
		infoSingleton.LEVEL_1 = played.Contains(1);
		infoSingleton.LEVEL_2 = played.Contains(2);
		infoSingleton.LEVEL_3 = played.Contains(3);
		infoSingleton.LEVEL_6 = played.Contains(6);
		infoSingleton.badguyGroups = theme;
		infoSingleton.isLevelBoss = true;
		Engine.LoadScene("level1");
		Engine.Run(2);
		return GameObject.Find("hero");
	}

	// The door of the players' room on that side (the other rooms are hidden)
	static GameObject RoomDoor(string side)
	{
		return Engine.Objects().First(g => g.name == side && g.activeInHierarchy);
	}

	// The hero walks into a door from below, on its right half (a secret door may stand under its left half)
	static void WalkUpInto(GameObject hero, GameObject door)
	{
		hero.transform.position = door.transform.position + new Vector3(0.55f, -1f, 0);
		Engine.Run(40, KeyCode.UpArrow);
	}

	// Its talk over, struck down as the heroes' hits do, then the doors open; the hero goes up into the room after it
	static void KillAndGoUp(GameObject hero, GameObject boss)
	{
		for (int f = 0; f < 600 && infoSingleton.stateInGame == infoSingleton.STATE_TALK; f++)
			Engine.Run(1);
		boss.GetComponent<Life>().Hit(100000, true);
		Engine.Run(60);
		WalkUpInto(hero, RoomDoor("nordDoor"));
		Engine.Run(150);
	}

	[Fact]
	public void TheBossDoorOpenedWithTheRoomsKeyLoadsTheBossLevel()
	{
		// A first level (theme 1) whose start room has the red boss door
		Door door = null;
		for (int i = 0; door == null; i++)
		{
			Assert.True(i < 200);
			infoSingleton.lifeActual = 100;
			LevelTests.StartLevel();
			door = GameObject.Find("Room_" + infoSingleton.maxRol / 2 + "_0").GetComponent<GestorDoors>().nordDoor.GetComponent<Door>();
			if (!door.isBossDoor)
				door = null;
		}
		Engine.Run(2);
		GameObject hero = GameObject.Find("hero");
		foreach (GameObject e in infoSingleton.listEnemies.ToArray())
			e.GetComponent<Life>().Hit(100000, true);
		// The key falls where the players start in the room
		hero.transform.position = RoomManager.Instance.posActualRoom();
		Engine.Run(60);
		Assert.Equal(1, hero.GetComponent<PlayerMove>().keys);

		WalkUpInto(hero, door.gameObject);
		Engine.Run(120);

		Assert.True(infoSingleton.isLevelBoss);
		Assert.Equal(5, infoSingleton.maxCol);
		Assert.Equal("level1_boss0", GameObject.Find("Room_2_0").GetComponent<SpriteRenderer>().sprite.name);
		Assert.NotNull(GameObject.Find("Cursed Wizard"));
	}

	[Fact]
	public void TheBossTypesItsLineThenFightsHurtsTheHeroAndItsBarDropsWithHits()
	{
		GameObject hero = BossLevel(2);
		Engine.Run(30);
		Assert.Equal(infoSingleton.STATE_TALK, infoSingleton.stateInGame);
		Assert.Contains(Engine.ScreenLines(), l => l.Contains("text=\"Hot,"));
		Assert.Null(GameObject.Find("BossLife(Clone)"));

		// 46 characters at 0.1 s, then 2 s
		Engine.Run(400);
		Assert.Equal(infoSingleton.STATE_PLAY, infoSingleton.stateInGame);
		Assert.DoesNotContain(Engine.ScreenLines(), l => l.Contains("text=\"Hot,"));
		Transform bar = GameObject.Find("BossLife(Clone)").transform;
		float full = bar.localScale.x;
		GameObject boss = GameObject.Find("Fire Nob Glob");
		hero.transform.position = boss.transform.position + new Vector3(-2.5f, 0, 0);
		int life = hero.GetComponent<Life>().life;
		for (int f = 0; f < 1200 && hero.GetComponent<Life>().life == life; f++)
			Engine.Run(1);
		Assert.True(hero.GetComponent<Life>().life < life);

		// Healed (as a heart does), the hero strikes from its left, unhurt: a jump of the boss could kill it meanwhile
		hero.GetComponent<Life>().life = life;
		hero.GetComponent<Life>().invulnerable = true;
		hero.transform.position = boss.transform.position + new Vector3(-0.8f, 0, 0);
		for (int i = 0; i < 3; i++)
		{
			Engine.Run(1, KeyCode.RightArrow, KeyCode.A);
			Engine.Run(20);
		}
		Assert.True(bar.localScale.x < full);
		Assert.Equal(full * boss.GetComponent<Life>().life / boss.GetComponent<Life>().lifeMax, bar.localScale.x, 3);
	}

	[Fact]
	public void AfterTheKillTheAuraIsTakenTheGameSavedAtARuinAndTheDoorStartsAnotherTheme()
	{
		GameObject hero = BossLevel(1, 1);
		KillAndGoUp(hero, GameObject.Find("Cursed Wizard"));
		// The camera has slid one room up, onto the room after the boss's, which has its door back down
		Assert.Equal((Vector2)GameObject.Find("Room_2_1").transform.position, (Vector2)Camera.main.transform.position);
		Assert.True(RoomDoor("sudDoor").GetComponent<Door>().yesDoor.activeSelf);

		GameObject aura = GameObject.Find("PickupAura(Clone)");
		hero.transform.position = aura.transform.position;
		Engine.Run(2);
		Assert.True(infoSingleton.playerHasAura_P1);
		Assert.Equal(infoSingleton.leveltime, infoSingleton.playerAuraType_P1);
		hero.transform.position = GameObject.Find("SaveRuin(Clone)").transform.position;
		Engine.Run(2);
		Assert.Equal("TRUE", PlayerPrefs.GetString("1_AURA_P1"));

		WalkUpInto(hero, RoomDoor("nordDoor"));
		Engine.Run(120);
		Assert.False(infoSingleton.isLevelBoss);
		Assert.Contains(infoSingleton.badguyGroups, new[] { 2, 3 });
		Assert.Equal(1, PlayerPrefs.GetInt("1 LEVEL_" + infoSingleton.badguyGroups));
		Assert.NotNull(GameObject.Find("Room_" + infoSingleton.maxRol / 2 + "_0"));
		Assert.Null(GameObject.Find("Cursed Wizard"));
	}

	// The fight goes on, the hero unhurt, until the check holds
	static void FightUntil(GameObject hero, System.Func<bool> done, int frames = 6000)
	{
		hero.GetComponent<Life>().invulnerable = true;
		for (int f = 0; f < frames && !done(); f++)
			Engine.Run(1);
		Assert.True(done());
	}

	[Fact]
	public void TheWizardsLightningLeavesACrackThatShowsItsThreeFramesBeforeItGoes()
	{
		GameObject hero = BossLevel(1, 1);
		FightUntil(hero, () => GameObject.Find("crack(Clone)") != null);
		GameObject crack = GameObject.Find("crack(Clone)");
		var shown = new System.Collections.Generic.List<Sprite>();
		for (int f = 0; f < 900 && crack != null; f++)
		{
			shown.Add(crack.GetComponent<SpriteRenderer>().sprite);
			Engine.Run(1);
		}
		Assert.True(crack == null);
		Assert.Contains(infoSingleton.crackAnim[2], shown);
	}

	[Fact]
	public void TheSoulCollectorKilledLateInItsChargeDiesOnce()
	{
		for (int attempt = 0; ; attempt++)
		{
			Assert.True(attempt < 6);
			GameObject hero = BossLevel(5);
			GameObject boss = GameObject.Find("Soul Collector");
			// The 5 s charge drops fire behind it from its start; the boss is struck down 4 s in.
			// Only three attacks in ten are a charge, so it may take a long fight to see one.
			FightUntil(hero, () => GameObject.Find("BossFire(Clone)") != null, 24000);
			Engine.Run(240);
			boss.GetComponent<Life>().Hit(1000000, true);
			Engine.Run(30);
			// A tenth of deaths tear the body apart at once: no body left to check, fight again
			if (boss == null)
				continue;
			int kills = infoSingleton.numKill;
			// past the charge's end, before the body goes
			Engine.Run(60);
			Assert.True(boss != null);
			Assert.Equal(kills, infoSingleton.numKill);
			return;
		}
	}

	[Fact]
	public void AfterThemesOneToThreeSixThenFourAndItsFinalBossTheRunEnds()
	{
		GameObject hero = BossLevel(6, 1, 2, 3, 6);
		KillAndGoUp(hero, GameObject.Find("Yaldabaoth"));
		hero.transform.position = GameObject.Find("PickupAura(Clone)").transform.position;
		Engine.Run(2);
		WalkUpInto(hero, RoomDoor("nordDoor"));
		Engine.Run(120);
		Assert.Equal(4, infoSingleton.badguyGroups);
		Assert.Equal(1, PlayerPrefs.GetInt("1 LEVEL_4"));

		// Its boss door passed: the Demiurge, whose two heads fall first
		infoSingleton.isLevelBoss = true;
		Engine.LoadScene("level1");
		Engine.Run(10);
		hero = GameObject.Find("hero");
		foreach (GameObject head in Engine.Objects().Where(g => g.name == "Demiurge Head").ToArray())
			head.GetComponent<Life>().Hit(100000, true);
		KillAndGoUp(hero, GameObject.Find("The Demiurge"));
		Assert.True(infoSingleton.end);

		hero.transform.position = GameObject.Find("WifeTaud(Clone)").transform.position;
		Engine.Run(2);
		WalkUpInto(hero, RoomDoor("nordDoor"));
		Engine.Run(120);
		Assert.Equal("MainMenu", Engine.SceneName);
		Assert.False(infoSingleton.end);
		Assert.Equal(0, PlayerPrefs.GetInt("1 LEVEL_4"));
		Assert.Equal("FALSE", PlayerPrefs.GetString("1_isDead"));
	}
}
