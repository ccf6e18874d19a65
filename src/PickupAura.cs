using UnityEngine;

/// <summary>
/// The aura a boss leaves behind (GestorEnemies gives it the type the boss rolled,
/// infoSingleton.leveltime). The hero who touches it gets that aura.
/// </summary>
public class PickupAura : MonoBehaviour {

	private int typeAura;

	public void initPickupAura(int _typeAura)
	{
		typeAura = _typeAura;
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
				infoSingleton.playerHasAura_P1 = true;
				infoSingleton.playerAuraType_P1 = typeAura;
			} else {
				infoSingleton.playerHasAura_P2 = true;
				infoSingleton.playerAuraType_P2 = typeAura;
			}
			// Off the list: on a boss level the door (Door) waits for it to be taken
			infoSingleton.listEnemies.Remove(gameObject);
			Destroy(gameObject);
		}
	}
}
