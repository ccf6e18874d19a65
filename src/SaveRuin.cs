using UnityEngine;

/// <summary>
/// The save ruins of the room after a boss (GestorEnemies): the hero who touches one saves the game,
/// his stats, gear, aura and the level reached (PlayerStats.saveGame / PlayerStats2.saveGame).
/// </summary>
public class SaveRuin : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Player") {
			if (other.GetComponent<PlayerController>().numPLayer == infoSingleton.PLAYER_1) {
				PlayerStats.saveGame();
			} else {
				PlayerStats2.saveGame();
			}
		}
	}
}
