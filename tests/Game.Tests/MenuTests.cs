/*
 * Drives the main menu through its screens with simulated key presses and reads the shown option
 * labels and narrator line back from the active text objects, checking navigation, language choice
 * from LANG and the avatar preview.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// Drives the main menu as a player does: one key a frame, then waits out the menu's lockouts.
static class Menu
{
	public static readonly string[] Main = { "Continue", "New Game", "Avatar", "Options" };
	public static readonly string[] Modes = { "1 Player", "2 Players", "Babel Tower" };

	public static void Press(params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			Engine.Run(1, key);
			Engine.Run(40);
		}
	}

	// The option labels (size 6 or 8; the narrator and the rune label are size 3).
	public static string[] Labels()
	{
		return Texts().Where(t => t.fontSize >= 6).Select(t => t.text).ToArray();
	}

	public static string Narrator()
	{
		// Two size-3 texts exist, so the narrator is told from the rune label by its negative x;
		// First throws if no such text is active.
		return Texts().First(t => t.fontSize == 3 && t.transform.position.x < 0).text;
	}

	static TextMeshPro[] Texts()
	{
		// Inactive clones are skipped, so the labels of a screen that has been left drop out of
		// Labels.
		return Engine.Objects().Where(g => g.name == "CombatTextPro(Clone)" && g.activeInHierarchy).Select(g => g.GetComponent<TextMeshPro>()).ToArray();
	}

	// The hero shown on save slot n (1-3).
	public static SlotControll Slot(int n)
	{
		// Slots follow the order in which Engine.Objects returns the HeroMenu clones; an n outside
		// the clones present makes ElementAt throw.
		return Engine.Objects().Where(g => g.name == "HeroMenu(Clone)").ElementAt(n - 1).GetComponent<SlotControll>();
	}
}

public class MenuTests
{
	[Fact]
	public void MenuShowsItsOptionsAndTheNarratorAndMovesBetweenScreens()
	{
		Game.Start("MainMenu");
		Engine.Run(300);
		Assert.Equal(Menu.Main, Menu.Labels());
		Assert.Equal("Welcome, hero. The dungeon awaits!", Menu.Narrator());

		// DownArrow moves from Continue to New Game, A opens its mode list, and D goes back to the
		// main options.
		Menu.Press(KeyCode.DownArrow, KeyCode.A);
		Assert.Equal(Menu.Modes, Menu.Labels());
		Menu.Press(KeyCode.D);
		Assert.Equal(Menu.Main, Menu.Labels());

		// Three downs reach Options, whose screen lists the two players.
		Menu.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.A);
		Assert.Equal(new[] { "Player 1", "Player 2" }, Menu.Labels());
		Menu.Press(KeyCode.D);
		Assert.Equal(Menu.Main, Menu.Labels());
	}

	[Fact]
	public void LabelsComeFromTheMachinesLanguageAndOtherwiseEnglish()
	{
		string lang = Environment.GetEnvironmentVariable("LANG");
		// LANG is shared by the whole process, so finally puts the old value back even when an
		// assertion fails.
		try
		{
			Environment.SetEnvironmentVariable("LANG", "es_ES.UTF-8");
			Game.Start("MainMenu");
			Engine.Run(2);
			Assert.Equal(new[] { "Continuar", "Nueva partida", "Avatar", "Opciones" }, Menu.Labels());

			// A language without its own labels falls back to English.
			Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
			Game.Start("MainMenu");
			Engine.Run(2);
			Assert.Equal(Menu.Main, Menu.Labels());
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", lang);
		}
	}

	[Fact]
	public void AvatarScreenPutsThePickedGearOnThePreview()
	{
		Game.Start("MainMenu");
		PlayerPrefs.SetInt("HELMET_3", 1);
		PlayerPrefs.SetInt("AXE_2", 1);
		Engine.Run(2);
		Menu.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.A);

		// The selector starts on the first unlocked cell, helmet 3; then the starting shield, then axe 2.
		Menu.Press(KeyCode.A, KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.A);
		Assert.Equal(3, infoSingleton.avatarHelmet);
		Assert.Equal("Axe", infoSingleton.avatarItemName1);
		Assert.Equal(2, infoSingleton.avatarNumWeapon);
		AvatarController avatar = GameObject.Find("Avatar").GetComponent<AvatarController>();
		Assert.Same(infoSingleton.item_01[26], avatar.helmet.GetComponent<SpriteRenderer>().sprite);
		Assert.Same(infoSingleton.item_01[20], avatar.weapon.GetComponent<SpriteRenderer>().sprite);

		Menu.Press(KeyCode.D);
		Assert.Equal(Menu.Main, Menu.Labels());
	}
}
