using UnityEngine;
using Xunit;

public class SplashTests
{
	[Fact]
	public void AKeyFadesOutAndAsksForTheMainMenu()
	{
		// Checks that the splash scene only moves on after a key: its fade must reach alpha 1
		// before MainMenu is requested.
		Game.Start(Scenes.First);
		Engine.Run(30);
		FadeOut fade = Camera.main.GetComponent<FadeOut>();
		Assert.True(fade.alpha < 1);
		Assert.NotEqual("MainMenu", Engine.RequestedScene);

		Engine.Run(1, KeyCode.Return);
		// 400 frames are allowed for the fade to finish.
		Engine.Run(400);

		Assert.Equal(1, fade.alpha);
		Assert.Equal("MainMenu", Engine.RequestedScene);
	}
}
