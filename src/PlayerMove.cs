using UnityEngine;

/// <summary>
/// Walks the hero with its player's direction keys or pad (Controlers) at RunSpeed; walls stop the
/// body. Keeps the hero's place in infoSingleton.posPlayer1/2, which every enemy chases, and where it
/// faces, which the sword and the spells take. keys: the dungeon keys carried (PickupKey, Door).
/// </summary>
public class PlayerMove : MonoBehaviour {

	public int keys;
	// 0 arriba, 1 derecha, 2 abajo, 3 izquierda, como Bullet.movementDirection
	public int direction = 2;

	void Update()
	{
		bool p1 = GetComponent<PlayerController>().numPLayer == infoSingleton.PLAYER_1;
		Vector2 move = p1 ? new Vector2(Controlers.xPad_P1, Controlers.yPad_P1) : new Vector2(Controlers.xPad_P2, Controlers.yPad_P2);
		if (p1 ? Controlers.right_P1 : Controlers.right_P2) move.x = 1;
		if (p1 ? Controlers.left_P1 : Controlers.left_P2) move.x = -1;
		if (p1 ? Controlers.up_P1 : Controlers.up_P2) move.y = 1;
		if (p1 ? Controlers.down_P1 : Controlers.down_P2) move.y = -1;
		// Quieto en pausa, mientras cambia la sala y aturdido
		if (infoSingleton.stateInGame == infoSingleton.STATE_STOP || RoomManager.Instance.Pause || (p1 ? PlayerStats.isStuned : PlayerStats2.isStuned)) {
			move = Vector2.zero;
		}
		if (move != Vector2.zero) {
			direction = Mathf.Abs(move.x) > Mathf.Abs(move.y) ? (move.x > 0 ? 1 : 3) : (move.y > 0 ? 0 : 2);
		}
		// RunSpeed 132 da 3.3 unidades por segundo
		rigidbody2D.velocity = move.normalized * (p1 ? PlayerStats.RunSpeed : PlayerStats2.RunSpeed) * 0.025f;

		if (p1) {
			infoSingleton.posPlayer1 = transform.position;
			infoSingleton.posPlayer = transform.position;
		} else {
			infoSingleton.posPlayer2 = transform.position;
		}
	}
}
