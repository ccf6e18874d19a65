/*
 * Scatters dirt, cracks and debris over a room by activating random slots from a GestorSuciedad
 * pool and giving each a sprite from the tile sheet of the current badguyGroups. addSuciedad does
 * nothing on boss levels or for groups outside 1 to 6; each group has its own branch of the same
 * shape, differing in the sheet used and in the special rules for groups 3, 5 and 6. searchTile
 * finds sprites by name in those sheets.
 */
using UnityEngine;
using System.Linq;

public class GestorRoom : MonoBehaviour {

	/// <summary>
	/// Pool of pre-placed inactive objects; addSuciedad only ever turns slots on, never off.
	/// </summary>
	public GestorSuciedad suciendadElement;
	public bool heroPass;

	// Use this for initialization
	void Start () 
	{

	}

	public void addSuciedad ()
	{
		// Random.Range with ints excludes the upper bound, so 10 to 99 attempts are made.
		int numSuciedad = Random.Range (10, 100);

		if (infoSingleton.badguyGroups == 1 && !infoSingleton.isLevelBoss) 
		{
			for(int i = 0; i < numSuciedad; i++) 
			{
				// Each attempt draws a slot index; an already active slot is skipped without a
				// retry, so fewer than numSuciedad slots may be filled, more so in a small pool.
				int randSuciedad = Random.Range(0, suciendadElement.listSuciedad.Count);
				// Checking activeSelf means a slot dressed in this or an earlier call is left as
				// it is.
				if (!suciendadElement.listSuciedad[randSuciedad].activeSelf) 
				{
					suciendadElement.listSuciedad[randSuciedad].SetActive(true);
					// The roll is 0 to 99: under 30 (30%) gives a suciedad_1 to suciedad_7 dirt
					// sprite, 30 to 63 (34%) gives debris when allowed, and the rest gives a
					// rotura crack.
					int suciedad = Random.Range(0,100);

					if (suciedad<30) 
					{
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.tileLevel1, "suciedad_"+Random.Range(1,8));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 1;
					}
					else if (suciedad < 64 && randSuciedad < suciendadElement.listSuciedad.Count - 35) {
						// Debris is only placed in slots before the last 35 of the pool; with 100
						// slots that is indices 0 to 64, and a roll of 30 to 63 on a later slot
						// falls through to a crack instead.
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.debris, "debris_"+Random.Range(0,3));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 3;
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingLayerName = "Hero";
						// Debris goes on the Hero sorting layer at order 3 and also gets a
						// DebrisSuciedadController component.
						suciendadElement.listSuciedad[randSuciedad].AddComponent<DebrisSuciedadController>();
					}
					else 
					{
						// Range(1,4) picks rotura_1 to rotura_3.
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.tileLevel1, "rotura_"+Random.Range(1,4));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 1;
					}
				}
			}
		}	
		else if (infoSingleton.badguyGroups == 2 && !infoSingleton.isLevelBoss) 
		{
			for(int i = 0; i < numSuciedad; i++) 
			{
				// Group 2 repeats the group 1 logic with the tileLevel2 sheet.
				int randSuciedad = Random.Range(0, suciendadElement.listSuciedad.Count);
				if (!suciendadElement.listSuciedad[randSuciedad].activeSelf) 
				{
					suciendadElement.listSuciedad[randSuciedad].SetActive(true);
					int suciedad = Random.Range(0,100);
					if (suciedad<30) 
					{
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.tileLevel2, "suciedad_"+Random.Range(1,8));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 1;
					}
					else if (suciedad < 64 && randSuciedad < suciendadElement.listSuciedad.Count - 35) {
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.debris, "debris_"+Random.Range(0,3));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 3;
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingLayerName = "Hero";
						suciendadElement.listSuciedad[randSuciedad].AddComponent<DebrisSuciedadController>();
					}
					else 
					{
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.tileLevel2, "rotura_"+Random.Range(1,4));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 1;
					}
				}
			}
		}	
		else if (infoSingleton.badguyGroups == 3 && !infoSingleton.isLevelBoss) 
		{
			for(int i = 0; i < numSuciedad; i++) 
			{
				int randSuciedad = Random.Range(0, suciendadElement.listSuciedad.Count);
				if (!suciendadElement.listSuciedad[randSuciedad].activeSelf) 
				{
					suciendadElement.listSuciedad[randSuciedad].SetActive(true);
					int suciedad = Random.Range(0,100);
					if (suciedad<30) 
					{
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.tileLevel3, "suciedad_"+Random.Range(1,8));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 1;
					}
					else if (suciedad < 64 && randSuciedad < suciendadElement.listSuciedad.Count - 35) {
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.debris, "debris_"+Random.Range(0,3));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 3;
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingLayerName = "Hero";
						suciendadElement.listSuciedad[randSuciedad].AddComponent<DebrisSuciedadController>();
					}
					else 
					{
						// Group 3 takes dirt from tileLevel3 and always uses rotura_2 for its
						// cracks rather than a random one.
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.tileLevel3, "rotura_2");
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 1;
					}
				}
			}
		}
		else if (infoSingleton.badguyGroups == 4 && !infoSingleton.isLevelBoss) 
		{
			// Group 4 repeats the group 1 logic with the tileLevel4 sheet.
			for(int i = 0; i < numSuciedad; i++) 
			{
				int randSuciedad = Random.Range(0, suciendadElement.listSuciedad.Count);
				if (!suciendadElement.listSuciedad[randSuciedad].activeSelf) 
				{
					suciendadElement.listSuciedad[randSuciedad].SetActive(true);
					int suciedad = Random.Range(0,100);
					if (suciedad<30) 
					{
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.tileLevel4, "suciedad_"+Random.Range(1,8));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 1;
					}
					else if (suciedad < 64 && randSuciedad < suciendadElement.listSuciedad.Count - 35) {
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.debris, "debris_"+Random.Range(0,3));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 3;
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingLayerName = "Hero";
						suciendadElement.listSuciedad[randSuciedad].AddComponent<DebrisSuciedadController>();
					}
					else 
					{
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.tileLevel4, "rotura_"+Random.Range(1,4));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 1;
					}
				}
			}
		}	
		else if (infoSingleton.badguyGroups == 6 && !infoSingleton.isLevelBoss) 
		{
			for(int i = 0; i < numSuciedad; i++) 
			{
				int randSuciedad = Random.Range(0, suciendadElement.listSuciedad.Count);
				if (!suciendadElement.listSuciedad[randSuciedad].activeSelf) 
				{
					suciendadElement.listSuciedad[randSuciedad].SetActive(true);
					int suciedad = Random.Range(0,100);
					if (suciedad<30) 
					{
						// In group 6 the dirt case sets no sprite: the slot keeps its own sprite
						// and is only rotated by 0, 90, 180, 270 or 360 degrees, since Range(0,5)
						// gives 0 to 4.
						suciendadElement.listSuciedad[randSuciedad].transform.rotation = Quaternion.AngleAxis(Random.Range(0,5)*90, Vector3.forward);
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 1;
					}
					else if (suciedad < 64 && randSuciedad < suciendadElement.listSuciedad.Count - 35) {
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.debris, "debris_"+Random.Range(0,3));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 3;
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingLayerName = "Hero";
						suciendadElement.listSuciedad[randSuciedad].AddComponent<DebrisSuciedadController>();
					}
					else 
					{
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.tileLevel6, "rotura_"+Random.Range(1,4));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 1;
					}

				}
			}
		}
		else if (infoSingleton.badguyGroups == 5 && !infoSingleton.isLevelBoss) 
		{
			for(int i = 0; i < numSuciedad; i++) 
			{
				int randSuciedad = Random.Range(0, suciendadElement.listSuciedad.Count);
				if (!suciendadElement.listSuciedad[randSuciedad].activeSelf) 
				{
					suciendadElement.listSuciedad[randSuciedad].SetActive(true);
					int suciedad = Random.Range(0,100);

					// Group 5 has no debris: 40% of activated slots get a rotura crack from
					// tileLevel5, and the rest are shown with whatever sprite they already had.
					if (suciedad<40) 
					{
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sprite     = searchTile(infoSingleton.tileLevel5, "rotura_"+Random.Range(1,4));
						suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 1;
					}

					// Sorting order 1 is set on every group 5 slot, covering the ones that kept
					// their own sprite.
					suciendadElement.listSuciedad[randSuciedad].GetComponent<SpriteRenderer>().sortingOrder = 1;
				}
			}
		}
	}

	public Sprite searchTile (Sprite[] list, string name) {
		
		// Linear search that returns the first sprite whose name matches exactly; if none does it
		// returns null, and assigning null leaves the renderer with no sprite.
		for (int i = 0; i < list.Length; i++) {
			if (list[i].name == name) {
				return list[i];
			}
		}
		return null;
	}
}
