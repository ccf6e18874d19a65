/*
 * Checks that keys rebound in the Options screen are saved to PlayerPrefs and still drive the main
 * menu after the scene loads again.
 */
using UnityEngine;
using Xunit;

public class KeyTests
{
	[Fact]
	public void NineKeysPressedInOptionsAreSavedAndUsedAfterARestart()
	{
		Game.Start("MainMenu");
		Engine.Run(2);
		Assert.Equal("273*275*274*276*97*115*100*102*15", PlayerPrefs.GetString("KeyPrefs1"));

		Menu.Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.A, KeyCode.A);
		Assert.Equal(new[] { "Press UP" }, Menu.Labels());
		Menu.Press(KeyCode.I);
		Assert.Equal(new[] { "Press RIGHT" }, Menu.Labels());
		// The saved string then holds the nine new keys' codes in the order they were pressed,
		// joined by '*'.
		Menu.Press(KeyCode.L, KeyCode.K, KeyCode.J, KeyCode.Z, KeyCode.X, KeyCode.C, KeyCode.P, KeyCode.M);
		Assert.Equal(new[] { "Player 1", "Player 2" }, Menu.Labels());
		Assert.Equal("105*108*107*106*122*120*99*112*109", PlayerPrefs.GetString("KeyPrefs1"));

		Engine.LoadScene("MainMenu");
		Engine.Run(2);
		// After the reload A no longer opens anything, while K and Z, the third and fifth keys
		// bound, move down and open New Game as DownArrow and A did before.
		Menu.Press(KeyCode.A);
		Assert.Equal(Menu.Main, Menu.Labels());
		Menu.Press(KeyCode.K, KeyCode.Z);
		Assert.Equal(Menu.Modes, Menu.Labels());
	}
}
