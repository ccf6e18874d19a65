using UnityEngine;

/// <summary>
/// One of the three stat pickups that come with the key after a "super" room (GestorDoors). The
/// hero who touches it gets one point of its stat, 1 Str, 2 Dex, 3 Vit (PlayerStats pStr, pDex,
/// pVit), and Stats() rebuilds and saves that hero's stats.
/// </summary>
public class PickupStat : MonoBehaviour {

	private int typeStat;

	public void initStates(int _typeStat)
	{
		typeStat = _typeStat;
	}

	void OnTriggerEnter2D(Collider2D other) {
		DoCollision(other.gameObject);
	}

	void OnCollisionEnter2D(Collision2D other) {
		DoCollision(other.gameObject);
	}

	void DoCollision(GameObject other) {
		if (other.tag == "Player") {
			if (other.GetComponent<PlayerController>().numPLayer == infoSingleton.PLAYER_1) {
				if (typeStat == 1) {
					PlayerStats.pStr += 1;
				} else if (typeStat == 2) {
					PlayerStats.pDex += 1;
				} else if (typeStat == 3) {
					PlayerStats.pVit += 1;
				}
				PlayerStats.Stats();
			} else {
				if (typeStat == 1) {
					PlayerStats2.pStr += 1;
				} else if (typeStat == 2) {
					PlayerStats2.pDex += 1;
				} else if (typeStat == 3) {
					PlayerStats2.pVit += 1;
				}
				PlayerStats2.Stats();
			}
			Destroy(gameObject);
		}
	}
}
