using UnityEngine;

public static partial class Scenes
{
	// The heroes of "level1": "hero", and "hero2" only in two-player games (RoomManager.Awake takes hero2 as dead
	// otherwise, so Door and the enemies leave it alone). Placed around the camera at the origin, where the players
	// start in a room (RoomManager.roomActual); RoomManager.Start moves them to the start room.
	static void Heroes()
	{
		Hero("hero", infoSingleton.PLAYER_1, -0.6f);
		if (infoSingleton.twoPlayers)
			Hero("hero2", infoSingleton.PLAYER_2, 0.6f);
	}

	// A hero: its body (sprite hero_body_p1/p2, box, rigidbody, Life), PlayerController and PlayerMove, and the spin
	// it plays over itself (child "spin": PlayerSpin with its own sprite, box and Life for its hits).
	static void Hero(string name, int numPlayer, float x)
	{
		GameObject hero = new GameObject(name);
		hero.tag = "Player";
		hero.transform.position = new Vector3(x, 1.6f, 0f);
		SpriteRenderer body = hero.AddComponent<SpriteRenderer>();
		body.sprite = Resources.LoadAll<Sprite>("hero/heroMenu")[numPlayer];
		body.sortingLayerName = "Hero";
		hero.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.6f);
		hero.AddComponent<Rigidbody2D>().gravityScale = 0f;
		hero.AddComponent<Life>();
		hero.AddComponent<PlayerController>().numPLayer = numPlayer;
		hero.AddComponent<PlayerMove>();
		// The one spotlight, on "hero": O and P narrow or widen it (the shared infoSingleton.valueLightHero)
		if (numPlayer == infoSingleton.PLAYER_1)
		{
			hero.AddComponent<Light>();
			hero.AddComponent<LightControl>();
		}

		GameObject spin = new GameObject("spin");
		spin.transform.parent = hero.transform;
		spin.transform.localPosition = Vector3.zero;
		spin.AddComponent<SpriteRenderer>().sortingLayerName = "Hero";
		// Its box hits only while it spins (PlayerController turns it on)
		BoxCollider2D spinBox = spin.AddComponent<BoxCollider2D>();
		spinBox.size = new Vector2(1.2f, 1.2f);
		spinBox.enabled = false;
		Life spinLife = spin.AddComponent<Life>();
		spinLife.life = 1;
		spinLife.type = TYPE.WEAPON;
		PlayerSpin playerSpin = spin.AddComponent<PlayerSpin>();
		playerSpin.player = hero;
		playerSpin.spriteRendererPlayer = body;
	}
}
