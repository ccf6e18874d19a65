using UnityEngine;

/// <summary>
/// Empty component; attaching it has no effect beyond existing in the scene.
/// </summary>
public class SoundManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
