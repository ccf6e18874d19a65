/*
 * Shows a shock wave in one of two modes. By default it is tinted yellow at 0.6 alpha and grows 5%
 * per frame until its scale reaches 2. After 2 s it plays eight frames at 10 fps (0.8 s) and is
 * destroyed. initPlayer switches to the player mode: animation starts immediately at 30 fps (about
 * 0.27 s), white at 0.75 alpha, with a trigger collider. It is tagged "Super", which the bolt
 * classes skip in their collision handling.
 */
using UnityEngine;

public class Shockglowing : MonoBehaviour
{
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float framesPerSecond = 10f;
	private float index;
	private int numSpriteActual;
	private bool animActived;
	private bool isPlayer;
	private int[] play = new int[] { 0, 1, 2, 3, 3, 4, 4, 4 };

	void Start()
	{
		spriteRenderer = base.renderer as SpriteRenderer;
		sprites = infoSingleton.shockWave;
		// If initPlayer ran before Start, isPlayer is already true, so the white tint is kept.
		// Start still loads sprites and still schedules changeAnim.
		if (!isPlayer) {
			spriteRenderer.color = infoSingleton.yellow;
			spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, 0.6f);
		}
		base.Invoke("changeAnim", 2f);
	}

	public void initPlayer()
	{
		animActived = true;
		spriteRenderer = base.renderer as SpriteRenderer;
		spriteRenderer.color = Color.white;
		spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, 0.75f);
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		isPlayer = true;
		framesPerSecond = 30f;
		base.tag = "Super";
		BoxCollider2D boxCollider2D = base.gameObject.AddComponent(typeof(BoxCollider2D)) as BoxCollider2D;
		boxCollider2D.isTrigger = true;
	}

	private void changeAnim()
	{
		animActived = true;
	}

	private void Update()
	{
		if (animActived) {
			index += Time.deltaTime * framesPerSecond;
			if (index > play.Length) {
				Object.Destroy(base.gameObject);
			} else {
				index = index % play.Length;
				numSpriteActual = play [(int)index];
				spriteRenderer.sprite = sprites [numSpriteActual];
			}
		} else if (base.transform.localScale.x < 2f) {
			base.transform.localScale = base.transform.localScale * 1.05f;
		}
	}
}
