using UnityEngine;

/// <summary>
/// Keeps the dungeon's rooms (scene "level1"). For now only what its callers use, with plain
/// bodies; moving between rooms and filling them is still to be written.
/// </summary>
public class RoomManager : MonoBehaviour {

	public static RoomManager Instance;

	// Bullets, enemies and effects stand still while a room changes (Door).
	public bool Pause;

	void Awake()
	{
		Instance = this;
	}

	// Door: x, y the room step, direction 0 up, 1 down, 2 left, 3 right.
	public void Translate(int x, int y, int direction)
	{
	}

	public void noShowOldRoom()
	{
	}

	public Vector3 posActualRoom()
	{
		return infoSingleton.roomActual;
	}
}
