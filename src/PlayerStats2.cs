/*
 * Holds one player's whole character state in static fields. It turns equipped slot values, a
 * selected rune and attribute points into combat stats, then stores everything in PlayerPrefs
 * under keys prefixed by infoSingleton.saveSlot. Stats runs addRune, picks an item set from the
 * rarities of slots 3 to 5, recomputes the live stats with that set's bonuses and ends with
 * saveGame. StatsTemp repeats the arithmetic on the Temp copies without saving, and resetStats
 * seeds some of those copies from the live slots. recoverGame loads a slot when its coin key
 * exists and otherwise falls back to resetGame, which restores the initial values and saves them.
 * Because the fields are static and partly shared with infoSingleton, each of these calls changes
 * what every other reader sees.
 */
using UnityEngine;

/// <summary>
/// The only instance member is an empty Start; every field and every other method is static, so
/// callers use them through the class name without needing a component instance.
/// </summary>
public class PlayerStats2 : MonoBehaviour
{
	public static bool isGuard;
	public static bool isStuned;
	/// <summary>
	/// fiends, ghosthunter and Key are cleared by resetGame but are neither written to nor read
	/// from PlayerPrefs in this class, so they do not come back with a loaded slot.
	/// </summary>
	public static int fiends;
	public static int ghosthunter;
	/// <summary>
	/// Bonus amounts chosen by Stats from infoSingleton.itemSet and read again by StatsTemp. They
	/// are not saved or loaded; resetGame zeroes them, and only Stats sets them to a set's values.
	/// </summary>
	public static int SetBonus;
	public static int SetBonus2;
	/// <summary>
	/// Mirrors infoSingleton.numCoins_P2. saveGame copies the shared count into Coins before
	/// storing it, recoverGame sets both from the COINS_P2 key, and resetGame zeroes both. Because
	/// saveGame takes numCoins_P2, a change made only to Coins is overwritten on the next save.
	/// </summary>
	public static int Coins;
	public static int Key;
	/// <summary>
	/// Per-player inputs added on top of the slot sums. pStr, pDex and pVit are saved and restored;
	/// the other p* fields are not stored. addRune rewrites pDefend, pCrit, pProc, pChop, pPotion,
	/// pLifeSteal, pCritDamage, pArmor and pCleave on every Stats call. pStr also feeds MaxHealth
	/// at 0.6 per point, and pDex feeds both Critical and Armor.
	/// </summary>
	public static float pStr;
	public static float pDex;
	public static float pVit;
	public static float pArmor;
	public static float pRunSpeed;
	public static float pProc;
	public static float pCrit;
	public static float pDefend;
	public static float pPotion;
	public static float pChop;
	public static float pCleave;
	public static float pLifeSteal;
	public static float pInstant;
	public static float pCritDamage;

	/// <summary>
	/// Live derived stats. Stats writes them, saveGame stores them and recoverGame reads them back
	/// as stored rather than recomputing them. Damage starts at 1 and AttackSpeed at 5. AttackSpeed
	/// has no formula in this class, so it keeps its initializer, its reset value or its loaded
	/// value.
	/// </summary>
	public static float MaxHealth;
	public static float Damage = 1f;
	public static float CritDamage;
	public static float AuraDamage;
	public static float Armor;
	public static float Critical;
	public static float AttackSpeed = 5f;
	public static float RunSpeed;
	public static float Proc;
	public static float Crit;
	public static float Defend;
	public static float Potion;
	public static float Chop;
	public static float Cleave;
	public static float LifeSteal;
	public static float Instant;

	/// <summary>
	/// Shield counts derived from slotArmor2 by saveGame and recoverGame and clamped to 5..12; they
	/// are not stored in PlayerPrefs. Both start at 5, which is also what the clamp gives for the
	/// default slotArmor2 of 4.
	/// </summary>
	public static int maxLifeShield = 5;
	public static int actualLifeShield = 5;

	/// <summary>
	/// Preview counterparts of the live stats. Only StatsTemp fills them, working from the
	/// slot*Temp fields, and they are never saved. Their initial values match the live defaults:
	/// DamageTemp 1 and AttackSpeedTemp 5.
	/// </summary>
	public static float MaxHealthTemp;
	public static float DamageTemp = 1f;
	public static float CritDamageTemp;
	public static float AuraDamageTemp;
	public static float ArmorTemp;
	public static float CriticalTemp;
	public static float AttackSpeedTemp = 5f;
	public static float RunSpeedTemp;
	public static float ProcTemp;
	public static float CritTemp;
	public static float DefendTemp;
	public static float PotionTemp;
	public static float ChopTemp;
	public static float CleaveTemp;
	public static float LifeStealTemp;
	public static float InstantTemp;

	/// <summary>
	/// Saved and loaded with the slot but never read by the stat formulas. Crown starts at 12,
	/// ScoreStreak at 0 and each Score multiplier at 1, and resetGame restores exactly these
	/// values.
	/// </summary>
	public static float Crown = 12f;
	public static float ScoreStreak;
	public static float ScoreGibs = 1;
	public static float ScoreStun = 1;
	public static float ScoreIce = 1;
	public static float ScoreFire = 1;
	public static float ScoreLight = 1;
	public static float ScorePoision = 1;
	public static float ScoreGem = 1;
	public static float ScoreLfire = 1;

	/// <summary>
	/// Per-slot values for the six equipment slots, numbered 1 to 6 in the names. Stats adds each
	/// stat across all six slots, so a slot without that stat must hold 0 for it. The defaults give
	/// slot 1 Damage 2 and slot 2 Armor 4, alongside ItemName1 Sword and ItemName2 Shield.
	/// </summary>
	public static float slotLevel1;
	public static float slotLevel2;
	public static float slotLevel3;
	public static float slotLevel4;
	public static float slotLevel5;
	public static float slotLevel6;
	public static float slotDamage1 = 2;
	public static float slotDamage2;
	public static float slotDamage3;
	public static float slotDamage4;
	public static float slotDamage5;
	public static float slotDamage6;

	public static float slotCritical1;
	public static float slotCritical2;
	public static float slotCritical3;
	public static float slotCritical4;
	public static float slotCritical5;
	public static float slotCritical6;

	public static float slotArmor1;
	/// <summary>
	/// Besides adding to Armor, slotArmor2 alone sets the shield counts: saveGame and recoverGame
	/// cast it to int, which truncates, and clamp the result to 5..12. Example: 4 gives 5, 7.9
	/// gives 7 and 15 gives 12.
	/// </summary>
	public static float slotArmor2 = 4;
	public static float slotArmor3;
	public static float slotArmor4;
	public static float slotArmor5;
	public static float slotArmor6;

	public static float slotRunSpeed1;
	public static float slotRunSpeed2;
	public static float slotRunSpeed3;
	public static float slotRunSpeed4;
	public static float slotRunSpeed5;
	public static float slotRunSpeed6;

	public static float slotProc1;
	public static float slotProc2;
	public static float slotProc3;
	public static float slotProc4;
	public static float slotProc5;
	public static float slotProc6;

	public static float slotCrit1;
	public static float slotCrit2;
	public static float slotCrit3;
	public static float slotCrit4;
	public static float slotCrit5;
	public static float slotCrit6;

	public static float slotDefend1;
	public static float slotDefend2;
	public static float slotDefend3;
	public static float slotDefend4;
	public static float slotDefend5;
	public static float slotDefend6;

	public static float slotPotion1;
	public static float slotPotion2;
	public static float slotPotion3;
	public static float slotPotion4;
	public static float slotPotion5;
	public static float slotPotion6;

	public static float slotChop1;
	public static float slotChop2;
	public static float slotChop3;
	public static float slotChop4;
	public static float slotChop5;
	public static float slotChop6;

	public static float slotCleave1;
	public static float slotCleave2;
	public static float slotCleave3;
	public static float slotCleave4;
	public static float slotCleave5;
	public static float slotCleave6;

	public static float slotLifeSteal1;
	public static float slotLifeSteal2;
	public static float slotLifeSteal3;
	public static float slotLifeSteal4;
	public static float slotLifeSteal5;
	public static float slotLifeSteal6;

	public static float slotInstant1;
	public static float slotInstant2;
	public static float slotInstant3;
	public static float slotInstant4;
	public static float slotInstant5;
	public static float slotInstant6;
	
	/// <summary>
	/// Working copies of the slot values, used only by StatsTemp and never saved. resetStats
	/// refreshes the Damage, Critical and Armor copies from the live slots. In this class, only
	/// resetGame writes the other copies.
	/// </summary>
	public static float slotDamage1Temp = 2;
	public static float slotDamage2Temp;
	public static float slotDamage3Temp;
	public static float slotDamage4Temp;
	public static float slotDamage5Temp;
	public static float slotDamage6Temp;
	
	public static float slotCritical1Temp;
	public static float slotCritical2Temp;
	public static float slotCritical3Temp;
	public static float slotCritical4Temp;
	public static float slotCritical5Temp;
	public static float slotCritical6Temp;
	
	public static float slotArmor1Temp;
	public static float slotArmor2Temp = 4;
	public static float slotArmor3Temp;
	public static float slotArmor4Temp;
	public static float slotArmor5Temp;
	public static float slotArmor6Temp;
	
	public static float slotRunSpeed1Temp;
	public static float slotRunSpeed2Temp;
	public static float slotRunSpeed3Temp;
	public static float slotRunSpeed4Temp;
	public static float slotRunSpeed5Temp;
	public static float slotRunSpeed6Temp;
	
	public static float slotProc1Temp;
	public static float slotProc2Temp;
	public static float slotProc3Temp;
	public static float slotProc4Temp;
	public static float slotProc5Temp;
	public static float slotProc6Temp;
	
	public static float slotCrit1Temp;
	public static float slotCrit2Temp;
	public static float slotCrit3Temp;
	public static float slotCrit4Temp;
	public static float slotCrit5Temp;
	public static float slotCrit6Temp;
	
	public static float slotDefend1Temp;
	public static float slotDefend2Temp;
	public static float slotDefend3Temp;
	public static float slotDefend4Temp;
	public static float slotDefend5Temp;
	public static float slotDefend6Temp;
	
	public static float slotPotion1Temp;
	public static float slotPotion2Temp;
	public static float slotPotion3Temp;
	public static float slotPotion4Temp;
	public static float slotPotion5Temp;
	public static float slotPotion6Temp;
	
	public static float slotChop1Temp;
	public static float slotChop2Temp;
	public static float slotChop3Temp;
	public static float slotChop4Temp;
	public static float slotChop5Temp;
	public static float slotChop6Temp;
	
	public static float slotCleave1Temp;
	public static float slotCleave2Temp;
	public static float slotCleave3Temp;
	public static float slotCleave4Temp;
	public static float slotCleave5Temp;
	public static float slotCleave6Temp;
	
	public static float slotLifeSteal1Temp;
	public static float slotLifeSteal2Temp;
	public static float slotLifeSteal3Temp;
	public static float slotLifeSteal4Temp;
	public static float slotLifeSteal5Temp;
	public static float slotLifeSteal6Temp;
	
	public static float slotInstant1Temp;
	public static float slotInstant2Temp;
	public static float slotInstant3Temp;
	public static float slotInstant4Temp;
	public static float slotInstant5Temp;
	public static float slotInstant6Temp;
	
	/// <summary>
	/// Display strings per slot, saved and loaded as plain strings. sirName2 starts as Shield; the
	/// others start null until resetGame sets them to empty. PlayerPrefs.GetString returns an empty
	/// string for a missing key.
	/// </summary>
	public static string sirName1;
	public static string sirName2 = "Shield";
	public static string sirName3;
	public static string sirName4;
	public static string sirName5;
	public static string sirName6;

	/// <summary>
	/// ItemName1 also selects the weapon type code written by saveGame. recoverGame replaces the
	/// loaded name with one derived from that code, so after a load slot 1 always holds one of
	/// Sword, Axe, Hammer, Blade, Spear or Dagger.
	/// </summary>
	public static string ItemName1 = "Sword";
	public static string ItemName2 = "Shield";
	public static string ItemName3;
	public static string ItemName4;
	public static string ItemName5;
	public static string ItemName6;

	/// <summary>
	/// Slot flags. Slot2 starts true, alongside the default Shield in slot 2. resetGame resets
	/// them, but they are not saved or loaded in this class.
	/// </summary>
	public static bool Slot1 = false;
	public static bool Slot2 = true;
	public static bool Slot3 = false;
	public static bool Slot4 = false;
	public static bool Slot5 = false;
	public static bool Slot6 = false;

	/// <summary>
	/// Per-item records for the six slots: three Stat numbers, a rarity, two mods and a lockedType,
	/// all saved and loaded as floats. Slot 2 starts with Stat2_1 4, rarity 1 and lockedType 3. Of
	/// these fields, the stat math reads only Rareity3, Rareity4 and Rareity5, to choose the item
	/// set.
	/// </summary>
	public static float Stat1_1 = 0;
	public static float Stat1_2 = 0;
	public static float Stat1_3 = 0;
	public static float Rareity1 = 0;
	public static float mod1_1;
	public static float mod1_2;
	public static float lockedType1;

	public static float Stat2_1 = 4;
	public static float Stat2_2 = 0;
	public static float Stat2_3 = 0;
	public static float Rareity2 = 1;
	public static float mod2_1;
	public static float mod2_2;
	public static float lockedType2 = 3;

	public static float Stat3_1 = 0;
	public static float Stat3_2 = 0;
	public static float Stat3_3 = 0;
	public static float Rareity3 = 0;
	public static float mod3_1;
	public static float mod3_2;
	public static float lockedType3;

	public static float Stat4_1 = 0;
	public static float Stat4_2 = 0;
	public static float Stat4_3 = 0;
	public static float Rareity4 = 0;
	public static float mod4_1;
	public static float mod4_2;
	public static float lockedType4;

	public static float Stat5_1 = 0;
	public static float Stat5_2 = 0;
	public static float Stat5_3 = 0;
	public static float Rareity5 = 0;
	public static float mod5_1;
	public static float mod5_2;
	public static float lockedType5;

	public static float Stat6_1 = 0;
	public static float Stat6_2 = 0;
	public static float Stat6_3 = 0;
	public static float Rareity6 = 0;
	public static float mod6_1;
	public static float mod6_2;
	public static float lockedType6;

	/// <summary>
	/// Empty: the state comes from the static initializers, recoverGame or resetGame, not from this
	/// component's lifecycle.
	/// </summary>
	void Start ()
	{
	}

	/// <summary>
	/// Recomputes every live stat and saves. The order matters: addRune first so the rune fields
	/// are current, then the item set and its two bonus amounts, then the base formulas, then the
	/// set blocks, and CritDamage last. Each base formula rounds its sum with Mathf.Round, which
	/// sends a .5 to the nearest even integer. Example with default slots and rune 0: Damage =
	/// round(10 + 2) = 12, Armor = 4, Crit = 3, Defend = 3, RunSpeed = 132 and MaxHealth = 100 +
	/// round(0 + 6) = 106.
	/// </summary>
	public static void Stats ()
	{
		addRune ();

		// A set is active only when slots 3, 4 and 5 share one rarity from 1 to 7 or 9. A mix, any
		// other shared value such as 8, or all three at 0 gives set 0. Example: rarities 2, 2, 2
		// give set 2, while 2, 2, 3 give 0. The result goes into the shared infoSingleton.itemSet,
		// so other readers see it as soon as this runs.
		if (Rareity3 == 1 && Rareity4 == 1 && Rareity5 == 1) {
			infoSingleton.itemSet = 1;
		} else if (Rareity3 == 2 && Rareity4 == 2 && Rareity5 == 2) {
			infoSingleton.itemSet = 2;
		} else if (Rareity3 == 3 && Rareity4 == 3 && Rareity5 == 3) {
			infoSingleton.itemSet = 3;
		} else if (Rareity3 == 4 && Rareity4 == 4 && Rareity5 == 4) {
			infoSingleton.itemSet = 4;
		} else if (Rareity3 == 5 && Rareity4 == 5 && Rareity5 == 5) {
			infoSingleton.itemSet = 5;
		} else if (Rareity3 == 6 && Rareity4 == 6 && Rareity5 == 6) {
			infoSingleton.itemSet = 6;
		} else if (Rareity3 == 7 && Rareity4 == 7 && Rareity5 == 7) {
			infoSingleton.itemSet = 7;
		}else if (Rareity3 == 9 && Rareity4 == 9 && Rareity5 == 9) {
			infoSingleton.itemSet = 9;
		} else {
			infoSingleton.itemSet = 0;
		}

		// The bonus amounts follow the set just selected. Set 8 and any other value give 0 and 0.
		if (infoSingleton.itemSet == 1) {
			SetBonus = 25;
			SetBonus2 = 64;
		} else if (infoSingleton.itemSet == 2) {
			SetBonus = 25;
			SetBonus2 = 200;
		} else if (infoSingleton.itemSet == 3) {
			SetBonus = 25;
			SetBonus2 = 100;
		} else if (infoSingleton.itemSet == 4) {
			SetBonus = 10;
			SetBonus2 = 64;
		} else if (infoSingleton.itemSet == 5) {
			SetBonus = 100;
			SetBonus2 = 32;
		} else if (infoSingleton.itemSet == 6) {
			SetBonus = 32;
			SetBonus2 = 32;
		} else if (infoSingleton.itemSet == 7) {
			SetBonus = 10;
			SetBonus2 = 64;
		}else if (infoSingleton.itemSet == 9) {
			SetBonus = 16;
			SetBonus2 = 64;
		}else {
			SetBonus = 0;
			SetBonus2 = 0;
		}

		if (infoSingleton.itemSet != 6) {
			// Each guarded formula skips the set whose block below recomputes this stat with a
			// bonus; for example, set 6 leaves Damage to its block, where it becomes 32 plus this
			// same rounded sum. With the default slotDamage1 of 2 and no rune strength, Damage is
			// 2, so the initializer of 1 lasts only until the first Stats call.
			Damage = Mathf.Round (pStr + slotDamage1 + slotDamage2 + slotDamage3 + slotDamage4 + slotDamage5 + slotDamage6);
		}

		if (infoSingleton.itemSet != 1) {
			// Base 3 plus slot and rune values. Example: rune 2 (pCrit 10) with empty slots gives
			// 13, and under set 1 the block below makes it 25 + 13 = 38.
			Crit = Mathf.Round (3 + slotCrit1 + slotCrit2 + slotCrit3 + slotCrit4 + slotCrit5 + slotCrit6 + pCrit);
		}

		if (infoSingleton.itemSet != 5 && infoSingleton.itemSet != 6) {
			// pDex counts toward both Critical here and Armor below, so one point of pDex raises
			// each of them by one before rounding.
			Critical = Mathf.Round (pDex + slotCritical1 + slotCritical2 + slotCritical3 + slotCritical4 + slotCritical5 + slotCritical6);
		}

		if (infoSingleton.itemSet != 1 && infoSingleton.itemSet != 9) {
			// Base 132. Sets 1 and 9 both add SetBonus2, which is 64 for each, in their blocks, so
			// with empty slots RunSpeed becomes 196 under either set.
			RunSpeed = Mathf.Round (132 + slotRunSpeed1 + slotRunSpeed2 + slotRunSpeed3 + slotRunSpeed4 + slotRunSpeed5 + slotRunSpeed6 + pRunSpeed);
		}

		if (infoSingleton.itemSet != 2) {
			// Base 3 plus slots and rune. Set 2's block adds SetBonus 25, so with empty slots and
			// no rune Defend becomes 28.
			Defend = Mathf.Round (3 + slotDefend1 + slotDefend2 + slotDefend3 + slotDefend4 + slotDefend5 + slotDefend6 + pDefend);
		}

		// Computed for every set with no bonus, and before AuraDamage, which averages it in. It
		// includes slotArmor2, so the default shield's 4 counts here as well as in the shield
		// clamp in saveGame.
		Armor = Mathf.Round (pVit + pDex + pArmor + slotArmor1 + slotArmor2 + slotArmor3 + slotArmor4 + slotArmor5 + slotArmor6);
		
		if (infoSingleton.itemSet != 2) {
			// pStr is scaled by 0.6 before rounding. Example: pVit 10 and pStr 20 give round(10 +
			// 12) = 22, so MaxHealth is 122; set 2's block adds SetBonus2 200, giving 322.
			MaxHealth = 100 + Mathf.Round (pVit + pStr * 0.6f);
		}

		if (infoSingleton.itemSet != 3) {
			// Plain sum with no base, so rune 21 alone gives Proc 20, and set 3's block adds
			// SetBonus 25 to make 45.
			Proc = Mathf.Round (slotProc1 + slotProc2 + slotProc3 + slotProc4 + slotProc5 + slotProc6 + pProc);
		}

		if (infoSingleton.itemSet != 3) {
			// Not rounded, so it can hold a fraction: Damage 12, Critical 0 and Armor 4 give 16 /
			// 3 ≈ 5.33. It reads Damage, Critical and Armor as they stand at this point, so it has
			// to stay after those formulas.
			AuraDamage = (Damage + Critical + Armor) / 3;
		}

		if (infoSingleton.itemSet != 4) {
			LifeSteal = Mathf.Round (slotLifeSteal1 + slotLifeSteal2 + slotLifeSteal3 + slotLifeSteal4 + slotLifeSteal5 + slotLifeSteal6 + pLifeSteal);
		}

		if (infoSingleton.itemSet != 4 && infoSingleton.itemSet != 9) {
			// Guarded for both 4 and 9, the two sets whose blocks recompute Instant with a bonus.
			Instant = Mathf.Round (slotInstant1 + slotInstant2 + slotInstant3 + slotInstant4 + slotInstant5 + slotInstant6 + pInstant);
		}

		if (infoSingleton.itemSet != 5) {
			// Set 5's block adds SetBonus2 32 to this sum. Example: rune 19 (pCleave 10) with
			// empty slots gives 10, or 42 under set 5.
			Cleave = Mathf.Round (slotCleave1 + slotCleave2 + slotCleave3 + slotCleave4 + slotCleave5 + slotCleave6 + pCleave);
		}

		if (infoSingleton.itemSet != 7) {
			// Potion and Chop are both left to set 7's block when that set is active, where Chop
			// gains SetBonus 10 and Potion gains SetBonus2 64.
			Potion = Mathf.Round (slotPotion1 + slotPotion2 + slotPotion3 + slotPotion4 + slotPotion5 + slotPotion6 + pPotion);
		}

		if (infoSingleton.itemSet != 7) {
			Chop = Mathf.Round (slotChop1 + slotChop2 + slotChop3 + slotChop4 + slotChop5 + slotChop6 + pChop);
		}

		// Only one set block can run, because itemSet holds a single value. Each block recomputes
		// the stats its guards skipped, using the same rounded sum and adding the whole-number
		// bonus after rounding.
		if (infoSingleton.itemSet == 1) {
			Crit = SetBonus + Mathf.Round (3 + slotCrit1 + slotCrit2 + slotCrit3 + slotCrit4 + slotCrit5 + slotCrit6 + pCrit);
			RunSpeed = SetBonus2 + Mathf.Round (132 + slotRunSpeed1 + slotRunSpeed2 + slotRunSpeed3 + slotRunSpeed4 + slotRunSpeed5 + slotRunSpeed6 + pRunSpeed);
			// Set 1 raises the crit damage multiplier from 3 to 4.
			CritDamage = (Critical + pCritDamage) * 4;
		}
		if (infoSingleton.itemSet == 2) {
			Defend = SetBonus + Mathf.Round (3 + slotDefend1 + slotDefend2 + slotDefend3 + slotDefend4 + slotDefend5 + slotDefend6 + pDefend);
			MaxHealth = SetBonus2 + 100 + Mathf.Round (pVit + pStr * 0.6f);
		}
		if (infoSingleton.itemSet == 3) {
			Proc = SetBonus + Mathf.Round (slotProc1 + slotProc2 + slotProc3 + slotProc4 + slotProc5 + slotProc6 + pProc);
			// SetBonus2 100 is added to the unrounded average. Example: Damage 12, Critical 0 and
			// Armor 4 give 100 + 5.33 ≈ 105.33.
			AuraDamage = SetBonus2 + (Damage + Critical + Armor) / 3;
		}
		if (infoSingleton.itemSet == 4) {
			// LifeSteal takes SetBonus2 64 and Instant takes SetBonus 10. Example: rune 12
			// (pLifeSteal 2) with empty slots gives LifeSteal 66 and Instant 10.
			LifeSteal = SetBonus2 + Mathf.Round (slotLifeSteal1 + slotLifeSteal2 + slotLifeSteal3 + slotLifeSteal4 + slotLifeSteal5 + slotLifeSteal6 + pLifeSteal);
			Instant = SetBonus + Mathf.Round (slotInstant1 + slotInstant2 + slotInstant3 + slotInstant4 + slotInstant5 + slotInstant6 + pInstant);
		}
		if (infoSingleton.itemSet == 5) {
			Critical = SetBonus + Mathf.Round (pDex + slotCritical1 + slotCritical2 + slotCritical3 + slotCritical4 + slotCritical5 + slotCritical6);
			Cleave = SetBonus2 + Mathf.Round (slotCleave1 + slotCleave2 + slotCleave3 + slotCleave4 + slotCleave5 + slotCleave6 + pCleave);
		}
		if (infoSingleton.itemSet == 6) {
			// Both bonuses are 32 for this set. Example: rune 0 with default slots gives Damage =
			// 32 + round(10 + 2) = 44.
			Damage = SetBonus + Mathf.Round (pStr + slotDamage1 + slotDamage2 + slotDamage3 + slotDamage4 + slotDamage5 + slotDamage6);
			Critical = SetBonus2 + Mathf.Round (pDex + slotCritical1 + slotCritical2 + slotCritical3 + slotCritical4 + slotCritical5 + slotCritical6);
		}
		if (infoSingleton.itemSet == 7) {
			Chop = SetBonus + Mathf.Round (slotChop1 + slotChop2 + slotChop3 + slotChop4 + slotChop5 + slotChop6 + pChop);
			Potion = SetBonus2 + Mathf.Round (slotPotion1 + slotPotion2 + slotPotion3 + slotPotion4 + slotPotion5 + slotPotion6 + pPotion);
		}
		if (infoSingleton.itemSet == 9) {
			// Both stats take SetBonus2 64. With empty slots and no rune values, Instant becomes
			// 64 and RunSpeed 196.
			Instant = SetBonus2 + Mathf.Round (slotInstant1 + slotInstant2 + slotInstant3 + slotInstant4 + slotInstant5 + slotInstant6 + pInstant);
			RunSpeed = SetBonus2 + Mathf.Round (132 + slotRunSpeed1 + slotRunSpeed2 + slotRunSpeed3 + slotRunSpeed4 + slotRunSpeed5 + slotRunSpeed6 + pRunSpeed);
		}

		// After the set blocks, so it reads this call's Critical. Example: Critical 10 gives CritDamage 30.
		if (infoSingleton.itemSet != 1) {
			CritDamage = (Critical + pCritDamage) * 3;
		}

		// Every Stats call ends by writing the whole slot to PlayerPrefs and refilling the shield
		// counts, so callers need no separate save afterwards.
		saveGame ();
	}

	/// <summary>
	/// Each rune sets exactly one p* field, after the fields only runes set are cleared, so no
	/// value left by an earlier rune stays. Runes 4 and 20, and numbers outside 0..25, add
	/// nothing.
	/// </summary>
	static void addRune ()
	{
		// pStr, pDex, pVit, pRunSpeed and pInstant are not in this list. Of these, runes write
		// only pStr, through runes 0, 6, 10, 16 and 18.
		pDefend = pCrit = pProc = pChop = pPotion = pLifeSteal = pCritDamage = pArmor = pCleave = 0;
		// numRuneSelected comes from the shared infoSingleton. Several runes raise the same field
		// by rising amounts; for example, runes 2, 8, 14 and 24 set pCrit to 10, 15, 20 and 30.
		switch (infoSingleton.numRuneSelected) {
		case 0:
			pStr = 10;
			break;
		case 1:
			pDefend = 10;
			break;
		case 2:
			pCrit = 10;
			break;
		case 3:
			pProc = 10;
			break;
		case 4:
			break;
		case 5:
			pChop = 10;
			break;
		case 6:
			pStr = 20;
			break;
		case 7:
			pProc = 15;
			break;
		case 8:
			pCrit = 15;
			break;
		case 9:
			pChop = 15;
			break;
		case 10:
			pStr = 10;
			break;
		case 11:
			pPotion = 10;
			break;
		case 12:
			pLifeSteal = 2;
			break;
		case 13:
			pChop = 20;
			break;
		case 14:
			pCrit = 20;
			break;
		case 15:
			// Stats adds pCritDamage to Critical before multiplying. Example: rune 15 with
			// Critical 10 gives (10 + 5) * 3 = 45, or (10 + 5) * 4 = 60 under set 1.
			pCritDamage = 5;
			break;
		case 16:
			pStr = 15;
			break;
		case 17:
			pArmor = 10;
			break;
		case 18:
			pStr = 20;
			break;
		case 19:
			pCleave = 10;
			break;
		case 20:
			break;
		case 21:
			pProc = 20;
			break;
		case 22:
			pLifeSteal = 4;
			break;
		case 23:
			pCritDamage = 10;
			break;
		case 24:
			pCrit = 30;
			break;
		case 25:
			pCleave = 20;
			break;
		}
	}

	/// <summary>
	/// Copies the live Damage, Critical and Armor slot values into their Temp copies. The Temp
	/// copies of the other nine stat groups keep whatever they held, so a preview of those stats
	/// does not start from the live slots.
	/// </summary>
	public static void resetStats ()
	{
		slotDamage1Temp = slotDamage1;
		slotDamage2Temp = slotDamage2;
		slotDamage3Temp = slotDamage3;
		slotDamage4Temp = slotDamage4;
		slotDamage5Temp = slotDamage5;
		slotDamage6Temp = slotDamage6;

		slotCritical1Temp = slotCritical1;
		slotCritical2Temp = slotCritical2;
		slotCritical3Temp = slotCritical3;
		slotCritical4Temp = slotCritical4;
		slotCritical5Temp = slotCritical5;
		slotCritical6Temp = slotCritical6;
		
		slotArmor1Temp = slotArmor1;
		slotArmor2Temp = slotArmor2;
		slotArmor3Temp = slotArmor3;
		slotArmor4Temp = slotArmor4;
		slotArmor5Temp = slotArmor5;
		slotArmor6Temp = slotArmor6;
	}

	/// <summary>
	/// Runs the same set detection and formulas as Stats on the slot*Temp fields and writes the
	/// *Temp results, without refreshing runes and without saving. The rune p* fields are those
	/// left by the last addRune call. It sets infoSingleton.itemSet but not SetBonus or SetBonus2,
	/// so the bonuses it adds come from the last Stats call, or are 0 after resetGame.
	/// </summary>
	public static void StatsTemp ()
	{
		// It reads the live Rareity3 to Rareity5, since there are no Temp rarities, so for the
		// same item records it picks the same set that Stats picks.
		if (Rareity3 == 1 && Rareity4 == 1 && Rareity5 == 1) {
			infoSingleton.itemSet = 1;
		} else if (Rareity3 == 2 && Rareity4 == 2 && Rareity5 == 2) {
			infoSingleton.itemSet = 2;
		} else if (Rareity3 == 3 && Rareity4 == 3 && Rareity5 == 3) {
			infoSingleton.itemSet = 3;
		} else if (Rareity3 == 4 && Rareity4 == 4 && Rareity5 == 4) {
			infoSingleton.itemSet = 4;
		} else if (Rareity3 == 5 && Rareity4 == 5 && Rareity5 == 5) {
			infoSingleton.itemSet = 5;
		} else if (Rareity3 == 6 && Rareity4 == 6 && Rareity5 == 6) {
			infoSingleton.itemSet = 6;
		} else if (Rareity3 == 7 && Rareity4 == 7 && Rareity5 == 7) {
			infoSingleton.itemSet = 7;
		}else if (Rareity3 == 9 && Rareity4 == 9 && Rareity5 == 9) {
			infoSingleton.itemSet = 9;
		} else {
			infoSingleton.itemSet = 0;
		}

		if (infoSingleton.itemSet != 6) {
			DamageTemp = Mathf.Round (pStr + slotDamage1Temp + slotDamage2Temp + slotDamage3Temp + slotDamage4Temp + slotDamage5Temp + slotDamage6Temp);
		}

		if (infoSingleton.itemSet != 1) {
			CritDamageTemp = CriticalTemp * 3;
		}

		if (infoSingleton.itemSet != 1) {
			CritTemp = Mathf.Round (3 + slotCrit1Temp + slotCrit2Temp + slotCrit3Temp + slotCrit4Temp + slotCrit5Temp + slotCrit6Temp + pCrit);
		}

		if (infoSingleton.itemSet != 5 && infoSingleton.itemSet != 6) {
			CriticalTemp = Mathf.Round (pDex + slotCritical1Temp + slotCritical2Temp + slotCritical3Temp + slotCritical4Temp + slotCritical5Temp + slotCritical6Temp);
		}

		if (infoSingleton.itemSet != 1 && infoSingleton.itemSet != 9) {
			RunSpeedTemp = Mathf.Round (132 + slotRunSpeed1Temp + slotRunSpeed2Temp + slotRunSpeed3Temp + slotRunSpeed4Temp + slotRunSpeed5Temp + slotRunSpeed6Temp + pRunSpeed);
		}

		if (infoSingleton.itemSet != 2) {
			DefendTemp = Mathf.Round (3 + slotDefend1Temp + slotDefend2Temp + slotDefend3Temp + slotDefend4Temp + slotDefend5Temp + slotDefend6Temp + pDefend);
		}
				
		ArmorTemp = Mathf.Round (pVit + pDex + slotArmor1Temp + slotArmor2Temp + slotArmor3Temp + slotArmor4Temp + slotArmor5Temp + slotArmor6Temp);

		if (infoSingleton.itemSet != 2) {
			MaxHealthTemp = 100 + Mathf.Round (pVit + pStr * 0.6f);
		}

		if (infoSingleton.itemSet != 3) {
			ProcTemp = Mathf.Round (slotProc1Temp + slotProc2Temp + slotProc3Temp + slotProc4Temp + slotProc5Temp + slotProc6Temp + pProc);
		}

		if (infoSingleton.itemSet != 3) {
			// The same unrounded average as in Stats, built from the Temp values as they stand
			// here; set 3's block later adds SetBonus2 to it.
			AuraDamageTemp = (DamageTemp + CriticalTemp + ArmorTemp) / 3;
		}

		if (infoSingleton.itemSet != 4) {
			LifeStealTemp = Mathf.Round (slotLifeSteal1Temp + slotLifeSteal2Temp + slotLifeSteal3Temp + slotLifeSteal4Temp + slotLifeSteal5Temp + slotLifeSteal6Temp + pLifeSteal);
		}

		if (infoSingleton.itemSet != 4 && infoSingleton.itemSet != 9) {
			InstantTemp = Mathf.Round (slotInstant1Temp + slotInstant2Temp + slotInstant3Temp + slotInstant4Temp + slotInstant5Temp + slotInstant6Temp + pInstant);
		}

		if (infoSingleton.itemSet != 5) {
			CleaveTemp = Mathf.Round (slotCleave1Temp + slotCleave2Temp + slotCleave3Temp + slotCleave4Temp + slotCleave5Temp + slotCleave6Temp + pCleave);
		}

		if (infoSingleton.itemSet != 7) {
			PotionTemp = Mathf.Round (slotPotion1Temp + slotPotion2Temp + slotPotion3Temp + slotPotion4Temp + slotPotion5Temp + slotPotion6Temp + pPotion);
		}

		if (infoSingleton.itemSet != 7) {
			ChopTemp = Mathf.Round (slotChop1Temp + slotChop2Temp + slotChop3Temp + slotChop4Temp + slotChop5Temp + slotChop6Temp + pChop);
		}

		if (infoSingleton.itemSet == 1) {
			CritTemp = SetBonus + Mathf.Round (3 + slotCrit1Temp + slotCrit2Temp + slotCrit3Temp + slotCrit4Temp + slotCrit5Temp + slotCrit6Temp + pCrit);
			RunSpeedTemp = SetBonus2 + Mathf.Round (132 + slotRunSpeed1Temp + slotRunSpeed2Temp + slotRunSpeed3Temp + slotRunSpeed4Temp + slotRunSpeed5Temp + slotRunSpeed6Temp + pRunSpeed);
			CritDamageTemp = CriticalTemp * 4;
		}
		if (infoSingleton.itemSet == 2) {
			DefendTemp = SetBonus + Mathf.Round (3 + slotDefend1Temp + slotDefend2Temp + slotDefend3Temp + slotDefend4Temp + slotDefend5Temp + slotDefend6Temp + pDefend);
			MaxHealthTemp = SetBonus2 + 100 + Mathf.Round (pVit + pStr * 0.6f);
		}
		if (infoSingleton.itemSet == 3) {
			ProcTemp = SetBonus + Mathf.Round (slotProc1Temp + slotProc2Temp + slotProc3Temp + slotProc4Temp + slotProc5Temp + slotProc6Temp + pProc);
			AuraDamageTemp = SetBonus2 + (DamageTemp + CriticalTemp + ArmorTemp) / 3;
		}
		if (infoSingleton.itemSet == 4) {
			LifeStealTemp = SetBonus2 + Mathf.Round (slotLifeSteal1Temp + slotLifeSteal2Temp + slotLifeSteal3Temp + slotLifeSteal4Temp + slotLifeSteal5Temp + slotLifeSteal6Temp + pLifeSteal);
			InstantTemp = SetBonus + Mathf.Round (slotInstant1Temp + slotInstant2Temp + slotInstant3Temp + slotInstant4Temp + slotInstant5Temp + slotInstant6Temp + pInstant);
		}
		if (infoSingleton.itemSet == 5) {
			CriticalTemp = SetBonus + Mathf.Round (pDex + slotCritical1Temp + slotCritical2Temp + slotCritical3Temp + slotCritical4Temp + slotCritical5Temp + slotCritical6Temp);
			CleaveTemp = SetBonus2 + Mathf.Round (slotCleave1Temp + slotCleave2Temp + slotCleave3Temp + slotCleave4Temp + slotCleave5Temp + slotCleave6Temp + pCleave);
		}
		if (infoSingleton.itemSet == 6) {
			DamageTemp = SetBonus + Mathf.Round (pStr + slotDamage1Temp + slotDamage2Temp + slotDamage3Temp + slotDamage4Temp + slotDamage5Temp + slotDamage6Temp);
			CriticalTemp = SetBonus2 + Mathf.Round (pDex + slotCritical1Temp + slotCritical2Temp + slotCritical3Temp + slotCritical4Temp + slotCritical5Temp + slotCritical6Temp);
		}
		if (infoSingleton.itemSet == 7) {
			ChopTemp = SetBonus + Mathf.Round (slotChop1Temp + slotChop2Temp + slotChop3Temp + slotChop4Temp + slotChop5Temp + slotChop6Temp + pChop);
			PotionTemp = SetBonus2 + Mathf.Round (slotPotion1Temp + slotPotion2Temp + slotPotion3Temp + slotPotion4Temp + slotPotion5Temp + slotPotion6Temp + pPotion);
		}
		if (infoSingleton.itemSet == 9) {
			InstantTemp = SetBonus2 + Mathf.Round (slotInstant1Temp + slotInstant2Temp + slotInstant3Temp + slotInstant4Temp + slotInstant5Temp + slotInstant6Temp + pInstant);
			RunSpeedTemp = SetBonus2 + Mathf.Round (132 + slotRunSpeed1Temp + slotRunSpeed2Temp + slotRunSpeed3Temp + slotRunSpeed4Temp + slotRunSpeed5Temp + slotRunSpeed6Temp + pRunSpeed);
		}
	}

	/// <summary>
	/// Puts the stats, slot values, names and item records back to their declared initial values.
	/// It also clears the shared coin count, equipment indices and dungeon progress in
	/// infoSingleton, writes 0 to the six LEVEL keys, and saves. The save writes a COINS_P2 key, so
	/// the next recoverGame for this slot takes the load path instead of resetting again.
	/// </summary>
	public static void resetGame ()
	{
		fiends = 0;
		ghosthunter = 0;
		SetBonus = 0;
		SetBonus2 = 0;
		// The chained assignment zeroes both the mirror and the shared count. saveGame copies
		// numCoins_P2 back into Coins, so the shared count is the one that sticks.
		Coins = infoSingleton.numCoins_P2 = 0;
		Key = 0;
		pStr = 0;
		pDex = 0;
		pVit = 0;
		MaxHealth = 0;
		Damage = 1f;
		CritDamage = 0;
		AuraDamage = 0;
		Armor = 0;
		Critical = 0;
		AttackSpeed = 5f;
		RunSpeed = 0f;
		Proc = 0f;
		Crit = 0f;
		Defend = 0f;
		Potion = 0;
		Chop = 0;
		Cleave = 0;
		LifeSteal = 0;
		Instant = 0;
		maxLifeShield = 5;
		actualLifeShield = 5;
		MaxHealthTemp = 0;
		DamageTemp = 1f;
		CritDamageTemp = 0;
		AuraDamageTemp = 0;
		ArmorTemp = 0;
		CriticalTemp = 0;
		AttackSpeedTemp = 5f;
		RunSpeedTemp = 0;
		ProcTemp = 0;
		CritTemp = 0;
		DefendTemp = 0;
		PotionTemp = 0;
		ChopTemp = 0;
		CleaveTemp = 0;
		LifeStealTemp = 0;
		InstantTemp = 0;
		Crown = 12f;
		ScoreStreak = 0;
		ScoreGibs = 1;
		ScoreStun = 1;
		ScoreIce = 1;
		ScoreFire = 1;
		ScoreLight = 1;
		ScorePoision = 1;
		ScoreGem = 1;
		ScoreLfire = 1;
		slotLevel1 = 0;
		slotLevel2 = 0;
		slotLevel3 = 0;
		slotLevel4 = 0;
		slotLevel5 = 0;
		slotLevel6 = 0;
		slotDamage1 = 2;
		slotDamage2 = 0;
		slotDamage3 = 0;
		slotDamage4 = 0;
		slotDamage5 = 0;
		slotDamage6 = 0;
		slotCritical1 = 0;
		slotCritical2 = 0;
		slotCritical3 = 0;
		slotCritical4 = 0;
		slotCritical5 = 0;
		slotCritical6 = 0;
		slotArmor1 = 0;
		slotArmor2 = 4;
		slotArmor3 = 0;
		slotArmor4 = 0;
		slotArmor5 = 0;
		slotArmor6 = 0;
		slotRunSpeed1 = 0;
		slotRunSpeed2 = 0;
		slotRunSpeed3 = 0;
		slotRunSpeed4 = 0;
		slotRunSpeed5 = 0;
		slotRunSpeed6 = 0;
		slotProc1 = 0;
		slotProc2 = 0;
		slotProc3 = 0;
		slotProc4 = 0;
		slotProc5 = 0;
		slotProc6 = 0;
		slotCrit1 = 0;
		slotCrit2 = 0;
		slotCrit3 = 0;
		slotCrit4 = 0;
		slotCrit5 = 0;
		slotCrit6 = 0;
		slotDefend1 = 0;
		slotDefend2 = 0;
		slotDefend3 = 0;
		slotDefend4 = 0;
		slotDefend5 = 0;
		slotDefend6 = 0;
		slotPotion1 = 0;
		slotPotion2 = 0;
		slotPotion3 = 0;
		slotPotion4 = 0;
		slotPotion5 = 0;
		slotPotion6 = 0;
		slotChop1 = 0;
		slotChop2 = 0;
		slotChop3 = 0;
		slotChop4 = 0;
		slotChop5 = 0;
		slotChop6 = 0;
		slotCleave1 = 0;
		slotCleave2 = 0;
		slotCleave3 = 0;
		slotCleave4 = 0;
		slotCleave5 = 0;
		slotCleave6 = 0;
		slotLifeSteal1 = 0;
		slotLifeSteal2 = 0;
		slotLifeSteal3 = 0;
		slotLifeSteal4 = 0;
		slotLifeSteal5 = 0;
		slotLifeSteal6 = 0;
		slotInstant1 = 0;
		slotInstant2 = 0;
		slotInstant3 = 0;
		slotInstant4 = 0;
		slotInstant5 = 0;
		slotInstant6 = 0;
		slotDamage1Temp = 2;
		slotDamage2Temp = 0;
		slotDamage3Temp = 0;
		slotDamage4Temp = 0;
		slotDamage5Temp = 0;
		slotDamage6Temp = 0;
		slotCritical1Temp = 0;
		slotCritical2Temp = 0;
		slotCritical3Temp = 0;
		slotCritical4Temp = 0;
		slotCritical5Temp = 0;
		slotCritical6Temp = 0;
		slotArmor1Temp = 0;
		slotArmor2Temp = 4;
		slotArmor3Temp = 0;
		slotArmor4Temp = 0;
		slotArmor5Temp = 0;
		slotArmor6Temp = 0;
		slotRunSpeed1Temp = 0;
		slotRunSpeed2Temp = 0;
		slotRunSpeed3Temp = 0;
		slotRunSpeed4Temp = 0;
		slotRunSpeed5Temp = 0;
		slotRunSpeed6Temp = 0;
		slotProc1Temp = 0;
		slotProc2Temp = 0;
		slotProc3Temp = 0;
		slotProc4Temp = 0;
		slotProc5Temp = 0;
		slotProc6Temp = 0;
		slotCrit1Temp = 0;
		slotCrit2Temp = 0;
		slotCrit3Temp = 0;
		slotCrit4Temp = 0;
		slotCrit5Temp = 0;
		slotCrit6Temp = 0;
		slotDefend1Temp = 0;
		slotDefend2Temp = 0;
		slotDefend3Temp = 0;
		slotDefend4Temp = 0;
		slotDefend5Temp = 0;
		slotDefend6Temp = 0;
		slotPotion1Temp = 0;
		slotPotion2Temp = 0;
		slotPotion3Temp = 0;
		slotPotion4Temp = 0;
		slotPotion5Temp = 0;
		slotPotion6Temp = 0;
		slotChop1Temp = 0;
		slotChop2Temp = 0;
		slotChop3Temp = 0;
		slotChop4Temp = 0;
		slotChop5Temp = 0;
		slotChop6Temp = 0;
		slotCleave1Temp = 0;
		slotCleave2Temp = 0;
		slotCleave3Temp = 0;
		slotCleave4Temp = 0;
		slotCleave5Temp = 0;
		slotCleave6Temp = 0;
		slotLifeSteal1Temp = 0;
		slotLifeSteal2Temp = 0;
		slotLifeSteal3Temp = 0;
		slotLifeSteal4Temp = 0;
		slotLifeSteal5Temp = 0;
		slotLifeSteal6Temp = 0;
		slotInstant1Temp = 0;
		slotInstant2Temp = 0;
		slotInstant3Temp = 0;
		slotInstant4Temp = 0;
		slotInstant5Temp = 0;
		slotInstant6Temp = 0;
		sirName1 = string.Empty;
		sirName2 = "Shield";
		sirName3 = string.Empty;
		sirName4 = string.Empty;
		sirName5 = string.Empty;
		sirName6 = string.Empty;
		ItemName1 = "Sword";
		ItemName2 = "Shield";
		ItemName3 = string.Empty;
		ItemName4 = string.Empty;
		ItemName5 = string.Empty;
		ItemName6 = string.Empty;
		Slot1 = false;
		Slot2 = true;
		Slot3 = false;
		Slot4 = false;
		Slot5 = false;
		Slot6 = false;
		Stat1_1 = 0;
		Stat1_2 = 0;
		Stat1_3 = 0;
		Rareity1 = 0;
		mod1_1 = 0;
		mod1_2 = 0;
		lockedType1 = 0;
		Stat2_1 = 4;
		Stat2_2 = 0;
		Stat2_3 = 0;
		Rareity2 = 1;
		mod2_1 = 0;
		mod2_2 = 0;
		lockedType2 = 3;
		Stat3_1 = 0;
		Stat3_2 = 0;
		Stat3_3 = 0;
		Rareity3 = 0;
		mod3_1 = 0;
		mod3_2 = 0;
		lockedType3 = 0;
		Stat4_1 = 0;
		Stat4_2 = 0;
		Stat4_3 = 0;
		Rareity4 = 0;
		mod4_1 = 0;
		mod4_2 = 0;
		lockedType4 = 0;
		Stat5_1 = 0;
		Stat5_2 = 0;
		Stat5_3 = 0;
		Rareity5 = 0;
		mod5_1 = 0;
		mod5_2 = 0;
		lockedType5 = 0;
		Stat6_1 = 0;
		Stat6_2 = 0;
		Stat6_3 = 0;
		Rareity6 = 0;
		mod6_1 = 0;
		mod6_2 = 0;
		lockedType6 = 0;

		PlayerPrefs.SetInt (infoSingleton.saveSlot + " dificulty", 0);
		infoSingleton.dificulty = 0;

		ItemName1 = "Sword";
		// The equipment indices in infoSingleton go to 0, so the final saveGame stores 0 for the
		// weapon key and for each element key.
		infoSingleton.weapon_P2 = 0;
		infoSingleton.shield_P2 = 0;
		infoSingleton.helmet_P2 = 0;
		infoSingleton.chest_P2 = 0;
		infoSingleton.cape_P2 = 0;
		infoSingleton.boots_P2 = 0;
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " dificulty", 2);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " dungeonLvl", 0);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " badguyLevel", 0);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " dungeonCount", 0);
		// The chained assignment zeroes all three shared progress counters, matching the keys just
		// written with 0.
		infoSingleton.dungeonLvl = infoSingleton.badguyLevel = infoSingleton.dungeonCount = 0;
		
		// saveGame does not write the LEVEL keys; in this class only this method does. recoverGame
		// reads each stored 0 as a false flag.
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " LEVEL_1", 0);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " LEVEL_2", 0);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " LEVEL_3", 0);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " LEVEL_4", 0);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " LEVEL_5", 0);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " LEVEL_6", 0);

		PlayerPrefs.SetString (infoSingleton.saveSlot + "_AURA_P2", "FALSE");
		PlayerPrefs.SetInt (infoSingleton.saveSlot + "_AURA_TYPE_P2", infoSingleton.playerAuraType_P2);

		// Saving last stores the reset values under this slot. It also recomputes the shield
		// counts to 5 from the default slotArmor2 of 4.
		saveGame ();
	}
	
	/// <summary>
	/// Writes each saved field under infoSingleton.saveSlot plus a key name, then flushes. Most
	/// keys use a space separator (" P2_..."), while the aura keys use an underscore ("_AURA_P2").
	/// recoverGame must read exactly the same strings, so renaming a key here alone makes that
	/// value load as 0 or empty. The Temp fields, the p* fields other than pStr, pDex and pVit, the
	/// set bonuses and the LEVEL flags are not written here.
	/// </summary>
	public static void saveGame ()
	{
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " dificulty", infoSingleton.dificulty);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " dungeonLvl", infoSingleton.dungeonLvl);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " badguyLevel", infoSingleton.badguyLevel);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " dungeonCount", infoSingleton.dungeonCount);

		// The assignment inside the call first copies the shared numCoins_P2 into Coins, so right
		// after a save the stored count, Coins and infoSingleton agree.
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " COINS_P2", Coins = infoSingleton.numCoins_P2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_pStr", pStr);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_pDex", pDex);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_pVit", pVit);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_MaxHealth", MaxHealth);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Damage", Damage);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_CritDamage", CritDamage);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_AuraDamage", AuraDamage);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Armor", Armor);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Critical", Critical);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_AttackSpeed", AttackSpeed);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_RunSpeed", RunSpeed);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Proc", Proc);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Crit", Crit);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Defend", Defend);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Potion", Potion);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Chop", Chop);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Cleave", Cleave);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_LifeSteal", LifeSteal);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Instant", Instant);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Crown", Crown);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_ScoreStreak", ScoreStreak);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_ScoreGibs", ScoreGibs);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_ScoreStun", ScoreStun);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_ScoreIce", ScoreIce);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_ScoreFire", ScoreFire);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_ScoreLight", ScoreLight);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_ScorePoision", ScorePoision);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_ScoreGem", ScoreGem);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_ScoreLfire", ScoreLfire);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotLevel1", slotLevel1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotLevel2", slotLevel2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotLevel3", slotLevel3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotLevel4", slotLevel4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotLevel5", slotLevel5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotLevel6", slotLevel6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotDamage1", slotDamage1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotDamage2", slotDamage2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotDamage3", slotDamage3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotDamage4", slotDamage4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotDamage5", slotDamage5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotDamage6", slotDamage6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCritical1", slotCritical1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCritical2", slotCritical2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCritical3", slotCritical3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCritical4", slotCritical4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCritical5", slotCritical5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCritical6", slotCritical6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotArmor1", slotArmor1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotArmor2", slotArmor2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotArmor3", slotArmor3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotArmor4", slotArmor4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotArmor5", slotArmor5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotArmor6", slotArmor6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotRunSpeed1", slotRunSpeed1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotRunSpeed2", slotRunSpeed2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotRunSpeed3", slotRunSpeed3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotRunSpeed4", slotRunSpeed4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotRunSpeed5", slotRunSpeed5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotRunSpeed6", slotRunSpeed6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotProc1", slotProc1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotProc2", slotProc2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotProc3", slotProc3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotProc4", slotProc4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotProc5", slotProc5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotProc6", slotProc6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCrit1", slotCrit1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCrit2", slotCrit2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCrit3", slotCrit3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCrit4", slotCrit4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCrit5", slotCrit5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCrit6", slotCrit6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotDefend1", slotDefend1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotDefend2", slotDefend2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotDefend3", slotDefend3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotDefend4", slotDefend4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotDefend5", slotDefend5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotDefend6", slotDefend6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotPotion1", slotPotion1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotPotion2", slotPotion2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotPotion3", slotPotion3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotPotion4", slotPotion4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotPotion5", slotPotion5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotPotion6", slotPotion6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotChop1", slotChop1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotChop2", slotChop2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotChop3", slotChop3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotChop4", slotChop4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotChop5", slotChop5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotChop6", slotChop6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCleave1", slotCleave1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCleave2", slotCleave2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCleave3", slotCleave3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCleave4", slotCleave4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCleave5", slotCleave5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotCleave6", slotCleave6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotLifeSteal1", slotLifeSteal1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotLifeSteal2", slotLifeSteal2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotLifeSteal3", slotLifeSteal3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotLifeSteal4", slotLifeSteal4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotLifeSteal5", slotLifeSteal5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotLifeSteal6", slotLifeSteal6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotInstant1", slotInstant1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotInstant2", slotInstant2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotInstant3", slotInstant3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotInstant4", slotInstant4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotInstant5", slotInstant5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_slotInstant6", slotInstant6);

		PlayerPrefs.SetString (infoSingleton.saveSlot + " P2_sirName1", sirName1);
		PlayerPrefs.SetString (infoSingleton.saveSlot + " P2_sirName2", sirName2);
		PlayerPrefs.SetString (infoSingleton.saveSlot + " P2_sirName3", sirName3);
		PlayerPrefs.SetString (infoSingleton.saveSlot + " P2_sirName4", sirName4);
		PlayerPrefs.SetString (infoSingleton.saveSlot + " P2_sirName5", sirName5);
		PlayerPrefs.SetString (infoSingleton.saveSlot + " P2_sirName6", sirName6);
		PlayerPrefs.SetString (infoSingleton.saveSlot + " P2_ItemName1", ItemName1);
		PlayerPrefs.SetString (infoSingleton.saveSlot + " P2_ItemName2", ItemName2);
		PlayerPrefs.SetString (infoSingleton.saveSlot + " P2_ItemName3", ItemName3);
		PlayerPrefs.SetString (infoSingleton.saveSlot + " P2_ItemName4", ItemName4);
		PlayerPrefs.SetString (infoSingleton.saveSlot + " P2_ItemName5", ItemName5);
		PlayerPrefs.SetString (infoSingleton.saveSlot + " P2_ItemName6", ItemName6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat1_1", Stat1_1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat1_2", Stat1_2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat1_3", Stat1_3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Rareity1", Rareity1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_mod1_1", mod1_1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_mod1_2", mod1_2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_lockedType1", lockedType1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat2_1", Stat2_1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat2_2", Stat2_2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat2_3", Stat2_3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Rareity2", Rareity2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_mod2_1", mod2_1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_mod2_2", mod2_2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_lockedType2", lockedType2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat3_1", Stat3_1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat3_2", Stat3_2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat3_3", Stat3_3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Rareity3", Rareity3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_mod3_1", mod3_1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_mod3_2", mod3_2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_lockedType3", lockedType3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat4_1", Stat4_1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat4_2", Stat4_2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat4_3", Stat4_3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Rareity4", Rareity4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_mod4_1", mod4_1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_mod4_2", mod4_2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_lockedType4", lockedType4);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat5_1", Stat5_1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat5_2", Stat5_2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat5_3", Stat5_3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Rareity5", Rareity5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_mod5_1", mod5_1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_mod5_2", mod5_2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_lockedType5", lockedType5);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat6_1", Stat6_1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat6_2", Stat6_2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Stat6_3", Stat6_3);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_Rareity6", Rareity6);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_mod6_1", mod6_1);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_mod6_2", mod6_2);
		PlayerPrefs.SetFloat (infoSingleton.saveSlot + " P2_lockedType6", lockedType6);

		// Maps slot 1's name to a type code: Sword or an empty name gives 9, Axe 4, Hammer 7,
		// Blade 5, Spear 8 and Dagger 6. The comparison is exact and case-sensitive. Any other
		// name writes nothing, so the key keeps whatever code an earlier save stored.
		if (ItemName1 == "Sword" || ItemName1 == string.Empty) {
			PlayerPrefs.SetInt (infoSingleton.saveSlot + " P2_TYPE_WEAPON", 9);
		} else if (ItemName1 == "Axe") {
			PlayerPrefs.SetInt (infoSingleton.saveSlot + " P2_TYPE_WEAPON", 4);
		} else if (ItemName1 == "Hammer") {
			PlayerPrefs.SetInt (infoSingleton.saveSlot + " P2_TYPE_WEAPON", 7);
		} else if (ItemName1 == "Blade") {
			PlayerPrefs.SetInt (infoSingleton.saveSlot + " P2_TYPE_WEAPON", 5);
		} else if (ItemName1 == "Spear") {
			PlayerPrefs.SetInt (infoSingleton.saveSlot + " P2_TYPE_WEAPON", 8);
		} else if (ItemName1 == "Dagger") {
			PlayerPrefs.SetInt (infoSingleton.saveSlot + " P2_TYPE_WEAPON", 6);
		}

		// These indices live in infoSingleton, not in this class, and recoverGame writes them
		// straight back there.
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " P2_NUM_WEAPON", infoSingleton.weapon_P2);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " P2_ELEMENT_SHIELD", infoSingleton.shield_P2);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " P2_ELEMENT_HELMET", infoSingleton.helmet_P2);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " P2_ELEMENT_CHEST", infoSingleton.chest_P2);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " P2_ELEMENT_CAPE", infoSingleton.cape_P2);
		PlayerPrefs.SetInt (infoSingleton.saveSlot + " P2_ELEMENT_BOOTS", infoSingleton.boots_P2);
		
		// Both branches store the aura type; only the flag string differs. recoverGame treats
		// anything but the exact text TRUE as no aura.
		if(infoSingleton.playerHasAura_P2)
		{
			PlayerPrefs.SetString (infoSingleton.saveSlot + "_AURA_P2", "TRUE");
			PlayerPrefs.SetInt (infoSingleton.saveSlot + "_AURA_TYPE_P2", infoSingleton.playerAuraType_P2);
		}
		else
		{
			PlayerPrefs.SetString (infoSingleton.saveSlot + "_AURA_P2", "FALSE");
			PlayerPrefs.SetInt (infoSingleton.saveSlot + "_AURA_TYPE_P2", infoSingleton.playerAuraType_P2);
		}
		
		// Derived from slotArmor2 and clamped to 5..12, with both counts set together. As a
		// result, actualLifeShield is refilled to the maximum on every save, including the save at
		// the end of each Stats call. Example: slotArmor2 9.6 casts to 9 and stays 9.
		maxLifeShield = (int)slotArmor2;
		actualLifeShield = (int)slotArmor2;
		
		if(maxLifeShield < 5)
		{
			maxLifeShield = 5;
			actualLifeShield = 5;
		}
		else if(maxLifeShield > 12)
		{
			maxLifeShield = 12;
			actualLifeShield = 12;
		}
		
		// PlayerPrefs.Save writes the pending changes to storage now rather than waiting for the
		// application to quit.
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Loads the slot named by infoSingleton.saveSlot. The COINS_P2 key marks a saved slot, because
	/// saveGame always writes it; if it is missing, control goes to resetGame, which writes the
	/// defaults and saves them. The derived live stats are taken as stored, not recomputed, and
	/// keep those values until Stats runs again. The rune p* fields and the Temp fields are not
	/// loaded.
	/// </summary>
	public static void recoverGame ()
	{
		if (PlayerPrefs.HasKey (infoSingleton.saveSlot + " COINS_P2")) {
			
			// Any non-zero stored value counts as true. A missing key reads as 0 through GetInt's
			// default, and so as false.
			if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_1") == 0) {
				infoSingleton.LEVEL_1 = false;
			} else {
				infoSingleton.LEVEL_1 = true;
			}

			if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_2") == 0) {
				infoSingleton.LEVEL_2 = false;
			} else {
				infoSingleton.LEVEL_2 = true;
			}

			if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_3") == 0) {
				infoSingleton.LEVEL_3 = false;
			} else {
				infoSingleton.LEVEL_3 = true;
			}

			if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_4") == 0) {
				infoSingleton.LEVEL_4 = false;
			} else {
				infoSingleton.LEVEL_4 = true;
			}
			if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_5") == 0) {
				infoSingleton.LEVEL_5 = false;
			} else {
				infoSingleton.LEVEL_5 = true;
			}

			if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_6") == 0) {
				infoSingleton.LEVEL_6 = false;
			} else {
				infoSingleton.LEVEL_6 = true;
			}
			
			// For a key that is absent, GetFloat and GetInt return 0 and GetString returns an
			// empty string. A missing ScoreGibs key, for example, would load as 0 rather than its
			// initial 1.
			infoSingleton.dificulty = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " dificulty");
			infoSingleton.dungeonLvl = PlayerPrefs.GetInt (infoSingleton.saveSlot + " dungeonLvl");
			infoSingleton.badguyLevel = PlayerPrefs.GetInt (infoSingleton.saveSlot + " badguyLevel");
			infoSingleton.dungeonCount = PlayerPrefs.GetInt (infoSingleton.saveSlot + " dungeonCount");
			// Sets the shared count and the mirror together from the same key.
			infoSingleton.numCoins_P2 = Coins = PlayerPrefs.GetInt (infoSingleton.saveSlot + " COINS_P2");
			pStr = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_pStr");
			pDex = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_pDex");
			pVit = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_pVit");
			MaxHealth = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_MaxHealth");
			Damage = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Damage");
			CritDamage = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_CritDamage");
			AuraDamage = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_AuraDamage");
			Armor = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Armor");
			Critical = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Critical");
			AttackSpeed = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_AttackSpeed");
			RunSpeed = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_RunSpeed");
			Proc = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Proc");
			Crit = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Crit");
			Defend = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Defend");
			Potion = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Potion");
			Chop = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Chop");
			Cleave = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Cleave");
			LifeSteal = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_LifeSteal");
			Instant = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Instant");
			Crown = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Crown");
			ScoreStreak = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_ScoreStreak");
			ScoreGibs = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_ScoreGibs");
			ScoreStun = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_ScoreStun");
			ScoreIce = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_ScoreIce");
			ScoreFire = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_ScoreFire");
			ScoreLight = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_ScoreLight");
			ScorePoision = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_ScorePoision");
			ScoreGem = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_ScoreGem");
			ScoreLfire = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_ScoreLfire");
			slotLevel1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotLevel1");
			slotLevel2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotLevel2");
			slotLevel3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotLevel3");
			slotLevel4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotLevel4");
			slotLevel5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotLevel5");
			slotLevel6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotLevel6");
			slotDamage1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotDamage1");
			slotDamage2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotDamage2");
			slotDamage3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotDamage3");
			slotDamage4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotDamage4");
			slotDamage5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotDamage5");
			slotDamage6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotDamage6");
			slotCritical1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCritical1");
			slotCritical2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCritical2");
			slotCritical3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCritical3");
			slotCritical4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCritical4");
			slotCritical5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCritical5");
			slotCritical6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCritical6");
			slotArmor1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotArmor1");
			slotArmor2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotArmor2");
			slotArmor3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotArmor3");
			slotArmor4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotArmor4");
			slotArmor5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotArmor5");
			slotArmor6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotArmor6");
			slotRunSpeed1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotRunSpeed1");
			slotRunSpeed2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotRunSpeed2");
			slotRunSpeed3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotRunSpeed3");
			slotRunSpeed4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotRunSpeed4");
			slotRunSpeed5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotRunSpeed5");
			slotRunSpeed6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotRunSpeed6");
			slotProc1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotProc1");
			slotProc2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotProc2");
			slotProc3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotProc3");
			slotProc4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotProc4");
			slotProc5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotProc5");
			slotProc6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotProc6");
			slotCrit1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCrit1");
			slotCrit2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCrit2");
			slotCrit3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCrit3");
			slotCrit4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCrit4");
			slotCrit5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCrit5");
			slotCrit6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCrit6");
			slotDefend1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotDefend1");
			slotDefend2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotDefend2");
			slotDefend3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotDefend3");
			slotDefend4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotDefend4");
			slotDefend5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotDefend5");
			slotDefend6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotDefend6");
			slotPotion1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotPotion1");
			slotPotion2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotPotion2");
			slotPotion3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotPotion3");
			slotPotion4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotPotion4");
			slotPotion5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotPotion5");
			slotPotion6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotPotion6");
			slotChop1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotChop1");
			slotChop2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotChop2");
			slotChop3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotChop3");
			slotChop4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotChop4");
			slotChop5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotChop5");
			slotChop6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotChop6");
			slotCleave1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCleave1");
			slotCleave2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCleave2");
			slotCleave3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCleave3");
			slotCleave4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCleave4");
			slotCleave5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCleave5");
			slotCleave6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotCleave6");
			slotLifeSteal1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotLifeSteal1");
			slotLifeSteal2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotLifeSteal2");
			slotLifeSteal3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotLifeSteal3");
			slotLifeSteal4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotLifeSteal4");
			slotLifeSteal5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotLifeSteal5");
			slotLifeSteal6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotLifeSteal6");
			slotInstant1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotInstant1");
			slotInstant2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotInstant2");
			slotInstant3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotInstant3");
			slotInstant4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotInstant4");
			slotInstant5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotInstant5");
			slotInstant6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_slotInstant6");
			sirName1 = PlayerPrefs.GetString (infoSingleton.saveSlot + " P2_sirName1");
			sirName2 = PlayerPrefs.GetString (infoSingleton.saveSlot + " P2_sirName2");
			sirName3 = PlayerPrefs.GetString (infoSingleton.saveSlot + " P2_sirName3");
			sirName4 = PlayerPrefs.GetString (infoSingleton.saveSlot + " P2_sirName4");
			sirName5 = PlayerPrefs.GetString (infoSingleton.saveSlot + " P2_sirName5");
			sirName6 = PlayerPrefs.GetString (infoSingleton.saveSlot + " P2_sirName6");
			// The name loaded here is replaced below by the one derived from P2_TYPE_WEAPON, so
			// the stored name string for slot 1 does not survive the load.
			ItemName1 = PlayerPrefs.GetString (infoSingleton.saveSlot + " P2_ItemName1");
			ItemName2 = PlayerPrefs.GetString (infoSingleton.saveSlot + " P2_ItemName2");
			ItemName3 = PlayerPrefs.GetString (infoSingleton.saveSlot + " P2_ItemName3");
			ItemName4 = PlayerPrefs.GetString (infoSingleton.saveSlot + " P2_ItemName4");
			ItemName5 = PlayerPrefs.GetString (infoSingleton.saveSlot + " P2_ItemName5");
			ItemName6 = PlayerPrefs.GetString (infoSingleton.saveSlot + " P2_ItemName6");
			Stat1_1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat1_1");
			Stat1_2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat1_2");
			Stat1_3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat1_3");
			Rareity1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Rareity1");
			mod1_1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_mod1_1");
			mod1_2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_mod1_2");
			lockedType1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_lockedType1");
			Stat2_1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat2_1");
			Stat2_2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat2_2");
			Stat2_3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat2_3");
			Rareity2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Rareity2");
			mod2_1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_mod2_1");
			mod2_2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_mod2_2");
			lockedType2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_lockedType2");
			Stat3_1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat3_1");
			Stat3_2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat3_2");
			Stat3_3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat3_3");
			Rareity3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Rareity3");
			mod3_1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_mod3_1");
			mod3_2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_mod3_2");
			lockedType3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_lockedType3");
			Stat4_1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat4_1");
			Stat4_2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat4_2");
			Stat4_3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat4_3");
			Rareity4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Rareity4");
			mod4_1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_mod4_1");
			mod4_2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_mod4_2");
			lockedType4 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_lockedType4");
			Stat5_1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat5_1");
			Stat5_2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat5_2");
			Stat5_3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat5_3");
			Rareity5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Rareity5");
			mod5_1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_mod5_1");
			mod5_2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_mod5_2");
			lockedType5 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_lockedType5");
			Stat6_1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat6_1");
			Stat6_2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat6_2");
			Stat6_3 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Stat6_3");
			Rareity6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_Rareity6");
			mod6_1 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_mod6_1");
			mod6_2 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_mod6_2");
			lockedType6 = PlayerPrefs.GetFloat (infoSingleton.saveSlot + " P2_lockedType6");

			// Reverses the mapping in saveGame. Code 9, a missing key (read as 0) and any unlisted
			// code all give Sword. The key is read again for each comparison, up to five times.
			if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " P2_TYPE_WEAPON") == 4) {
				ItemName1 = "Axe";
			} else if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " P2_TYPE_WEAPON") == 7) {
				ItemName1 = "Hammer";
			} else if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " P2_TYPE_WEAPON") == 5) {
				ItemName1 = "Blade";
			} else if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " P2_TYPE_WEAPON") == 8) {
				ItemName1 = "Spear";
			} else if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " P2_TYPE_WEAPON") == 6) {
				ItemName1 = "Dagger";
			} else {
				ItemName1 = "Sword";
			}

			infoSingleton.weapon_P2 = PlayerPrefs.GetInt (infoSingleton.saveSlot + " P2_NUM_WEAPON");
			infoSingleton.shield_P2 = PlayerPrefs.GetInt (infoSingleton.saveSlot + " P2_ELEMENT_SHIELD");
			infoSingleton.helmet_P2 = PlayerPrefs.GetInt (infoSingleton.saveSlot + " P2_ELEMENT_HELMET");
			infoSingleton.chest_P2 = PlayerPrefs.GetInt (infoSingleton.saveSlot + " P2_ELEMENT_CHEST");
			infoSingleton.cape_P2 = PlayerPrefs.GetInt (infoSingleton.saveSlot + " P2_ELEMENT_CAPE");
			infoSingleton.boots_P2 = PlayerPrefs.GetInt (infoSingleton.saveSlot + " P2_ELEMENT_BOOTS");
			
			// Recomputed here because the shield counts are not stored; this is the same
			// truncating cast and 5..12 clamp as in saveGame.
			maxLifeShield = (int)slotArmor2;
			actualLifeShield = (int)slotArmor2;
			
			if (maxLifeShield < 5) {
				maxLifeShield = 5;
				actualLifeShield = 5;
			} else if (maxLifeShield > 12) {
				maxLifeShield = 12;
				actualLifeShield = 12;
			}

			// Equals is exact and case-sensitive, so only the text TRUE, as saveGame writes it,
			// turns the aura on. A missing key gives an empty string, which means no aura.
			if(PlayerPrefs.GetString(infoSingleton.saveSlot + "_AURA_P2").Equals("TRUE"))
			{
				infoSingleton.playerHasAura_P2 = true;
			}
			else
			{
				infoSingleton.playerHasAura_P2 = false;
			}
			// The type is loaded whether or not the aura is on, because saveGame stores it in both
			// cases.
			infoSingleton.playerAuraType_P2 = PlayerPrefs.GetInt(infoSingleton.saveSlot + "_AURA_TYPE_P2");
		} else {
			// No saved coin key: resetGame rebuilds the defaults and saves them, so the next
			// recoverGame for this slot finds the key and loads.
			resetGame ();
		}
	}
}
