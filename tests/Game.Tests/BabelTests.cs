using System.Linq;
using UnityEngine;
using Xunit;

public class BabelTests
{
	// A Babel floor (its level, then its boss level) is timed; its door loads "infoBabel", which shows the next
	// floor and counts the bonus up (timeBalel + what is left of it); Action gives an aura and a larger floor.
	[Fact]
	public void AFloorFinishedShowsTheNextFloorAndTheBonusAndActionClimbsToALargerOne()
	{
		Game.Start("MainMenu");
		Engine.Run(1);
		// The menu's Babel branch (MainMenu.cs 986-1006)
		infoSingleton.saveSlot = 1;
		infoSingleton.twoPlayers = false;
		infoSingleton.gameMode = infoSingleton.BABEL_MODE;
		infoSingleton.badguyGroups = 1;
		infoSingleton.isLevelBoss = false;
		infoSingleton.timeBalel = 300;
		PlayerStats.resetGame();
		infoSingleton.dificulty = 0;
		infoSingleton.dungeonLvl = 0;
		infoSingleton.timePass = 50;
		Engine.LoadScene("level1");
		Assert.Equal(4, infoSingleton.maxCol);
		Engine.Run(130);
		infoSingleton.goBoss = true;
		Engine.Run(71);
		Assert.True(infoSingleton.isLevelBoss);
		Assert.Equal(3, infoSingleton.timePass);

		Engine.Objects().First(g => g.GetComponent<Door>() != null).GetComponent<Door>().Invoke("nexLevel", 0f);
		Engine.Run(400);
		Assert.Equal("infoBabel", Engine.SceneName);
		Assert.Equal(597, infoSingleton.timeBalel);
		Assert.Contains(Engine.ScreenLines(), l => l.Contains("text=\"Floor 2\""));
		Assert.Contains(Engine.ScreenLines(), l => l.Contains("text=\"597\""));

		Engine.Run(1, KeyCode.A);
		Engine.Run(1);
		Assert.Equal("level1", Engine.SceneName);
		Assert.True(infoSingleton.playerHasAura_P1);
		Assert.Equal(5, infoSingleton.maxCol);
		Assert.Equal(0, infoSingleton.timePass);
	}
}
