/*
 * Presses keys through the main menu and checks what each save slot writes to PlayerPrefs, under
 * keys prefixed by the slot number, and what continuing a slot restores into infoSingleton,
 * PlayerStats and PlayerStats2. Each test starts the MainMenu scene, runs a couple of frames, and
 * then sends key sequences through Menu.Press. Scenes are reloaded between steps so that
 * continuing reads back what saveGame stored.
 */
using UnityEngine;
using Xunit;

public class SlotTests
{
	[Fact]
	public void NewOnePlayerGameInSlotTwoIsSavedShownAndContinued()
	{
		Game.Start("MainMenu");
		Engine.Run(2);
		Menu.Press(KeyCode.DownArrow, KeyCode.A, KeyCode.A, KeyCode.A, KeyCode.RightArrow, KeyCode.A);

		// Finishing the new-game menu asks for level1 and writes the slot's isDead, MODE and
		// DIFFICULT strings under the "2_" prefix.
		Assert.Equal("level1", Engine.RequestedScene);
		Assert.Equal(99, infoSingleton.numRuneSelected);
		Assert.Equal("FALSE", PlayerPrefs.GetString("2_isDead"));
		Assert.Equal("ONE_PLAYER", PlayerPrefs.GetString("2_MODE"));
		Assert.Equal("EASY", PlayerPrefs.GetString("2_DIFFICULT"));
		Assert.Equal(infoSingleton.avatarItemName1, PlayerPrefs.GetString("2 P1_ItemName1"));
		infoSingleton.numCoins_P1 = 12;
		PlayerStats.saveGame();
		// Written directly into the slot so that continuing must read LEVEL_5 back from
		// PlayerPrefs.
		PlayerPrefs.SetInt("2 LEVEL_5", 1);

		Engine.LoadScene("MainMenu");
		// The longer run gives the menu time to show the hero of each filled slot; only slot 2
		// should show one.
		Engine.Run(200);
		Assert.True(Menu.Slot(2).hero.activeSelf);
		Assert.False(Menu.Slot(1).hero.activeSelf);
		Menu.Press(KeyCode.A, KeyCode.RightArrow, KeyCode.A);
		Assert.Equal(2, infoSingleton.saveSlot);
		Assert.Equal(12, PlayerStats.Coins);
		Assert.True(infoSingleton.LEVEL_5);
		Assert.False(infoSingleton.twoPlayers);
	}

	[Fact]
	public void ContinueGivesBothPlayersTheirOwnSaveAndADeadSlotStartsAfresh()
	{
		Game.Start("MainMenu");
		// Slot 1 holds an old game; the new two-player game in it starts both heroes afresh.
		PlayerPrefs.SetInt("1 COINS_P1", 50);
		PlayerPrefs.SetInt("1 COINS_P2", 40);
		Engine.Run(2);
		Menu.Press(KeyCode.DownArrow, KeyCode.A, KeyCode.DownArrow, KeyCode.A, KeyCode.A, KeyCode.A);
		Assert.Equal("FALSE", PlayerPrefs.GetString("1_isDead"));
		Assert.Equal(0, PlayerStats.Coins);
		Assert.Equal(0, PlayerStats2.Coins);
		infoSingleton.numCoins_P1 = 5;
		PlayerStats.saveGame();
		infoSingleton.numCoins_P2 = 7;
		PlayerStats2.ItemName1 = "Axe";
		infoSingleton.weapon_P2 = 3;
		infoSingleton.playerHasAura_P2 = true;
		PlayerStats2.saveGame();

		Engine.LoadScene("MainMenu");
		Engine.Run(2);
		// Continuing slot 1 restores each player from their own save: P1 keeps 5 coins and the
		// avatar's default item, while P2 keeps 7 coins, the Axe, weapon 3 and the aura.
		Menu.Press(KeyCode.A, KeyCode.A);
		Assert.True(infoSingleton.twoPlayers);
		Assert.Equal(5, PlayerStats.Coins);
		Assert.Equal(infoSingleton.avatarItemName1, PlayerStats.ItemName1);
		Assert.Equal(7, PlayerStats2.Coins);
		Assert.Equal("Axe", PlayerStats2.ItemName1);
		Assert.Equal(3, infoSingleton.weapon_P2);
		Assert.True(infoSingleton.playerHasAura_P2);

		Engine.LoadScene("MainMenu");
		Engine.Run(2);
		// This sequence is expected to reach slot 3; the menu then lists the modes, and after that
		// the two difficulties, of which DownArrow picks Normal.
		Menu.Press(KeyCode.A, KeyCode.LeftArrow, KeyCode.A);
		Assert.Equal(Menu.Modes, Menu.Labels());
		Menu.Press(KeyCode.A);
		Assert.Equal(new[] { "Easy", "Normal" }, Menu.Labels());
		Menu.Press(KeyCode.DownArrow, KeyCode.A);
		Assert.Equal("FALSE", PlayerPrefs.GetString("3_isDead"));
		Assert.Equal("ONE_PLAYER", PlayerPrefs.GetString("3_MODE"));
		Assert.Equal("NORMAL", PlayerPrefs.GetString("3_DIFFICULT"));
	}

	[Fact]
	public void PickedRuneGivesItsBonus()
	{
		Game.Start("MainMenu");
		// Runes 3 and 4 are unlocked, so the rune picker starts on rune 3.
		PlayerPrefs.SetInt("RUNE_3", 1);
		PlayerPrefs.SetInt("RUNE_4", 1);
		Engine.Run(2);
		Menu.Press(KeyCode.DownArrow, KeyCode.A, KeyCode.A, KeyCode.A, KeyCode.A);

		// Right to rune 4 and Left back to rune 3, the first one.
		Menu.Press(KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.A);
		Assert.Equal("level1", Engine.RequestedScene);
		Assert.Equal(3, infoSingleton.numRuneSelected);
		PlayerStats.Stats();
		// With rune 3 selected, Stats() is expected to set Proc to 10.
		Assert.Equal(10f, PlayerStats.Proc);

		// A new game with rune 8 (Crit +15): rune 3's Proc bonus is gone.
		PlayerPrefs.SetInt("RUNE_8", 1);
		Engine.LoadScene("MainMenu");
		Engine.Run(2);
		Menu.Press(KeyCode.DownArrow, KeyCode.A, KeyCode.A, KeyCode.A, KeyCode.A);
		// With runes 3, 4 and 8 unlocked, two Rights from rune 3 reach rune 8.
		Menu.Press(KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.A);
		Assert.Equal(8, infoSingleton.numRuneSelected);
		PlayerStats.Stats();
		Assert.Equal(0f, PlayerStats.Proc);
		// Stats() is expected to recompute from scratch: Proc drops to 0 and Crit reads 18.
		Assert.Equal(18f, PlayerStats.Crit);
	}

	[Fact]
	public void ADeadHeroLeavesItsSlotWithoutDungeonProgress()
	{
		Game.Start("MainMenu");
		Engine.Run(2);
		Menu.Press(KeyCode.DownArrow, KeyCode.A, KeyCode.A, KeyCode.A, KeyCode.A);
		infoSingleton.dungeonLvl = 3;
		infoSingleton.badguyLevel = 2;
		infoSingleton.dungeonCount = 4;
		PlayerStats.saveGame();

		// Setting life to 0 marks slot 1 dead within two frames and zeroes its saved dungeonLvl,
		// badguyLevel and dungeonCount.
		GameObject.Find("hero").GetComponent<Life>().life = 0;
		Engine.Run(2);
		Assert.Equal("TRUE", PlayerPrefs.GetString("1_isDead"));
		Assert.Equal(0, PlayerPrefs.GetInt("1 dungeonLvl"));
		Assert.Equal(0, PlayerPrefs.GetInt("1 badguyLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("1 dungeonCount"));
	}

	[Fact]
	public void BabelGameStartsWithAFreshHeroAndContinuesAsBabel()
	{
		Game.Start("MainMenu");
		PlayerPrefs.SetString("3_isDead", "FALSE");
		PlayerPrefs.SetString("3_MODE", "ONE_PLAYER");
		// The 50 coins in slot 3 must not show up in the new Babel game on slot 1.
		PlayerPrefs.SetInt("3 COINS_P1", 50);
		Engine.Run(2);
		Menu.Press(KeyCode.DownArrow, KeyCode.A, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.A, KeyCode.A, KeyCode.A);
		Assert.Equal("BABEL", PlayerPrefs.GetString("1_MODE"));
		Assert.Equal(infoSingleton.BABEL_MODE, infoSingleton.gameMode);
		Assert.Equal(0, PlayerStats.Coins);

		Engine.LoadScene("MainMenu");
		Engine.Run(2);
		// Continuing is expected to pick slot 1 and restore the Babel game mode.
		Menu.Press(KeyCode.A, KeyCode.A);
		Assert.Equal(1, infoSingleton.saveSlot);
		Assert.Equal(infoSingleton.BABEL_MODE, infoSingleton.gameMode);
	}
}
