/*
 * Drives a level through the engine's frame runner and checks the start room, the key dropped once
 * its enemies are gone, keyed and keyless door crossings, and the secret alien shop. The helpers
 * share one flow: StartDoor finds a usable door and the direction through it, Bump walks the hero
 * into that door, and TakeTheKey clears the current room and collects its key. Room moves are
 * checked through camera, GUI and hero offsets of 14.35 across or 7.5 up per room, and through
 * fields on infoSingleton.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoomTests
{
	// A door of the start room that leads to another room, and the way through it.
	static Door StartDoor(out Vector3 way)
	{
		// The start room is the one named from half of maxRol and row 0; only its east, west and
		// north doors are tried, in that order.
		GestorDoors doors = LevelTests.Named("Room_" + infoSingleton.maxRol / 2 + "_0").GetComponent<GestorDoors>();
		foreach (GameObject d in new[] { doors.estDoor, doors.westDoor, doors.nordDoor })
		{
			Door door = d.GetComponent<Door>();
			// A door counts only if its yesDoor object is active and it is not a boss door; the
			// first such door wins.
			if (door.yesDoor.activeSelf && !door.isBossDoor)
			{
				// Any doorTo other than UP or LEFT maps to (1,0,0), so a door leading right gives
				// way (1,0,0) and Bump later presses RightArrow.
				way = (door.doorTo == MOVEMENTDIRECTION.UP ? Vector3.up : door.doorTo == MOVEMENTDIRECTION.LEFT ? new Vector3(-1, 0, 0) : new Vector3(1, 0, 0));
				return door;
			}
		}
		throw new System.Exception("the start room has no door");
	}

	// Walks the hero from a step before the door into it, until the room change starts.
	static void Bump(GameObject hero, Door door, Vector3 way)
	{
		// The hero starts 1.2 units short of the door, on the side opposite to way.
		hero.transform.position = door.transform.position - way * 1.2f;
		// The arrow key follows the sign of way, checking y before x: for example, (0,-1,0)
		// presses DownArrow and (-1,0,0) presses LeftArrow.
		KeyCode key = way.y > 0 ? KeyCode.UpArrow : way.y < 0 ? KeyCode.DownArrow : way.x < 0 ? KeyCode.LeftArrow : KeyCode.RightArrow;
		// At most 60 frames. The loop stops as soon as RoomManager reports Pause; a shut door
		// never sets it, so the hero pushes for all 60 frames.
		for (int i = 0; i < 60 && !RoomManager.Instance.Pause; i++)
			Engine.Run(1, key);
	}

	/// <summary>
	/// Destroys every object in infoSingleton.listEnemies; later steps rely on the room then
	/// counting as cleared.
	/// </summary>
	static void KillAll()
	{
		foreach (GameObject e in infoSingleton.listEnemies)
			Object.Destroy(e);
	}

	// The start room cleared and its key taken.
	static void TakeTheKey(GameObject hero)
	{
		KillAll();
		// A few frames let the key appear before the hero is moved to roomActual, where it is
		// collected over the next 60 frames.
		Engine.Run(3);
		hero.transform.position = infoSingleton.roomActual;
		Engine.Run(60);
	}

	[Fact]
	public void EnteringTheStartRoomFillsIt()
	{
		LevelTests.StartLevel();
		Engine.Run(1);

		// After one frame the room is expected to hold enemies, all under a parent named "Enemys",
		// and no key yet.
		Assert.NotEmpty(infoSingleton.listEnemies);
		Assert.All(infoSingleton.listEnemies, e => Assert.Equal("Enemys", e.transform.parent.name));
		Assert.Contains(infoSingleton.listEnemies, e => e.tag == "Enemy");
		Assert.Null(GameObject.Find("key"));
	}

	[Fact]
	public void WithNoEnemyLeftTheKeyFallsAndTakingItCounts()
	{
		LevelTests.StartLevel();
		GameObject hero = GameObject.Find("hero");
		Engine.Run(1);
		KillAll();
		Engine.Run(3);

		GameObject key = GameObject.Find("key");
		Assert.NotNull(key);
		// The key is reached by standing on roomActual; picking it up raises both the hero's keys
		// and numKey to 1 and removes the key object.
		hero.transform.position = infoSingleton.roomActual;
		Engine.Run(60);
		Assert.Equal(1, hero.GetComponent<PlayerMove>().keys);
		Assert.Equal(1, infoSingleton.numKey);
		Assert.Null(GameObject.Find("key"));
	}

	[Fact]
	public void ADoorTakenWithTheKeyMovesCameraAndHeroOneRoom()
	{
		LevelTests.StartLevel();
		GameObject hero = GameObject.Find("hero");
		Engine.Run(1);
		TakeTheKey(hero);
		Vector3 way;
		Door door = StartDoor(out way);
		// Camera, GUI and start-room positions are taken before the move so each can be compared
		// against one room step later.
		Vector3 camera = Camera.main.transform.position;
		Vector3 gui = GameObject.Find("GUI").transform.position;
		Vector3 room = LevelTests.Named("Room_" + infoSingleton.maxRol / 2 + "_0").transform.position;

		Bump(hero, door, way);
		Engine.Run(240);

		Vector3 step = new Vector3(way.x * 14.35f, way.y * 7.5f, 0);
		Assert.Equal(camera + step, Camera.main.transform.position);
		Assert.Equal(gui + step, GameObject.Find("GUI").transform.position);
		// The hero only has to land inside the new room, within -7..7 across and -3.5..3 up from
		// its origin.
		Assert.InRange(hero.transform.position.x - (room.x + step.x), -7f, 7f);
		Assert.InRange(hero.transform.position.y - (room.y + step.y), -3.5f, 3f);
		// Passing the door spends the one key, and dungeonCount goes from 1 to 2.
		Assert.Equal(0, hero.GetComponent<PlayerMove>().keys);
		Assert.Equal(2, infoSingleton.dungeonCount);
		Assert.False(LevelTests.Named("Room_" + infoSingleton.maxRol / 2 + "_0").activeSelf);
		// roomActual is expected at the new room's position plus (-0.6, 1.2, 0), the same spot
		// TakeTheKey walks to.
		Assert.Equal(room + step + new Vector3(-0.6f, 1.2f, 0), infoSingleton.roomActual);
		Assert.Equal(2, infoSingleton.miniMap.Count(t => t.activeSelf));
		Assert.Contains(infoSingleton.listEnemies, e => e != null);
	}

	[Fact]
	public void OnceTheNextRoomIsClearedTheDoorsBetweenNeedNoKey()
	{
		LevelTests.StartLevel();
		GameObject hero = GameObject.Find("hero");
		Engine.Run(1);
		TakeTheKey(hero);
		Vector3 way;
		Door door = StartDoor(out way);
		Vector3 camera = Camera.main.transform.position;
		Bump(hero, door, way);
		Engine.Run(240);
		TakeTheKey(hero);

		// The neighbour's name shifts the column by way.x and the row by way.y; for example, way
		// (-1,0,0) gives column maxRol/2 - 1 and row 0.
		GestorDoors doors = LevelTests.Named("Room_" + (infoSingleton.maxRol / 2 + (int)way.x) + "_" + (int)way.y).GetComponent<GestorDoors>();
		// Picks the neighbour's door that faces back into the start room: sud after going up, est
		// after going left, otherwise west. The hero walks it with -way.
		Bump(hero, (way.y > 0 ? doors.sudDoor : way.x < 0 ? doors.estDoor : doors.westDoor).GetComponent<Door>(), -way);
		Engine.Run(240);

		Assert.Equal(camera, Camera.main.transform.position);
		// and through the open door again
		Bump(hero, door, way);
		Engine.Run(240);
		Assert.Equal(camera + new Vector3(way.x * 14.35f, way.y * 7.5f, 0), Camera.main.transform.position);
		// The second key, taken in the cleared neighbour, is still held after crossing twice, so
		// the doors between no longer ask for a key.
		Assert.Equal(1, hero.GetComponent<PlayerMove>().keys);
	}

	[Fact]
	public void ADoorWithoutAKeyStaysShut()
	{
		LevelTests.StartLevel();
		GameObject hero = GameObject.Find("hero");
		Engine.Run(1);
		Vector3 way;
		Door door = StartDoor(out way);
		Vector3 camera = Camera.main.transform.position;

		Bump(hero, door, way);
		// Bump has already pushed for 60 frames; 120 more confirm that nothing changes.
		Engine.Run(120);

		Assert.Equal(camera, Camera.main.transform.position);
		Assert.False(door.open);
		Assert.Equal(1, infoSingleton.dungeonCount);
	}

	[Fact]
	public void TheSecretDoorLeadsToTheAlienShopAndItsChestIsPaidWithCoins()
	{
		// Levels until the start room has the level's secret door (the cell above it has no doors).
		LevelTests.StartLevel();
		Engine.Run(2);
		// Reloads level1 up to 400 times until a layout with the secret room comes up.
		for (int i = 0; i < 400 && !infoSingleton.secretRoomAppear; i++)
		{
			Engine.LoadScene("level1");
			Engine.Run(2);
		}
		Assert.True(infoSingleton.secretRoomAppear);
		GameObject hero = GameObject.Find("hero");
		TakeTheKey(hero);
		Vector3 camera = Camera.main.transform.position;

		Bump(hero, GameObject.Find("SecretRoom").GetComponent<Door>(), Vector3.up);
		Engine.Run(240);

		Assert.True(infoSingleton.isSecretRoom);
		Assert.Equal(camera + new Vector3(0, 7.5f, 0), Camera.main.transform.position);
		Assert.Contains(infoSingleton.listEnemies, e => e.GetComponent<Alien>() != null);
		ItemBase chest = GameObject.Find("treasure").GetComponent<ItemBase>();
		// The chest's price is expected to match infoSingleton.cost.
		Assert.Equal(infoSingleton.cost, chest.costeTreasure);

		// Walking onto the chest shows it; the action key buys it.
		infoSingleton.numCoins_P1 = infoSingleton.cost - 1;
		hero.transform.position = chest.transform.position;
		Engine.Run(2);
		Engine.Run(1, KeyCode.A);
		Engine.Run(1);
		Assert.Equal(infoSingleton.cost - 1, infoSingleton.numCoins_P1);
		infoSingleton.numCoins_P1 = infoSingleton.cost + 5;
		// Stepping off and back onto the chest makes the second purchase try start from a fresh
		// contact.
		hero.transform.position = chest.transform.position + new Vector3(0, -1.5f, 0);
		Engine.Run(2);
		hero.transform.position = chest.transform.position;
		Engine.Run(2);
		Engine.Run(1, KeyCode.A);
		Engine.Run(1);
		// Holding cost + 5 coins, the purchase leaves exactly 5.
		Assert.Equal(5, infoSingleton.numCoins_P1);

		// Out through the shop's door, the hero holding two keys: it takes none and gives none
		hero.GetComponent<PlayerMove>().keys = 2;
		Bump(hero, GameObject.Find("SecretRoom").GetComponent<Door>(), new Vector3(0, -1, 0));
		Engine.Run(240);
		Assert.False(infoSingleton.isSecretRoom);
		Assert.Equal(camera, Camera.main.transform.position);
		Assert.Equal(2, hero.GetComponent<PlayerMove>().keys);
	}
}
