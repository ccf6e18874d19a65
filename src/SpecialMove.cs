/*
 * Draws a shock-wave effect that follows the assigned player object each frame, tinted by the
 * first player's aura. It then plays nine frames at 8 fps, about 1.1 s, and destroys itself.
 * player must be assigned before the first Update. The tint always comes from playerAuraType_P1,
 * whichever player triggered it. Aura values outside -1 to 6 keep the renderer's existing color.
 * Auras 4 and 6 share purple.
 */
using UnityEngine;

public class SpecialMove : MonoBehaviour
{
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float framesPerSecond = 8f;
	private float index;
	private int numSpriteActual;
	public GameObject player;
	private int[] play = new int[] { 0, 1, 2, 3, 3, 4, 4, 4, 5 };

	void Start()
	{
		spriteRenderer = base.renderer as SpriteRenderer;
		sprites = infoSingleton.shockWave;
		if (infoSingleton.playerAuraType_P1 == -1) {
			spriteRenderer.color = Color.gray;
		}
		if (infoSingleton.playerAuraType_P1 == 0) {
			spriteRenderer.color = infoSingleton.lightblue;
		}
		if (infoSingleton.playerAuraType_P1 == 1) {
			spriteRenderer.color = infoSingleton.red;
		}
		if (infoSingleton.playerAuraType_P1 == 2) {
			spriteRenderer.color = infoSingleton.yellow;
		}
		if (infoSingleton.playerAuraType_P1 == 3) {
			spriteRenderer.color = infoSingleton.greenyellow;
		}
		if (infoSingleton.playerAuraType_P1 == 4) {
			spriteRenderer.color = infoSingleton.purple;
		}
		if (infoSingleton.playerAuraType_P1 == 5) {
			spriteRenderer.color = infoSingleton.orange;
		}
		if (infoSingleton.playerAuraType_P1 == 6) {
			spriteRenderer.color = infoSingleton.purple;
		}
	}

	private void Update()
	{
		base.transform.position = player.transform.position;
		index += Time.deltaTime * framesPerSecond;
		// Once index passes 9, after 9/8 s, the object is destroyed, so the loop never wraps.
		if (index > play.Length) {
			Object.Destroy(base.gameObject);
		} else {
			index = index % play.Length;
			numSpriteActual = play [(int)index];
			spriteRenderer.sprite = sprites [numSpriteActual];
		}
	}
}
