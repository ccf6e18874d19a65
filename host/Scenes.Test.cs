using UnityEngine;

public static partial class Scenes
{
	static void RegisterTest()
	{
		Engine.RegisterScene("test", Test);
	}

	// The author's test scripts, which no scene of the game holds: A spawns a chest and a combat text,
	// the Action key of player 1 is logged, SetupControlls captures eight keys, O/P turn the spotlight.
	static void Test()
	{
		// The chests read infoSingleton.treasure_box in Start: the sheets the main menu loads first.
		infoSingleton.chargeElementsInfo();
		Camera();
		new GameObject("Elements");
		GameObject controls = new GameObject("Controlers");
		controls.AddComponent<Controlers>();
		controls.AddComponent<TestControlers>();
		new GameObject("SetupControlls").AddComponent<SetupControlls>();
		new GameObject("TestItem").AddComponent<TestItem>();
		new GameObject("TestTextMesh").AddComponent<TestTextMesh>();
	}
}
