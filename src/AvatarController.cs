using UnityEngine;

/// <summary>
/// The hero preview on the menu's avatar screen (prefabs/Hero/HeroAvatar). changeElement takes the
/// gear of the grid cell picked (row * 8 + column; rows as ElementAvatarBox: helmet, boots, chest,
/// shield, axe, blade, dagger, hammer, spear, sword), keeps it in infoSingleton's avatar* values,
/// which PlayerStats.resetGame gives the next new hero, and shows it on the preview's pieces.
/// </summary>
public class AvatarController : MonoBehaviour {

	//Piezas del heroe, hijos con SpriteRenderer
	public GameObject helmet;
	public GameObject boots;
	public GameObject chest;
	public GameObject shield;
	public GameObject weapon;

	// Weapon rows of the grid, from row 4.
	private string[] rowWeapons = {"Axe", "Blade", "Dagger", "Hammer", "Spear", "Sword"};

	// item_01 index per value, as ElementPlayerGUI.changeItem; helmet, boots and chest 0 is nothing worn (-1).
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

	void Start()
	{
		showAvatar();
	}

	/// <summary>
	/// A cell shows the piece the avatar gets: helmet, boots and chest cells are values 1 to 8,
	/// shield and weapon cells 0 to 7 (ElementAvatarBox).
	/// </summary>
	public void changeElement(int numElement)
	{
		int row = numElement / 8;
		int column = numElement % 8;

		if(row == 0)
			infoSingleton.avatarHelmet = column + 1;
		else if(row == 1)
			infoSingleton.avatarBoots = column + 1;
		else if(row == 2)
			infoSingleton.avatarChest = column + 1;
		else if(row == 3)
			infoSingleton.avatarShield = column;
		else
		{
			infoSingleton.avatarItemName1 = rowWeapons[row - 4];
			infoSingleton.avatarNumWeapon = column;
		}
		showAvatar();
	}

	private void showAvatar()
	{
		showItem(helmet, helmetSprites[infoSingleton.avatarHelmet]);
		showItem(boots, bootsSprites[infoSingleton.avatarBoots]);
		showItem(chest, chestSprites[infoSingleton.avatarChest]);
		showItem(shield, shieldSprites[infoSingleton.avatarShield]);
		// Any other name (an empty one) is a sword, as in PlayerStats.saveGame.
		int family = System.Math.Max(0, System.Array.IndexOf(weaponNames, infoSingleton.avatarItemName1));
		showItem(weapon, weaponSprites[family][infoSingleton.avatarNumWeapon]);
	}

	private void showItem(GameObject piece, int numSprite)
	{
		if(numSprite < 0)
			piece.GetComponent<SpriteRenderer>().sprite = null;
		else
			piece.GetComponent<SpriteRenderer>().sprite = infoSingleton.item_01[numSprite];
	}
}
