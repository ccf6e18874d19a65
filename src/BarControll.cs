using UnityEngine;

public class BarControll : MonoBehaviour {

	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;

	private int numPlayer;
	private int typeBar;

	// Use this for initialization
	void Start () {
		
	}
	
	public void initBar(int player, int typeB, Vector2 posBar){
		// initBar must run before the first Update, which reads spriteRenderer, sprites and
		// typeBar.
		spriteRenderer = renderer as SpriteRenderer;
		
		numPlayer = player;
		typeBar = typeB;
		
		transform.position = posBar;
		
		if(typeBar == infoSingleton.BAR_LIFE){
			sprites = infoSingleton.lifeBar;
			name = "lifeBar";
		}else{
			sprites = infoSingleton.magicBar;
			name = "manaBar";
		}
		
		
		// Parenting to the camera keeps the bar fixed on screen.
		gameObject.transform.parent = GameObject.Find ("Main Camera").transform;
	}
	
	// Update is called once per frame
	void Update () {

		if (typeBar == infoSingleton.BAR_LIFE) {
			if (numPlayer == infoSingleton.PLAYER_1) {
				// Frame = life * frames / MaxHealth - 1, clamped to 0 and the last frame. Example: 10
				// frames and 55 of 100 health gives 4. Full health gives the last frame.
				int pos = (int)Mathf.Min (infoSingleton.lifeActual * sprites.Length / PlayerStats.MaxHealth, sprites.Length) - 1;
				if(pos < 0) {
					pos = 0;
				}
				spriteRenderer.sprite = sprites[pos];
			} else {
				int pos = (int)Mathf.Min (infoSingleton.lifeActual_P2 * sprites.Length / PlayerStats2.MaxHealth, sprites.Length) - 1;
				if(pos < 0) {
					pos = 0;
				}
				spriteRenderer.sprite = sprites[pos];
			}
		} else {
			if (numPlayer == infoSingleton.PLAYER_1) {
				// The power bar fills at 30 crowns; more crowns keep it full.
				int pos = (int)Mathf.Min (PlayerStats.Crown * sprites.Length / 30f, sprites.Length) - 1;
				if(pos < 0) {
					pos = 0;
				}
				spriteRenderer.sprite = sprites[pos];
			} else {
				int pos = (int)Mathf.Min (PlayerStats2.Crown * sprites.Length / 30f, sprites.Length) - 1;
				if(pos < 0) {
					pos = 0;
				}
				spriteRenderer.sprite = sprites[pos];
			}
		}
	}
}
