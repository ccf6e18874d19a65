/*
 * Spawns the occupants of a room at a given position: random enemy waves chosen by the current
 * enemy group, a single boss or post-boss reward on boss levels, a shop alien in secret rooms, rat
 * swarms, optional blue ghosts and secret doors. Every spawned enemy is parented under the scene
 * object named "Enemys" and recorded in infoSingleton.listEnemies, which destroyEnemies later
 * walks to clear the room. addEnemies and addRats call destroyEnemies and start a fresh list
 * before spawning. addBlueGhost only appends, so it adds to whatever list the last of those calls
 * built. The random spawns rely on Unity's integer Random.Range, whose upper bound is exclusive.
 */
using System.Collections.Generic;
using UnityEngine;

public class GestorEnemies : MonoBehaviour {

	/**
	 * The room level
	 */
	private int lvl;

	/**
	 * Checks if in a room its found a boss
	 */
	private bool boss;

	/**
	 * This method allows me to add enemies depending on the dungeon visited
	 * @_posRoom represente the initial player position in the room
	 */ 
	public void addEnemies(Vector3 posRoom){
		// The kill counter is reset before spawning, so it only counts kills among this room's
		// enemies.
		infoSingleton.numKill = 0;
		// Destroying first matters: the next line replaces listEnemies, and without this call the
		// previous room's objects would no longer be reachable from that list.
		destroyEnemies ();
		infoSingleton.listEnemies = new List<GameObject> ();
		// The enemy count starts from the number of dungeons visited and is reshaped below, for
		// example 5 dungeons with no special flags gives 5 enemies.
		int _ram = infoSingleton.dungeonCount;

		//Controls the amount of enemies depending on each level and level
		if (infoSingleton.isLevelBoss) {
			// Boss levels spawn exactly one thing: the boss on the first visit, or the reward on
			// later visits.
			_ram = 1;
		}
		else if (infoSingleton.spiritworld) {
			// Each Random.Range(1, 4) yields 1 to 3, so the spirit world holds 3 to 7 enemies, for
			// example 2 + 3 + 1 = 6.
			_ram = Random.Range (1, 4) + Random.Range (1, 4) + 1;
		} else {
			if (_ram > 8) {
				// Past eight dungeons the count is drawn from 0 to 14 and bucketed into a
				// bell-like spread: 3 (2 of 15 draws), 4 (3), 5 (4), 6 (3), 7 (2) and 8 (1 draw).
				_ram = Random.Range (0, 15);
				switch (_ram) {
				case 0:
				case 1:
					_ram = 3;
					break;
				case 2:
				case 3:
				case 4:
					_ram = 4;
					break;
				case 5:
				case 6:
				case 7:
				case 8:
					_ram = 5;
					break;
				case 9:
				case 10:
				case 11:
					_ram = 6;
					break;
				case 12:
				case 13:
					_ram = 7;
					break;
				// Only a draw of 14 reaches here, giving the rare maximum of 8 enemies.
				default:
					_ram = 8;
					break;
				}
			}
			else {
				if (_ram == 0) {
					// A dungeon count of zero still yields one enemy, so the first room is never
					// empty.
					_ram = 1;
				}
			}
		}

		// Groups 9 and above, including the final boss rooms 10 to 15 and group 999, always get a
		// single spawn regardless of the count worked out above.
		if (infoSingleton.badguyGroups >= 9) {
			_ram = 1;
		}


		//Controls the level of enemies
		lvl = 7;


		//Caso of secretroom
		if (infoSingleton.isSecretRoom == true) {
			// A secret room spawns a shop alien plus a secret door placed 0.6 right and 3.8 below
			// posRoom, opens that door, and returns early, so the regular spawn loop and the final
			// playerColliderDoor reset are skipped.
			GameObject _go = null;
			_go = Instantiate (Resources.Load ("prefabs/Enemies/Alien"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
			// addType must run on the alien before it is activated two lines later.
			_go.GetComponent<Alien> ().addType (infoSingleton.ALIEN_SHOP);
			_go.SetActive (true);
			_go.transform.parent = GameObject.Find ("Enemys").transform;
			infoSingleton.listEnemies.Add (_go);
			GameObject _goM = (GameObject)Instantiate (Resources.Load ("prefabs/Elements/SecretDoor"), new Vector3 (posRoom.x + 0.6f, posRoom.y - 3.8f, posRoom.z), new Quaternion (0, 0, 180, 0));
			_goM.GetComponent<Door> ().isSecretDoor = true;
			_goM.GetComponent<Door> ().doorTo = MOVEMENTDIRECTION.DOWN;
			_goM.GetComponent<Door> ().openSecretDoor ();
			infoSingleton.playerColliderDoor = true;
			return;
		}

		// One iteration per spawn; a non-positive count leaves the room without enemies but still
		// sets playerColliderDoor to false afterwards.
		for (int i = 0; i < _ram; i++) {
			GameObject _go = null;
			// ran is 0 to 99, so each tier's last "ran < 100" test always succeeds when reached.
			int ran = Random.Range (0, 100);

			//ADD THE ENEMY IN RANDOM WHICH GROUP I DEPEND TO ITS GROUP
			if (infoSingleton.badguyGroups == 1 || infoSingleton.badguyGroups == 999) {
				if (infoSingleton.isLevelBoss) {
					// bossAppear gates the boss to the first visit; setting it here means a later
					// visit to this boss level takes the reward branch.
					if (infoSingleton.bossAppear == false) {
						boss = true;
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Boss_03"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						infoSingleton.bossAppear = true;
					} else {
						// The reward is a pickup aura just right of posRoom, initialised with the
						// level time, plus two SaveRuin objects 3 units below. Only the aura is
						// added to listEnemies, so destroyEnemies does not remove the ruins.
						_go = Instantiate (Resources.Load ("prefabs/Elements/PickupAura"), new Vector3 (posRoom.x + 0.2f,posRoom.y, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
						_go.GetComponent<PickupAura> ().initPickupAura (infoSingleton.leveltime);
						GameObject _goSave = (GameObject)Instantiate (Resources.Load ("prefabs/Elements/SaveRuin"), new Vector3 (posRoom.x+1.9f,posRoom.y-3f,posRoom.z), new Quaternion (0, 0, 0, 0));
						GameObject _goSave2 = (GameObject)Instantiate (Resources.Load ("prefabs/Elements/SaveRuin"), new Vector3 (posRoom.x,posRoom.y-3f,posRoom.z), new Quaternion (0, 0, 0, 0));
					}
				} 
				else {
					// With lvl fixed at 7, the lower tiers are passed over and the final else
					// runs: knight, archer, rogue and wizard at 25% each.
					if (lvl < 2) {
						//Only knights
						if (ran < 50) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Kinight"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 100) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Kinight"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						}

					} else if (lvl < 4) {
						//With long range enemies
						if (ran < 50) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Kinight"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 100) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Archer"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						}

					} else if (lvl < 6) {
						//With all enemies
						if (ran < 50) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Kinight"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 75) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Archer"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 100) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Roguer"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						}

					} else {
						//With magic
						if (ran < 25) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Kinight"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 50) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Archer"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 75) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Roguer"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 100) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Wizzard"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						}

					}
				}
			}
			else if (infoSingleton.badguyGroups == 2) {
				if (infoSingleton.isLevelBoss) {
					if (infoSingleton.bossAppear == false) {
						boss = true;
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Boss_02"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						infoSingleton.bossAppear = true;
					} else {
						_go = Instantiate (Resources.Load ("prefabs/Elements/PickupAura"), new Vector3 (posRoom.x + 0.2f,posRoom.y, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
						_go.GetComponent<PickupAura> ().initPickupAura (infoSingleton.leveltime);
						GameObject _goSave = (GameObject)Instantiate (Resources.Load ("prefabs/Elements/SaveRuin"), new Vector3(posRoom.x+1.9f,posRoom.y-3f,posRoom.z), new Quaternion (0, 0, 0, 0));
						GameObject _goSave2 = (GameObject)Instantiate (Resources.Load ("prefabs/Elements/SaveRuin"), new Vector3(posRoom.x,posRoom.y-3f,posRoom.z), new Quaternion (0, 0, 0, 0));
					}
				} 
				else {
					// With lvl at 7 the first two tests fail and the third tier is taken whenever
					// 100 + badguyLevel exceeds 7.
					if (lvl < 2) {
						if (ran < 50) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Tick"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 100) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/EyeBallGood"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						}

					} else if (lvl < 4) {
						//With long range enemies
						if (ran < 50) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Tick"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 75) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/EyeBallGood"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 100) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Snake"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						}

					} else if (lvl < 100 + infoSingleton.badguyLevel) {
						//With all enemies
						if (ran < 25) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Tick"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 50) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/EyeBallGood"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 75) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Snake"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 100) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/GhostMother"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						}
					}
				}
			}
			else if (infoSingleton.badguyGroups == 3) {
				if (infoSingleton.isLevelBoss) {
					if (infoSingleton.bossAppear == false) {
						boss = true;
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Boss_01"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						infoSingleton.bossAppear = true;
					} else {
						_go = Instantiate (Resources.Load ("prefabs/Elements/PickupAura"), new Vector3 (posRoom.x + 0.2f,posRoom.y, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
						_go.GetComponent<PickupAura> ().initPickupAura (infoSingleton.leveltime);
						GameObject _goSave = (GameObject)Instantiate (Resources.Load ("prefabs/Elements/SaveRuin"), new Vector3(posRoom.x+1.9f,posRoom.y-3f,posRoom.z), new Quaternion (0, 0, 0, 0));
						GameObject _goSave2 = (GameObject)Instantiate (Resources.Load ("prefabs/Elements/SaveRuin"), new Vector3(posRoom.x,posRoom.y-3f,posRoom.z), new Quaternion (0, 0, 0, 0));
					}
				} 
				else {
					// As in group 2, lvl 7 skips the first two tiers here and the last tier
					// applies while 100 + badguyLevel exceeds 7.
					if (lvl < 2) {
						if (ran < 50) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Zombie"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
							// A zombie gets three init arguments; the third is true on draws 76 to
							// 99, about 24% of zombies.
							_go.GetComponent<Zombie> ().initZombie (0, 0, (Random.Range (0, 100) > 75));
						} else if (ran < 100) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/SkelArcher"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						}

					} else if (lvl < 4) {
						//With long range enemies
						if (ran < 50) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Zombie"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
							_go.GetComponent<Zombie> ().initZombie (0, 0, (Random.Range (0, 100) > 75));
						} else if (ran < 75) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/SkelArcher"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 100) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/SkeletonKight"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						}

					} else if (lvl < 100 + infoSingleton.badguyLevel) {
						//With all enemies
						if (ran < 25) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Zombie"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
							_go.GetComponent<Zombie> ().initZombie (0, 0, (Random.Range (0, 100) > 75));
						} else if (ran < 50) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/SkelArcher"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 75) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/SkeletonKight"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						} else if (ran < 100) {
							_go = Instantiate(Resources.Load ("prefabs/Enemies/Necro"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						}
					}
				}
			}
			else if (infoSingleton.badguyGroups == 4) {
				if (infoSingleton.isLevelBoss) {
					if (infoSingleton.bossAppear == false) {
						boss = true;
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Boss_04"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						infoSingleton.bossAppear = true;
					} else {
						// Group 4's post-boss reward differs from the others: WifeTaud at posRoom
						// itself, with the two SaveRuin objects 3.5 rather than 3 units below.
						_go = Instantiate (Resources.Load ("prefabs/Elements/WifeTaud"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						GameObject _goSave = (GameObject)Instantiate (Resources.Load ("prefabs/Elements/SaveRuin"), new Vector3(posRoom.x+1.9f,posRoom.y-3.5f,posRoom.z), new Quaternion (0, 0, 0, 0));
						GameObject _goSave2 = (GameObject)Instantiate (Resources.Load ("prefabs/Elements/SaveRuin"), new Vector3(posRoom.x,posRoom.y-3.5f,posRoom.z), new Quaternion (0, 0, 0, 0));
					}
				} 
				else {
					// Group 4 ignores lvl and always rolls its four enemy kinds at 25% each.
					if (ran < 25) {
						_go = Instantiate(Resources.Load ("prefabs/Enemies/DemonKinight"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
					} else if (ran < 50) {
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Demon"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
					}
					else if (ran < 75) {
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Fetus"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
					}
					else if (ran < 100) {
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Shooter"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
					}
				}
			}
			else if (infoSingleton.badguyGroups == 5) {
				if (infoSingleton.isLevelBoss) {
					if (infoSingleton.bossAppear == false) {
						boss = true;
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Boss_05"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						infoSingleton.bossAppear = true;
					} else {
						// Group 5's reward is a single Wife object and comes without save ruins.
						_go = Instantiate (Resources.Load ("prefabs/Enemies/Wife"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
					}
				} 
				else {
					// The thresholds split 0 to 99 into 33, 33 and 34 draws, so Spirit is very
					// slightly more likely.
					if (ran < 33) {
						_go = Instantiate(Resources.Load ("prefabs/Enemies/EvilSpirit"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
					} else if (ran < 66) {
						_go = Instantiate(Resources.Load ("prefabs/Enemies/GhostBlob"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
					} else{
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Spirit"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
					}
				}
			}
			else if (infoSingleton.badguyGroups == 6) {
				if (infoSingleton.isLevelBoss) {
					if (infoSingleton.bossAppear == false) {
						boss = true;
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Boss_06"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
						infoSingleton.bossAppear = true;
					} else {
						_go = Instantiate (Resources.Load ("prefabs/Elements/PickupAura"), new Vector3 (posRoom.x + 0.2f,posRoom.y, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
						_go.GetComponent<PickupAura> ().initPickupAura (infoSingleton.leveltime);
						GameObject _goSave = (GameObject)Instantiate (Resources.Load ("prefabs/Elements/SaveRuin"), new Vector3(posRoom.x+1.9f,posRoom.y-3f,posRoom.z), new Quaternion (0, 0, 0, 0));
						GameObject _goSave2 = (GameObject)Instantiate (Resources.Load ("prefabs/Elements/SaveRuin"), new Vector3(posRoom.x,posRoom.y-3f,posRoom.z), new Quaternion (0, 0, 0, 0));
					}
				} 
				else {
					// Group 6 also ignores lvl and draws four kinds at 25% each.
					if (ran < 25) {
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Dlc_knight"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
					} else if (ran < 50) {
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Slime"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
					}
					else if (ran < 75) {
						_go = Instantiate(Resources.Load ("prefabs/Enemies/DLC_beast"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
					}
					else if (ran < 100) {
						_go = Instantiate(Resources.Load ("prefabs/Enemies/Dlc_reaper"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
					}
				}
			}

			//Boss finally room
			else if (infoSingleton.badguyGroups == 10) {
				// The final boss rooms spawn their boss without touching boss or bossAppear, so
				// they do not take part in the first-visit and reward logic.
				_go = Instantiate(Resources.Load ("prefabs/Enemies/Boss_01"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
			}
			else if (infoSingleton.badguyGroups == 11) {
				_go = Instantiate(Resources.Load ("prefabs/Enemies/Boss_02"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
			}
			else if (infoSingleton.badguyGroups == 12) {
				_go = Instantiate(Resources.Load ("prefabs/Enemies/Boss_03"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
			}
			else if (infoSingleton.badguyGroups == 13) {
				_go = Instantiate(Resources.Load ("prefabs/Enemies/Boss_04"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
			}
			else if (infoSingleton.badguyGroups == 14) {
				_go = Instantiate(Resources.Load ("prefabs/Enemies/Boss_05"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
			}
			else if (infoSingleton.badguyGroups == 15) {
				_go = Instantiate(Resources.Load ("prefabs/Enemies/Boss_06"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
			}

			// The spawn is activated, parented under "Enemys" and recorded, which is what lets
			// destroyEnemies clear it later.
			_go.SetActive (true);
			_go.transform.parent = GameObject.Find ("Enemys").transform;
			infoSingleton.listEnemies.Add (_go);
		}

		// Only the normal spawn path ends with false; the secret room and addRats set
		// playerColliderDoor to true.
		infoSingleton.playerColliderDoor = false;
	}

	/// <summary>
	/// Fills the room with a swarm of Fiend enemies, replacing the previous list. Unlike
	/// addEnemies, it leaves numKill untouched.
	/// </summary>
	public void addRats(Vector3 posRoom){
		destroyEnemies ();
		infoSingleton.listEnemies = new List<GameObject> ();
		// Random.Range(1, 16) gives 1 to 15 rats.
		int _ram = Random.Range(1,16);
		for (int i = 0; i < _ram; i++) {
			GameObject _go = null;
			_go = Instantiate (Resources.Load ("prefabs/Enemies/Fiend"), posRoom, new Quaternion (0, 0, 0, 0)) as GameObject;
			_go.SetActive (true);
			_go.transform.parent = GameObject.Find ("Enemys").transform;
			infoSingleton.listEnemies.Add (_go);
		}

		infoSingleton.playerColliderDoor = true;

	}

	/// <summary>
	/// Adds up to four blue ghosts, one per corner around posRoom, each rolled on its own, without
	/// clearing the current list.
	/// </summary>
	public void addBlueGhost(Vector3 posRoom){
		int chance = 75;
		// The difficulty is read from a PlayerPrefs key built from the save slot; any value other
		// than "NORMAL", or a missing key, keeps the default threshold of 75.
		if(PlayerPrefs.GetString(infoSingleton.saveSlot+"_DIFFICULT").Equals("NORMAL")){
			chance = 90;
		}

		// A draw of 0 to 99 must exceed the threshold: 76 to 99 passes 24% of the time at the
		// default, and 91 to 99 only 9% on NORMAL.
		if (Random.Range (0, 100) > chance) {
			GameObject _go = (GameObject)Instantiate (Resources.Load ("prefabs/Enemies/Ghost"), new Vector3 (posRoom.x-4f, posRoom.y-3f,posRoom.z), new Quaternion (0, 0, 0, 0));
			// Each ghost's direction has the same signs as its offset from posRoom; here 4 left
			// and 3 down pairs with (-0.005, -0.005).
			_go.GetComponent<BlueGhost>().addDirection(new Vector2(-0.005f,-0.005f));
			_go.SetActive (true);
			_go.transform.parent = GameObject.Find ("Enemys").transform;
			infoSingleton.listEnemies.Add (_go);
		}
		if (Random.Range (0, 100) > chance) {
			GameObject _go = (GameObject)Instantiate (Resources.Load ("prefabs/Enemies/Ghost"), new Vector3 (posRoom.x+5f, posRoom.y-3f,posRoom.z), new Quaternion (0, 0, 0, 0));
			_go.GetComponent<BlueGhost>().addDirection(new Vector2(0.005f,-0.005f));
			_go.SetActive (true);
			_go.transform.parent = GameObject.Find ("Enemys").transform;
			infoSingleton.listEnemies.Add (_go);
		}
		if (Random.Range (0, 100) > chance) {
			GameObject _go = (GameObject)Instantiate (Resources.Load ("prefabs/Enemies/Ghost"), new Vector3 (posRoom.x-4f, posRoom.y,posRoom.z), new Quaternion (0, 0, 0, 0));
			_go.GetComponent<BlueGhost>().addDirection(new Vector2(-0.005f,0.005f));
			_go.SetActive (true);
			_go.transform.parent = GameObject.Find ("Enemys").transform;
			infoSingleton.listEnemies.Add (_go);
		}
		if (Random.Range (0, 100) > chance) {
			GameObject _go = (GameObject)Instantiate (Resources.Load ("prefabs/Enemies/Ghost"), new Vector3 (posRoom.x+5f, posRoom.y,posRoom.z), new Quaternion (0, 0, 0, 0));
			_go.GetComponent<BlueGhost>().addDirection(new Vector2(0.005f,0.005f));
			_go.SetActive (true);
			_go.transform.parent = GameObject.Find ("Enemys").transform;
			infoSingleton.listEnemies.Add (_go);
		}
	}


	/// <summary>
	/// Destroys the enemies.
	/// </summary>
	public void destroyEnemies(){
		// The old lists keep the same list objects whose entries are destroyed just below, not
		// copies.
		infoSingleton.listEnemiesOld = infoSingleton.listEnemies;
		infoSingleton.listBloodPuddleOld = infoSingleton.listBloodPuddle;

		for (int i = 0; i < infoSingleton.listEnemies.Count; i++) {
			// Unity's Destroy takes effect at the end of the frame, so the objects still exist for
			// the rest of this frame.
			Destroy (infoSingleton.listEnemies [i]);
		}
		// Blood puddles are destroyed too, but listBloodPuddle itself is not replaced here, so it
		// still holds the destroyed entries until other code resets it.
		for (int i = 0; i < infoSingleton.listBloodPuddle.Count; i++) {
			Destroy (infoSingleton.listBloodPuddle [i]);
		}

		// GameObject.Find returns only active objects, so once SecretRoom is deactivated here,
		// later calls no longer find it.
		if (GameObject.Find ("SecretRoom") != null) {
			GameObject.Find ("SecretRoom").SetActive (false);
		}
	}

	private void allEnemies(){
	}

	/// <summary>
	/// Places a secret door 0.4 right and 0.8 above posRoom. Unlike the secret-room door, it is not
	/// opened and not added to listEnemies, so destroyEnemies does not remove it.
	/// </summary>
	public void createSecret(Vector3 posRoom){
		GameObject _goSS = (GameObject)Instantiate (Resources.Load("prefabs/Elements/SecretDoor"), new Vector3(posRoom.x+0.4f, posRoom.y+0.8f, posRoom.z), new Quaternion (0, 0, 0, 0));
		_goSS.GetComponent<Door> ().isSecretDoor = true;
	}

}
