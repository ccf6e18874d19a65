using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// Chests, equipment, stats, coins and the HUD that shows them, in "level1": a new game in slot 1, the start
// room's enemies and crates put away.
public class ChestTests
{
	static Vector3 start;

	static void Start(bool twoPlayers = false)
	{
		Game.Start("MainMenu");
		Engine.Run(1);
		infoSingleton.saveSlot = 1;
		infoSingleton.twoPlayers = twoPlayers;
		infoSingleton.gameMode = infoSingleton.NORMAL_MODE;
		infoSingleton.badguyGroups = 1;
		infoSingleton.isLevelBoss = infoSingleton.isSecretRoom = false;
		infoSingleton.dungeonCount = 1;
		infoSingleton.lifeActual = infoSingleton.lifeActual_P2 = 100;
		infoSingleton.stateInGame = infoSingleton.STATE_PLAY;
		infoSingleton.numCoinsActual_P1 = 0;
		infoSingleton.showPanel_P1 = infoSingleton.showPanel_P2 = false;
		PlayerStats.resetGame();
		PlayerStats2.resetGame();
		PlayerPrefs.SetString("1_isDead", "FALSE");
		PlayerPrefs.SetString("1_MODE", "ONE_PLAYER");
		Engine.LoadScene("level1");
		Engine.Run(2);
		foreach (GameObject g in infoSingleton.listEnemies.Concat(infoSingleton.listElementsRoom).Where(g => g != null))
			g.SetActive(false);
		start = GameObject.Find("hero").transform.position;
	}

	static ItemBase Chest(float x)
	{
		GameObject chest = Object.Instantiate(Resources.Load("prefabs/Elements/Treasure"), start + new Vector3(x, 0, 0), new Quaternion(0, 0, 0, 0)) as GameObject;
		chest.transform.parent = GameObject.Find("Efects").transform;
		return chest.GetComponent<ItemBase>();
	}

	static void WalkTo(float x, string hero = "hero")
	{
		GameObject.Find(hero).transform.position = start + new Vector3(x, 0, 0);
		Engine.Run(2);
	}

	static void Take()
	{
		Engine.Run(1, KeyCode.A);
		Engine.Run(2);
	}

	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<TextMeshPro>().text;
	}

	// The stats panel's row with this label: column 1 the bonus, 2 the value.
	static string Row(string label, int column = 2)
	{
		TextMeshPro[] texts = Engine.Objects().Select(g => g.GetComponent<TextMeshPro>()).Where(t => t != null).ToArray();
		Vector3 at = texts.First(t => t.text == label).transform.position;
		return texts.First(t => Mathf.Abs(t.transform.position.y - at.y) < 0.01f && Mathf.Abs(t.transform.position.x - at.x - column) < 0.01f).text;
	}

	[Fact]
	public void TakingAChestEquipsItDropsTheOldPieceAndWalkingAwayCancels()
	{
		Start();
		// The hero already wears a helm, a plate and boots besides the starting shield, so every
		// armour piece replaces one.
		PlayerStats.ItemName3 = "Helm";
		PlayerStats.ItemName4 = "Plate";
		PlayerStats.ItemName5 = "Boots";
		float armor = PlayerStats.Armor;
		ItemBase chest = Chest(2.5f);
		chest.initItemBase(0, 0, 222);
		Engine.Run(2);

		WalkTo(2.5f);
		Assert.True(infoSingleton.showPanel_P1);
		Assert.EndsWith(" Armor", infoSingleton.nameItem_P1);
		Assert.Equal(infoSingleton.nameItem_P1 + "\nDamage " + PlayerStats.DamageTemp + "\nCritical " + PlayerStats.CriticalTemp + "\nArmor " + PlayerStats.ArmorTemp, Text("item_panel_P1"));
		Assert.Equal(armor, PlayerStats.Armor);
		float preview = PlayerStats.ArmorTemp;

		Take();
		Assert.True(chest == null);
		Assert.Equal(preview, PlayerStats.Armor);
		float[] worn = { PlayerStats.Rareity2, PlayerStats.Rareity3, PlayerStats.Rareity4, PlayerStats.Rareity5 };
		Assert.Contains(3f, worn);
		Assert.Equal(PlayerStats.Armor, PlayerPrefs.GetFloat("1 P1_Armor"));
		Assert.Equal("" + PlayerStats.Armor, Row("Armor"));
		// The old piece lies beside as a chest of its own, and the doll records the look it shows.
		ItemBase old = Engine.Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<ItemBase>()).Single(i => i != null);
		Assert.Equal(1, PlayerPrefs.GetInt(PlayerStats.ItemName1.ToUpper() + "_" + infoSingleton.weapon_P1));
		Assert.NotNull(GameObject.Find("weapon_P1").GetComponent<SpriteRenderer>().sprite);

		// On the old piece its preview opens; walking away closes it and leaves the gear as it was.
		WalkTo(old.transform.position.x - start.x);
		Assert.True(infoSingleton.showPanel_P1);
		WalkTo(-2);
		Assert.False(infoSingleton.showPanel_P1);
		Assert.Equal("", Text("item_panel_P1"));
		Assert.Equal(preview, PlayerStats.Armor);
		Assert.Equal(worn, new[] { PlayerStats.Rareity2, PlayerStats.Rareity3, PlayerStats.Rareity4, PlayerStats.Rareity5 });
		Assert.True(old != null);
	}

	[Fact]
	public void CoinsPickedUpAreCountedSpentInTheShopAndBackAfterContinue()
	{
		Start();
		Object.Instantiate(Resources.Load("prefabs/Elements/Coins"), start + new Vector3(-2, 0, 0), new Quaternion(0, 0, 0, 0));
		Engine.Run(2);
		WalkTo(-2);
		Assert.Equal(10, infoSingleton.numCoins_P1);
		Engine.Run(300);
		Assert.Equal("00010", Text("coins_P1"));

		ItemBase shop = Chest(2.5f);
		shop.costeTreasure = 6;
		shop.initItemBase(0, 0, 222);
		shop.initItemShop();
		Engine.Run(2);
		WalkTo(2.5f);
		Take();
		Assert.Equal(4, infoSingleton.numCoins_P1);
		Assert.True(shop != null);
		Assert.Equal(4, PlayerPrefs.GetInt("1 COINS_P1"));
		Engine.Run(300);
		Assert.Equal("00004", Text("coins_P1"));

		// The menu loads every slot's hero (the empty slot 3 starts afresh), then Continue on slot 1.
		Engine.LoadScene("MainMenu");
		Engine.Run(2);
		Assert.Equal(0, infoSingleton.numCoins_P1);
		foreach (KeyCode key in new[] { KeyCode.A, KeyCode.A })
		{
			Engine.Run(1, key);
			Engine.Run(40);
		}
		Assert.Equal(1, infoSingleton.saveSlot);
		Assert.Equal(4, infoSingleton.numCoins_P1);
	}

	[Fact]
	public void StatsPanelShowsTheCurrentStats()
	{
		Start();
		Assert.Equal("" + PlayerStats.Damage, Row("Damage"));
		GameObject strength = Object.Instantiate(Resources.Load("prefabs/Elements/PickupStat"), start + new Vector3(2.5f, 0, 0), new Quaternion(0, 0, 0, 0)) as GameObject;
		strength.GetComponent<PickupStat>().initStates(1);
		Engine.Run(2);
		WalkTo(2.5f);

		Assert.Equal("+" + PlayerStats.pStr, Row("Damage", 1));
		Assert.Equal("" + (PlayerStats.pStr + 2), Row("Damage"));
		// A dexterity point raises Critical, and crit damage follows it in the same recompute.
		GameObject dexterity = Object.Instantiate(Resources.Load("prefabs/Elements/PickupStat"), start + new Vector3(-2.5f, 0, 0), new Quaternion(0, 0, 0, 0)) as GameObject;
		dexterity.GetComponent<PickupStat>().initStates(2);
		Engine.Run(2);
		WalkTo(-2.5f);
		Assert.Equal(1f, PlayerStats.Critical);
		Assert.Equal((1f + PlayerStats.pCritDamage) * 3f, PlayerStats.CritDamage);
		Assert.Equal("" + PlayerStats.Armor, Row("Armor"));
		Assert.Equal(PlayerStats.Crit + "%", Row("Critic"));
		Assert.Equal("" + PlayerStats.RunSpeed, Row("Run Speed"));
	}

	[Fact]
	public void HelmPlateAndBootsOfOneRarityGiveTheSetBonus()
	{
		Start();
		PlayerStats.ItemName3 = "Helm";
		PlayerStats.Rareity3 = 3;
		PlayerStats.ItemName4 = "Plate";
		PlayerStats.Rareity4 = 3;
		// Rarity 3 boots with 6 armor, made as a dropped piece is.
		ItemBase boots = Chest(2.5f);
		boots.initItemBaseChange(5, 0, 0, 6, 0, 0, 0, 0, 0, 0, 0, 0, 0, "Boots", "", 3, 3, 1, 1, 6, 0, 0, -1);
		Engine.Run(2);
		WalkTo(2.5f);
		Take();

		Assert.Equal(3f, infoSingleton.itemSet);
		Assert.Equal(PlayerStats.pProc + 25, PlayerStats.Proc);
	}

	[Fact]
	public void AChestDroppedDuringAPreviewLeavesTheTakenItemItsOwnSlot()
	{
		Start();
		float armor = PlayerStats.Armor;
		ItemBase boots = Chest(2.5f);
		boots.initItemBaseChange(5, 0, 0, 6, 0, 0, 0, 0, 0, 0, 0, 0, 0, "Boots", "", 3, 3, 1, 1, 6, 0, 0, -1);
		Engine.Run(2);
		WalkTo(2.5f);

		// Another chest drops elsewhere (as from a slain enemy) before the boots are taken.
		Chest(-3).initItemBase(0, 0, 222, false, 0f, string.Empty, 0f, 0f, 0f, 0f, 0f, 0f, 0f, true);
		Engine.Run(2);
		Take();
		Assert.True(boots == null);
		Assert.Equal("Boots", PlayerStats.ItemName5);
		Assert.Equal(armor + 6, PlayerStats.Armor);
	}

	[Fact]
	public void PlayerTwoOnAChestOpensPlayerTwosPanel()
	{
		Start(true);
		Chest(2.5f).initItemBase(0, 0, 222);
		Engine.Run(2);
		WalkTo(2.5f, "hero2");

		Assert.True(infoSingleton.showPanel_P2);
		Assert.False(infoSingleton.showPanel_P1);
		Assert.EndsWith(" Armor", infoSingleton.nameItem_P2);
	}
}
