using UnityEngine;

/// <summary>
/// The alien. As ALIEN_INFO it is the narrator on the menu and Babel screens, whose lines those
/// screens write themselves; as ALIEN_SHOP it keeps the shop in a secret room and says the price
/// (textTv: "shop1" + cost + "shop2"), until it goes with the room's other enemies.
/// </summary>
public class Alien : MonoBehaviour {

	public void addType(int typeAlien)
	{
		if(typeAlien == infoSingleton.ALIEN_SHOP)
			gameObject.AddComponent<textTv>();
	}
}
