using UnityEngine;

public static partial class Scenes
{
	static void RegisterLevel()
	{
		Engine.RegisterScene("level1", Level);
	}

	// The dungeon (every floor): RoomManager first, as GeneratorDungeon.Awake uses it; the generator lays the rooms
	// and the minimap under "Map"; the HUD sits under "GUI", which Door moves along with the camera. Placed around the
	// camera at the origin: RoomManager.Start moves the camera, "GUI" and the heroes to the start room.
	static void Level()
	{
		Camera().AddComponent<GameMain>();

		GameObject dungeon = new GameObject("Dungeon");
		dungeon.AddComponent<RoomManager>();
		dungeon.AddComponent<GeneratorDungeon>();
		dungeon.AddComponent<GestorEnemies>();
		dungeon.AddComponent<GestorElementos>();
		dungeon.AddComponent<Controlers>();

		new GameObject("Efects");
		new GameObject("Enemys");
		new GameObject("Elements");

		GameObject gui = new GameObject("GUI");
		Hud(gui, "Map", 3f, 1.2f);
		for (int p = 1; p <= 2; p++)
		{
			float x = p == 1 ? -5.8f : 5.8f;
			Hud(gui, "character_info_P" + p, x, 0.2f).AddComponent<InfoPlayerIngame>().numPlayer = p;
			Hud(gui, "BD_paper_doll_P" + p, x, -2.8f);
			Hud(gui, "box_elements_P" + p, x, -2.8f).AddComponent<BoxElementsPlayer>().numPlayer = p;
			GameObject coins = Hud(gui, "coins_P" + p, x, 3.6f);
			coins.AddComponent<TMPro.TextMeshPro>();
			coins.AddComponent<MeshRenderer>();
			coins.AddComponent<CoinsText>().numPlayer = p;
			// The item panel: a chest's name and the stats with it, while its preview is open.
			GameObject panel = Hud(gui, "item_panel_P" + p, x, 2.7f);
			panel.AddComponent<TMPro.TextMeshPro>();
			panel.AddComponent<ItemPanel>().numPlayer = p;
		}
		Hud(gui, "purse", 0f, 3.6f).AddComponent<ControllerMonedero>();
		GameObject pause = Hud(gui, "pause", 0f, -1f);
		pause.AddComponent<SpriteRenderer>();
		pause.AddComponent<PauseController>();

		Heroes();
	}

	static GameObject Hud(GameObject gui, string name, float x, float y)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = gui.transform;
		g.transform.localPosition = new Vector3(x, y, 0f);
		return g;
	}
}
