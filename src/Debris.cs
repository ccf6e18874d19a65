/*
 * Places a debris sprite 6 units above its given y and keeps switching its sorting order so it is
 * drawn in front of the player when it sits lower on the screen.
 */
using UnityEngine;

public class Debris : Entity {
		public Sprite[] spr;
		public float angle;
		public float speed = 3f;
	
		// Use this for initialization
		void Start () {
	
				spr = Resources.LoadAll <Sprite> ("efectos/debris");
				initDebris(0, 0, 0);
		}
	
		public void initDebris(int _x, int _y, float _angle) {
	
				x = _x;
				// The 6-unit upward offset is always added to the requested y.
				y = _y+6;
		}
	
		public void Update() {

				// Below the player's y it sorts at 9, in front; otherwise it sorts at 1, behind.
				if (transform.position.y < infoSingleton.posPlayer.y) {
						GetComponent<SpriteRenderer> ().sortingOrder = 9;	
				} else {
			
						GetComponent<SpriteRenderer> ().sortingOrder = 1;	
				}
		}
	
}
