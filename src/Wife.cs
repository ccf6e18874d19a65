using UnityEngine;

/// <summary>
/// The wife in the room after the boss of themes 4 and 5 (prefabs WifeTaud and Wife), listed in
/// infoSingleton.listEnemies as the aura is elsewhere: once a hero has reached her, the boss level's
/// door (Door) no longer waits for her.
/// </summary>
public class Wife : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Player") {
			infoSingleton.listEnemies.Remove(gameObject);
		}
	}
}
