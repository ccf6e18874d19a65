using UnityEngine;

// The scenes the game loads by name, built in code: the named objects the scripts find, with their components and
// inspector values. Engine scene files are not written.
public static partial class Scenes
{
	public const string First = "Splash";

	public static void Register()
	{
		Engine.RegisterScene(First, Splash);
		Engine.RegisterScene("MainMenu", MainMenu);
		Engine.RegisterScene("infoBabel", InfoBabel);
		RegisterLevel();
		RegisterTest();
	}

	internal static GameObject Camera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<FadeOut>();
		return camera;
	}

	// The splash screen: fades in, any key fades out and loads the main menu.
	static void Splash()
	{
		Camera();
		new GameObject("Splash").AddComponent<WaitKey>().andThenLoad = "MainMenu";
	}

	// The main menu: MainMenu builds the screens; Controlers turns the keys into the flags it reads.
	static void MainMenu()
	{
		Camera();
		new GameObject("Runes");
		new GameObject("Elements");
		GameObject menu = new GameObject("MainMenu");
		menu.AddComponent<Controlers>();
		menu.AddComponent<MainMenu>();
	}

	// Between two floors of the Babel tower.
	static void InfoBabel()
	{
		Camera();
		new GameObject("Elements");
		GameObject babel = new GameObject("BabelInfo");
		babel.AddComponent<Controlers>();
		babel.AddComponent<BabelInfo>();
	}
}
