using UnityEngine;

/// <summary>
/// The room the players are in (scene "level1"). Start takes the view to the start room; each door
/// (Door.moveToDor) calls Translate, which empties the room left and fills the room entered, and after
/// the camera slide noShowOldRoom hides the room left: only the players' room runs (GestorDoors).
/// </summary>
public class RoomManager : MonoBehaviour {

	public static RoomManager Instance;

	// Bullets, enemies and effects stand still while a room changes (Door) or the game is paused (PauseController).
	public bool Pause;

	// The players' cell: x column, y row from the bottom, as in the room names "Room_x_y"
	private int posX;
	private int posY;
	private GameObject[,] rooms;
	private GameObject oldRoom;

	void Awake()
	{
		Instance = this;
		// Without a second player Door and the enemies take hero2 as dead.
		infoSingleton.isDead_P2 = !infoSingleton.twoPlayers;
	}

	void Start()
	{
		rooms = new GameObject[infoSingleton.maxRol, infoSingleton.maxCol];
		for(int x = 0; x < infoSingleton.maxRol; x++)
		{
			for(int y = 0; y < infoSingleton.maxCol; y++)
			{
				rooms[x, y] = GameObject.Find("Room_" + x + "_" + y);
				rooms[x, y].SetActive(false);
			}
		}
		// The walk starts in the middle of the bottom row (GeneratorDungeon.pathfinding)
		posX = infoSingleton.maxRol / 2;
		posY = 0;
		Vector3 move = rooms[posX, posY].transform.position - Camera.main.transform.position;
		move.z = 0;
		Camera.main.transform.position += move;
		GameObject.Find("GUI").transform.position += move;
		GameObject.Find("hero").transform.position += move;
		if(!infoSingleton.isDead_P2)
			GameObject.Find("hero2").transform.position += move;
		enterRoom(-1);
	}

	// The boss door opened (Door.delayBossDoor): "level1" again, as the boss level (GeneratorDungeon)
	void Update()
	{
		if(infoSingleton.goBoss)
		{
			infoSingleton.goBoss = false;
			infoSingleton.isLevelBoss = true;
			Application.LoadLevel("level1");
		}
	}

	// Door: x, y the room step, direction 0 up, 1 down, 2 left, 3 right.
	public void Translate(int x, int y, int direction)
	{
		GetComponent<GestorEnemies>().destroyEnemies();
		GetComponent<GestorElementos>().destroyElements();
		oldRoom = rooms[posX, posY];
		posX += x;
		posY += y;
		enterRoom(direction);
	}

	public void noShowOldRoom()
	{
		oldRoom.SetActive(false);
	}

	public Vector3 posActualRoom()
	{
		return infoSingleton.roomActual;
	}

	/// <summary>
	/// Shows the room and its minimap tile. The first visit fills it; a room already cleared opens its
	/// open doors again.
	/// </summary>
	private void enterRoom(int direction)
	{
		GameObject room = rooms[posX, posY];
		GestorEnemies gestorEnemies = GetComponent<GestorEnemies>();
		GestorDoors doors = room.GetComponent<GestorDoors>();
		GestorRoom gestorRoom = room.GetComponent<GestorRoom>();
		room.SetActive(true);
		infoSingleton.miniMap[(infoSingleton.maxCol - 1 - posY) * infoSingleton.maxRol + posX].SetActive(true);
		// Where the players start in the room, up and left of its centre: the crates of GestorElementos
		// lie from 0.8 above to 4 below it, and the secret door of createSecret sits against the north
		// wall, 0.8 above it, with its way out 3.8 below it against the south wall.
		infoSingleton.roomActual = room.transform.position + new Vector3(-0.6f, 1.2f, 0);
		infoSingleton.isShowKey = false;

		// The shop: the Alien, the way out and one chest at the price textTv says
		if(infoSingleton.isSecretRoom)
		{
			gestorEnemies.addEnemies(infoSingleton.roomActual);
			GameObject chest = Instantiate(Resources.Load("prefabs/Elements/Treasure"), new Vector3(infoSingleton.roomActual.x + 2.1f, infoSingleton.roomActual.y - 1.6f, 0), Quaternion.identity) as GameObject;
			chest.GetComponent<ItemBase>().initItemBase(0, 0, 0);
			chest.GetComponent<ItemBase>().costeTreasure = infoSingleton.cost;
			chest.GetComponent<ItemBase>().initItemShop();
			infoSingleton.listElementsRoom.Add(chest);
			infoSingleton.listElementsRoom.Add(GameObject.Find("treasureText"));
			return;
		}

		// The door behind the players (none back from the secret room): a cleared room opens it with its
		// other open doors; a new room slams it shut (Door.changeStateTemp) and GestorDoors opens it again
		// with the key.
		Door entrance = null;
		if(direction >= 0)
			entrance = new GameObject[]{doors.sudDoor, doors.nordDoor, doors.estDoor, doors.westDoor}[direction].GetComponent<Door>();
		if(entrance != null && entrance.yesDoor.activeSelf)
			entrance.open = true;
		infoSingleton.heroPass = gestorRoom.heroPass;
		if(gestorRoom.heroPass)
		{
			doors.openDoors();
			return;
		}
		gestorRoom.heroPass = true;
		if(entrance != null)
			entrance.changeStateTemp(true);

		// A boss level has only what addEnemies gives: the boss, then its reward
		if(infoSingleton.isLevelBoss)
		{
			gestorEnemies.addEnemies(infoSingleton.roomActual);
			return;
		}
		// Once a level a room may be the rats' room; clearing it brings three PickupStat with the key
		if(infoSingleton.superSecret && Random.Range(0, 100) < 10)
		{
			infoSingleton.superSecret = false;
			infoSingleton.hasSuper = true;
			gestorEnemies.addRats(infoSingleton.roomActual);
		}
		else
		{
			gestorEnemies.addEnemies(infoSingleton.roomActual);
		}
		gestorEnemies.addBlueGhost(infoSingleton.roomActual);
		// Once a level, the secret door to an empty cell above (a cell GeneratorDungeon left without doors),
		// in the north wall where the room has no door
		if(!infoSingleton.secretRoomAppear && !doors.nordDoor.GetComponent<Door>().yesDoor.activeSelf
			&& posY + 1 < infoSingleton.maxCol && noDoors(rooms[posX, posY + 1]))
		{
			infoSingleton.secretRoomAppear = true;
			gestorEnemies.createSecret(infoSingleton.roomActual);
		}
		GetComponent<GestorElementos>().addElementos(infoSingleton.roomActual);
	}

	private bool noDoors(GameObject room)
	{
		GestorDoors doors = room.GetComponent<GestorDoors>();
		return !doors.nordDoor.GetComponent<Door>().yesDoor.activeSelf && !doors.sudDoor.GetComponent<Door>().yesDoor.activeSelf
			&& !doors.estDoor.GetComponent<Door>().yesDoor.activeSelf && !doors.westDoor.GetComponent<Door>().yesDoor.activeSelf;
	}
}
