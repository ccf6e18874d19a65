using UnityEngine;

/// <summary>
/// Debris on the floor (GestorRoom's room debris, BadGuy's gibs), drawn on the "Hero" layer: like
/// Debris, it goes in front of a hero standing above it and behind one standing below it.
/// </summary>
public class DebrisSuciedadController : MonoBehaviour {

	void Update () {
		if (transform.position.y < infoSingleton.posPlayer.y) {
			GetComponent<SpriteRenderer> ().sortingOrder = 9;
		} else {
			GetComponent<SpriteRenderer> ().sortingOrder = 1;
		}
	}
}
