using UnityEngine;

// The scenes the game loads by name, built in code: the named objects the scripts find, with their components and
// inspector values. Engine scene files are not written.
public static class Scenes
{
	public const string First = "Splash";

	public static void Register()
	{
		Engine.RegisterScene(First, Splash);
	}

	static GameObject Camera()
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
}
