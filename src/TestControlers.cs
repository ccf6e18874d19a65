using UnityEngine;

/// <summary>
/// Logs when the Action input for player one is held, pressed or released.
/// </summary>
public class TestControlers : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
			if(Controlers.getkeyAction_P1)
				Debug.Log("getKey");
			if(Controlers.getkeyDownAction_P1)
				Debug.Log("getKeyDown");
			if(Controlers.getkeyUpAction_P1)
				Debug.Log("getKeyUp");
	}
}
