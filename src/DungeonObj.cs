/*
 * Holds which of a room's four sides have doors and encodes them as a four-character string. Start
 * clears each side with even odds, and addBoosDoor places a boss door on the north side.
 */
using UnityEngine;

public class DungeonObj : MonoBehaviour {

	public bool nordDoor;
	public bool eastDoor;
	public bool sudDoor;
	public bool westDoor;

	public bool bossDoor;
	
	public bool roomCreated;
	
	// Use this for initialization
	void Start () {
		// Range(0,10) yields 0 to 9, so each flag is cleared half the time; flags are only ever
		// cleared here, never set.
		if(Random.Range(0,10) < 5)
			nordDoor = false;
		
		if(Random.Range(0,10) < 5)
			eastDoor = false;
		
		if(Random.Range(0,10) < 5)
			sudDoor = false;
			
		if(Random.Range(0,10) < 5)
			westDoor = false;
			
	}

	public void initRoom() {
	}
	
	public void resetRoom(){
		nordDoor = false;
		eastDoor = false;
		sudDoor = false;
		westDoor = false;
		bossDoor = false;
		roomCreated = false;
	}
	
	private void initRoom(bool nord, bool sud, bool est, bool west){
		nordDoor = nord;
		eastDoor = est;
		sudDoor = sud;
		westDoor = west;
	}
	
	/// <summary>
	/// Each side gives its own digit or 0; for example, doors north and west give "1004".
	/// </summary>
	public string infoRoom()
	{
		string comp = string.Empty;
		if(nordDoor){
			comp += "1";
		}else{
			comp += "0";
		}
		if(eastDoor){
			comp += "2";
		}else{
			comp += "0";
		}
		if(sudDoor){
			comp += "3";
		}else{
			comp += "0";
		}
		if(westDoor){
			comp += "4";
		}else{
			comp += "0";
		}
			
		return comp;
	}
	
	/// <summary>
	/// Succeeds only when north is free and the room has another door; a room with no doors gets no
	/// boss door.
	/// </summary>
	public bool addBoosDoor(){
		
		if(!nordDoor)
		{
			if(eastDoor || sudDoor || westDoor)
			{
				nordDoor = true;
				bossDoor = true;
				return true;
			}
		}
		return false;
	}
	
}
