/*
 * Checks the test scene's debug inputs: A sets the P1 action-down flag and then the action-up
 * flag, and spawns items and a combat text, while O and P change the hero's spotlight.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TestSceneTests
{
	[Fact]
	public void APressSpawnsAChestAndACombatTextAndTheActionFlagsFollowIt()
	{
		Game.Start("test");
		Engine.Run(1, KeyCode.A);
		Assert.True(Controlers.getkeyDownAction_P1);
		Engine.Run(1);

		Assert.True(Controlers.getkeyUpAction_P1);
		// Two objects with an ItemBase and a set sprite are expected, together with exactly one
		// SpecialText.
		Assert.Equal(2, Engine.Objects().Count(g => g.GetComponent<ItemBase>() != null && g.GetComponent<SpriteRenderer>().sprite != null));
		Assert.Single(Engine.Objects(), g => g.GetComponent<SpecialText>() != null);
	}

	[Fact]
	public void OAndPNarrowAndWidenTheHerosSpotlight()
	{
		LevelTests.StartLevel();
		float angle = infoSingleton.valueLightHero;
		Engine.Run(1, KeyCode.O);
		// O narrows the spotlight by 5 degrees from valueLightHero, and P widens it back by the
		// same amount.
		Assert.Equal(angle - 5, GameObject.Find("hero").GetComponent<Light>().spotAngle);
		Engine.Run(1, KeyCode.P);
		Assert.Equal(angle, GameObject.Find("hero").GetComponent<Light>().spotAngle);
	}
}
