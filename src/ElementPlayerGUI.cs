/*
 * Shows one equipment piece of a player's paper doll (helmet, boots, chest, shield or weapon) as a
 * sprite from the shared infoSingleton.item_01 array, picked by the tier that player currently
 * wears. initElments stores the piece type, target position and player number, then applies the
 * sprite at once through changeItem. Unity runs Start afterwards, which moves the object to the
 * stored position and parents it under that player's doll. Each changeItem call reads the current
 * tiers from infoSingleton, and the weapon family from PlayerStats or PlayerStats2. It then sets
 * the sprite, marks the tier in infoSingleton's unlock arrays, writes a PlayerPrefs flag and
 * saves.
 */
using UnityEngine;

/// <summary>
/// Each piece of each player is its own instance. The unlock arrays and PlayerPrefs keys it writes
/// are not split by player, so both players' instances write into the same records.
/// </summary>
public class ElementPlayerGUI : MonoBehaviour {

  /// <summary>
  /// Public, so the Inspector may fill it, but Start replaces it with infoSingleton.item_01.
  /// changeItem also falls back to item_01 when the array is empty. The highest index any case
  /// reads is 87, so the array needs at least 88 entries for every tier to resolve.
  /// </summary>
  public Sprite[] sprites;
  /// <summary>
  /// Cached in Start, but each branch of changeItem fetches it again, because changeItem first runs
  /// from initElments before Start has run.
  /// </summary>
  private SpriteRenderer spriteRenderer;
  /// <summary>
  /// 0 helmet, 1 boots, 2 chest, 3 shield; any other value falls to the weapon case of changeItem.
  /// </summary>
  private int typeElement;
  /// <summary>
  /// Stored by initElments and applied only in Start, so the object keeps its spawn position until
  /// Start runs.
  /// </summary>
  private Vector2 posElement;
  /// <summary>
  /// Compared only against infoSingleton.PLAYER_1, so any other value is treated as player 2, both
  /// here and in changeItem.
  /// </summary>
  private int numPlayer;

  /// <summary>
  /// Reads posElement and numPlayer, so initElments must run before Start. Calling it in the same
  /// frame as Instantiate meets this, since Unity delays Start until the object's first update. If
  /// Start ran first, the piece would go to the origin and under the player 2 doll.
  /// </summary>
  void Start () {
    spriteRenderer = renderer as SpriteRenderer;
    // Overwrites any Inspector-assigned array, so later changeItem calls index the shared item_01
    // set.
    sprites = infoSingleton.item_01;
    // The Vector2 converts implicitly to a Vector3 with z = 0.
    transform.position = posElement;
    // Assigning transform.parent keeps the world position just set, so the piece stays at
    // posElement under either doll. GameObject.Find returns null when no active object has that
    // name, and reading .transform on it then throws.
    if (numPlayer == infoSingleton.PLAYER_1) {
      gameObject.transform.parent = GameObject.Find("BD_paper_doll_P1").transform;
    } else {
      gameObject.transform.parent = GameObject.Find("BD_paper_doll_P2").transform;
    }
  
  }

  /// <summary>
  /// Sets up the piece right after instantiation. numElement picks the piece: 0 helmet, 1 boots, 2
  /// chest, 3 shield, anything else weapon. The suffix keeps the two players' copies distinct, e.g.
  /// "Helmet", 2 gives "Helmet_P2". The piece then shows what its player wears (changeItem).
  /// </summary>
  public void initElments(string name, int numElement, Vector2 posFinal,int player) {
    this.name = name + "_P" + player;
    typeElement = numElement;
    posElement = posFinal;
    numPlayer = player;
    // Runs before Start, so the sprite is already correct when the object is first drawn.
    changeItem();
  }


  /// <summary>
  /// Can be called again at any time to follow a change of equipment, because it reads the current
  /// infoSingleton values on every call. Each call re-applies the PlayerPrefs flag and unlock entry
  /// for what is worn, then saves.
  /// </summary>
  public void changeItem() {
    // Both branches share the same sprite mapping. They differ in which tier fields and stats
    // class they read, and in how the helmet and boots records are written.
    if (numPlayer == infoSingleton.PLAYER_1) {
      // Fetched again here because Start may not have cached it yet.
      spriteRenderer = renderer as SpriteRenderer;
      // Covers the first call from initElments, before Start has copied item_01 in.
      if(sprites.Length == 0) {
        sprites = infoSingleton.item_01;
      }
      switch (typeElement) {
        case 0: //HELMET
        // Player 1 helmet tiers run 1 to 8. Tiers 1 to 5 follow 6 + 10 × (tier − 1); for example,
        // tier 3 gives sprites[26], key HELMET_3 and helmetDesbloq[2]. Any other value, 0
        // included, leaves the sprite as it was and writes no key at all.
        if(infoSingleton.helmet_P1 == 1) {
          spriteRenderer.sprite = sprites[6];
          PlayerPrefs.SetInt(("HELMET_1"), 1);
          infoSingleton.helmetDesbloq[0] =1;
        } else if(infoSingleton.helmet_P1 == 2) {
          spriteRenderer.sprite = sprites[16];
          PlayerPrefs.SetInt(("HELMET_2"), 1);
          infoSingleton.helmetDesbloq[1] =1;
        } else if(infoSingleton.helmet_P1 == 3) {
          spriteRenderer.sprite = sprites[26];
          PlayerPrefs.SetInt(("HELMET_3"), 1);
          infoSingleton.helmetDesbloq[2] =1;
        } else if(infoSingleton.helmet_P1 == 4) {
          spriteRenderer.sprite = sprites[36];
          PlayerPrefs.SetInt(("HELMET_4"), 1);
          infoSingleton.helmetDesbloq[3] =1;
        } else if(infoSingleton.helmet_P1 == 5) {
          spriteRenderer.sprite = sprites[46];
          PlayerPrefs.SetInt(("HELMET_5"), 1);
          infoSingleton.helmetDesbloq[4] =1;
        } else if(infoSingleton.helmet_P1 == 6) {
          spriteRenderer.sprite = sprites[62];
          PlayerPrefs.SetInt(("HELMET_6"), 1);
          infoSingleton.helmetDesbloq[5] =1;
        } else if(infoSingleton.helmet_P1 == 7) {
          spriteRenderer.sprite = sprites[71];
          PlayerPrefs.SetInt(("HELMET_7"), 1);
          infoSingleton.helmetDesbloq[6] = 1;
        } else if(infoSingleton.helmet_P1 == 8) {
          spriteRenderer.sprite = sprites[84];
          PlayerPrefs.SetInt(("HELMET_8"), 1);
          infoSingleton.helmetDesbloq[7] = 1;
        }
         break;
        case 1:
          // Boots tiers 1 to 5 follow 9 + 10 × (tier − 1); for example, tier 2 gives sprites[19].
          // Tier 6 reads index 76 and tier 7 reads index 74. The unlock entry is set inside each
          // matching branch, so a value outside 1 to 8 sets none.
          if(infoSingleton.boots_P1 == 1) {
            spriteRenderer.sprite = sprites[9];
            infoSingleton.bootsDesbloq[0] = 1;
          } else if(infoSingleton.boots_P1 == 2) {
            spriteRenderer.sprite = sprites[19];
            infoSingleton.bootsDesbloq[1] = 1;
          } else if(infoSingleton.boots_P1 == 3) {
            spriteRenderer.sprite = sprites[29];
            infoSingleton.bootsDesbloq[2] = 1;
          } else if(infoSingleton.boots_P1 == 4) {
            spriteRenderer.sprite = sprites[39];
            infoSingleton.bootsDesbloq[3] = 1;
          } else if(infoSingleton.boots_P1 == 5) {
            spriteRenderer.sprite = sprites[49];
			infoSingleton.bootsDesbloq[4] = 1;
          } else if(infoSingleton.boots_P1 == 6) {
            spriteRenderer.sprite = sprites[76];
            infoSingleton.bootsDesbloq[5] = 1;
          } else if(infoSingleton.boots_P1 == 7) {
            spriteRenderer.sprite = sprites[74];
            infoSingleton.bootsDesbloq[6] = 1;
          } else if(infoSingleton.boots_P1 == 8) {
            spriteRenderer.sprite = sprites[87];
            infoSingleton.bootsDesbloq[7] = 1;
          }
          // Written after the chain whether or not a branch matched, so boots_P1 = 0 stores the
          // key BOOTS_0.
          PlayerPrefs.SetInt(("BOOTS_" + infoSingleton.boots_P1), 1);
        break;
        case 2:
          // Chest tiers 1 to 5 follow 7 + 10 × (tier − 1); for example, tier 4 gives sprites[37].
          // Tiers 6 to 8 read 63, 72 and 85.
          if(infoSingleton.chest_P1 == 1) {
            spriteRenderer.sprite = sprites[7];
          } else if(infoSingleton.chest_P1 == 2) {
            spriteRenderer.sprite = sprites[17];
          } else if(infoSingleton.chest_P1 == 3) {
            spriteRenderer.sprite = sprites[27];
          } else if(infoSingleton.chest_P1 == 4) {
            spriteRenderer.sprite = sprites[37];
          } else if(infoSingleton.chest_P1 == 5) {
            spriteRenderer.sprite = sprites[47];
          } else if(infoSingleton.chest_P1 == 6) {
            spriteRenderer.sprite = sprites[63];
          } else if(infoSingleton.chest_P1 == 7) {
            spriteRenderer.sprite = sprites[72];
          } else if(infoSingleton.chest_P1 == 8) {
            spriteRenderer.sprite = sprites[85];
          }
          PlayerPrefs.SetInt(("CHEST_" + infoSingleton.chest_P1), 1);
          // The array is indexed by tier − 1, so tier 0 is skipped to avoid index −1. Tier 0 still
          // gets the CHEST_0 key written just above.
          if(infoSingleton.chest_P1 != 0)
          infoSingleton.chestDesbloq[infoSingleton.chest_P1-1] = 1;
          break;
        case 3:
          // Unlike the other armor, shield tiers start at 0. Tiers 0 to 4 follow 8 + 10 × tier;
          // for example, tier 2 gives sprites[28], key SHIELD_2 and shieldDesbloq[1]. Tiers 5 to 7
          // read 64, 73 and 86.
          if(infoSingleton.shield_P1 == 0) {
            spriteRenderer.sprite = sprites[8];
          } else if(infoSingleton.shield_P1 == 1) {
            spriteRenderer.sprite = sprites[18];
          } else if(infoSingleton.shield_P1 == 2) {
            spriteRenderer.sprite = sprites[28];
          } else if(infoSingleton.shield_P1 == 3) {
            spriteRenderer.sprite = sprites[38];
          } else if(infoSingleton.shield_P1 == 4) {
            spriteRenderer.sprite = sprites[48];
          } else if(infoSingleton.shield_P1 == 5) {
            spriteRenderer.sprite = sprites[64];
          } else if(infoSingleton.shield_P1 == 6) {
            spriteRenderer.sprite = sprites[73];
          } else if(infoSingleton.shield_P1 == 7) {
            spriteRenderer.sprite = sprites[86];
          }
          PlayerPrefs.SetInt(("SHIELD_" + infoSingleton.shield_P1), 1);
          // Base shield 0 has no unlock array entry, only the SHIELD_0 key.
          if(infoSingleton.shield_P1 != 0)
          infoSingleton.shieldDesbloq[infoSingleton.shield_P1-1] = 1;
          break;
        default: //WEAPON
          // The weapon family comes from PlayerStats.ItemName1. Within a family,
          // weapon_P1 picks the tier, with 0 as the base weapon. A name that matches none of the
          // six families leaves the sprite as it was and records nothing.
          if(PlayerStats.ItemName1 == "Sword") {
            if(infoSingleton.weapon_P1 == 0) {
              spriteRenderer.sprite = sprites[1];
            } else if(infoSingleton.weapon_P1 == 1) {
              spriteRenderer.sprite = sprites[11];
            } else if(infoSingleton.weapon_P1 == 2) {
              spriteRenderer.sprite = sprites[21];
            } else if(infoSingleton.weapon_P1 == 3) {
              spriteRenderer.sprite = sprites[31];
            } else if(infoSingleton.weapon_P1 == 4) {
              spriteRenderer.sprite = sprites[41];
            } else if(infoSingleton.weapon_P1 == 5) {
              spriteRenderer.sprite = sprites[57];
            }  else if(infoSingleton.weapon_P1 == 6) {
              spriteRenderer.sprite = sprites[66];
            }  else if(infoSingleton.weapon_P1 == 7) {
              spriteRenderer.sprite = sprites[77];
            }
            // Written for every tier, including SWORD_0 for the base sword.
            PlayerPrefs.SetInt(("SWORD_" + infoSingleton.weapon_P1), 1);
          // The unlock arrays start at tier 1, so tier n is stored at n − 1 and the base weapon
          // gets no entry.
          if(infoSingleton.weapon_P1 != 0)
            infoSingleton.swordDesbloq[infoSingleton.weapon_P1-1] = 1;
          } else if(PlayerStats.ItemName1 == "Axe") {
            // Axe uses base index 0: tier 0 reads 0 and tier 4 reads 40. Tiers 5 to 7 read 56, 65
            // and 78.
            if(infoSingleton.weapon_P1 == 0) {
              spriteRenderer.sprite = sprites[0];
            } else if(infoSingleton.weapon_P1 == 1) 
               {
              spriteRenderer.sprite = sprites[10];
            } else if(infoSingleton.weapon_P1 == 2) {
              spriteRenderer.sprite = sprites[20];
            } else if(infoSingleton.weapon_P1 == 3) {
              spriteRenderer.sprite = sprites[30];
            } else if(infoSingleton.weapon_P1 == 4) {
              spriteRenderer.sprite = sprites[40];
            } else if(infoSingleton.weapon_P1 == 5) {
              spriteRenderer.sprite = sprites[56];
            }  else if(infoSingleton.weapon_P1 == 6) {
              spriteRenderer.sprite = sprites[65];
            } else if(infoSingleton.weapon_P1 == 7) {
              spriteRenderer.sprite = sprites[78];
            }
            PlayerPrefs.SetInt(("AXE_" + infoSingleton.weapon_P1), 1);
          if(infoSingleton.weapon_P1 != 0)
            infoSingleton.axeDesbloq[infoSingleton.weapon_P1-1] = 1;
          } else if(PlayerStats.ItemName1 == "Hammer") {
            // Hammer uses base index 2: tier 4 reads 42. Tiers 5 to 7 read 58, 67 and 80.
            if(infoSingleton.weapon_P1 == 0) {
              spriteRenderer.sprite = sprites[2];
            } else if(infoSingleton.weapon_P1 == 1) {
              spriteRenderer.sprite = sprites[12];
            } else if(infoSingleton.weapon_P1 == 2) {
              spriteRenderer.sprite = sprites[22];
            } else if(infoSingleton.weapon_P1 == 3) {
              spriteRenderer.sprite = sprites[32];
            } else if(infoSingleton.weapon_P1 == 4) {
              spriteRenderer.sprite = sprites[42];
            }  else if(infoSingleton.weapon_P1 == 5) {
              spriteRenderer.sprite = sprites[58];
            }  else if(infoSingleton.weapon_P1 == 6) {
              spriteRenderer.sprite = sprites[67];
            }  else if(infoSingleton.weapon_P1 == 7) {
              spriteRenderer.sprite = sprites[80];
            }
            PlayerPrefs.SetInt(("HAMMER_" + infoSingleton.weapon_P1), 1);
          if(infoSingleton.weapon_P1 != 0)
            infoSingleton.hammerDesbloq[infoSingleton.weapon_P1-1] = 1;
          } else if(PlayerStats.ItemName1 == "Blade") {
            // Blade uses base index 4: tier 1 reads 14. Tiers 5 to 7 read 60, 69 and 82.
            if(infoSingleton.weapon_P1 == 0) {
              spriteRenderer.sprite = sprites[4];
            } else if(infoSingleton.weapon_P1 == 1) {
              spriteRenderer.sprite = sprites[14];
            } else if(infoSingleton.weapon_P1 == 2) {
              spriteRenderer.sprite = sprites[24];
            } else if(infoSingleton.weapon_P1 == 3) {
              spriteRenderer.sprite = sprites[34];
            } else if(infoSingleton.weapon_P1 == 4) {
              spriteRenderer.sprite = sprites[44];
            }  else if(infoSingleton.weapon_P1 == 5) {
              spriteRenderer.sprite = sprites[60];
            }  else if(infoSingleton.weapon_P1 == 6) {
              spriteRenderer.sprite = sprites[69];
            }  else if(infoSingleton.weapon_P1 == 7) {
              spriteRenderer.sprite = sprites[82];
            }
            PlayerPrefs.SetInt(("BLADE_" + infoSingleton.weapon_P1), 1);
          if(infoSingleton.weapon_P1 != 0)
            infoSingleton.bladeDesbloq[infoSingleton.weapon_P1-1] = 1;
          } else if(PlayerStats.ItemName1 == "Spear") {
            // Spear uses base index 5: tier 3 reads 35. Tiers 5 to 7 read 61, 70 and 83.
            if(infoSingleton.weapon_P1 == 0) {
              spriteRenderer.sprite = sprites[5];
            } else if(infoSingleton.weapon_P1 == 1) {
              spriteRenderer.sprite = sprites[15];
            } else if(infoSingleton.weapon_P1 == 2) {
              spriteRenderer.sprite = sprites[25];
            } else if(infoSingleton.weapon_P1 == 3) {
              spriteRenderer.sprite = sprites[35];
            } else if(infoSingleton.weapon_P1 == 4) {
              spriteRenderer.sprite = sprites[45];
            }  else if(infoSingleton.weapon_P1 == 5) {
              spriteRenderer.sprite = sprites[61];
            }  else if(infoSingleton.weapon_P1 == 6) {
              spriteRenderer.sprite = sprites[70];
            }  else if(infoSingleton.weapon_P1 == 7) {
              spriteRenderer.sprite = sprites[83];
            }
            PlayerPrefs.SetInt(("SPEAR_" + infoSingleton.weapon_P1), 1);
          if(infoSingleton.weapon_P1 != 0)
            infoSingleton.spearDesbloq[infoSingleton.weapon_P1-1] = 1;
          } else if(PlayerStats.ItemName1 == "Dagger") {
            // Dagger uses base index 3: tier 2 reads 23. Tiers 5 to 7 read 59, 68 and 81.
            if(infoSingleton.weapon_P1 == 0) {
              spriteRenderer.sprite = sprites[3];
            } else if(infoSingleton.weapon_P1 == 1) {
              spriteRenderer.sprite = sprites[13];
            } else if(infoSingleton.weapon_P1 == 2) {
              spriteRenderer.sprite = sprites[23];
            } else if(infoSingleton.weapon_P1 == 3) {
              spriteRenderer.sprite = sprites[33];
            } else if(infoSingleton.weapon_P1 == 4) {
              spriteRenderer.sprite = sprites[43];
            }  else if(infoSingleton.weapon_P1 == 5) {
              spriteRenderer.sprite = sprites[59];
            }  else if(infoSingleton.weapon_P1 == 6) {
              spriteRenderer.sprite = sprites[68];
            }  else if(infoSingleton.weapon_P1 == 7) {
              spriteRenderer.sprite = sprites[81];
            }
            PlayerPrefs.SetInt(("DAGGER_" + infoSingleton.weapon_P1), 1);
          if(infoSingleton.weapon_P1 != 0)
            infoSingleton.daggerDesbloq[infoSingleton.weapon_P1-1] = 1;
        }break;
      }
      // Flushes PlayerPrefs once per call, after whichever case ran, even when no key was written.
      PlayerPrefs.Save();
    } else {
      // Player 2 uses the same sprite indices as player 1 but reads the *_P2 tiers. It writes the
      // same PlayerPrefs keys and unlock arrays as player 1, so anything player 2 wears is
      // recorded exactly as if player 1 wore it.
      spriteRenderer = renderer as SpriteRenderer;
      if(sprites.Length == 0) {
        sprites = infoSingleton.item_01;
      }
      switch (typeElement) {
        case 0: //HELMET
        // Same helmet sprite mapping as player 1, but the record is written after the chain, not
        // inside each branch.
        if(infoSingleton.helmet_P2 == 1) {
          spriteRenderer.sprite = sprites[6];
        } else if(infoSingleton.helmet_P2 == 2) {
          spriteRenderer.sprite = sprites[16];
        } else if(infoSingleton.helmet_P2 == 3) {
          spriteRenderer.sprite = sprites[26];
        } else if(infoSingleton.helmet_P2 == 4) {
          spriteRenderer.sprite = sprites[36];
        } else if(infoSingleton.helmet_P2 == 5) {
          spriteRenderer.sprite = sprites[46];
        } else if(infoSingleton.helmet_P2 == 6) {
          spriteRenderer.sprite = sprites[62];
        } else if(infoSingleton.helmet_P2 == 7) {
          spriteRenderer.sprite = sprites[71];
        } else if(infoSingleton.helmet_P2 == 8) {
          spriteRenderer.sprite = sprites[84];
        }
          // Unlike player 1's helmet case, this always writes a key, so helmet_P2 = 0 stores
          // HELMET_0.
          PlayerPrefs.SetInt(("HELMET_" + infoSingleton.helmet_P2), 1);
        // Tier 0 is skipped because the array is indexed by tier − 1.
        if(infoSingleton.helmet_P2 != 0)
          infoSingleton.helmetDesbloq[infoSingleton.helmet_P2-1] = 1;
         break;
        case 1:
          // Same boots indices as player 1, including tier 6 reading 76 and tier 7 reading 74.
          if(infoSingleton.boots_P2 == 1) {
            spriteRenderer.sprite = sprites[9];
          } else if(infoSingleton.boots_P2 == 2) {
            spriteRenderer.sprite = sprites[19];
          } else if(infoSingleton.boots_P2 == 3) {
            spriteRenderer.sprite = sprites[29];
          } else if(infoSingleton.boots_P2 == 4) {
            spriteRenderer.sprite = sprites[39];
          } else if(infoSingleton.boots_P2 == 5) {
            spriteRenderer.sprite = sprites[49];
          } else if(infoSingleton.boots_P2 == 6) {
            spriteRenderer.sprite = sprites[76];
          } else if(infoSingleton.boots_P2 == 7) {
            spriteRenderer.sprite = sprites[74];
          } else if(infoSingleton.boots_P2 == 8) {
            spriteRenderer.sprite = sprites[87];
          }
          PlayerPrefs.SetInt(("BOOTS_" + infoSingleton.boots_P2), 1);
          // Player 2 boots are recorded by tier − 1 after the chain, not inside each branch. Tier
          // 0 gets only the BOOTS_0 key.
          if(infoSingleton.boots_P2 != 0)
          infoSingleton.bootsDesbloq[infoSingleton.boots_P2-1] = 1;
        break;
        case 2:
          // Same chest indices as player 1; for example, chest_P2 = 5 gives sprites[47], key
          // CHEST_5 and chestDesbloq[4].
          if(infoSingleton.chest_P2 == 1) {
            spriteRenderer.sprite = sprites[7];
          } else if(infoSingleton.chest_P2 == 2) {
            spriteRenderer.sprite = sprites[17];
          } else if(infoSingleton.chest_P2 == 3) {
            spriteRenderer.sprite = sprites[27];
          } else if(infoSingleton.chest_P2 == 4) {
            spriteRenderer.sprite = sprites[37];
          } else if(infoSingleton.chest_P2 == 5) {
            spriteRenderer.sprite = sprites[47];
          } else if(infoSingleton.chest_P2 == 6) {
            spriteRenderer.sprite = sprites[63];
          }  else if(infoSingleton.chest_P2 == 7) {
            spriteRenderer.sprite = sprites[72];
          }  else if(infoSingleton.chest_P2 == 8) {
            spriteRenderer.sprite = sprites[85];
          }
          PlayerPrefs.SetInt(("CHEST_" + infoSingleton.chest_P2), 1);
          if(infoSingleton.chest_P2 != 0)
          infoSingleton.chestDesbloq[infoSingleton.chest_P2-1] = 1;
          break;
        case 3:
          // Shield tiers again start at 0; for example, shield_P2 = 0 gives sprites[8] and only
          // the SHIELD_0 key, with no unlock entry.
          if(infoSingleton.shield_P2 == 0) {
            spriteRenderer.sprite = sprites[8];
          } else if(infoSingleton.shield_P2 == 1) {
            spriteRenderer.sprite = sprites[18];
          } else if(infoSingleton.shield_P2 == 2) {
            spriteRenderer.sprite = sprites[28];
          } else if(infoSingleton.shield_P2 == 3) {
            spriteRenderer.sprite = sprites[38];
          } else if(infoSingleton.shield_P2 == 4) {
            spriteRenderer.sprite = sprites[48];
          } else if(infoSingleton.shield_P2 == 5) {
            spriteRenderer.sprite = sprites[64];
          }  else if(infoSingleton.shield_P2 == 6) {
            spriteRenderer.sprite = sprites[73];
          }  else if(infoSingleton.shield_P2 == 7) {
            spriteRenderer.sprite = sprites[86];
          }
          PlayerPrefs.SetInt(("SHIELD_" + infoSingleton.shield_P2), 1);
          if(infoSingleton.shield_P2 != 0)
          infoSingleton.shieldDesbloq[infoSingleton.shield_P2-1] = 1;
          break;
        default: //WEAPON
          // Player 2's weapon family (PlayerStats2.ItemName1) and tier (weapon_P2).
          if(PlayerStats2.ItemName1 == "Sword") {
            // Same base-plus-ten layout as player 1's weapons; for example, Sword tier 4 gives 1 +
            // 40 = sprites[41].
            if(infoSingleton.weapon_P2 == 0) {
              spriteRenderer.sprite = sprites[1];
            } else if(infoSingleton.weapon_P2 == 1) {
              spriteRenderer.sprite = sprites[11];
            } else if(infoSingleton.weapon_P2 == 2) {
              spriteRenderer.sprite = sprites[21];
            } else if(infoSingleton.weapon_P2 == 3) {
              spriteRenderer.sprite = sprites[31];
            } else if(infoSingleton.weapon_P2 == 4) {
              spriteRenderer.sprite = sprites[41];
            }  else if(infoSingleton.weapon_P2 == 5) {
              spriteRenderer.sprite = sprites[57];
            }  else if(infoSingleton.weapon_P2 == 6) {
              spriteRenderer.sprite = sprites[66];
            } else if(infoSingleton.weapon_P2 == 7) {
              spriteRenderer.sprite = sprites[77];
            }
            // Key and unlock entry go to the same records player 1's sword writes.
            PlayerPrefs.SetInt(("SWORD_" + infoSingleton.weapon_P2), 1);
          if(infoSingleton.weapon_P2 != 0)
            infoSingleton.swordDesbloq[infoSingleton.weapon_P2-1] = 1;
          } else if(PlayerStats2.ItemName1 == "Axe") {
            // Axe, base index 0; for example, tier 6 gives sprites[65] and axeDesbloq[5].
            if(infoSingleton.weapon_P2 == 0) {
              spriteRenderer.sprite = sprites[0];
            } else if(infoSingleton.weapon_P2 == 1) 
               {
              spriteRenderer.sprite = sprites[10];
            } else if(infoSingleton.weapon_P2 == 2) {
              spriteRenderer.sprite = sprites[20];
            } else if(infoSingleton.weapon_P2 == 3) {
              spriteRenderer.sprite = sprites[30];
            } else if(infoSingleton.weapon_P2 == 4) {
              spriteRenderer.sprite = sprites[40];
            } else if(infoSingleton.weapon_P2 == 5) {
              spriteRenderer.sprite = sprites[56];
            }  else if(infoSingleton.weapon_P2 == 6) {
              spriteRenderer.sprite = sprites[65];
            }  else if(infoSingleton.weapon_P2 == 7) {
              spriteRenderer.sprite = sprites[78];
            }
            PlayerPrefs.SetInt(("AXE_" + infoSingleton.weapon_P2), 1);
          if(infoSingleton.weapon_P2 != 0)
            infoSingleton.axeDesbloq[infoSingleton.weapon_P2-1] = 1;
          } else if(PlayerStats2.ItemName1 == "Hammer") {
            // Hammer, base index 2; for example, tier 1 gives sprites[12] and hammerDesbloq[0].
            if(infoSingleton.weapon_P2 == 0) {
              spriteRenderer.sprite = sprites[2];
            } else if(infoSingleton.weapon_P2 == 1) {
              spriteRenderer.sprite = sprites[12];
            } else if(infoSingleton.weapon_P2 == 2) {
              spriteRenderer.sprite = sprites[22];
            } else if(infoSingleton.weapon_P2 == 3) {
              spriteRenderer.sprite = sprites[32];
            } else if(infoSingleton.weapon_P2 == 4) {
              spriteRenderer.sprite = sprites[42];
            } else if(infoSingleton.weapon_P2 == 5) {
              spriteRenderer.sprite = sprites[58];
            } else if(infoSingleton.weapon_P2 == 6) {
              spriteRenderer.sprite = sprites[67];
            }  else if(infoSingleton.weapon_P2 == 7) {
              spriteRenderer.sprite = sprites[80];
            }
            PlayerPrefs.SetInt(("HAMMER_" + infoSingleton.weapon_P2), 1);
          if(infoSingleton.weapon_P2 != 0)
            infoSingleton.hammerDesbloq[infoSingleton.weapon_P2-1] = 1;
          } else if(PlayerStats2.ItemName1 == "Blade") {
            // Blade, base index 4; for example, tier 7 gives sprites[82] and bladeDesbloq[6].
            if(infoSingleton.weapon_P2 == 0) {
              spriteRenderer.sprite = sprites[4];
            } else if(infoSingleton.weapon_P2 == 1) {
              spriteRenderer.sprite = sprites[14];
            } else if(infoSingleton.weapon_P2 == 2) {
              spriteRenderer.sprite = sprites[24];
            } else if(infoSingleton.weapon_P2 == 3) {
              spriteRenderer.sprite = sprites[34];
            } else if(infoSingleton.weapon_P2 == 4) {
              spriteRenderer.sprite = sprites[44];
            }  else if(infoSingleton.weapon_P2 == 5) {
              spriteRenderer.sprite = sprites[60];
            }  else if(infoSingleton.weapon_P2 == 6) {
              spriteRenderer.sprite = sprites[69];
            }  else if(infoSingleton.weapon_P2 == 7) {
              spriteRenderer.sprite = sprites[82];
            }
            PlayerPrefs.SetInt(("BLADE_" + infoSingleton.weapon_P2), 1);
          if(infoSingleton.weapon_P2 != 0)
            infoSingleton.bladeDesbloq[infoSingleton.weapon_P2-1] = 1;
          } else if(PlayerStats2.ItemName1 == "Spear") {
            // Spear, base index 5; for example, tier 0 gives sprites[5] and only the SPEAR_0 key.
            if(infoSingleton.weapon_P2 == 0) {
              spriteRenderer.sprite = sprites[5];
            } else if(infoSingleton.weapon_P2 == 1) {
              spriteRenderer.sprite = sprites[15];
            } else if(infoSingleton.weapon_P2 == 2) {
              spriteRenderer.sprite = sprites[25];
            } else if(infoSingleton.weapon_P2 == 3) {
              spriteRenderer.sprite = sprites[35];
            } else if(infoSingleton.weapon_P2 == 4) {
              spriteRenderer.sprite = sprites[45];
            }  else if(infoSingleton.weapon_P2 == 5) {
              spriteRenderer.sprite = sprites[61];
            }  else if(infoSingleton.weapon_P2 == 6) {
              spriteRenderer.sprite = sprites[70];
            }  else if(infoSingleton.weapon_P2 == 7) {
              spriteRenderer.sprite = sprites[83];
            }
            PlayerPrefs.SetInt(("SPEAR_" + infoSingleton.weapon_P2), 1);
          if(infoSingleton.weapon_P2 != 0)
            infoSingleton.spearDesbloq[infoSingleton.weapon_P2-1] = 1;
          } else if(PlayerStats2.ItemName1 == "Dagger") {
            // Dagger, base index 3; a PlayerStats2.ItemName1 that matches no family leaves the
            // sprite unchanged and writes nothing.
            if(infoSingleton.weapon_P2 == 0) {
              spriteRenderer.sprite = sprites[3];
            } else if(infoSingleton.weapon_P2 == 1) {
              spriteRenderer.sprite = sprites[13];
            } else if(infoSingleton.weapon_P2 == 2) {
              spriteRenderer.sprite = sprites[23];
            } else if(infoSingleton.weapon_P2 == 3) {
              spriteRenderer.sprite = sprites[33];
            } else if(infoSingleton.weapon_P2 == 4) {
              spriteRenderer.sprite = sprites[43];
            }  else if(infoSingleton.weapon_P2 == 5) {
              spriteRenderer.sprite = sprites[59];
            }  else if(infoSingleton.weapon_P2 == 6) {
              spriteRenderer.sprite = sprites[68];
            }  else if(infoSingleton.weapon_P2 == 7) {
              spriteRenderer.sprite = sprites[81];
            }
            PlayerPrefs.SetInt(("DAGGER_" + infoSingleton.weapon_P2), 1);
          if(infoSingleton.weapon_P2 != 0)
            infoSingleton.daggerDesbloq[infoSingleton.weapon_P2-1] = 1;
          }break;
      }
      // Saves once for the player 2 branch, mirroring the player 1 branch.
      PlayerPrefs.Save();
    }
  }
}
