using UnityEngine;

/// <summary>
/// What a killed enemy drops on the floor: coins (prefabs/Elements/Coins) go to the purse of the
/// hero who touches them (numCoins_P1/P2, shown by CoinsText), a heart (prefabs/Elements/PickupHeart)
/// gives that hero life back, up to its lifeMax. The amounts come with the prefab.
/// </summary>
public class Pickup : MonoBehaviour {

	public int coins;
	public int life;

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Player") {
			if (other.GetComponent<PlayerController>().numPLayer == infoSingleton.PLAYER_1) {
				infoSingleton.numCoins_P1 += coins;
			} else {
				infoSingleton.numCoins_P2 += coins;
			}
			Life heroLife = other.GetComponent<Life>();
			heroLife.life = (int)Mathf.Min(heroLife.life + life, heroLife.lifeMax);
			Destroy(gameObject);
		}
	}
}
