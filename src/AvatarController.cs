using UnityEngine;

/// <summary>
/// The hero preview on the menu's avatar screen (prefabs/Hero/HeroAvatar). changeElement takes the
/// gear of the grid cell picked (row * 8 + column; rows as ElementAvatarBox: helmet, boots, chest,
/// shield, axe, blade, dagger, hammer, spear, sword), keeps it in infoSingleton's avatar* values,
/// which PlayerStats.resetGame gives the next new hero, and shows it on the preview's pieces.
/// </summary>
public class AvatarController : PlayerMenu {

	// Weapon rows of the grid, from row 4.
	private string[] rowWeapons = {"Axe", "Blade", "Dagger", "Hammer", "Spear", "Sword"};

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
		showGear(infoSingleton.avatarHelmet, infoSingleton.avatarBoots, infoSingleton.avatarChest, infoSingleton.avatarShield, infoSingleton.avatarItemName1, infoSingleton.avatarNumWeapon);
	}
}
