using UnityEngine;

/// <summary>
/// A hero on a menu save slot (prefabs/Hero/HeroMenu). recoverItems dresses it in the gear that
/// PlayerStats.recoverGame has just loaded for the slot: one child sprite per piece, taken from
/// item_01 as the in-game paper doll does (ElementPlayerGUI.changeItem).
/// </summary>
public class PlayerMenu : MonoBehaviour {

	public int numPLayer;

	//Piezas del heroe, hijos con SpriteRenderer
	public GameObject helmet;
	public GameObject boots;
	public GameObject chest;
	public GameObject shield;
	public GameObject weapon;

	// item_01 index per value; helmet, boots and chest 0 is nothing worn (-1).
	private int[] helmetSprites = {-1, 6, 16, 26, 36, 46, 62, 71, 84};
	private int[] bootsSprites = {-1, 9, 19, 29, 39, 49, 76, 74, 87};
	private int[] chestSprites = {-1, 7, 17, 27, 37, 47, 63, 72, 85};
	private int[] shieldSprites = {8, 18, 28, 38, 48, 64, 73, 86};
	private string[] weaponNames = {"Sword", "Axe", "Hammer", "Dagger", "Blade", "Spear"};
	private int[][] weaponSprites = {
		new int[]{1, 11, 21, 31, 41, 57, 66, 77},
		new int[]{0, 10, 20, 30, 40, 56, 65, 78},
		new int[]{2, 12, 22, 32, 42, 58, 67, 80},
		new int[]{3, 13, 23, 33, 43, 59, 68, 81},
		new int[]{4, 14, 24, 34, 44, 60, 69, 82},
		new int[]{5, 15, 25, 35, 45, 61, 70, 83}};

	public void recoverItems()
	{
		showGear(infoSingleton.helmet_P1, infoSingleton.boots_P1, infoSingleton.chest_P1, infoSingleton.shield_P1, PlayerStats.ItemName1, infoSingleton.weapon_P1);
	}

	// Dresses the pieces (also the avatar preview, AvatarController).
	protected void showGear(int numHelmet, int numBoots, int numChest, int numShield, string itemName, int numWeapon)
	{
		showItem(helmet, helmetSprites[numHelmet]);
		showItem(boots, bootsSprites[numBoots]);
		showItem(chest, chestSprites[numChest]);
		showItem(shield, shieldSprites[numShield]);
		// Any other name (an empty one) is a sword, as in PlayerStats.saveGame.
		int family = System.Math.Max(0, System.Array.IndexOf(weaponNames, itemName));
		showItem(weapon, weaponSprites[family][numWeapon]);
	}

	private void showItem(GameObject piece, int numSprite)
	{
		if(numSprite < 0)
			piece.GetComponent<SpriteRenderer>().sprite = null;
		else
			piece.GetComponent<SpriteRenderer>().sprite = infoSingleton.item_01[numSprite];
	}
}
