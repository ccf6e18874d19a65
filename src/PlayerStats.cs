using System;
using UnityEngine;

public class PlayerStats : MonoBehaviour
{
	public static bool isGuard;

	public static bool isStuned;

	/// <summary>
	/// Cleared by resetGame, like ghosthunter below; neither is among the values saveGame stores.
	/// </summary>
	public static int fiends;

	public static int ghosthunter;

	public static int SetBonus;

	public static int SetBonus2;

	/// <summary>
	/// Mirrors infoSingleton.numCoins_P1: saveGame copies numCoins_P1 into this field before
	/// storing it, and recoverGame loads both from the same key.
	/// </summary>
	public static int Coins;

	/// <summary>
	/// Set back to 0 by resetGame; saveGame does not store it.
	/// </summary>
	public static int Key;

	/// <summary>
	/// Base attributes. pStr feeds Damage one for one and MaxHealth at 0.6 per point; rune cases 0,
	/// 6, 10, 16 and 18 assign it.
	/// </summary>
	public static float pStr;

	/// <summary>
	/// pDex is added to both Critical and Armor in Stats.
	/// </summary>
	public static float pDex;

	/// <summary>
	/// pVit is added once to Armor and once to MaxHealth.
	/// </summary>
	public static float pVit;

	/// <summary>
	/// Rune contributions from addRune. It zeroes pArmor, pProc, pCrit, pDefend, pPotion, pChop,
	/// pCleave, pLifeSteal and pCritDamage before setting one of them; pRunSpeed and pInstant are
	/// read by the formulas but never assigned by addRune.
	/// </summary>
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
	/// Derived stats: Stats computes them, saveGame stores them and recoverGame loads them back
	/// directly, without recomputing.
	/// </summary>
	public static float MaxHealth;

	/// <summary>
	/// Starts at 1, and resetGame restores 1; the first Stats call replaces it, for example with 2
	/// when pStr is 0 and only slotDamage1 holds its starting 2.
	/// </summary>
	public static float Damage = 1f;

	public static float CritDamage;

	public static float AuraDamage;

	public static float Armor;

	public static float Critical;

	/// <summary>
	/// No formula in this class assigns it; it only takes this starting 5, the value restored by
	/// resetGame, or a loaded value.
	/// </summary>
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
	/// Both are derived from slotArmor2 in saveGame and recoverGame, truncated to an int and capped
	/// at 12; the 5 here holds only until the first save or load.
	/// </summary>
	public static int maxLifeShield = 5;

	public static int actualLifeShield = 5;

	/// <summary>
	/// Preview results written by StatsTemp from the slot...Temp values; they mirror the live stats
	/// above and are not saved.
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
	/// Crown and the Score fields are only stored, loaded and reset in this class; resetGame puts
	/// ScoreStreak back to 0 and the others to these starting values.
	/// </summary>
	public static float Crown = 12f;

	public static float ScoreStreak;

	public static float ScoreGibs = 1f;

	public static float ScoreStun = 1f;

	public static float ScoreIce = 1f;

	public static float ScoreFire = 1f;

	public static float ScoreLight = 1f;

	public static float ScorePoision = 1f;

	public static float ScoreGem = 1f;

	public static float ScoreLfire = 1f;

	/// <summary>
	/// Per-slot levels, only saved, loaded and zeroed here; no stat formula reads them.
	/// </summary>
	public static float slotLevel1;

	public static float slotLevel2;

	public static float slotLevel3;

	public static float slotLevel4;

	public static float slotLevel5;

	public static float slotLevel6;

	/// <summary>
	/// Stat grid: for each stat, one value per equipment slot 1 to 6, summed across all six in
	/// Stats. slotDamage1 starts at 2 and resetGame restores it.
	/// </summary>
	public static float slotDamage1 = 2f;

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
	/// Starts at 4; besides counting toward Armor, this value alone sets maxLifeShield and
	/// actualLifeShield on every save and load.
	/// </summary>
	public static float slotArmor2 = 4f;

	public static float slotArmor3;

	public static float slotArmor4;

	public static float slotArmor5;

	public static float slotArmor6;

	/// <summary>
	/// Run speed slot values are added to the base of 132 in Stats.
	/// </summary>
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
	/// Working copies of the stat grid that StatsTemp reads. resetStats refreshes only the damage,
	/// critical and armor rows from the live values; the other rows change only through resetGame
	/// or code outside this class.
	/// </summary>
	public static float slotDamage1Temp = 2f;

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

	/// <summary>
	/// Starts at 4 like slotArmor2, and resetGame restores both.
	/// </summary>
	public static float slotArmor2Temp = 4f;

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
	/// Per-slot display names. ItemName1 also picks the TYPE_WEAPON code in saveGame and is rebuilt
	/// from that code in recoverGame.
	/// </summary>
	public static string sirName1;

	public static string sirName2 = "Shield";

	public static string sirName3;

	public static string sirName4;

	public static string sirName5;

	public static string sirName6;

	public static string ItemName1 = "Sword";

	public static string ItemName2 = "Shield";

	public static string ItemName3;

	public static string ItemName4;

	public static string ItemName5;

	public static string ItemName6;

	/// <summary>
	/// Only Slot2 starts true, matching the shield record that fills the second slot at the start.
	/// </summary>
	public static bool Slot1;

	public static bool Slot2 = true;

	public static bool Slot3;

	public static bool Slot4;

	public static bool Slot5;

	public static bool Slot6;

	/// <summary>
	/// Per-slot item record: three Stat values, a Rareity, two mod values and a lockedType. Of
	/// these, only Rareity3, Rareity4 and Rareity5 feed a calculation in this class, the set
	/// detection.
	/// </summary>
	public static float Stat1_1;

	public static float Stat1_2;

	public static float Stat1_3;

	public static float Rareity1;

	public static float mod1_1;

	public static float mod1_2;

	public static float lockedType1;

	/// <summary>
	/// Starting record for the second slot, which resetGame restores as well: Stat2_1 4, Rareity2 1
	/// and lockedType2 3.
	/// </summary>
	public static float Stat2_1 = 4f;

	public static float Stat2_2;

	public static float Stat2_3;

	public static float Rareity2 = 1f;

	public static float mod2_1;

	public static float mod2_2;

	public static float lockedType2 = 3f;

	public static float Stat3_1;

	public static float Stat3_2;

	public static float Stat3_3;

	public static float Rareity3;

	public static float mod3_1;

	public static float mod3_2;

	public static float lockedType3;

	public static float Stat4_1;

	public static float Stat4_2;

	public static float Stat4_3;

	public static float Rareity4;

	public static float mod4_1;

	public static float mod4_2;

	public static float lockedType4;

	public static float Stat5_1;

	public static float Stat5_2;

	public static float Stat5_3;

	public static float Rareity5;

	public static float mod5_1;

	public static float mod5_2;

	public static float lockedType5;

	public static float Stat6_1;

	public static float Stat6_2;

	public static float Stat6_3;

	public static float Rareity6;

	public static float mod6_1;

	public static float mod6_2;

	public static float lockedType6;

	private void Start()
	{
	}

	/// <summary>
	/// Recomputes every derived stat except AttackSpeed, records the recognised set in
	/// infoSingleton.itemSet, and saves. Callers must set numRuneSelected and the slot and Rareity
	/// fields first, because nothing is passed in.
	/// </summary>
	public static void Stats()
	{
		// Runs first so the p-values read by every formula below reflect the rune selected now.
		addRune();
		// A set needs slots 3, 4 and 5 to carry one and the same Rareity value; slots 1, 2 and 6
		// never count. For example Rareity3 = Rareity4 = Rareity5 = 2 gives set 2, while 2, 2, 3
		// gives no set.
		if (Rareity3 == 1f && Rareity4 == 1f && Rareity5 == 1f)
		{
			infoSingleton.itemSet = 1f;
		}
		else if (Rareity3 == 2f && Rareity4 == 2f && Rareity5 == 2f)
		{
			infoSingleton.itemSet = 2f;
		}
		else if (Rareity3 == 3f && Rareity4 == 3f && Rareity5 == 3f)
		{
			infoSingleton.itemSet = 3f;
		}
		else if (Rareity3 == 4f && Rareity4 == 4f && Rareity5 == 4f)
		{
			infoSingleton.itemSet = 4f;
		}
		else if (Rareity3 == 5f && Rareity4 == 5f && Rareity5 == 5f)
		{
			infoSingleton.itemSet = 5f;
		}
		else if (Rareity3 == 6f && Rareity4 == 6f && Rareity5 == 6f)
		{
			infoSingleton.itemSet = 6f;
		}
		else if (Rareity3 == 7f && Rareity4 == 7f && Rareity5 == 7f)
		{
			infoSingleton.itemSet = 7f;
		}
		else if (Rareity3 == 9f && Rareity4 == 9f && Rareity5 == 9f)
		{
			infoSingleton.itemSet = 9f;
		}
		else
		{
			// Any mismatch, or a shared value outside the cases above, ends here with itemSet 0
			// and no bonus.
			infoSingleton.itemSet = 0f;
		}
		// The set bonus amounts follow the set just recognised.
		if (infoSingleton.itemSet == 1f)
		{
			// Set 1: SetBonus goes to Crit and SetBonus2 to RunSpeed in the set block below. With
			// empty slots and no rune, Crit becomes 3 + 25 = 28 and RunSpeed 132 + 64 = 196.
			SetBonus = 25;
			SetBonus2 = 64;
		}
		else if (infoSingleton.itemSet == 2f)
		{
			// Set 2: SetBonus goes to Defend and SetBonus2 to MaxHealth. With pStr and pVit at 0,
			// MaxHealth becomes 200 + 100 = 300.
			SetBonus = 25;
			SetBonus2 = 200;
		}
		else if (infoSingleton.itemSet == 3f)
		{
			// Set 3: SetBonus goes to Proc and SetBonus2 to AuraDamage.
			SetBonus = 25;
			SetBonus2 = 100;
		}
		else if (infoSingleton.itemSet == 4f)
		{
			// Set 4: SetBonus goes to Instant and SetBonus2 to LifeSteal.
			SetBonus = 10;
			SetBonus2 = 64;
		}
		else if (infoSingleton.itemSet == 5f)
		{
			// Set 5: SetBonus goes to Critical and SetBonus2 to Cleave.
			SetBonus = 100;
			SetBonus2 = 32;
		}
		else if (infoSingleton.itemSet == 6f)
		{
			// Set 6: SetBonus goes to Damage and SetBonus2 to Critical.
			SetBonus = 32;
			SetBonus2 = 32;
		}
		else if (infoSingleton.itemSet == 7f)
		{
			// Set 7: SetBonus goes to Chop and SetBonus2 to Potion.
			SetBonus = 10;
			SetBonus2 = 64;
		}
		else if (infoSingleton.itemSet == 9f)
		{
			// Set 9: the block below adds SetBonus2 to both Instant and RunSpeed.
			SetBonus = 16;
			SetBonus2 = 64;
		}
		else
		{
			// Zeroed so StatsTemp, which reads these two fields without setting them, sees no
			// bonus when no set is worn.
			SetBonus = 0;
			SetBonus2 = 0;
		}
		// First pass: each stat that a set block below will write is skipped for that set, so the
		// set block is its only writer on this call. Damage is skipped only for set 6.
		if (infoSingleton.itemSet != 6f)
		{
			// With slotDamage1 at its starting 2, the other slots at 0 and rune 0 giving pStr 10,
			// Damage = round(10 + 2) = 12.
			Damage = Mathf.Round(pStr + slotDamage1 + slotDamage2 + slotDamage3 + slotDamage4 + slotDamage5 + slotDamage6);
		}
		if (infoSingleton.itemSet != 1f)
		{
			// A base of 3 plus the six slot values and pCrit. Rune 14 (pCrit 20) with empty slots
			// gives Crit = 23.
			Crit = Mathf.Round(3f + (slotCrit1 + slotCrit2 + slotCrit3 + slotCrit4 + slotCrit5 + slotCrit6) + pCrit);
		}
		if (infoSingleton.itemSet != 5f && infoSingleton.itemSet != 6f)
		{
			// pDex plus the six slot values, with no base and no rune term; skipped for sets 5 and
			// 6, whose blocks add their bonus to it.
			Critical = Mathf.Round(pDex + slotCritical1 + slotCritical2 + slotCritical3 + slotCritical4 + slotCritical5 + slotCritical6);
		}
		if (infoSingleton.itemSet != 1f && infoSingleton.itemSet != 9f)
		{
			// A base of 132 plus the six slot run speeds, so empty slots give 132.
			RunSpeed = Mathf.Round(132f + (slotRunSpeed1 + slotRunSpeed2 + slotRunSpeed3 + slotRunSpeed4 + slotRunSpeed5 + slotRunSpeed6));
		}
		if (infoSingleton.itemSet != 2f)
		{
			// A base of 3 plus slots and pDefend; rune 1 (pDefend 10) with empty slots gives 13.
			Defend = Mathf.Round(3f + (slotDefend1 + slotDefend2 + slotDefend3 + slotDefend4 + slotDefend5 + slotDefend6) + pDefend);
		}
		// No set targets Armor, so it is computed on every call. With pVit, pDex and pArmor at 0
		// and only the starting slotArmor2 of 4, Armor = 4.
		Armor = Mathf.Round(pVit + pDex + pArmor + slotArmor1 + slotArmor2 + slotArmor3 + slotArmor4 + slotArmor5 + slotArmor6);
		if (infoSingleton.itemSet != 2f)
		{
			// Only the fractional strength part is rounded: rune 16 (pStr 15) with pVit 0 gives
			// 100 + round(9) = 109.
			MaxHealth = 100f + Mathf.Round(pVit + pStr * 0.6f);
		}
		if (infoSingleton.itemSet != 3f)
		{
			// Slot sums plus pProc; rune 21 with empty slots gives 20.
			Proc = Mathf.Round(slotProc1 + slotProc2 + slotProc3 + slotProc4 + slotProc5 + slotProc6 + pProc);
		}
		if (infoSingleton.itemSet != 3f)
		{
			// Left unrounded and reads Damage, Critical and Armor, so it must stay after the lines
			// that assign them. Damage 12, Critical 0 and Armor 4 give 16 / 3, about 5.33.
			AuraDamage = (Damage + Critical + Armor) / 3f;
		}
		if (infoSingleton.itemSet != 4f)
		{
			// Rune 22 (pLifeSteal 4) with empty slots gives 4.
			LifeSteal = Mathf.Round(slotLifeSteal1 + slotLifeSteal2 + slotLifeSteal3 + slotLifeSteal4 + slotLifeSteal5 + slotLifeSteal6 + pLifeSteal);
		}
		if (infoSingleton.itemSet != 4f && infoSingleton.itemSet != 9f)
		{
			// Skipped for sets 4 and 9, because both set blocks write Instant.
			Instant = Mathf.Round(slotInstant1 + slotInstant2 + slotInstant3 + slotInstant4 + slotInstant5 + slotInstant6 + pInstant);
		}
		if (infoSingleton.itemSet != 5f)
		{
			// Rune 25 (pCleave 20) with empty slots gives 20.
			Cleave = Mathf.Round(slotCleave1 + slotCleave2 + slotCleave3 + slotCleave4 + slotCleave5 + slotCleave6 + pCleave);
		}
		if (infoSingleton.itemSet != 7f)
		{
			// Potion and Chop are both skipped for set 7, whose block writes the two of them.
			Potion = Mathf.Round(slotPotion1 + slotPotion2 + slotPotion3 + slotPotion4 + slotPotion5 + slotPotion6 + pPotion);
		}
		if (infoSingleton.itemSet != 7f)
		{
			// Rune 13 (pChop 20) with empty slots gives Chop = 20.
			Chop = Mathf.Round(slotChop1 + slotChop2 + slotChop3 + slotChop4 + slotChop5 + slotChop6 + pChop);
		}
		// Second pass: each block rebuilds the stats skipped above for its set and adds SetBonus
		// or SetBonus2 outside the rounding, so whole bonuses stay whole.
		if (infoSingleton.itemSet == 1f)
		{
			Crit = SetBonus + Mathf.Round(3f + (slotCrit1 + slotCrit2 + slotCrit3 + slotCrit4 + slotCrit5 + slotCrit6) + pCrit);
			// This sum includes pRunSpeed inside the rounding; with empty slots and pRunSpeed 0 it
			// gives 64 + 132 = 196.
			RunSpeed = SetBonus2 + Mathf.Round(132f + (slotRunSpeed1 + slotRunSpeed2 + slotRunSpeed3 + slotRunSpeed4 + slotRunSpeed5 + slotRunSpeed6 + pRunSpeed));
			// Set 1 raises the crit damage factor from 3 to 4.
			CritDamage = (Critical + pCritDamage) * 4f;
		}
		if (infoSingleton.itemSet == 2f)
		{
			Defend = SetBonus + Mathf.Round(3f + (slotDefend1 + slotDefend2 + slotDefend3 + slotDefend4 + slotDefend5 + slotDefend6) + pDefend);
			// Rune 16 (pStr 15), pVit 0: 200 + 100 + 9 = 309.
			MaxHealth = SetBonus2 + 100f + Mathf.Round(pVit + pStr * 0.6f);
		}
		if (infoSingleton.itemSet == 3f)
		{
			Proc = SetBonus + Mathf.Round(slotProc1 + slotProc2 + slotProc3 + slotProc4 + slotProc5 + slotProc6 + pProc);
			// The bonus is added after the division, so the earlier 5.33 example becomes about
			// 105.33.
			AuraDamage = SetBonus2 + (Damage + Critical + Armor) / 3f;
		}
		if (infoSingleton.itemSet == 4f)
		{
			// LifeSteal takes the larger SetBonus2 (64), Instant the smaller SetBonus (10).
			LifeSteal = SetBonus2 + Mathf.Round(slotLifeSteal1 + slotLifeSteal2 + slotLifeSteal3 + slotLifeSteal4 + slotLifeSteal5 + slotLifeSteal6 + pLifeSteal);
			Instant = SetBonus + Mathf.Round(slotInstant1 + slotInstant2 + slotInstant3 + slotInstant4 + slotInstant5 + slotInstant6 + pInstant);
		}
		if (infoSingleton.itemSet == 5f)
		{
			// With pDex 0 and empty slots, Critical becomes 100, which the crit damage line below
			// then triples.
			Critical = SetBonus + Mathf.Round(pDex + slotCritical1 + slotCritical2 + slotCritical3 + slotCritical4 + slotCritical5 + slotCritical6);
			Cleave = SetBonus2 + Mathf.Round(slotCleave1 + slotCleave2 + slotCleave3 + slotCleave4 + slotCleave5 + slotCleave6 + pCleave);
		}
		if (infoSingleton.itemSet == 6f)
		{
			// Both set 6 amounts are 32: Damage 12 from the earlier example becomes 44.
			Damage = SetBonus + Mathf.Round(pStr + slotDamage1 + slotDamage2 + slotDamage3 + slotDamage4 + slotDamage5 + slotDamage6);
			Critical = SetBonus2 + Mathf.Round(pDex + slotCritical1 + slotCritical2 + slotCritical3 + slotCritical4 + slotCritical5 + slotCritical6);
		}
		if (infoSingleton.itemSet == 7f)
		{
			Chop = SetBonus + Mathf.Round(slotChop1 + slotChop2 + slotChop3 + slotChop4 + slotChop5 + slotChop6 + pChop);
			Potion = SetBonus2 + Mathf.Round(slotPotion1 + slotPotion2 + slotPotion3 + slotPotion4 + slotPotion5 + slotPotion6 + pPotion);
		}
		if (infoSingleton.itemSet == 9f)
		{
			// Both lines add SetBonus2, so with empty slots Instant becomes 64 and RunSpeed 132 +
			// 64 = 196.
			Instant = SetBonus2 + Mathf.Round(slotInstant1 + slotInstant2 + slotInstant3 + slotInstant4 + slotInstant5 + slotInstant6 + pInstant);
			RunSpeed = SetBonus2 + Mathf.Round(132f + (slotRunSpeed1 + slotRunSpeed2 + slotRunSpeed3 + slotRunSpeed4 + slotRunSpeed5 + slotRunSpeed6 + pRunSpeed));
		}
		// After the set blocks, so it reads this call's Critical.
		if (infoSingleton.itemSet != 1f)
		{
			// Critical 10 with rune 23 (pCritDamage 10) gives (10 + 10) × 3 = 60.
			CritDamage = (Critical + pCritDamage) * 3f;
		}
		// Every Stats call therefore also writes the whole save slot, flushes PlayerPrefs and
		// refreshes the info panel if it is present.
		saveGame();
	}

	/// <summary>
	/// Sets one p-value from the selected rune number, after clearing the values only runes set,
	/// so switching runes leaves no old bonus in place. Numbers with no case, such as 4 and 20,
	/// add nothing.
	/// </summary>
	private static void addRune()
	{
		// pStr, pDex, pVit, pRunSpeed and pInstant are not in this list.
		pDefend = pCrit = pProc = pChop = pPotion = pLifeSteal = pCritDamage = pArmor = pCleave = 0f;
		// Matched by exact number. Several numbers set the same field: 0 and 10 both give pStr 10,
		// and 6 and 18 both give pStr 20.
		switch (infoSingleton.numRuneSelected)
		{
		case 0:
			pStr = 10f;
			break;
		case 1:
			pDefend = 10f;
			break;
		case 2:
			pCrit = 10f;
			break;
		case 3:
			pProc = 10f;
			break;
		case 5:
			pChop = 10f;
			break;
		case 6:
			pStr = 20f;
			break;
		case 7:
			pProc = 15f;
			break;
		case 8:
			pCrit = 15f;
			break;
		case 9:
			pChop = 15f;
			break;
		case 10:
			pStr = 10f;
			break;
		case 11:
			pPotion = 10f;
			break;
		// LifeSteal runes use 2 here and 4 at case 22, against 10 to 30 for the other fields.
		case 12:
			pLifeSteal = 2f;
			break;
		case 13:
			pChop = 20f;
			break;
		case 14:
			pCrit = 20f;
			break;
		// pCritDamage is read only by the CritDamage line of Stats, where it is added to Critical
		// before the multiplication: 5 here adds 15 with the factor 3.
		case 15:
			pCritDamage = 5f;
			break;
		case 16:
			pStr = 15f;
			break;
		case 17:
			pArmor = 10f;
			break;
		case 18:
			pStr = 20f;
			break;
		case 19:
			pCleave = 10f;
			break;
		case 21:
			pProc = 20f;
			break;
		case 22:
			pLifeSteal = 4f;
			break;
		case 23:
			pCritDamage = 10f;
			break;
		case 24:
			pCrit = 30f;
			break;
		case 25:
			pCleave = 20f;
			break;
		}
	}

	/// <summary>
	/// Starts a preview by copying the live Damage, Critical and Armor slot values into their Temp
	/// twins. The other slot...Temp rows, which StatsTemp also reads, are not touched here.
	/// </summary>
	public static void resetStats()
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
	/// Fills the ...Temp stats from the slot...Temp values and the current p-values, without
	/// addRune and without saving. SetBonus and SetBonus2 are read as Stats or resetGame last left
	/// them, because this method does not assign them, yet it still overwrites
	/// infoSingleton.itemSet.
	/// </summary>
	public static void StatsTemp()
	{
		// The set comes from the live Rareity3 to Rareity5, because no Temp copies of the rarities
		// exist.
		if (Rareity3 == 1f && Rareity4 == 1f && Rareity5 == 1f)
		{
			infoSingleton.itemSet = 1f;
		}
		else if (Rareity3 == 2f && Rareity4 == 2f && Rareity5 == 2f)
		{
			infoSingleton.itemSet = 2f;
		}
		else if (Rareity3 == 3f && Rareity4 == 3f && Rareity5 == 3f)
		{
			infoSingleton.itemSet = 3f;
		}
		else if (Rareity3 == 4f && Rareity4 == 4f && Rareity5 == 4f)
		{
			infoSingleton.itemSet = 4f;
		}
		else if (Rareity3 == 5f && Rareity4 == 5f && Rareity5 == 5f)
		{
			infoSingleton.itemSet = 5f;
		}
		else if (Rareity3 == 6f && Rareity4 == 6f && Rareity5 == 6f)
		{
			infoSingleton.itemSet = 6f;
		}
		else if (Rareity3 == 7f && Rareity4 == 7f && Rareity5 == 7f)
		{
			infoSingleton.itemSet = 7f;
		}
		else if (Rareity3 == 9f && Rareity4 == 9f && Rareity5 == 9f)
		{
			infoSingleton.itemSet = 9f;
		}
		else
		{
			infoSingleton.itemSet = 0f;
		}
		// With the starting slotDamage1Temp of 2 and pStr 10, DamageTemp = 12, matching the live
		// example in Stats.
		if (infoSingleton.itemSet != 6f)
		{
			DamageTemp = Mathf.Round(pStr + slotDamage1Temp + slotDamage2Temp + slotDamage3Temp + slotDamage4Temp + slotDamage5Temp + slotDamage6Temp);
		}
		if (infoSingleton.itemSet != 1f)
		{
			// CriticalTemp is assigned only further down, so this line uses the value left by the
			// previous StatsTemp call or by resetGame.
			CritDamageTemp = CriticalTemp * 3f;
		}
		if (infoSingleton.itemSet != 1f)
		{
			// Here pCrit sits inside the rounded sum; for whole values the result equals the live
			// form, 3 + slots + pCrit.
			CritTemp = Mathf.Round(3f + (slotCrit1Temp + slotCrit2Temp + slotCrit3Temp + slotCrit4Temp + slotCrit5Temp + slotCrit6Temp + pCrit));
		}
		if (infoSingleton.itemSet != 5f && infoSingleton.itemSet != 6f)
		{
			// pCritDamage is added into CriticalTemp, so rune 15 (pCritDamage 5) with pDex 0 and
			// empty slots gives CriticalTemp = 5.
			CriticalTemp = Mathf.Round(pDex + slotCritical1Temp + slotCritical2Temp + slotCritical3Temp + slotCritical4Temp + slotCritical5Temp + slotCritical6Temp + pCritDamage);
		}
		if (infoSingleton.itemSet != 1f && infoSingleton.itemSet != 9f)
		{
			// Includes pRunSpeed; with empty Temp slots and pRunSpeed 0 it gives 132.
			RunSpeedTemp = Mathf.Round(132f + (slotRunSpeed1Temp + slotRunSpeed2Temp + slotRunSpeed3Temp + slotRunSpeed4Temp + slotRunSpeed5Temp + slotRunSpeed6Temp + pRunSpeed));
		}
		if (infoSingleton.itemSet != 2f)
		{
			DefendTemp = Mathf.Round(3f + (slotDefend1Temp + slotDefend2Temp + slotDefend3Temp + slotDefend4Temp + slotDefend5Temp + slotDefend6Temp + pDefend));
		}
		// Computed for every set, as in Stats; the starting slotArmor2Temp of 4 gives 4.
		ArmorTemp = Mathf.Round(pVit + pDex + pArmor + slotArmor1Temp + slotArmor2Temp + slotArmor3Temp + slotArmor4Temp + slotArmor5Temp + slotArmor6Temp);
		if (infoSingleton.itemSet != 2f)
		{
			// Uses the live pStr and pVit, since there are no Temp attributes: pStr 15 gives 109.
			MaxHealthTemp = 100f + Mathf.Round(pVit + pStr * 0.6f);
		}
		if (infoSingleton.itemSet != 3f)
		{
			ProcTemp = Mathf.Round(slotProc1Temp + slotProc2Temp + slotProc3Temp + slotProc4Temp + slotProc5Temp + slotProc6Temp + pProc);
		}
		if (infoSingleton.itemSet != 3f)
		{
			// Unrounded, and reads DamageTemp, CriticalTemp and ArmorTemp, so it must follow their
			// assignments above.
			AuraDamageTemp = (DamageTemp + CriticalTemp + ArmorTemp) / 3f;
		}
		if (infoSingleton.itemSet != 4f)
		{
			LifeStealTemp = Mathf.Round(slotLifeSteal1Temp + slotLifeSteal2Temp + slotLifeSteal3Temp + slotLifeSteal4Temp + slotLifeSteal5Temp + slotLifeSteal6Temp + pLifeSteal);
		}
		if (infoSingleton.itemSet != 4f && infoSingleton.itemSet != 9f)
		{
			InstantTemp = Mathf.Round(slotInstant1Temp + slotInstant2Temp + slotInstant3Temp + slotInstant4Temp + slotInstant5Temp + slotInstant6Temp + pInstant);
		}
		if (infoSingleton.itemSet != 5f)
		{
			CleaveTemp = Mathf.Round(slotCleave1Temp + slotCleave2Temp + slotCleave3Temp + slotCleave4Temp + slotCleave5Temp + slotCleave6Temp + pCleave);
		}
		if (infoSingleton.itemSet != 7f)
		{
			PotionTemp = Mathf.Round(slotPotion1Temp + slotPotion2Temp + slotPotion3Temp + slotPotion4Temp + slotPotion5Temp + slotPotion6Temp + pPotion);
		}
		if (infoSingleton.itemSet != 7f)
		{
			ChopTemp = Mathf.Round(slotChop1Temp + slotChop2Temp + slotChop3Temp + slotChop4Temp + slotChop5Temp + slotChop6Temp + pChop);
		}
		// The set blocks mirror Stats but write only Temp fields, using whatever bonus amounts
		// SetBonus and SetBonus2 hold from the last Stats call.
		if (infoSingleton.itemSet == 1f)
		{
			CritTemp = SetBonus + Mathf.Round(3f + (slotCrit1Temp + slotCrit2Temp + slotCrit3Temp + slotCrit4Temp + slotCrit5Temp + slotCrit6Temp + pCrit));
			RunSpeedTemp = SetBonus2 + Mathf.Round(132f + (slotRunSpeed1Temp + slotRunSpeed2Temp + slotRunSpeed3Temp + slotRunSpeed4Temp + slotRunSpeed5Temp + slotRunSpeed6Temp + pRunSpeed));
			// CriticalTemp here is the value from this call's first pass, because set 1 does not
			// skip it: 5 gives 20.
			CritDamageTemp = CriticalTemp * 4f;
		}
		if (infoSingleton.itemSet == 2f)
		{
			DefendTemp = SetBonus + Mathf.Round(3f + (slotDefend1Temp + slotDefend2Temp + slotDefend3Temp + slotDefend4Temp + slotDefend5Temp + slotDefend6Temp + pDefend));
			// With SetBonus2 of 200 from a set-2 Stats call and pStr 15: 200 + 100 + 9 = 309.
			MaxHealthTemp = SetBonus2 + 100f + Mathf.Round(pVit + pStr * 0.6f);
		}
		if (infoSingleton.itemSet == 3f)
		{
			ProcTemp = SetBonus + Mathf.Round(slotProc1Temp + slotProc2Temp + slotProc3Temp + slotProc4Temp + slotProc5Temp + slotProc6Temp + pProc);
			// The bonus is added after the division, as in Stats.
			AuraDamageTemp = SetBonus2 + (DamageTemp + CriticalTemp + ArmorTemp) / 3f;
		}
		if (infoSingleton.itemSet == 4f)
		{
			LifeStealTemp = SetBonus2 + Mathf.Round(slotLifeSteal1Temp + slotLifeSteal2Temp + slotLifeSteal3Temp + slotLifeSteal4Temp + slotLifeSteal5Temp + slotLifeSteal6Temp + pLifeSteal);
			InstantTemp = SetBonus + Mathf.Round(slotInstant1Temp + slotInstant2Temp + slotInstant3Temp + slotInstant4Temp + slotInstant5Temp + slotInstant6Temp + pInstant);
		}
		if (infoSingleton.itemSet == 5f)
		{
			// Adds SetBonus to CriticalTemp without the pCritDamage term used in the first pass.
			CriticalTemp = SetBonus + Mathf.Round(pDex + slotCritical1Temp + slotCritical2Temp + slotCritical3Temp + slotCritical4Temp + slotCritical5Temp + slotCritical6Temp);
			CleaveTemp = SetBonus2 + Mathf.Round(slotCleave1Temp + slotCleave2Temp + slotCleave3Temp + slotCleave4Temp + slotCleave5Temp + slotCleave6Temp + pCleave);
		}
		if (infoSingleton.itemSet == 6f)
		{
			DamageTemp = SetBonus + Mathf.Round(pStr + slotDamage1Temp + slotDamage2Temp + slotDamage3Temp + slotDamage4Temp + slotDamage5Temp + slotDamage6Temp);
			// Set 6 skipped both DamageTemp and CriticalTemp in the first pass, so these are their
			// only writes on this call.
			CriticalTemp = SetBonus2 + Mathf.Round(pDex + slotCritical1Temp + slotCritical2Temp + slotCritical3Temp + slotCritical4Temp + slotCritical5Temp + slotCritical6Temp);
		}
		if (infoSingleton.itemSet == 7f)
		{
			ChopTemp = SetBonus + Mathf.Round(slotChop1Temp + slotChop2Temp + slotChop3Temp + slotChop4Temp + slotChop5Temp + slotChop6Temp + pChop);
			PotionTemp = SetBonus2 + Mathf.Round(slotPotion1Temp + slotPotion2Temp + slotPotion3Temp + slotPotion4Temp + slotPotion5Temp + slotPotion6Temp + pPotion);
		}
		if (infoSingleton.itemSet == 9f)
		{
			// Both preview stats take SetBonus2, as in Stats.
			InstantTemp = SetBonus2 + Mathf.Round(slotInstant1Temp + slotInstant2Temp + slotInstant3Temp + slotInstant4Temp + slotInstant5Temp + slotInstant6Temp + pInstant);
			RunSpeedTemp = SetBonus2 + Mathf.Round(132f + (slotRunSpeed1Temp + slotRunSpeed2Temp + slotRunSpeed3Temp + slotRunSpeed4Temp + slotRunSpeed5Temp + slotRunSpeed6Temp + pRunSpeed));
		}
	}

	/// <summary>
	/// Returns the fields to their declared starting values, clears dungeon progress and resets the
	/// avatar gear in infoSingleton and in the save slot, then saves. It is also the fallback that
	/// recoverGame uses when the slot has no save.
	/// </summary>
	public static void resetGame()
	{
		fiends = 0;
		ghosthunter = 0;
		SetBonus = 0;
		SetBonus2 = 0;
		// Coins and numCoins_P1 are cleared together, because saveGame copies numCoins_P1 into
		// Coins and would otherwise bring an old balance back.
		Coins = infoSingleton.numCoins_P1 = 0;
		Key = 0;
		pStr = 0f;
		pDex = 0f;
		pVit = 0f;
		// Derived stats go to raw starting values, not to the Stats results: MaxHealth is 0 here,
		// while the Stats formula gives at least 100 for non-negative pStr and pVit.
		MaxHealth = 0f;
		Damage = 1f;
		CritDamage = 0f;
		AuraDamage = 0f;
		Armor = 0f;
		Critical = 0f;
		AttackSpeed = 5f;
		RunSpeed = 0f;
		Proc = 0f;
		Crit = 0f;
		Defend = 0f;
		Potion = 0f;
		Chop = 0f;
		Cleave = 0f;
		LifeSteal = 0f;
		Instant = 0f;
		// Overwritten by saveGame at the end of this method, which sets both from slotArmor2, 4
		// after this reset.
		maxLifeShield = 5;
		actualLifeShield = 5;
		MaxHealthTemp = 0f;
		DamageTemp = 1f;
		CritDamageTemp = 0f;
		AuraDamageTemp = 0f;
		ArmorTemp = 0f;
		CriticalTemp = 0f;
		AttackSpeedTemp = 5f;
		RunSpeedTemp = 0f;
		ProcTemp = 0f;
		CritTemp = 0f;
		DefendTemp = 0f;
		PotionTemp = 0f;
		ChopTemp = 0f;
		CleaveTemp = 0f;
		LifeStealTemp = 0f;
		InstantTemp = 0f;
		// Crown returns to 12, ScoreStreak to 0, and every other score multiplier to 1.
		Crown = 12f;
		ScoreStreak = 0f;
		ScoreGibs = 1f;
		ScoreStun = 1f;
		ScoreIce = 1f;
		ScoreFire = 1f;
		ScoreLight = 1f;
		ScorePoision = 1f;
		ScoreGem = 1f;
		ScoreLfire = 1f;
		slotLevel1 = 0f;
		slotLevel2 = 0f;
		slotLevel3 = 0f;
		slotLevel4 = 0f;
		slotLevel5 = 0f;
		slotLevel6 = 0f;
		// Restores the starting weapon damage of 2 in slot 1; the other damage slots return to 0.
		slotDamage1 = 2f;
		slotDamage2 = 0f;
		slotDamage3 = 0f;
		slotDamage4 = 0f;
		slotDamage5 = 0f;
		slotDamage6 = 0f;
		slotCritical1 = 0f;
		slotCritical2 = 0f;
		slotCritical3 = 0f;
		slotCritical4 = 0f;
		slotCritical5 = 0f;
		slotCritical6 = 0f;
		slotArmor1 = 0f;
		// Restores the starting 4 in slot 2, which also makes the life shield 4 at the next save.
		slotArmor2 = 4f;
		slotArmor3 = 0f;
		slotArmor4 = 0f;
		slotArmor5 = 0f;
		slotArmor6 = 0f;
		slotRunSpeed1 = 0f;
		slotRunSpeed2 = 0f;
		slotRunSpeed3 = 0f;
		slotRunSpeed4 = 0f;
		slotRunSpeed5 = 0f;
		slotRunSpeed6 = 0f;
		slotProc1 = 0f;
		slotProc2 = 0f;
		slotProc3 = 0f;
		slotProc4 = 0f;
		slotProc5 = 0f;
		slotProc6 = 0f;
		slotCrit1 = 0f;
		slotCrit2 = 0f;
		slotCrit3 = 0f;
		slotCrit4 = 0f;
		slotCrit5 = 0f;
		slotCrit6 = 0f;
		slotDefend1 = 0f;
		slotDefend2 = 0f;
		slotDefend3 = 0f;
		slotDefend4 = 0f;
		slotDefend5 = 0f;
		slotDefend6 = 0f;
		slotPotion1 = 0f;
		slotPotion2 = 0f;
		slotPotion3 = 0f;
		slotPotion4 = 0f;
		slotPotion5 = 0f;
		slotPotion6 = 0f;
		slotChop1 = 0f;
		slotChop2 = 0f;
		slotChop3 = 0f;
		slotChop4 = 0f;
		slotChop5 = 0f;
		slotChop6 = 0f;
		slotCleave1 = 0f;
		slotCleave2 = 0f;
		slotCleave3 = 0f;
		slotCleave4 = 0f;
		slotCleave5 = 0f;
		slotCleave6 = 0f;
		slotLifeSteal1 = 0f;
		slotLifeSteal2 = 0f;
		slotLifeSteal3 = 0f;
		slotLifeSteal4 = 0f;
		slotLifeSteal5 = 0f;
		slotLifeSteal6 = 0f;
		slotInstant1 = 0f;
		slotInstant2 = 0f;
		slotInstant3 = 0f;
		slotInstant4 = 0f;
		slotInstant5 = 0f;
		slotInstant6 = 0f;
		// The Temp grid is reset to the same starting values as the live grid, so a preview right
		// after a reset matches the live stats.
		slotDamage1Temp = 2f;
		slotDamage2Temp = 0f;
		slotDamage3Temp = 0f;
		slotDamage4Temp = 0f;
		slotDamage5Temp = 0f;
		slotDamage6Temp = 0f;
		slotCritical1Temp = 0f;
		slotCritical2Temp = 0f;
		slotCritical3Temp = 0f;
		slotCritical4Temp = 0f;
		slotCritical5Temp = 0f;
		slotCritical6Temp = 0f;
		slotArmor1Temp = 0f;
		slotArmor2Temp = 4f;
		slotArmor3Temp = 0f;
		slotArmor4Temp = 0f;
		slotArmor5Temp = 0f;
		slotArmor6Temp = 0f;
		slotRunSpeed1Temp = 0f;
		slotRunSpeed2Temp = 0f;
		slotRunSpeed3Temp = 0f;
		slotRunSpeed4Temp = 0f;
		slotRunSpeed5Temp = 0f;
		slotRunSpeed6Temp = 0f;
		slotProc1Temp = 0f;
		slotProc2Temp = 0f;
		slotProc3Temp = 0f;
		slotProc4Temp = 0f;
		slotProc5Temp = 0f;
		slotProc6Temp = 0f;
		slotCrit1Temp = 0f;
		slotCrit2Temp = 0f;
		slotCrit3Temp = 0f;
		slotCrit4Temp = 0f;
		slotCrit5Temp = 0f;
		slotCrit6Temp = 0f;
		slotDefend1Temp = 0f;
		slotDefend2Temp = 0f;
		slotDefend3Temp = 0f;
		slotDefend4Temp = 0f;
		slotDefend5Temp = 0f;
		slotDefend6Temp = 0f;
		slotPotion1Temp = 0f;
		slotPotion2Temp = 0f;
		slotPotion3Temp = 0f;
		slotPotion4Temp = 0f;
		slotPotion5Temp = 0f;
		slotPotion6Temp = 0f;
		slotChop1Temp = 0f;
		slotChop2Temp = 0f;
		slotChop3Temp = 0f;
		slotChop4Temp = 0f;
		slotChop5Temp = 0f;
		slotChop6Temp = 0f;
		slotCleave1Temp = 0f;
		slotCleave2Temp = 0f;
		slotCleave3Temp = 0f;
		slotCleave4Temp = 0f;
		slotCleave5Temp = 0f;
		slotCleave6Temp = 0f;
		slotLifeSteal1Temp = 0f;
		slotLifeSteal2Temp = 0f;
		slotLifeSteal3Temp = 0f;
		slotLifeSteal4Temp = 0f;
		slotLifeSteal5Temp = 0f;
		slotLifeSteal6Temp = 0f;
		slotInstant1Temp = 0f;
		slotInstant2Temp = 0f;
		slotInstant3Temp = 0f;
		slotInstant4Temp = 0f;
		slotInstant5Temp = 0f;
		slotInstant6Temp = 0f;
		// The second slot gets back its starting "Shield" names, Slot2 flag and item record, in
		// step with slotArmor2 of 4.
		sirName1 = string.Empty;
		sirName2 = "Shield";
		sirName3 = string.Empty;
		sirName4 = string.Empty;
		sirName5 = string.Empty;
		sirName6 = string.Empty;
		// Replaced a few lines below by infoSingleton.avatarItemName1.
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
		Stat1_1 = 0f;
		Stat1_2 = 0f;
		Stat1_3 = 0f;
		Rareity1 = 0f;
		mod1_1 = 0f;
		mod1_2 = 0f;
		lockedType1 = 0f;
		Stat2_1 = 4f;
		Stat2_2 = 0f;
		Stat2_3 = 0f;
		Rareity2 = 1f;
		mod2_1 = 0f;
		mod2_2 = 0f;
		lockedType2 = 3f;
		Stat3_1 = 0f;
		Stat3_2 = 0f;
		Stat3_3 = 0f;
		// Zeroing Rareity3 to Rareity5 means the next Stats or StatsTemp call finds no set.
		Rareity3 = 0f;
		mod3_1 = 0f;
		mod3_2 = 0f;
		lockedType3 = 0f;
		Stat4_1 = 0f;
		Stat4_2 = 0f;
		Stat4_3 = 0f;
		Rareity4 = 0f;
		mod4_1 = 0f;
		mod4_2 = 0f;
		lockedType4 = 0f;
		Stat5_1 = 0f;
		Stat5_2 = 0f;
		Stat5_3 = 0f;
		Rareity5 = 0f;
		mod5_1 = 0f;
		mod5_2 = 0f;
		lockedType5 = 0f;
		Stat6_1 = 0f;
		Stat6_2 = 0f;
		Stat6_3 = 0f;
		Rareity6 = 0f;
		mod6_1 = 0f;
		mod6_2 = 0f;
		lockedType6 = 0f;
		// The difficulty key is written three times: an int 0 here, a float 2 below, and finally a
		// float from infoSingleton.dificulty (0) by saveGame, so 0f is what remains stored.
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " dificulty", 0);
		infoSingleton.dificulty = 0f;
		// The starting weapon name comes from the avatar; saveGame turns it into the TYPE_WEAPON
		// code.
		ItemName1 = infoSingleton.avatarItemName1;
		// Gear indices return to the avatar's values and are stored by the saveGame call at the
		// end.
		infoSingleton.weapon_P1 = infoSingleton.avatarNumWeapon;
		infoSingleton.shield_P1 = infoSingleton.avatarShield;
		infoSingleton.helmet_P1 = infoSingleton.avatarHelmet;
		infoSingleton.chest_P1 = infoSingleton.avatarChest;
		infoSingleton.cape_P1 = infoSingleton.avatarChest;
		infoSingleton.boots_P1 = infoSingleton.avatarBoots;
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " dificulty", 2f);
		// Dungeon progress is cleared both in PlayerPrefs and in infoSingleton; saveGame then
		// writes the same zeros again from infoSingleton.
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " dungeonLvl", 0);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " badguyLevel", 0);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " dungeonCount", 0);
		infoSingleton.dungeonLvl = infoSingleton.badguyLevel = infoSingleton.dungeonCount = 0;
		// The six level keys go to 0, which recoverGame reads back as false; the
		// infoSingleton.LEVEL_1 to LEVEL_6 flags themselves are not changed here.
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_1", 0);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_2", 0);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_3", 0);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_4", 0);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_5", 0);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_6", 0);
		// The only write of the _isDead key in this class.
		PlayerPrefs.SetString(infoSingleton.saveSlot + "_isDead", "TRUE");
		// saveGame below rewrites this key from infoSingleton.playerHasAura_P1, which resetGame
		// does not change, so the stored flag ends up following that field.
		PlayerPrefs.SetString(infoSingleton.saveSlot + "_AURA_P1", "FALSE");
		PlayerPrefs.SetInt(infoSingleton.saveSlot + "_AURA_TYPE_P1", infoSingleton.playerAuraType_P1);
		// Also writes the COINS_P1 key, so the next recoverGame for this slot takes the load path
		// instead of resetting again.
		saveGame();
	}

	/// <summary>
	/// Writes the persistent fields under saveSlot plus a fixed suffix, recomputes the life shield
	/// from slotArmor2, refreshes the info panel when it exists, and flushes to disk. The suffixes
	/// must stay identical to the ones recoverGame reads.
	/// </summary>
	public static void saveGame()
	{
		// Keys join saveSlot with a suffix that begins with a space (the _isDead and _AURA keys
		// use an underscore), so each save slot keeps separate values.
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " dificulty", infoSingleton.dificulty);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " dungeonLvl", infoSingleton.dungeonLvl);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " badguyLevel", infoSingleton.badguyLevel);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " dungeonCount", infoSingleton.dungeonCount);
		// The assignment inside the call makes infoSingleton.numCoins_P1 the source for coins:
		// Coins is overwritten with it, then stored.
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " COINS_P1", Coins = infoSingleton.numCoins_P1);
		// Only the base attributes are stored; the rune values are rebuilt by addRune on the next
		// Stats call.
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_pStr", pStr);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_pDex", pDex);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_pVit", pVit);
		// Derived stats are stored as computed, so recoverGame restores them without running
		// Stats.
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_MaxHealth", MaxHealth);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Damage", Damage);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_CritDamage", CritDamage);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_AuraDamage", AuraDamage);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Armor", Armor);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Critical", Critical);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_AttackSpeed", AttackSpeed);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_RunSpeed", RunSpeed);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Proc", Proc);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Crit", Crit);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Defend", Defend);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Potion", Potion);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Chop", Chop);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Cleave", Cleave);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_LifeSteal", LifeSteal);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Instant", Instant);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Crown", Crown);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_ScoreStreak", ScoreStreak);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_ScoreGibs", ScoreGibs);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_ScoreStun", ScoreStun);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_ScoreIce", ScoreIce);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_ScoreFire", ScoreFire);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_ScoreLight", ScoreLight);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_ScorePoision", ScorePoision);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_ScoreGem", ScoreGem);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_ScoreLfire", ScoreLfire);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotLevel1", slotLevel1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotLevel2", slotLevel2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotLevel3", slotLevel3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotLevel4", slotLevel4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotLevel5", slotLevel5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotLevel6", slotLevel6);
		// Six values per stat, one for each slot, in the same order as the fields.
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotDamage1", slotDamage1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotDamage2", slotDamage2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotDamage3", slotDamage3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotDamage4", slotDamage4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotDamage5", slotDamage5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotDamage6", slotDamage6);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCritical1", slotCritical1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCritical2", slotCritical2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCritical3", slotCritical3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCritical4", slotCritical4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCritical5", slotCritical5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCritical6", slotCritical6);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotArmor1", slotArmor1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotArmor2", slotArmor2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotArmor3", slotArmor3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotArmor4", slotArmor4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotArmor5", slotArmor5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotArmor6", slotArmor6);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotRunSpeed1", slotRunSpeed1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotRunSpeed2", slotRunSpeed2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotRunSpeed3", slotRunSpeed3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotRunSpeed4", slotRunSpeed4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotRunSpeed5", slotRunSpeed5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotRunSpeed6", slotRunSpeed6);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotProc1", slotProc1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotProc2", slotProc2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotProc3", slotProc3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotProc4", slotProc4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotProc5", slotProc5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotProc6", slotProc6);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCrit1", slotCrit1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCrit2", slotCrit2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCrit3", slotCrit3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCrit4", slotCrit4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCrit5", slotCrit5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCrit6", slotCrit6);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotDefend1", slotDefend1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotDefend2", slotDefend2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotDefend3", slotDefend3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotDefend4", slotDefend4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotDefend5", slotDefend5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotDefend6", slotDefend6);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotPotion1", slotPotion1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotPotion2", slotPotion2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotPotion3", slotPotion3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotPotion4", slotPotion4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotPotion5", slotPotion5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotPotion6", slotPotion6);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotChop1", slotChop1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotChop2", slotChop2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotChop3", slotChop3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotChop4", slotChop4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotChop5", slotChop5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotChop6", slotChop6);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCleave1", slotCleave1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCleave2", slotCleave2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCleave3", slotCleave3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCleave4", slotCleave4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCleave5", slotCleave5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotCleave6", slotCleave6);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotLifeSteal1", slotLifeSteal1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotLifeSteal2", slotLifeSteal2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotLifeSteal3", slotLifeSteal3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotLifeSteal4", slotLifeSteal4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotLifeSteal5", slotLifeSteal5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotLifeSteal6", slotLifeSteal6);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotInstant1", slotInstant1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotInstant2", slotInstant2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotInstant3", slotInstant3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotInstant4", slotInstant4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotInstant5", slotInstant5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_slotInstant6", slotInstant6);
		PlayerPrefs.SetString(infoSingleton.saveSlot + " P1_sirName1", sirName1);
		PlayerPrefs.SetString(infoSingleton.saveSlot + " P1_sirName2", sirName2);
		PlayerPrefs.SetString(infoSingleton.saveSlot + " P1_sirName3", sirName3);
		PlayerPrefs.SetString(infoSingleton.saveSlot + " P1_sirName4", sirName4);
		PlayerPrefs.SetString(infoSingleton.saveSlot + " P1_sirName5", sirName5);
		PlayerPrefs.SetString(infoSingleton.saveSlot + " P1_sirName6", sirName6);
		PlayerPrefs.SetString(infoSingleton.saveSlot + " P1_ItemName1", ItemName1);
		PlayerPrefs.SetString(infoSingleton.saveSlot + " P1_ItemName2", ItemName2);
		PlayerPrefs.SetString(infoSingleton.saveSlot + " P1_ItemName3", ItemName3);
		PlayerPrefs.SetString(infoSingleton.saveSlot + " P1_ItemName4", ItemName4);
		PlayerPrefs.SetString(infoSingleton.saveSlot + " P1_ItemName5", ItemName5);
		PlayerPrefs.SetString(infoSingleton.saveSlot + " P1_ItemName6", ItemName6);
		// Item records per slot; the stored Rareity3 to Rareity5 decide the set the next time
		// Stats runs after a load.
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat1_1", Stat1_1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat1_2", Stat1_2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat1_3", Stat1_3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Rareity1", Rareity1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_mod1_1", mod1_1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_mod1_2", mod1_2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_lockedType1", lockedType1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat2_1", Stat2_1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat2_2", Stat2_2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat2_3", Stat2_3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Rareity2", Rareity2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_mod2_1", mod2_1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_mod2_2", mod2_2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_lockedType2", lockedType2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat3_1", Stat3_1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat3_2", Stat3_2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat3_3", Stat3_3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Rareity3", Rareity3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_mod3_1", mod3_1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_mod3_2", mod3_2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_lockedType3", lockedType3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat4_1", Stat4_1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat4_2", Stat4_2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat4_3", Stat4_3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Rareity4", Rareity4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_mod4_1", mod4_1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_mod4_2", mod4_2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_lockedType4", lockedType4);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat5_1", Stat5_1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat5_2", Stat5_2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat5_3", Stat5_3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Rareity5", Rareity5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_mod5_1", mod5_1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_mod5_2", mod5_2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_lockedType5", lockedType5);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat6_1", Stat6_1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat6_2", Stat6_2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Stat6_3", Stat6_3);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_Rareity6", Rareity6);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_mod6_1", mod6_1);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_mod6_2", mod6_2);
		PlayerPrefs.SetFloat(infoSingleton.saveSlot + " P1_lockedType6", lockedType6);
		// Maps the weapon name to a code that recoverGame maps back. "Sword" or an empty name
		// gives 9, "Axe" gives 4; any name outside this list writes no TYPE_WEAPON, so the earlier
		// stored code stays.
		if (ItemName1 == "Sword" || ItemName1 == string.Empty)
		{
			PlayerPrefs.SetInt(infoSingleton.saveSlot + " TYPE_WEAPON", 9);
		}
		else if (ItemName1 == "Axe")
		{
			PlayerPrefs.SetInt(infoSingleton.saveSlot + " TYPE_WEAPON", 4);
		}
		else if (ItemName1 == "Hammer")
		{
			PlayerPrefs.SetInt(infoSingleton.saveSlot + " TYPE_WEAPON", 7);
		}
		else if (ItemName1 == "Blade")
		{
			PlayerPrefs.SetInt(infoSingleton.saveSlot + " TYPE_WEAPON", 5);
		}
		else if (ItemName1 == "Spear")
		{
			PlayerPrefs.SetInt(infoSingleton.saveSlot + " TYPE_WEAPON", 8);
		}
		else if (ItemName1 == "Dagger")
		{
			PlayerPrefs.SetInt(infoSingleton.saveSlot + " TYPE_WEAPON", 6);
		}
		// Gear indices are stored as given by infoSingleton, whose fields recoverGame fills back.
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " NUM_WEAPON", infoSingleton.weapon_P1);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " ELEMENT_SHIELD", infoSingleton.shield_P1);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " ELEMENT_HELMET", infoSingleton.helmet_P1);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " ELEMENT_CHEST", infoSingleton.chest_P1);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " ELEMENT_CAPE", infoSingleton.cape_P1);
		PlayerPrefs.SetInt(infoSingleton.saveSlot + " ELEMENT_BOOTS", infoSingleton.boots_P1);
		// The int cast truncates toward zero, and both fields are set, so every save refills the
		// current shield: slotArmor2 4.9 gives 4, while 15.7 gives 15 and is then capped to 12
		// below.
		maxLifeShield = (int)slotArmor2;
		actualLifeShield = (int)slotArmor2;
		if (maxLifeShield > 12)
		{
			maxLifeShield = 12;
			actualLifeShield = 12;
		}
		// The aura type is written in both branches; only the TRUE or FALSE string differs.
		if (infoSingleton.playerHasAura_P1)
		{
			PlayerPrefs.SetString(infoSingleton.saveSlot + "_AURA_P1", "TRUE");
			PlayerPrefs.SetInt(infoSingleton.saveSlot + "_AURA_TYPE_P1", infoSingleton.playerAuraType_P1);
		}
		else
		{
			PlayerPrefs.SetString(infoSingleton.saveSlot + "_AURA_P1", "FALSE");
			PlayerPrefs.SetInt(infoSingleton.saveSlot + "_AURA_TYPE_P1", infoSingleton.playerAuraType_P1);
		}
		// GameObject.Find looks up active objects by name; in a scene without the panel it returns
		// null and the refresh is skipped.
		GameObject infoPanel = GameObject.Find("character_info_P1");
		if (infoPanel != null)
		{
			infoPanel.GetComponent<InfoPlayerIngame>().changeValues();
		}
		// Flushes the writes to disk now instead of leaving them in memory until the application
		// quits normally.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Loads the save slot into the static fields and infoSingleton. The derived stats are read as
	/// stored, not recomputed, and SetBonus and itemSet keep their current values.
	/// </summary>
	public static void recoverGame()
	{
		// COINS_P1 marks a slot as saved, since every saveGame writes it; without it the slot
		// starts fresh through resetGame.
		if (PlayerPrefs.HasKey(infoSingleton.saveSlot + " COINS_P1"))
		{
			// Any nonzero stored value counts as cleared; a missing key reads as 0 and so as
			// false.
			if (PlayerPrefs.GetInt(infoSingleton.saveSlot + " LEVEL_1") == 0)
			{
				infoSingleton.LEVEL_1 = false;
			}
			else
			{
				infoSingleton.LEVEL_1 = true;
			}
			if (PlayerPrefs.GetInt(infoSingleton.saveSlot + " LEVEL_2") == 0)
			{
				infoSingleton.LEVEL_2 = false;
			}
			else
			{
				infoSingleton.LEVEL_2 = true;
			}
			if (PlayerPrefs.GetInt(infoSingleton.saveSlot + " LEVEL_3") == 0)
			{
				infoSingleton.LEVEL_3 = false;
			}
			else
			{
				infoSingleton.LEVEL_3 = true;
			}
			if (PlayerPrefs.GetInt(infoSingleton.saveSlot + " LEVEL_4") == 0)
			{
				infoSingleton.LEVEL_4 = false;
			}
			else
			{
				infoSingleton.LEVEL_4 = true;
			}
			if (PlayerPrefs.GetInt(infoSingleton.saveSlot + " LEVEL_5") == 0)
			{
				infoSingleton.LEVEL_5 = false;
			}
			else
			{
				infoSingleton.LEVEL_5 = true;
			}
			if (PlayerPrefs.GetInt(infoSingleton.saveSlot + " LEVEL_6") == 0)
			{
				infoSingleton.LEVEL_6 = false;
			}
			else
			{
				infoSingleton.LEVEL_6 = true;
			}
			// GetFloat and GetInt return 0 for missing keys, so a key absent from an older save
			// loads as 0 instead of failing.
			infoSingleton.dificulty = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " dificulty");
			infoSingleton.dungeonLvl = PlayerPrefs.GetInt(infoSingleton.saveSlot + " dungeonLvl");
			infoSingleton.badguyLevel = PlayerPrefs.GetInt(infoSingleton.saveSlot + " badguyLevel");
			infoSingleton.dungeonCount = PlayerPrefs.GetInt(infoSingleton.saveSlot + " dungeonCount");
			// Both coin fields take the stored value, keeping them in step for the next saveGame.
			infoSingleton.numCoins_P1 = Coins = PlayerPrefs.GetInt(infoSingleton.saveSlot + " COINS_P1");
			pStr = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_pStr");
			pDex = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_pDex");
			pVit = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_pVit");
			// Loaded as saved; a Stats call after loading would recompute them from the slot
			// values and the current rune.
			MaxHealth = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_MaxHealth");
			Damage = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Damage");
			CritDamage = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_CritDamage");
			AuraDamage = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_AuraDamage");
			Armor = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Armor");
			Critical = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Critical");
			// The only path in this class that sets AttackSpeed to something other than 5.
			AttackSpeed = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_AttackSpeed");
			RunSpeed = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_RunSpeed");
			Proc = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Proc");
			Crit = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Crit");
			Defend = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Defend");
			Potion = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Potion");
			Chop = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Chop");
			Cleave = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Cleave");
			LifeSteal = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_LifeSteal");
			Instant = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Instant");
			Crown = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Crown");
			ScoreStreak = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_ScoreStreak");
			ScoreGibs = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_ScoreGibs");
			ScoreStun = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_ScoreStun");
			ScoreIce = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_ScoreIce");
			ScoreFire = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_ScoreFire");
			ScoreLight = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_ScoreLight");
			ScorePoision = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_ScorePoision");
			ScoreGem = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_ScoreGem");
			ScoreLfire = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_ScoreLfire");
			slotLevel1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotLevel1");
			slotLevel2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotLevel2");
			slotLevel3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotLevel3");
			slotLevel4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotLevel4");
			slotLevel5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotLevel5");
			slotLevel6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotLevel6");
			slotDamage1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotDamage1");
			slotDamage2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotDamage2");
			slotDamage3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotDamage3");
			slotDamage4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotDamage4");
			slotDamage5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotDamage5");
			slotDamage6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotDamage6");
			slotCritical1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCritical1");
			slotCritical2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCritical2");
			slotCritical3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCritical3");
			slotCritical4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCritical4");
			slotCritical5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCritical5");
			slotCritical6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCritical6");
			slotArmor1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotArmor1");
			// slotArmor2 is loaded before the life shield lines below, which derive from it.
			slotArmor2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotArmor2");
			slotArmor3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotArmor3");
			slotArmor4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotArmor4");
			slotArmor5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotArmor5");
			slotArmor6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotArmor6");
			slotRunSpeed1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotRunSpeed1");
			slotRunSpeed2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotRunSpeed2");
			slotRunSpeed3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotRunSpeed3");
			slotRunSpeed4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotRunSpeed4");
			slotRunSpeed5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotRunSpeed5");
			slotRunSpeed6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotRunSpeed6");
			slotProc1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotProc1");
			slotProc2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotProc2");
			slotProc3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotProc3");
			slotProc4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotProc4");
			slotProc5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotProc5");
			slotProc6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotProc6");
			slotCrit1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCrit1");
			slotCrit2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCrit2");
			slotCrit3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCrit3");
			slotCrit4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCrit4");
			slotCrit5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCrit5");
			slotCrit6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCrit6");
			slotDefend1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotDefend1");
			slotDefend2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotDefend2");
			slotDefend3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotDefend3");
			slotDefend4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotDefend4");
			slotDefend5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotDefend5");
			slotDefend6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotDefend6");
			slotPotion1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotPotion1");
			slotPotion2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotPotion2");
			slotPotion3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotPotion3");
			slotPotion4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotPotion4");
			slotPotion5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotPotion5");
			slotPotion6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotPotion6");
			slotChop1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotChop1");
			slotChop2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotChop2");
			slotChop3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotChop3");
			slotChop4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotChop4");
			slotChop5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotChop5");
			slotChop6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotChop6");
			slotCleave1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCleave1");
			slotCleave2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCleave2");
			slotCleave3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCleave3");
			slotCleave4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCleave4");
			slotCleave5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCleave5");
			slotCleave6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotCleave6");
			slotLifeSteal1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotLifeSteal1");
			slotLifeSteal2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotLifeSteal2");
			slotLifeSteal3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotLifeSteal3");
			slotLifeSteal4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotLifeSteal4");
			slotLifeSteal5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotLifeSteal5");
			slotLifeSteal6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotLifeSteal6");
			slotInstant1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotInstant1");
			slotInstant2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotInstant2");
			slotInstant3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotInstant3");
			slotInstant4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotInstant4");
			slotInstant5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotInstant5");
			slotInstant6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_slotInstant6");
			sirName1 = PlayerPrefs.GetString(infoSingleton.saveSlot + " P1_sirName1");
			sirName2 = PlayerPrefs.GetString(infoSingleton.saveSlot + " P1_sirName2");
			sirName3 = PlayerPrefs.GetString(infoSingleton.saveSlot + " P1_sirName3");
			sirName4 = PlayerPrefs.GetString(infoSingleton.saveSlot + " P1_sirName4");
			sirName5 = PlayerPrefs.GetString(infoSingleton.saveSlot + " P1_sirName5");
			sirName6 = PlayerPrefs.GetString(infoSingleton.saveSlot + " P1_sirName6");
			// This loaded name is replaced below from the TYPE_WEAPON code.
			ItemName1 = PlayerPrefs.GetString(infoSingleton.saveSlot + " P1_ItemName1");
			ItemName2 = PlayerPrefs.GetString(infoSingleton.saveSlot + " P1_ItemName2");
			ItemName3 = PlayerPrefs.GetString(infoSingleton.saveSlot + " P1_ItemName3");
			ItemName4 = PlayerPrefs.GetString(infoSingleton.saveSlot + " P1_ItemName4");
			ItemName5 = PlayerPrefs.GetString(infoSingleton.saveSlot + " P1_ItemName5");
			ItemName6 = PlayerPrefs.GetString(infoSingleton.saveSlot + " P1_ItemName6");
			Stat1_1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat1_1");
			Stat1_2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat1_2");
			Stat1_3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat1_3");
			Rareity1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Rareity1");
			mod1_1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_mod1_1");
			mod1_2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_mod1_2");
			lockedType1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_lockedType1");
			Stat2_1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat2_1");
			Stat2_2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat2_2");
			Stat2_3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat2_3");
			Rareity2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Rareity2");
			mod2_1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_mod2_1");
			mod2_2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_mod2_2");
			lockedType2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_lockedType2");
			Stat3_1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat3_1");
			Stat3_2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat3_2");
			Stat3_3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat3_3");
			// With Rareity3 to Rareity5 restored, the next Stats or StatsTemp call recognises the
			// same set as before the save.
			Rareity3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Rareity3");
			mod3_1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_mod3_1");
			mod3_2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_mod3_2");
			lockedType3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_lockedType3");
			Stat4_1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat4_1");
			Stat4_2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat4_2");
			Stat4_3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat4_3");
			Rareity4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Rareity4");
			mod4_1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_mod4_1");
			mod4_2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_mod4_2");
			lockedType4 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_lockedType4");
			Stat5_1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat5_1");
			Stat5_2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat5_2");
			Stat5_3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat5_3");
			Rareity5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Rareity5");
			mod5_1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_mod5_1");
			mod5_2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_mod5_2");
			lockedType5 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_lockedType5");
			Stat6_1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat6_1");
			Stat6_2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat6_2");
			Stat6_3 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Stat6_3");
			Rareity6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_Rareity6");
			mod6_1 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_mod6_1");
			mod6_2 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_mod6_2");
			lockedType6 = PlayerPrefs.GetFloat(infoSingleton.saveSlot + " P1_lockedType6");
			// Reverse of the saveGame mapping, reading the stored code once for each test: 4 gives
			// "Axe", and so on.
			if (PlayerPrefs.GetInt(infoSingleton.saveSlot + " TYPE_WEAPON") == 4)
			{
				ItemName1 = "Axe";
			}
			else if (PlayerPrefs.GetInt(infoSingleton.saveSlot + " TYPE_WEAPON") == 7)
			{
				ItemName1 = "Hammer";
			}
			else if (PlayerPrefs.GetInt(infoSingleton.saveSlot + " TYPE_WEAPON") == 5)
			{
				ItemName1 = "Blade";
			}
			else if (PlayerPrefs.GetInt(infoSingleton.saveSlot + " TYPE_WEAPON") == 8)
			{
				ItemName1 = "Spear";
			}
			else if (PlayerPrefs.GetInt(infoSingleton.saveSlot + " TYPE_WEAPON") == 6)
			{
				ItemName1 = "Dagger";
			}
			else
			{
				// Code 9, a missing key (0) and any unlisted code all come back as "Sword".
				ItemName1 = "Sword";
			}
			infoSingleton.weapon_P1 = PlayerPrefs.GetInt(infoSingleton.saveSlot + " NUM_WEAPON");
			infoSingleton.shield_P1 = PlayerPrefs.GetInt(infoSingleton.saveSlot + " ELEMENT_SHIELD");
			infoSingleton.helmet_P1 = PlayerPrefs.GetInt(infoSingleton.saveSlot + " ELEMENT_HELMET");
			infoSingleton.chest_P1 = PlayerPrefs.GetInt(infoSingleton.saveSlot + " ELEMENT_CHEST");
			infoSingleton.cape_P1 = PlayerPrefs.GetInt(infoSingleton.saveSlot + " ELEMENT_CAPE");
			infoSingleton.boots_P1 = PlayerPrefs.GetInt(infoSingleton.saveSlot + " ELEMENT_BOOTS");
			// Only the exact string "TRUE" enables the aura; a missing key reads as an empty
			// string and gives false.
			if (PlayerPrefs.GetString(infoSingleton.saveSlot + "_AURA_P1").Equals("TRUE"))
			{
				infoSingleton.playerHasAura_P1 = true;
			}
			else
			{
				infoSingleton.playerHasAura_P1 = false;
			}
			infoSingleton.playerAuraType_P1 = PlayerPrefs.GetInt(infoSingleton.saveSlot + "_AURA_TYPE_P1");
			// Same derivation as in saveGame, so a loaded game starts with a full shield capped at
			// 12.
			maxLifeShield = (int)slotArmor2;
			actualLifeShield = (int)slotArmor2;
			if (maxLifeShield > 12)
			{
				maxLifeShield = 12;
				actualLifeShield = 12;
			}
		}
		else
		{
			// No save for this slot: the starting state is installed and saved, which creates the
			// COINS_P1 key for later loads.
			resetGame();
		}
	}
}
