using System;
using UnityEngine;
using System.Collections.Generic;

public class GeneratorDungeon : MonoBehaviour
{
	#region Variables

	/// <summary>
	/// El número de Habitaciones
	/// </summary>
	private int numRooms;
	/// <summary>
	/// El número de intentos
	/// </summary>
	private int numVueltas;
	/// <summary>
	/// El número de vueltas del path
	/// </summary>
	private int numVueltasPath;

	/// <summary>
	/// Los objetos de la Dungeon
	/// </summary>
	List<DungeonObj> listRooms = new List<DungeonObj>();

	/// <summary>
	/// lista de las habitaciones en las que hemos estado
	/// </summary>
	List<GameObject> listRoomsMap = new List<GameObject>();

	public GameObject Inventory;

	#endregion
	
	#region Time Methods

	/// <summary>
	/// Se llama en el primer frame
	/// </summary>
	void Awake()
	{
		infoSingleton.numKey = 0;
		infoSingleton.numKill = 999;
		infoSingleton.bossAppear = false;
		infoSingleton.secretRoomAppear = false;
		Debug.Log ("GeneratorDungeon");

		Debug.Log ("tocate "+infoSingleton.dificulty);
		// A difficulty of 0 marks the first level: it starts at 2 with a 3x3 grid. After that,
		// each non-boss level adds 9, so 2, 11, 20...
		if(infoSingleton.dificulty == 0)
		{
			//Se empieza con 2
			infoSingleton.dificulty = 2;	
			infoSingleton.dungeonLvl = 0;
			infoSingleton.maxCol = 3;
			infoSingleton.maxRol = 3;
		}
		else if(infoSingleton.isLevelBoss == false)
		{
			infoSingleton.dificulty += 9;
			infoSingleton.dungeonLvl ++; 
			infoSingleton.badguyLevel ++;
		}

		infoSingleton.superSecret = true;
		infoSingleton.itemBought = true;

		//Preparamos la lista del mapa;
		listRoomsMap = new List<GameObject>();

		if(infoSingleton.isLevelBoss == false)
		{
			//MODO GENERICO		
			if(infoSingleton.gameMode == infoSingleton.NORMAL_MODE)
			{
				//Viene de la pantalla de selección de dificultad, quiere ir en modo normal
				infoSingleton.maxCol = infoSingleton.normalCol;
				// In normal mode the size comes from normalCol and normalRol, which replace the
				// grown size.
				infoSingleton.maxRol = infoSingleton.normalRol;
			}
			else
			{
				// Outside normal mode the grid grows by one each level. The first level's 3x3
				// therefore becomes 4x4 before any room is made.
				infoSingleton.maxCol ++;
				infoSingleton.maxRol ++;
			}
			
			//Creamos las habitaciones
			for(int i = 0; i < (infoSingleton.maxCol); i++)
			{
				//Columna -> level(y)
				for(int j = 0; j < (infoSingleton.maxRol); j++)
				{
					//Fila -> habitacion(x)
					DungeonObj newRoom = new DungeonObj();
					newRoom.initRoom();
					
					listRooms.Add(newRoom);
				}
			}
			
			
			// Retries the random walk until it has added at least half the cells, counted with
			// integer division, or until 150 attempts. On a 4x4 grid that means 8 rooms; on 3x3 it
			// means 4. The starting room is not counted in numRooms.
			while(numRooms < (infoSingleton.maxCol * infoSingleton.maxRol) / 2 && numVueltas < 150)
			{
				numVueltasPath = 0;
				numRooms = 0;
				//Para corregir los intentos fallidos
				numVueltas++;	
				//reseteamos las habitaciones
				resetRooms();		
				//Calcular las paredes en la medida de lo posible
				//Como es el principio, aparecerá en el centro de esa fila
				pathfinding((infoSingleton.maxRol)/2,(infoSingleton.maxCol)-1);
			}
			//Insertamos la puerta del boss en una habitación al azar.
			searchBossRoom();
			
		}
		else
		{
			//MODO BOSS
			infoSingleton.maxCol = 5;
			// Boss levels always use 5x5. Setup relies on this when it treats row i == 4 as the
			// boss row.
			infoSingleton.maxRol = 5;

			//Creamos las habitaciones
			for(int i = 0; i < (infoSingleton.maxCol); i++)
			{
				for(int j = 0; j < (infoSingleton.maxRol); j++)
				{
					//Fila -> habitacion(x)
					DungeonObj newRoom = new DungeonObj();
					newRoom.initRoom();
					listRooms.Add(newRoom);
				}
			}

			numVueltasPath = 0;
		
			numRooms = 0;
			//Para corregir los intentos fallidos
			numVueltas++;	
			//reseteamos las habitaciones
			resetRooms();		
			//Calcular las paredes en la medida de lo posible
			//Como es el principio, aparecerá en el centro de esa fila
			pathfindingBoss(2,4);
			// Boss mode does not call searchBossRoom, so this flag is set back to false here.
			infoSingleton.bossAppear = false;
		}
		
		//Ya podemos crear los objetos;
		paintDungeon ();
		
		//Accedemos a la función que creará las habitaciones;
		Setup(listRooms);
		
		
		//Ya hemos terminado e inicializado la Dungeon, todo lo demás se desactiva hasta que el juegador no aparezca
		RoomManager.Instance.Pause = false;
	}
	
	private void resetRooms()
	{
		for(int i = 0; i < listRooms.Count; i++)
		{
			//Preparamos todo para iniciar el camino
			listRooms[i].resetRoom();
		}
	}
	
	private void searchBossRoom()
	{
		bool encontrado = false;
		for(int i = 0; !encontrado && i < 150; i++)
		{
			//Para escogela al azar
			int x = UnityEngine.Random.Range(0,infoSingleton.maxRol);
			int y = UnityEngine.Random.Range(0,infoSingleton.maxCol);
			// addBoosDoor reports whether the door was placed. A false result makes the loop pick
			// another random cell, up to 150 tries. If none succeeds, no boss door is placed.
			encontrado = listRooms[(infoSingleton.maxRol * y + x)].addBoosDoor();
			if(encontrado)
				Debug.Log ("x: "+x+" Y: "+y);
		}
	}

	void Update()
	{
		// The X key only logs whether an object named "hero" exists.
		if(Input.GetKeyDown(KeyCode.X))
		{
			GameObject p = GameObject.Find("hero");
			if(p != null)
			{
				Debug.Log ("encontrado");
			}
			else
			{
				Debug.Log ("cachis la leche");
			}

		}
	}
	#endregion
	
	#region Set-Ups
	/// <summary>
	/// Builds one minimap tile and one room per cell. It reads map with the same row-by-row index
	/// used during generation.
	/// </summary>
	public void Setup(List<DungeonObj> map)
	{
		Debug.Log ("SETUP");
		//Para cada una de las habitaciones que tenemos dentro de la dungeon
		for(int i = 0; i < infoSingleton.maxCol; i++)
		{
			for(int j = 0; j < infoSingleton.maxRol; j++)
			{
				//Cargamos la habitación en blanco
				GameObject emptyRoom = Instantiate(Resources.Load("prefabs/Map"),
				                                   new Vector3(),
				                                   new Quaternion(0,0,0,0)) as GameObject;
				
				emptyRoom.name = "map_"+j+"_"+i;
				
				//Colocamos la habitación en un lugar
				emptyRoom.transform.parent = GameObject.Find("Map").transform;
				Vector3 posToColocate = GameObject.Find("Map").transform.position;
				// Minimap tiles are spaced 0.8 apart in x and 0.6 in y. Row i = 0 sits highest, so
				// cell (j=1, i=2) lands at Map + (-1.2, 0.3).
				emptyRoom.transform.position = new Vector3(posToColocate.x - 2 + (j * 0.8f), posToColocate.y - 2 + (3.5f - i * 0.6f), posToColocate.z);
				
				//Desactivamos el minimapa
				emptyRoom.SetActive(false);
				
				//Ponemos que la habitación nos diga por donde viene o sale la habitación mediante booleanos
				//Cargar una de las habitaciones pre-diseñadas
				GameObject newRoom = null;

				if(infoSingleton.isLevelBoss == false)
				{
					if(infoSingleton.badguyGroups == 1)
					{
						//ES EL LVL 1
						newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level1/RoomBasic"+UnityEngine.Random.Range(0,5)),
						                      new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol -i-1)), 0),
						                      new Quaternion(0,0,0,0)) as GameObject;
						
					}
					else if(infoSingleton.badguyGroups == 2)
					{
						//ES EL LVL 2
						newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level2/RoomBasic"+UnityEngine.Random.Range(0,7)),
						                      new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol -i-1)), 0),
						                      new Quaternion(0,0,0,0)) as GameObject;
						
					}
					else if(infoSingleton.badguyGroups == 4)
					{
						//ES EL LVL 4
						newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level4/RoomBasic"+UnityEngine.Random.Range(0,4)),
						                      new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol -i-1)), 0),
						                      new Quaternion(0,0,0,0)) as GameObject;
						
					}
					else if(infoSingleton.badguyGroups == 5)
					{
						//ES EL LVL 5
						newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level5/RoomBasic0"),
						                      new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol -i-1)), 0),
						                      new Quaternion(0,0,0,0)) as GameObject;
						
					}
					else if(infoSingleton.badguyGroups == 6)
					{
						//ES EL LVL 6
						newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level6/RoomBasic"+UnityEngine.Random.Range(0,6)),
						                      new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol -i-1)), 0),
						                      new Quaternion(0,0,0,0)) as GameObject;
					}
					else
					{
						//ES EL LVL 3
						newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level3/RoomBasic"+UnityEngine.Random.Range(0,6)),
						                      new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol -i-1)), 0),
						                      new Quaternion(0,0,0,0)) as GameObject;
						
					}
				}
				else
				{
					// Only the last row of the boss grid gets the boss room. If badguyGroups is
					// not 1 to 6, no prefab is loaded and newRoom stays null.
					if(i == 4)
					{
						//Es el último nivel de la dungeon
						//Metemos la habitación del boss y terminamos
						if(infoSingleton.badguyGroups == 1)
						{
							//ES EL LVL 1
							newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level1/RoomBoss0"),
							                      new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol -i-1)), 0),
							                      new Quaternion(0,0,0,0)) as GameObject;
						}
						else if(infoSingleton.badguyGroups == 2)
						{
							//ES EL LVL 2
							newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level2/RoomBoss0"),
							                      new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol -i-1)), 0),
							                      new Quaternion(0,0,0,0)) as GameObject;
						}
						else if(infoSingleton.badguyGroups == 3)
						{
							//ES EL LVL 3
							newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level3/RoomBoss0"),
							                      new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol -i-1)), 0),
							                      new Quaternion(0,0,0,0)) as GameObject;
						}
						else if(infoSingleton.badguyGroups == 4)
						{
							//ES EL LVL 4
							newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level4/RoomBoss0"),
							                      new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol -i-1)), 0),
							                      new Quaternion(0,0,0,0)) as GameObject;
						}
						else if(infoSingleton.badguyGroups == 5)
						{
							//ES EL LVL 5
							newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level5/RoomBasic0"),
							                      new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol -i-1)), 0),
							                      new Quaternion(0,0,0,0)) as GameObject;
						}
						else if(infoSingleton.badguyGroups == 6)
						{
							//ES EL LVL 6
							newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level6/RoomBoss0"),
							                      new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol -i-1)), 0),
							                      new Quaternion(0,0,0,0)) as GameObject;
						}
					}
					else
					{
						//NO ES EL ULTIMO NIVEL DE LA DUNGEON
						if(infoSingleton.badguyGroups == 1)
						{
							//ES EL LVL 1
							newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level1/RoomEnd0"),
							            		  new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol-i-1)), 0),
							           			  new Quaternion(0,0,0,0)) as GameObject;
						}
						else if(infoSingleton.badguyGroups == 2)
						{
							//ES EL LVL 2
							newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level2/RoomEnd0"),
							            		  new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol-i-1)), 0),
							           			  new Quaternion(0,0,0,0)) as GameObject;
						}
						else if(infoSingleton.badguyGroups == 3)
						{
							//ES EL LVL 3
							newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level3/RoomEnd0"),
							            		  new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol-i-1)), 0),
							           			  new Quaternion(0,0,0,0)) as GameObject;
						}
						else if(infoSingleton.badguyGroups == 4)
						{
							//ES EL LVL 4
							newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level4/RoomEnd0"),
							            		  new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol-i-1)), 0),
							           			  new Quaternion(0,0,0,0)) as GameObject;
						}
						else if(infoSingleton.badguyGroups == 5)
						{
							//ES EL LVL 5
							newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level4/RoomEnd0"),
							            		  new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol-i-1)), 0),
							           			  new Quaternion(0,0,0,0)) as GameObject;
						}
						else if(infoSingleton.badguyGroups == 6)
						{
							//ES EL LVL 6
							newRoom = Instantiate(Resources.Load("prefabs/Rooms/Level6/RoomEnd0"),
							            		  new Vector3(-15f + (14.35f * j), 15.5f + (7.5f * (infoSingleton.maxCol-i-1)), 0),
							           			  new Quaternion(0,0,0,0)) as GameObject;
						}
					}
				}
				
				// All four doors are closed first. Afterwards, only the directions that have a
				// link are switched to their yesDoor.
				newRoom.GetComponent<GestorDoors>().nordDoor.GetComponent<Door>().SetOpen (false);
				newRoom.GetComponent<GestorDoors>().sudDoor.GetComponent<Door>().SetOpen (false);
				newRoom.GetComponent<GestorDoors>().estDoor.GetComponent<Door>().SetOpen (false);
				newRoom.GetComponent<GestorDoors>().westDoor.GetComponent<Door>().SetOpen (false);


				// The name uses the flipped row, maxCol-i-1, so "Room_x_0" is the bottom row. The
				// minimap name "map_j_i" uses i without flipping.
				newRoom.name = "Room_"+j+"_"+(infoSingleton.maxCol  -i-1);
				
				newRoom.SetActive(true);

				//Si existe una puerta en una dirección, acceder a ese agujero en la pared y abrir la puerta
				if(map[i*infoSingleton.maxRol+j].nordDoor)
				{
					//Como es true, es que esta puerta existe
					emptyRoom.transform.FindChild("top").gameObject.SetActive(true);
					newRoom.GetComponent<GestorDoors>().nordDoor.GetComponent<Door>().SetOpen (false);
					// doorTo records the direction the player moves when going through this door.
					newRoom.GetComponent<GestorDoors>().nordDoor.GetComponent<Door>().doorTo = MOVEMENTDIRECTION.UP;
					newRoom.GetComponent<GestorDoors>().nordDoor.GetComponent<Door>().yesDoor.SetActive(true);
					newRoom.GetComponent<GestorDoors>().nordDoor.GetComponent<Door>().noDoor.SetActive(false);
					
				}
				
				if(map[i*infoSingleton.maxRol+j].sudDoor)
				{
					//Como es true, es que esta puerta existe
					emptyRoom.transform.FindChild("bottom").gameObject.SetActive(true);
					newRoom.GetComponent<GestorDoors>().sudDoor.GetComponent<Door>().SetOpen (false);
					newRoom.GetComponent<GestorDoors>().sudDoor.GetComponent<Door>().doorTo = MOVEMENTDIRECTION.DOWN;
					newRoom.GetComponent<GestorDoors>().sudDoor.GetComponent<Door>().yesDoor.SetActive(true);
					newRoom.GetComponent<GestorDoors>().sudDoor.GetComponent<Door>().noDoor.SetActive(false);
				}
				
				if(map[i*infoSingleton.maxRol+j].westDoor)
				{
					//Como es true, es que esta puerta existe
					emptyRoom.transform.FindChild("left").gameObject.SetActive(true);
					newRoom.GetComponent<GestorDoors>().westDoor.GetComponent<Door>().SetOpen (false);
					newRoom.GetComponent<GestorDoors>().westDoor.GetComponent<Door>().doorTo = MOVEMENTDIRECTION.LEFT;
					newRoom.GetComponent<GestorDoors>().westDoor.GetComponent<Door>().yesDoor.SetActive(true);
					newRoom.GetComponent<GestorDoors>().westDoor.GetComponent<Door>().noDoor.SetActive(false);
					
				}
				
				if(map[i*infoSingleton.maxRol+j].eastDoor)
				{
					//Como es true, es que esta puerta existe
					emptyRoom.transform.FindChild("right").gameObject.SetActive(true);
					newRoom.GetComponent<GestorDoors>().estDoor.GetComponent<Door>().SetOpen (false);
					newRoom.GetComponent<GestorDoors>().estDoor.GetComponent<Door>().doorTo = MOVEMENTDIRECTION.RIGHT;
					newRoom.GetComponent<GestorDoors>().estDoor.GetComponent<Door>().yesDoor.SetActive(true);
					newRoom.GetComponent<GestorDoors>().estDoor.GetComponent<Door>().noDoor.SetActive(false);
				}

				if(map[i*infoSingleton.maxRol+j].bossDoor)
				{

					newRoom.GetComponent<GestorDoors>().addBossDoor();
				}
				//Ponemos un poco de suciedad aleatoria
				newRoom.GetComponent<GestorRoom>().addSuciedad();
				emptyRoom.transform.FindChild("p").renderer.enabled = true;
				
				// The tile colour checks only the north door's isBossDoor flag.
				if(newRoom.GetComponent<GestorDoors>().nordDoor.GetComponent<Door>().isBossDoor)
				{
					emptyRoom.GetComponent<SpriteRenderer>().color = Color.red;
				}
				else 
				{
					emptyRoom.GetComponent<SpriteRenderer>().color = Color.yellow;
				}

				//Guardamos las habitaciones por si ha entado en ellas el jugador
				listRoomsMap.Add(emptyRoom);
				
			}
		}

		// The minimap list is published with one tile per cell, in row-by-row order. Each tile
		// starts inactive.
		infoSingleton.miniMap = listRoomsMap;
	}
	
	
	private void paintDungeon()
	{
		string toTest = string.Empty;
		for(int i = 0; i < infoSingleton.maxCol; i++)
		{
			for(int j = 0; j < infoSingleton.maxRol; j++)
			{
				// infoRoom is read for each cell, and the text is rebuilt for each row.
				toTest += listRooms[i*infoSingleton.maxRol+j].infoRoom() + " |";
			}
			toTest = string.Empty;
		}
	}
	
	/// <summary>
	/// Goes straight up from the given cell to row 0, one room per step. Awake calls it with (2,4),
	/// which on the 5x5 boss grid makes the middle column a line of 4 added rooms.
	/// </summary>
	private void pathfindingBoss(int actualFila, int actualColumna)
	{
		int posActual= (infoSingleton.maxRol * actualColumna + actualFila);
		//Primero de todo, existe una habitación en dirección arriba?
		if(actualColumna - 1 >= 0)
		{
			Debug.Log("CREAMOOS");
			//El destino "arriba" se declara como existente
			listRooms[(infoSingleton.maxRol * (actualColumna - 1) + actualFila)].roomCreated = true;
			//La puerta actual va hacía "arriba"
			listRooms[(infoSingleton.maxRol * (actualColumna - 1) + actualFila)].sudDoor = true;
			listRooms[(infoSingleton.maxRol * actualColumna + actualFila)].nordDoor = true;
			//Ya tenemos declarada una habitación más
			numRooms ++;
			//Llamamos a la Misma función hacía arriba
			pathfindingBoss (actualFila, actualColumna -1);
		}
	}
	
	
	private void pathfinding(int actualFila, int actualColumna)
	{
		numVueltasPath ++;
		// Limits one attempt to 49 steps across all recursive branches, because numVueltasPath is
		// shared and only reset in Awake.
		if(numVueltasPath < 50)
		{
			// Cells are stored row after row: index = maxRol * columna + fila. Here "columna" is
			// the row (y) and "fila" is the position inside it (x). Setup and searchBossRoom read
			// the list with the same layout.
			int posActual= (infoSingleton.maxRol * actualColumna + actualFila);
			
			//Primero de todo, existe una puerta en dirección arriba??, y si es que si, existe una habitación ya creada(arriba)?
			//Si llegamos al limite entonces la habitación siguiente debería estar bloqueada
			if(actualColumna - 1 >= 0 && UnityEngine.Random.Range (0, 100) < 30 && listRooms[(infoSingleton.maxRol * (actualColumna - 1) + actualFila)].roomCreated == false)
			{
				//El destino "arriba" se declara como existente
				listRooms[(infoSingleton.maxRol * (actualColumna - 1) + actualFila)].roomCreated = true;
				
				//La puerta actual va hacía "arriba"
				listRooms[(infoSingleton.maxRol * (actualColumna - 1) + actualFila)].sudDoor = true;
				// Both sides of a link are set together, so the next room has the matching door
				// back.
				listRooms[(infoSingleton.maxRol * actualColumna + actualFila)].nordDoor = true;
				
				//Ya tenemos declarada una habitación más
				numRooms ++;
				
				//Llamamos a la Misma función hacía arriba
				pathfinding (actualFila, actualColumna -1);
			}
			
			//Mientras no hayamos acabado el numero de columnas
			//Si llegamos al limite entonces la habitación siguiente debería estar bloqueada
			if(actualColumna +1 < infoSingleton.maxCol && UnityEngine.Random.Range (0, 100) < 30 && listRooms[(infoSingleton.maxRol * (actualColumna + 1)+actualFila)].roomCreated == false )
			{
				//El destino "abajo" se declara como existente
				listRooms[(infoSingleton.maxRol * (actualColumna +1) + actualFila)].roomCreated = true;
				
				//La puerta actual va hacía "abajo"
				listRooms[(infoSingleton.maxRol * (actualColumna +1) + actualFila)].nordDoor = true;
				listRooms[(infoSingleton.maxRol * actualColumna + actualFila)].sudDoor = true;
				
				//Ya tenemos declarada una habitación más
				numRooms ++;
				
				// The branch goes deep first. Later directions from this cell are tried only after
				// this whole branch returns.
				pathfinding (actualFila, actualColumna +1);
			}

			
			if(actualFila +1 < infoSingleton.maxRol && UnityEngine.Random.Range (0, 100) < 30 && listRooms[(infoSingleton.maxRol * actualColumna +(actualFila +1))].roomCreated == false)
			{
				//El destino "derecha" se declara como existente
				listRooms[(infoSingleton.maxRol * actualColumna +(actualFila +1))].roomCreated = true;
				
				//La puerta actual va hacía "derecha"
				listRooms[(infoSingleton.maxRol *  actualColumna +(actualFila+1))].westDoor = true;
				listRooms[(infoSingleton.maxRol * actualColumna + actualFila)].eastDoor = true;
				
				//Ya tenemos declarada una habitación más
				numRooms ++;
				
				pathfinding (actualFila +1, actualColumna);
			}
			
			
			if(actualFila -1 >= 0 && UnityEngine.Random.Range (0, 100) < 30 && listRooms[(infoSingleton.maxRol * actualColumna +(actualFila -1))].roomCreated == false)
			{
				//El destino "izquierda" se declara como existente
				listRooms[(infoSingleton.maxRol * actualColumna +(actualFila -1))].roomCreated = true;
				
				//La puerta actual va hacía "izquierda"
				listRooms[(infoSingleton.maxRol * actualColumna +(actualFila -1))].eastDoor = true;
				listRooms[(infoSingleton.maxRol * actualColumna + actualFila)].westDoor = true;
				
				//Ya tenemos declarada una habitación más
				numRooms ++;
				
				pathfinding (actualFila -1, actualColumna);
			}
		}
	}
	#endregion
}
