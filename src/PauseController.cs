/*
 * Shows a pause menu with a title and two options, Continue and Back Menu, built from a text
 * prefab in Start and hidden until changeState(true) is called. While the shared game state is
 * stopped, Update moves the highlight with up or down input. On the player-one action or shield
 * press it either resumes play or returns to the main menu.
 */
using UnityEngine;

public class PauseController : MonoBehaviour {
		private GameObject textPause;
		private GameObject textBack;
		private GameObject textMenu;
		/// <summary>
		/// Selected option: 0 is Continue and 1 is Back Menu. It starts at 0, which matches
		/// Continue being the entry first drawn in yellow.
		/// </summary>
		private int numOption;

		// Use this for initialization
		void Start () {
      
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			// Each entry is placed relative to this object: the title 3 units up, Continue 1 unit
			// up and Back Menu level with it, all at z 1.
			textPause = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x,transform.position.y+3,1),transform.rotation) as GameObject;
      		textPause.GetComponent<SpecialText> ().addText ("Pause", infoSingleton.yellow, infoSingleton.FONT_MENU);
      		textPause.GetComponent<SpecialText> ().changeColor (infoSingleton.yellow);
			textPause.GetComponent<SpecialText> ().changeColor (Color.white);
			textPause.SetActive (false);

			textBack = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x,transform.position.y+1,1),transform.rotation) as GameObject;
			textBack.GetComponent<SpecialText> ().addText ("Continue", infoSingleton.yellow, infoSingleton.FONT_MENU);
			textBack.GetComponent<SpecialText> ().changeColor (infoSingleton.yellow);
			textBack.SetActive (false);

			textMenu = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x,transform.position.y,1),transform.rotation) as GameObject;
			textMenu.GetComponent<SpecialText> ().addText ("Back Menu", infoSingleton.yellow, infoSingleton.FONT_MENU);
			textMenu.SetActive (false);
		}

		public void changeState(bool enable){
			gameObject.GetComponent<SpriteRenderer> ().enabled = enable;
			textPause.SetActive (enable);
			textBack.SetActive (enable);
			textMenu.SetActive (enable);

			// Positions are set again on every call so the texts follow this object if it has
			// moved since Start.
			textPause.transform.position = new Vector3 (transform.position.x, transform.position.y + 3, 1);
			textBack.transform.position = new Vector3 (transform.position.x, transform.position.y + 1, 1);
			textMenu.transform.position = new Vector3 (transform.position.x, transform.position.y, 1);
		}
	
		void Update () {
			if (infoSingleton.stateInGame == infoSingleton.STATE_STOP) {
				float xValueAxe = Input.GetAxis ("Horizontal");
				float yValueAxe = Input.GetAxis ("Vertical");

				if ((Input.GetKeyDown (KeyCode.UpArrow)) || (yValueAxe > 0f)) {
					textBack.GetComponent<SpecialText> ().changeColor (infoSingleton.yellow);
					textMenu.GetComponent<SpecialText> ().changeColor (Color.white);
					numOption = 0;
				}
				// This is checked after the up branch, so if both directions register in one
				// frame, Back Menu ends up selected.
				if ((Input.GetKeyDown (KeyCode.DownArrow)) || (yValueAxe < 0f)) {
					textBack.GetComponent<SpecialText> ().changeColor (Color.white);
					textMenu.GetComponent<SpecialText> ().changeColor (infoSingleton.yellow);
					numOption = 1;
				}
				if ((Controlers.getkeyDownAction_P1) || (Controlers.getkeyDownShield_P1)) {
					if (numOption == 0) {
						changeState (false);
						infoSingleton.stateInGame = infoSingleton.STATE_PLAY;
						RoomManager.Instance.Pause = false;
					} else {
						// The state is set back to play before loading so the shared state is not
						// left stopped across the scene load.
						infoSingleton.stateInGame = infoSingleton.STATE_PLAY;
						Application.LoadLevel ("MainMenu");
					}
				}
			}
		}

}
