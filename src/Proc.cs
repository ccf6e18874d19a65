/*
 * Plays a one-shot effect whose sprite set depends on the owner's aura, then destroys itself.
 * numPlayer is public and must be set before Start reads it. The six-entry sequence at 8 fps lasts
 * 0.75 s.
 */
using UnityEngine;

public class Proc : MonoBehaviour
{
	
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float framesPerSecond = 8f;
	private float index;
	private int numSpriteActual;
	private int[] play = new int[] { 2, 1, 0, 0, 3, 4 };
	private int playerAuraType;
	
	public int numPlayer = infoSingleton.PLAYER_1;
	
	void Start()
	{
		spriteRenderer = base.renderer as SpriteRenderer;
		
		if (numPlayer == infoSingleton.PLAYER_1) {
			playerAuraType = infoSingleton.playerAuraType_P1;
		} else {
			playerAuraType = infoSingleton.playerAuraType_P2;
		}
		
		// An aura value not listed here leaves sprites unassigned before sprites[0] is read.
		if(playerAuraType == 1){
			sprites = infoSingleton.proc_01;
		}else if(playerAuraType == 0){
			sprites = infoSingleton.proc_02;
		}else if(playerAuraType == 2){
			sprites = infoSingleton.proc_03;
		}else if(playerAuraType == 4){
			sprites = infoSingleton.proc_04;
		}else if(playerAuraType == 3){
			sprites = infoSingleton.proc_05;
		}else if(playerAuraType == 5){
			sprites = infoSingleton.proc_06;
		}else if(playerAuraType == infoSingleton.chaos){
			sprites = infoSingleton.proc_07;
		}
		
		spriteRenderer.sprite = sprites[0];
	}

	private void Update()
	{
		index += Time.deltaTime * framesPerSecond;
		// Destruction happens once index passes the sequence length, for example after 6/8 = 0.75
		// s. This is why the modulo below never wraps back.
		if (index > play.Length) {
			Object.Destroy(base.gameObject);
		} else {
			index = index % play.Length;
			spriteRenderer.sprite = sprites[play [(int)index]];
		}
	}
}
