using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : System.IDisposable
{
	// A tiny room: camera, the parents the enemies use, a wall (layer 9) and one hero.
	static void TinyScene()
	{
		infoSingleton.chargeElementsInfo();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		new GameObject("Efects");
		new GameObject("Enemys");
		new GameObject("Elements");
		// Only its Pause (bullets) is wanted here: Awake runs, Start (the rooms of level1) does not.
		GameObject dungeon = new GameObject("Dungeon");
		dungeon.AddComponent<RoomManager>().enabled = false;
		dungeon.AddComponent<Controlers>();
		GameObject wall = new GameObject("wall");
		wall.layer = 9;
		wall.transform.position = new Vector3(0, -4.5f, 0);
		wall.AddComponent<BoxCollider2D>().size = new Vector2(14, 0.5f);
		// The hero's body as the level builds it; PlayerMove keeps posPlayer1 where he stands. His controller
		// (sword, bars, shield) is left off: the tests swing his sword themselves.
		GameObject hero = new GameObject("hero");
		hero.tag = "Player";
		hero.AddComponent<SpriteRenderer>();
		hero.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.7f);
		hero.AddComponent<Rigidbody2D>().gravityScale = 0;
		Life life = hero.AddComponent<Life>();
		life.life = life.lifeMax = 100;
		PlayerController controller = hero.AddComponent<PlayerController>();
		controller.numPLayer = 1;
		controller.enabled = false;
		hero.AddComponent<PlayerMove>();
	}

	static GameObject hero;

	static void Start()
	{
		Engine.RegisterScene("EnemyTest", TinyScene);
		Game.Start("EnemyTest");
		infoSingleton.stateInGame = infoSingleton.STATE_PLAY;
		infoSingleton.dificulty = 2;
		infoSingleton.dungeonLvl = 1;
		infoSingleton.dungeonCount = 1;
		infoSingleton.miniChance = 100;
		infoSingleton.badguyGroups = 1;
		infoSingleton.twoPlayers = infoSingleton.isDead_P1 = false;
		infoSingleton.isDead_P2 = true;
		infoSingleton.listEnemies.Clear();
		PlayerStats.Defend = PlayerStats2.Defend = -1; // no dodge (Bullet rolls 0..199 against Defend)
		PlayerStats.Armor = PlayerStats.Crit = PlayerStats.Proc = PlayerStats.Instant = PlayerStats.Cleave = 0;
		PlayerStats.isGuard = false;
		hero = GameObject.Find("hero");
		MoveHero(Vector3.zero);
	}

	// The statics the tests change, back as a new game has them.
	public void Dispose()
	{
		infoSingleton.miniChance = 70;
		infoSingleton.twoPlayers = infoSingleton.isDead_P1 = false;
		PlayerStats.Potion = 0;
		PlayerStats.Damage = 1;
	}

	static void MoveHero(Vector3 at)
	{
		hero.transform.position = at;
	}

	// Spawns as GestorEnemies does, at the room centre (the enemy scatters itself in Start).
	static GameObject Spawn(string path)
	{
		GameObject go = Object.Instantiate(Resources.Load(path), Vector3.zero, new Quaternion(0, 0, 0, 0)) as GameObject;
		go.SetActive(true);
		go.transform.parent = GameObject.Find("Enemys").transform;
		infoSingleton.listEnemies.Add(go);
		return go;
	}

	static float Distance(GameObject a, GameObject b)
	{
		return Vector3.Distance(a.transform.position, b.transform.position);
	}

	// A swing of player 1's sword, as his controller makes it (a Mele named "sword"), to his right.
	static void Swing()
	{
		GameObject sword = Object.Instantiate(Resources.Load("prefabs/Mele"), hero.transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
		sword.name = "sword";
		sword.GetComponent<Bullet>().addSprite("sword", infoSingleton.BULLET_PLAYER, infoSingleton.PLAYER_1);
		sword.GetComponent<Bullet>().player = hero;
		sword.GetComponent<Bullet>().movementDirection = 1;
		Engine.Run(2);
	}

	[Fact]
	public void AKnightWalksUpToTheHeroAndStrikesHim()
	{
		Start();
		GameObject knight = Spawn("prefabs/Enemies/Kinight");
		Engine.Run(1);
		MoveHero(knight.transform.position + new Vector3(1.5f, 0, 0));
		float far = Distance(knight, hero);

		Engine.Run(300);

		Assert.True(Distance(knight, hero) < far - 0.5f);
		Assert.True(hero.GetComponent<Life>().life < 100);
	}

	[Fact]
	public void AnArcherShootsAtTheHeroNumPlayerAttackPicks()
	{
		Start();
		// Two players, the first one dead: numPlayerAttack gives player 2.
		infoSingleton.twoPlayers = infoSingleton.isDead_P1 = true;
		infoSingleton.isDead_P2 = false;
		GameObject archer = Spawn("prefabs/Enemies/Archer");
		Engine.Run(1);
		MoveHero(archer.transform.position + new Vector3(0, 3, 0));
		GameObject hero2 = Object.Instantiate(hero, archer.transform.position + new Vector3(3, 0, 0), new Quaternion(0, 0, 0, 0)) as GameObject;
		hero2.name = "hero2";
		hero2.GetComponent<PlayerController>().numPLayer = infoSingleton.PLAYER_2;

		Engine.Run(240);

		Assert.True(hero2.GetComponent<Life>().life < 100);
		Assert.Equal(100, hero.GetComponent<Life>().life);
	}

	[Fact]
	public void AGhostMotherSplitsIntoTwoMinionsWhenKilled()
	{
		Start();
		GameObject ghost = Spawn("prefabs/Enemies/GhostMother");
		Engine.Run(1);
		ghost.GetComponent<Life>().Hit(1000, true);
		Engine.Run(1);

		GameObject[] minions = infoSingleton.listEnemies.Where(e => e != null && e.name == "SkeletonMinion").ToArray();
		Assert.Equal(2, minions.Length);
		Assert.All(minions, m => Assert.False(m.GetComponent<BadGuy>().enemyDead()));
	}

	[Fact]
	public void ARogueVanishesAwayFromTheHeroAndStrikesWhenHeComesClose()
	{
		Start();
		Rogue rogue = Spawn("prefabs/Enemies/Roguer").GetComponent<Rogue>();
		Engine.Run(1);
		MoveHero(rogue.transform.position + new Vector3(4, 0, 0));

		Engine.Run(240);
		Assert.True(rogue.vanish);
		Assert.False(rogue.shadow.activeSelf);

		MoveHero(rogue.transform.position + new Vector3(1.5f, 0, 0));
		Engine.Run(400);
		Assert.False(rogue.vanish);
		Assert.True(hero.GetComponent<Life>().life < 100);
	}

	[Fact]
	public void ARatSwarmWakesAndBitesAndACornerGhostDriftsAway()
	{
		Start();
		GestorEnemies gestor = new GameObject("GestorEnemies").AddComponent<GestorEnemies>();
		gestor.addRats(Vector3.zero);
		Assert.InRange(infoSingleton.listEnemies.Count, 1, 15);
		Assert.All(infoSingleton.listEnemies, e => Assert.NotNull(e.GetComponent<Fiend>()));
		// Each rat scatters itself in Start; scattered, rats can jam against each other short of the
		// hero, so they wait in one row to his right instead, the first 0.2 from him.
		Engine.Run(1);
		for (int i = 0; i < infoSingleton.listEnemies.Count; i++)
			infoSingleton.listEnemies[i].transform.position = new Vector3(0.7f + 0.6f * i, 0, 0);
		GameObject ghost = Spawn("prefabs/Enemies/Ghost");
		ghost.transform.position = new Vector3(-4, -3, 0);
		ghost.GetComponent<BlueGhost>().addDirection(new Vector2(-0.005f, -0.005f));

		Engine.Run(1200);

		Assert.True(hero.GetComponent<Life>().life < 100);
		Assert.True(ghost == null);
	}

	[Fact]
	public void SwordHitsShortenTheLifeBarAndKillsScoreAndDropLoot()
	{
		Start();
		PlayerStats.Potion = 100;
		PlayerStats.Damage = 4;
		int kills = infoSingleton.numKill, score = infoSingleton.addscore;
		GameObject knight = Spawn("prefabs/Enemies/Kinight");
		Engine.Run(1);
		// Clear of the wall: a hero put into it is stopped on his short walk to the heart
		knight.transform.position = new Vector3(0, -1, 0);
		MoveHero(knight.transform.position - new Vector3(0.8f, 0, 0));
		GameObject bar = knight.GetComponent<BadGuy>().barLifeInfo;
		float width = bar.transform.localScale.x;

		Swing();
		Assert.True(bar.transform.localScale.x < width);

		PlayerStats.Damage = 1000;
		Swing();
		// A gib death (one in ten) takes the body at once; otherwise it stays dead
		Assert.True(knight == null || knight.GetComponent<BadGuy>().enemyDead());
		Assert.Equal(kills + 1, infoSingleton.numKill);
		Assert.Equal(score + 100, infoSingleton.addscore);
		// Potion 100 beats every roll of 0-99: a heart for each kill
		GameObject heart = GameObject.Find("PickupHeart(Clone)");
		Assert.NotNull(heart);
		hero.GetComponent<Life>().life = 50;
		MoveHero(heart.transform.position);
		Engine.Run(2);
		Assert.True(hero.GetComponent<Life>().life > 50);

		// Big enemies always leave a chest, blink, explode and go (or fall in gibs at once).
		infoSingleton.miniChance = -1;
		int chests = Engine.Objects().Count(o => o.GetComponent<ItemBase>() != null);
		GameObject big = Spawn("prefabs/Enemies/Kinight");
		Engine.Run(1);
		big.GetComponent<Life>().Hit(1000, true);
		Engine.Run(30);
		Assert.True(GameObject.Find("Explosion") != null || GameObject.Find("Debris(Clone)") != null);
		Engine.Run(100);
		Assert.True(big == null);
		Assert.Equal(chests + 1, Engine.Objects().Count(o => o.GetComponent<ItemBase>() != null));

		// About one kill in eleven leaves coins, some 100 frames later. A hundred kills may still leave
		// none (about one time in 4000), so up to five rounds.
		infoSingleton.miniChance = 100;
		GameObject coins = null;
		for (int round = 0; round < 5 && coins == null; round++)
		{
			for (int i = 0; i < 100; i++)
				Spawn("prefabs/Enemies/Kinight");
			Engine.Run(1);
			foreach (GameObject e in infoSingleton.listEnemies.Where(e => e != null).ToArray())
				e.GetComponent<Life>().Hit(1000, true);
			Engine.Run(110);
			coins = GameObject.Find("Coins(Clone)");
		}
		Assert.NotNull(coins);
		int purse = infoSingleton.numCoins_P1;
		MoveHero(coins.transform.position);
		Engine.Run(2);
		Assert.True(infoSingleton.numCoins_P1 > purse);
	}

	// Lower on screen draws on top, across height zero and up in the rooms (from y 15.5 up), within the
	// 16-bit range of sorting orders.
	[Fact]
	public void EnemiesLowerOnScreenDrawOnTop()
	{
		Start();
		MoveHero(new Vector3(0, 60, 0));
		float[] heights = { -0.3f, 0.3f, 20f, 40f };
		GameObject[] knights = heights.Select(y => Spawn("prefabs/Enemies/Kinight")).ToArray();
		Engine.Run(1);
		for (int i = 0; i < knights.Length; i++)
			knights[i].transform.position = new Vector3(2 * i - 3, heights[i], 0);
		Engine.Run(1);

		int[] orders = knights.Select(k => k.GetComponent<SpriteRenderer>().sortingOrder).ToArray();
		for (int i = 1; i < orders.Length; i++)
			Assert.True(orders[i] < orders[i - 1]);
		Assert.All(orders, o => Assert.InRange(o, short.MinValue, short.MaxValue));
	}

	// In a two-player game whose first player is dead, the enemy faces, strikes and walks toward player 2.
	[Theory]
	[InlineData("prefabs/Enemies/Demon")]
	[InlineData("prefabs/Enemies/Fetus")]
	public void AnEnemyWalksTowardThePlayerItTargets(string path)
	{
		Start();
		infoSingleton.twoPlayers = infoSingleton.isDead_P1 = true;
		infoSingleton.isDead_P2 = false;
		MoveHero(new Vector3(0, 30, 0)); // away from where the enemy scatters itself, so it touches no one
		GameObject enemy = Spawn(path);
		Engine.Run(1);
		enemy.transform.position = new Vector3(0, -1, 0);
		MoveHero(new Vector3(-4, -1, 0));
		GameObject hero2 = Object.Instantiate(hero, new Vector3(4, -1, 0), new Quaternion(0, 0, 0, 0)) as GameObject;
		hero2.name = "hero2";
		hero2.GetComponent<PlayerController>().numPLayer = infoSingleton.PLAYER_2;

		Engine.Run(500);

		Assert.True(Distance(enemy, hero2) < 3.5f);
		Assert.True(Distance(enemy, hero) > 4.5f);
	}

	[Fact]
	public void AGhostBlobRestsThenWalksOnAndFightsOnAfterAStun()
	{
		Start();
		infoSingleton.miniChance = 110; // a small blob
		GameObject blob = Spawn("prefabs/Enemies/GhostBlob");
		Engine.Run(1);
		blob.transform.position = Vector3.zero;
		MoveHero(new Vector3(6, 3.5f, 0));

		// The first 200-step walk is over by then; after its rest the blob walks again.
		Engine.Run(800);
		Vector3 resting = blob.transform.position;
		Engine.Run(400);
		Assert.True(Vector3.Distance(resting, blob.transform.position) > 0.3f);

		// Stunned beside the hero, it strikes him again once the stun is over.
		MoveHero(blob.transform.position + new Vector3(0.6f, 0, 0));
		Engine.Run(30);
		blob.GetComponent<BadGuy>().isCollissionSpecial = true;
		Engine.Run(240);
		int life = hero.GetComponent<Life>().life;
		Engine.Run(120);
		Assert.True(hero.GetComponent<Life>().life < life);
	}

	[Fact]
	public void NecrosKilledWhileChargingFireNothing()
	{
		Start();
		// Two, as one kill in ten is a gib that takes the body (and its pending charge) at once.
		GameObject[] necros = { Spawn("prefabs/Enemies/Necro"), Spawn("prefabs/Enemies/Necro") };
		Engine.Run(1);
		MoveHero(new Vector3(0, 3, 0));
		Sprite[] charge = { infoSingleton.necro_01[2], infoSingleton.necro_01[3] };
		bool fired = false;
		for (int i = 0; i < 480; i++)
		{
			Engine.Run(1);
			fired |= GameObject.Find("fire") != null || GameObject.Find("SkeletonMinion") != null;
			foreach (GameObject n in necros)
				if (n != null && !n.GetComponent<BadGuy>().enemyDead() && charge.Contains(n.GetComponent<SpriteRenderer>().sprite))
					n.GetComponent<Life>().Hit(1000, true);
		}
		Assert.All(necros, n => Assert.True(n == null || n.GetComponent<BadGuy>().enemyDead()));
		Assert.False(fired);
	}

	[Fact]
	public void AShooterVanishesTeleportsAndAppearsOnceWithOneTeleportChain()
	{
		Start();
		Shooter shooter = Spawn("prefabs/Enemies/Shooter").GetComponent<Shooter>();
		Engine.Run(1);
		MoveHero(new Vector3(0, 4, 0));

		// The first vanish (4.5 to 7 s) hides the shadow; the shooter appears again with it.
		int frames = 0;
		while (shooter.shadow.activeSelf && frames++ < 480)
			Engine.Run(1);
		Assert.False(shooter.shadow.activeSelf);
		frames = 0;
		while (!shooter.shadow.activeSelf && frames++ < 90)
			Engine.Run(1);
		Assert.True(shooter.shadow.activeSelf);

		// A hero next to the shooter, now visible, does not make it appear again and again.
		MoveHero(shooter.transform.position + new Vector3(1, 0, 0));
		for (int i = 0; i < 60; i++)
		{
			Engine.Run(1);
			Assert.True(shooter.shadow.activeSelf);
		}

		// Over 90 s it teleports once per vanish (3 to 8 s apart) and now and then while visible
		// (5 to 10 s after its last jump): some 15 to 25 times, not ever more often.
		int teleports = 0;
		Vector3 at = shooter.transform.position;
		for (int i = 0; i < 5400; i++)
		{
			Engine.Run(1);
			if (Vector3.Distance(at, shooter.transform.position) > 0.2f)
				teleports++;
			at = shooter.transform.position;
		}
		Assert.InRange(teleports, 1, 40);
	}

	[Fact]
	public void GhostMinionsOfGroupFiveGoWhenKilled()
	{
		Start();
		infoSingleton.badguyGroups = 5;
		GameObject ghost = Spawn("prefabs/Enemies/GhostMother");
		Engine.Run(1);
		ghost.GetComponent<Life>().Hit(1000, true);
		Engine.Run(2);
		GameObject[] minions = infoSingleton.listEnemies.Where(e => e != null && e.name == "SkeletonMinion").ToArray();
		foreach (GameObject m in minions)
			m.GetComponent<Life>().Hit(1000, true);
		Engine.Run(30);
		infoSingleton.badguyGroups = 1;

		Assert.Equal(2, minions.Length);
		Assert.All(minions, m => Assert.True(m == null));
	}

	[Fact]
	public void SkeletonArchersKilledBetweenVolleysCountOnce()
	{
		Start();
		GameObject[] archers = Enumerable.Range(0, 5).Select(i => Spawn("prefabs/Enemies/SkelArcher")).ToArray();
		Engine.Run(1);
		MoveHero(new Vector3(0, 3, 0));
		// First volleys are out by 3 s; the next draws come 1 to 3 s later.
		Engine.Run(183);
		int kills = infoSingleton.numKill;
		foreach (GameObject a in archers)
			a.GetComponent<Life>().Hit(1000, true);
		Engine.Run(240);

		Assert.Equal(kills + 5, infoSingleton.numKill);
		Assert.All(archers, a => Assert.True(a == null || a.GetComponent<BadGuy>().enemyDead()));
	}

	[Fact]
	public void AFiendWalksAgainAfterAStun()
	{
		Start();
		GameObject fiend = Spawn("prefabs/Enemies/Fiend");
		Engine.Run(1);
		fiend.GetComponent<BadGuy>().isCollissionSpecial = true;
		Engine.Run(200); // the stun lasts 1 to 3 s
		MoveHero(fiend.transform.position + new Vector3(3, 0, 0));
		float far = Distance(fiend, hero);

		Engine.Run(900);

		Assert.True(Distance(fiend, hero) < far - 1);
	}

	[Fact]
	public void AKnightStrikingDownStandsAgainBetweenStrikes()
	{
		Start();
		GameObject knight = Spawn("prefabs/Enemies/Kinight");
		Engine.Run(1);
		MoveHero(knight.transform.position - new Vector3(0, 0.6f, 0));
		SpriteRenderer body = knight.GetComponent<SpriteRenderer>();
		Sprite strike = infoSingleton.knight_01[12];

		int frames = 0;
		while (body.sprite != strike && frames++ < 120)
			Engine.Run(1);
		Assert.Equal(strike, body.sprite);
		// The strike is over within 12 frames; the next comes some 50 frames after this one.
		Engine.Run(12);
		for (int i = 0; i < 25; i++)
		{
			Engine.Run(1);
			Assert.NotEqual(strike, body.sprite);
		}
	}
}
