/*
 * Shows a random rune from 0 to 3. addValueRuneBox must run before Start, since a box whose
 * infoSingleton.listRunes entry is 0 hides its rune.
 */
using UnityEngine;

public class RuneBox : MonoBehaviour {
		public GameObject rune;

		private int numBox;
		private bool isBlock;

		void Start () {
			rune.GetComponent<RuneImgController> ().addValueRune (Random.Range (0, 4));

			if (isBlock) {
				rune.gameObject.SetActive (false);
			}
		}

		public void addValueRuneBox(int valueBox){
			numBox = valueBox;
			if (infoSingleton.listRunes [numBox] == 0) {
				isBlock = true;
			}

		}

}
