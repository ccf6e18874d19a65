/*
 * Captures eight key bindings in turn. Awake loads the current controls, then each key pressed
 * while rebinding is on is converted by infoSingleton.backNumberKey and stored in the next slot of
 * rebindKeys. After each capture, input is ignored for 0.3 seconds before changeState advances the
 * slot and reports it through infoSingleton.config_state.
 */
using UnityEngine;

public class SetupControlls : MonoBehaviour {
		private GameStaticScenes g;
		private bool rebinding;
		private string[] rebindKeys;
		public int numConfig;

		void Awake(){
			g = new GameStaticScenes ();
			g.chargeControls ();
		}

		// Use this for initialization
		void Start () {
			rebinding = true;
			rebindKeys = new string[8];
			numConfig = 0;
		}

		// Update is called once per frame
		void Update () {
			if ((rebinding) && (Input.anyKeyDown)) {
				bool valuekey = true;
				KeyCode key = FetchPressedKey ();
				// When the scan finds no key, explicit modifier checks are tried. If none of them
				// matches, the press is ignored and rebinding stays on.
				if (key == KeyCode.None) {
					if (Input.GetKeyDown (KeyCode.LeftAlt)) {
						key = KeyCode.LeftAlt;
					}
					if (Input.GetKeyDown (KeyCode.RightAlt)) {
						key = KeyCode.RightAlt;
					}
					if (Input.GetKeyDown (KeyCode.LeftShift)) {
						key = KeyCode.LeftShift;
					}
					if (Input.GetKeyDown (KeyCode.RightShift)) {
						key = KeyCode.RightShift;
					}
					if (Input.GetKeyDown (KeyCode.LeftControl)) {
						key = KeyCode.LeftControl;
					}
					if (Input.GetKeyDown (KeyCode.RightControl)) {
						key = KeyCode.RightControl;
					}
					if (key == KeyCode.None) {
						valuekey = false;
					}
				}
				if (valuekey) {
					rebindKeys [numConfig] = infoSingleton.backNumberKey (key);
					rebinding = false;
					Invoke ("changeState", 0.3f);
				} else {
				}
			} 
		}

		private void changeState(){
			numConfig = numConfig + 1;
			infoSingleton.config_state = numConfig;
			// Once the eighth key (index 7) is stored, numConfig becomes 8 and rebinding stays
			// off.
			if (numConfig > 7) {
			} else {
				rebinding = true;
			}
		}

		private KeyCode FetchPressedKey () {
      int totalKeys = 330;
      
			for (int i = 0; i < totalKeys; ++i) {
				if((i>=128)&&(i<=255)){
					continue;
				}
				
				KeyCode checkedKey = (KeyCode)i;
				
				if (Input.GetKeyDown (checkedKey)) {
					return checkedKey;
				}
			}
			
			return KeyCode.None;
		}
}
