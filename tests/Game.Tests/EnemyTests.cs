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

		// About one kill in eleven leaves coins, some 100 frames later.
		infoSingleton.miniChance = 100;
		for (int i = 0; i < 100; i++)
			Spawn("prefabs/Enemies/Kinight");
		Engine.Run(1);
		foreach (GameObject e in infoSingleton.listEnemies.Where(e => e != null).ToArray())
			e.GetComponent<Life>().Hit(1000, true);
		Engine.Run(110);
		GameObject coins = GameObject.Find("Coins(Clone)");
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
}
