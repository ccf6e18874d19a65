/*
 * Plays a one-player level frame by frame with simulated keys and checks the hero's walking, blood
 * footprints, sword, magic, guard, damage, death and pause, reading results from the game's shared
 * static state and the live scene objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	// A new one-player game in "level1" with the start room's enemies put away (one kept, inactive, as a target).
	static GameObject Start()
	{
		infoSingleton.lifeActual = 100;
		infoSingleton.stateInGame = infoSingleton.STATE_PLAY;
		LevelTests.StartLevel();
		Engine.Run(2);
		GameObject[] enemies = infoSingleton.listEnemies.Where(e => e != null).ToArray();
		foreach (GameObject e in enemies)
			e.SetActive(false);
		// Throws when listEnemies holds no live entry.
		return enemies[0];
	}

	static GameObject Hero() { return LevelTests.Named("hero"); }

	// An ordinary (not big, not boss) enemy's blow on the hero, or on the one given
	internal static void Blow(GameObject enemy, GameObject hero = null)
	{
		// The melee prefab is placed on the hero, so its hit lands within the next few frames;
		// BULLET_ENEMY makes it an enemy blow and enemie names who struck, which may be null.
		GameObject melee = Object.Instantiate(Resources.Load("prefabs/Mele"), (hero ?? Hero()).transform.position, Quaternion.identity) as GameObject;
		melee.name = "melee";
		melee.GetComponent<Bullet>().addSprite("melee", infoSingleton.BULLET_ENEMY);
		melee.GetComponent<Bullet>().enemie = enemy;
	}

	[Fact]
	public void TheHeroWalksWithTheKeysStopsAtTheWallAndLeavesBloodyFootprints()
	{
		Start();
		Vector3 from = Hero().transform.position;
		Engine.Run(60, KeyCode.RightArrow);
		// 60 frames of RightArrow move the hero between 3 and 4.5 units, and posPlayer1 must track
		// the same spot.
		Assert.InRange(Hero().transform.position.x - from.x, 3f, 4.5f);
		Assert.Equal((Vector2)Hero().transform.position, infoSingleton.posPlayer1);
		Engine.Run(300, KeyCode.RightArrow);
		// 300 more frames are enough to reach the right wall; 30 further frames then must not
		// change x, and the stop lies within 7.2 units right of the camera.
		float atWall = Hero().transform.position.x;
		Engine.Run(30, KeyCode.RightArrow);
		Assert.Equal(atWall, Hero().transform.position.x);
		Assert.True(atWall < Camera.main.transform.position.x + 7.2f);

		// A blood puddle is moved under the hero so that walking left through it leaves BloodStep
		// objects; after disableBlood their count must stay the same.
		GameObject puddle = infoSingleton.listBloodPuddle.Last(p => p != null);
		puddle.SetActive(true);
		puddle.transform.position = Hero().transform.position;
		puddle.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		Engine.Run(60, KeyCode.LeftArrow);
		int steps = Engine.Objects().Count(g => g.GetComponent<BloodStep>() != null);
		Assert.True(steps > 0);
		Hero().GetComponent<PlayerController>().disableBlood();
		Engine.Run(60, KeyCode.LeftArrow);
		Assert.Equal(steps, Engine.Objects().Count(g => g.GetComponent<BloodStep>() != null));
	}

	[Fact]
	public void TheSwordHitLowersTheEnemysLifeAndASwingWhoseTimeRunsOutGoes()
	{
		Start();
		Engine.Run(1, KeyCode.RightArrow);
		GameObject enemy = Object.Instantiate(Resources.Load("prefabs/Enemies/Kinight"), Vector3.zero, Quaternion.identity) as GameObject;
		Engine.Run(1);
		// Put beside the hero (kinematic, so the stand-in's physics doesn't sweep the jump into a wall)
		enemy.GetComponent<Rigidbody2D>().isKinematic = true;
		// 0.7 units to the right puts the knight within the swing that A makes once the hero has
		// faced right.
		enemy.transform.position = Hero().transform.position + new Vector3(0.7f, 0, 0);
		Life life = enemy.GetComponent<Life>();
		int before = life.life;
		Engine.Run(1, KeyCode.A);
		Assert.Equal("sword", Engine.Objects().Last(g => g.GetComponent<Bullet>() != null).name);
		Engine.Run(5);
		Assert.True(life.life < before);

		// A swing given a time to live shorter than its frames is removed when that time ends
		Engine.Run(30);
		Engine.Run(1, KeyCode.A);
		GameObject sword = Engine.Objects().Last(g => g.name == "sword");
		sword.GetComponent<Bullet>().timeToLive = 0;
		Engine.Run(10);
		Assert.DoesNotContain(sword, Engine.Objects());
	}

	[Fact]
	public void MagicCastsTheSavedAurasSpellAndAHeldActionTheChargedSpin()
	{
		Start();
		infoSingleton.playerHasAura_P1 = true;
		infoSingleton.playerAuraType_P1 = 4;
		Engine.Run(1, KeyCode.D);
		Engine.Run(1);
		// Aura type 4 casts six FireBolts plus one SpecialMove; changing the type to 2 makes the
		// next cast a LightningBolt.
		Assert.Equal(6, Engine.Objects().Count(g => g.GetComponent<FireBolt>() != null));
		Assert.Single(Engine.Objects(), g => g.GetComponent<SpecialMove>() != null);
		infoSingleton.playerAuraType_P1 = 2;
		Engine.Run(1, KeyCode.D);
		Assert.Single(Engine.Objects(), g => g.GetComponent<LightningBolt>() != null);

		PlayerSpin spin = Hero().transform.FindChild("spin").GetComponent<PlayerSpin>();
		// Holding A for 70 frames charges the super; the frame after release starts the spin and
		// hides the hero's sprite, and 60 frames later the charge is gone and the sprite shows
		// again.
		Engine.Run(70, KeyCode.A);
		Assert.True(Hero().GetComponent<PlayerController>().isChargedSuper);
		Engine.Run(1);
		Assert.True(spin.isActived);
		Assert.False(Hero().GetComponent<SpriteRenderer>().enabled);
		Engine.Run(60);
		Assert.False(Hero().GetComponent<PlayerController>().isChargedSuper);
		Assert.True(Hero().GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void ChaosGemsOnTheirLastHitPlayTheirEndAndGo()
	{
		Start();
		infoSingleton.playerHasAura_P1 = true;
		infoSingleton.playerAuraType_P1 = infoSingleton.chaos;
		Engine.Run(1, KeyCode.D);
		Engine.Run(1);
		FireBolt[] gems = Engine.Objects().Select(g => g.GetComponent<FireBolt>()).Where(f => f != null).ToArray();
		// The chaos aura casts three gems.
		Assert.Equal(3, gems.Length);
		// Each has one hit left; a foe around the hero takes it
		foreach (FireBolt gem in gems)
			gem.health = 1;
		GameObject foe = new GameObject("foe");
		foe.tag = "Enemy";
		foe.transform.position = Hero().transform.position;
		foe.AddComponent<BoxCollider2D>().size = new Vector2(3, 3);
		foe.GetComponent<BoxCollider2D>().isTrigger = true;
		foe.AddComponent<Life>().life = 1000;
		// The foe's 3×3 trigger at the hero's spot lets every gem hit it and use its last hit, so
		// all gems are gone after 30 frames.
		Engine.Run(30);
		Assert.True(foe.GetComponent<Life>().life < 1000);
		Assert.DoesNotContain(Engine.Objects(), g => g.GetComponent<FireBolt>() != null);
	}

	/// <summary>
	/// With no defence or armour, a difficulty of 30 takes 30 life and one of 0 takes 5, even
	/// though the blow's enemy is null.
	/// </summary>
	[Theory]
	[InlineData(30, 30)]
	[InlineData(0, 5)]
	public void ABlowWhoseEnemyIsGoneStillHurtsTheHero(int dificulty, int loss)
	{
		Start();
		PlayerStats.Defend = -1;
		PlayerStats.Armor = 0;
		infoSingleton.dificulty = dificulty;
		Life life = Hero().GetComponent<Life>();
		int before = life.life;
		Blow(null);
		Engine.Run(3);
		Assert.Equal(before - loss, life.life);
		infoSingleton.dificulty = 0;
	}

	[Fact]
	public void GuardingSpendsShieldPointsNotLifeAndABrokenShieldStuns()
	{
		Start();
		GameObject enemy = new GameObject("foe");
		enemy.AddComponent<BadGuy>();
		PlayerStats.Defend = -1;
		Engine.Run(1, KeyCode.S);
		Life life = Hero().GetComponent<Life>();
		int before = life.life, full = PlayerStats.maxLifeShield;
		// Holding S guards: each blow takes one shield point and no life; the blow that empties
		// the shield stuns the hero, and the shield is then full again.
		for (int hit = 1; hit <= full; hit++)
		{
			Blow(enemy);
			Engine.Run(3, KeyCode.S);
			if (hit < full)
				Assert.Equal(full - hit, PlayerStats.actualLifeShield);
		}
		Assert.Equal(before, life.life);
		Assert.True(PlayerStats.isStuned);
		Assert.Equal(full, PlayerStats.actualLifeShield);
		// 130 frames are enough for the stun to end.
		Engine.Run(130);
		Assert.False(PlayerStats.isStuned);
	}

	[Fact]
	public void AtLifeZeroTheSlotIsMarkedDeadAndTheMenuLoads()
	{
		Start();
		Hero().GetComponent<Life>().life = 0;
		// One frame at life 0 marks slot 1 dead in infoSingleton and PlayerPrefs and loads
		// MainMenu.
		Engine.Run(1);
		Assert.True(infoSingleton.isDead_P1);
		Assert.Equal("TRUE", PlayerPrefs.GetString("1_isDead"));
		Assert.Equal("MainMenu", Engine.SceneName);
		infoSingleton.lifeActual = 100; // as the next new game sets it (MainMenu.initLevelInfo)
	}

	[Fact]
	public void PauseStopsThePlayContinueResumesAndBackMenuLoadsTheMenu()
	{
		Start();
		// F pauses and puts a "Back Menu" line on screen; held RightArrow then moves nothing.
		Engine.Run(1, KeyCode.F);
		Assert.Equal(infoSingleton.STATE_STOP, infoSingleton.stateInGame);
		Assert.Contains(Engine.ScreenLines(), l => l.Contains("\"Back Menu\""));
		float x = Hero().transform.position.x;
		Engine.Run(30, KeyCode.RightArrow);
		Assert.Equal(x, Hero().transform.position.x);
		// Blows that reach the hero while paused do no harm; after Continue they do again
		GameObject enemy = new GameObject("foe");
		enemy.AddComponent<BadGuy>();
		PlayerStats.Defend = -1;
		Life life = Hero().GetComponent<Life>();
		int before = life.life;
		Blow(enemy);
		Engine.Run(60);
		Assert.Equal(before, life.life);
		// A picks Continue, which resumes play and takes the pause lines off the screen.
		Engine.Run(1, KeyCode.A);
		Assert.Equal(infoSingleton.STATE_PLAY, infoSingleton.stateInGame);
		Assert.DoesNotContain(Engine.ScreenLines(), l => l.Contains("\"Back Menu\""));
		Blow(enemy);
		Engine.Run(3);
		Assert.True(life.life < before);

		// From the pause menu DownArrow then A picks Back Menu, which loads MainMenu.
		Engine.Run(1, KeyCode.F);
		Engine.Run(1, KeyCode.DownArrow);
		Engine.Run(1, KeyCode.A);
		Engine.Run(1);
		Assert.Equal("MainMenu", Engine.SceneName);
	}
}
