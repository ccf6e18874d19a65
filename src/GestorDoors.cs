/*
 * Drives a room's four doors from shared static state in infoSingleton. Each frame, Update checks
 * whether any living enemy remains. Once the room is cleared and no key is held, it places the
 * key, or on a boss level grants it directly, and marks the doors as pending. When
 * infoSingleton.numKey is nonzero while pending, it opens the doors and any object named
 * SecretRoom. The public methods let other code open, close or open a single door, or add a boss
 * door, outside that cycle.
 */
using UnityEngine;

public class GestorDoors : MonoBehaviour {

	public GameObject nordDoor;
	public GameObject sudDoor;
	public GameObject estDoor;
	public GameObject westDoor;

	public bool isSecretRoom;

	/// <summary>
	/// Starts true so the opening step in Update stays idle until the key is placed; it is set
	/// false when the key appears and true again once the doors open.
	/// </summary>
	private bool isOpen = true;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// Stays true only when no living object tagged Enemy is found in
		// infoSingleton.listEnemies; once the key is shown or in a secret room the scan is
		// skipped, so it stays true.
		bool hayBadGuy = true;
		if (!infoSingleton.isShowKey && !infoSingleton.isSecretRoom) {
			// Busca algun enemigo en la room
			for (int i = 0; i < infoSingleton.listEnemies.Count; i++) {
				if (infoSingleton.listEnemies [i] != null && infoSingleton.listEnemies [i].tag.Equals ("Enemy") && !(infoSingleton.listEnemies [i].GetComponent<BadGuy> ().enemyDead ())) {
					// Algun enemigo aun esta vivo
					hayBadGuy = false;
					break;
				}
			}
		}
		Debug.Log (hayBadGuy + " && " + infoSingleton.numKey + " == 0 && " + infoSingleton.heroPass + " && " + infoSingleton.isShowKey);
		// Runs once per cleared room, because it sets isShowKey, which this condition requires to
		// be false.
		if (hayBadGuy && infoSingleton.numKey == 0 && !infoSingleton.heroPass && !infoSingleton.isShowKey) {
			infoSingleton.numKill = 0;
			
			// Pongo la llave
			infoSingleton.isShowKey = true;
			infoSingleton.musicState = infoSingleton.MUSIC_ON;
			
			if (!infoSingleton.isLevelBoss) {
				GameObject key = Instantiate (Resources.Load ("prefabs/Elements/Key"), RoomManager.Instance.posActualRoom (), new Quaternion (0, 0, 0, 0)) as GameObject;
				if (infoSingleton.hasSuper) {
					infoSingleton.hasSuper = false;
						
					// With hasSuper, three PickupStat objects are placed in a row at x-1, x and
					// x+1, 1.15 below the room centre, and initialised with 1, 2 and 3; hasSuper
					// is cleared first so this happens only once.
					GameObject lifeStat1 = Instantiate (Resources.Load ("prefabs/Elements/PickupStat"), new Vector3 (infoSingleton.roomActual.x - 1f, infoSingleton.roomActual.y - 1.15f, transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;
					lifeStat1.GetComponent<PickupStat> ().initStates (1);
					GameObject lifeStat2 = Instantiate (Resources.Load ("prefabs/Elements/PickupStat"), new Vector3 (infoSingleton.roomActual.x, infoSingleton.roomActual.y - 1.15f, transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;
					lifeStat2.GetComponent<PickupStat> ().initStates (2);
					GameObject lifeStat3 = Instantiate (Resources.Load ("prefabs/Elements/PickupStat"), new Vector3 (infoSingleton.roomActual.x + 1f, infoSingleton.roomActual.y - 1.15f, transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;
					lifeStat3.GetComponent<PickupStat> ().initStates (3);
				}
			} else {
				 // Boss levels skip the key object; setting numKey here makes the opening block
				 // below run in this same frame, and that block then resets numKey to 0.
				 infoSingleton.numKey = 1;
			}
			isOpen = false;
		}

		// abro puerta despues
		if (!isOpen && infoSingleton.numKey != 0) {
			// Only doors whose Door.open flag is set are changed, here and in openDoors and
			// closeDoors.
			if (nordDoor.GetComponent<Door> ().open) {
					nordDoor.GetComponent<Door> ().changeState (true);
			}
			if (sudDoor.GetComponent<Door> ().open) {
					sudDoor.GetComponent<Door> ().changeState (true);
			}
			if (estDoor.GetComponent<Door> ().open) {
					estDoor.GetComponent<Door> ().changeState (true);
			}
			if (westDoor.GetComponent<Door> ().open) {
					westDoor.GetComponent<Door> ().changeState (true);
			}
			infoSingleton.playerColliderDoor = true;
			
			isOpen = true;
			if (infoSingleton.isLevelBoss) {
				infoSingleton.numKey = 0;
			}

			// Si hay secret room, la abro
			if(GameObject.Find("SecretRoom") != null){
				GameObject.Find ("SecretRoom").GetComponent<Door>().openSecretDoor();
			}
		}
	}
		
	public void openDoors(){
		if (nordDoor.GetComponent<Door> ().open) {
			nordDoor.GetComponent<Door> ().changeState (true);
		}
		if (sudDoor.GetComponent<Door> ().open) {
			sudDoor.GetComponent<Door> ().changeState (true);
		}
		if (estDoor.GetComponent<Door> ().open) {
			estDoor.GetComponent<Door> ().changeState (true);
		}
		if (westDoor.GetComponent<Door> ().open) {
			westDoor.GetComponent<Door> ().changeState (true);
		}
		infoSingleton.playerColliderDoor = true;
	}

	/// <summary>
	/// Mirrors openDoors with changeState(false), but leaves playerColliderDoor unchanged.
	/// </summary>
	public void closeDoors(){
		Debug.Log ("cerramos puertas");
		if (nordDoor.GetComponent<Door> ().open) {
				nordDoor.GetComponent<Door> ().changeState (false);
		}
		if (sudDoor.GetComponent<Door> ().open) {
				sudDoor.GetComponent<Door> ().changeState (false);
		}
		if (estDoor.GetComponent<Door> ().open) {
				estDoor.GetComponent<Door> ().changeState (false);
		}
		if (westDoor.GetComponent<Door> ().open) {
				westDoor.GetComponent<Door> ().changeState (false);
		}
	}

	/// <summary>
	/// Direction 0 is north, 1 south, 2 west and 3 east; any other value changes nothing.
	/// </summary>
	public void openDoor(int direction){
		switch (direction) {
		case 0:
				nordDoor.GetComponent<Door> ().changeState (true);
				break;
		case 1:
				sudDoor.GetComponent<Door> ().changeState (true);
				break;
		case 2:
				westDoor.GetComponent<Door> ().changeState (true);
				break;
		case 3:
				estDoor.GetComponent<Door> ().changeState (true);
				break;
		}
	}

	public void addBossDoor(){
		nordDoor.GetComponent<Door> ().addBossDoor ();
	}

}
