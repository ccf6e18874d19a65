/*
 * Sets its sprite from infoSingleton.runeImg at Start, indexed by the rune value, so addValueRune
 * must be called first or index 0 is used.
 */
using UnityEngine;

public class RuneImgController : MonoBehaviour {

		public Sprite [] sprites;
		private SpriteRenderer spriteRenderer;
		private int numRune;

		void Start () {
			spriteRenderer = renderer as SpriteRenderer;
			sprites = infoSingleton.runeImg;
			spriteRenderer.sprite = sprites [numRune];
		}

		public void addValueRune(int valueRune){
			numRune = valueRune;
		}

}
