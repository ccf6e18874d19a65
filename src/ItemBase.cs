/*
 * Generates, previews and hands over one piece of equipment held in a ground chest, for one of two
 * players. initItemBase either rolls or restores rarity, item type, mods and stat values, and then
 * Name and Prefix turn them into a weapon name, display labels and per-slot bonuses.
 * initItemBaseChange instead loads an item copied out of a player's slot. When a player touches a
 * closed chest, showItemBase previews the item through AddedItemsTemp; a second showItemBase call,
 * from the action key, charges costeTreasure if one is set and writes the item into PlayerStats or
 * PlayerStats2 through AddedItems. stateCofre moves from CLOSE to SHOW to OPEN, or back to CLOSE
 * when the player leaves, and changeSprite picks the chest sprite from that state and the rarity.
 */
using UnityEngine;

public class ItemBase : Entity {

	/// <summary>
	/// The states of stateCofre: closed, preview shown and taken.
	/// </summary>
	private	const int CLOSE =0;
	private	const int SHOW =1;
	private	const int OPEN =2;

    private bool stopcoins;
    private bool mouseSnape;
    private string debugTeext;
    private bool descovered;

    /// <summary>
    /// Per-item bonuses, one for each stat a player slot holds. Name and Prefix add to them, and
    /// AddedItems or AddedItemsTemp copy all twelve into the matching numbered fields of
    /// PlayerStats or PlayerStats2. On a freshly rolled chest they start at zero, so a step such as
    /// slotChop + 10 leaves exactly 10.
    /// </summary>
    private float slotDamage;
    private float slotCritical;
    private float slotArmor;
    private float slotRunSpeed;
    private float slotProc;
    private float slotCrit;
    private float slotDefend;
    private float slotPotion;
    private float slotChop;
    private float slotCleave;
    private float slotLifeSteal;
    private float slotInstant;

    private bool tintswitch;

    /// <summary>
    /// This chest's slot number, set by initItemBase and by update() from the weapon name; read by
    /// AddedItems and AddedItemsTemp.
    /// </summary>
    private float slotNumber;
    private bool addItem;
    private bool removeItem;
    private float slot;
    private float Level = 1;
    private float typeTimer = 1;
    private bool addedTimer = true;

    private float switchtimer = 1;
    /// <summary>
    /// When true, initItemBase takes rarity, type, mods and stat values from the Locked* fields
    /// instead of rolling them, and Name keeps the weaponName it was given instead of picking a new
    /// one.
    /// </summary>
    private bool isLocked;
    private float LockedMod1;
    private float LockedMod2;
    private string LockedItemName;
    private float LockedRariety;
    private float LockedType1;
    private float LockedStat1;
    private float LockedStat2;
    private float LockedStat3;

    /// <summary>
    /// weaponName decides the slot: update maps it to a slotNumber from 1 to 6, and Name and the
    /// display code in initItemBase choose the damage and critical split for weapons and rings from
    /// it.
    /// </summary>
    private string weaponName;
    /// <summary>
    /// Type codes as Name uses them: 1 is sword, axe or hammer; 2 is blade, spear or dagger (both
    /// go to slot 1); 3 is helm, plate, shield or boots; 4 is boots with run speed; 5 is a ring.
    /// </summary>
    private float itemType;
    /// <summary>
    /// Both lie in 1 to 5. At the rarities that have affixes, Prefix picks the stat2 prefix from
    /// mod1 and the stat3 suffix from mod2.
    /// </summary>
    private float mod1;
    private float mod2;
    /// <summary>
    /// stat1Vaule is the main value; Stats halves it as its last step. stat2Vaule and stat3Vaule
    /// are the prefix and suffix amounts. The stat1 to stat3 strings are the display lines that
    /// initItemBase builds from these values.
    /// </summary>
    private float stat1Vaule;
    private float stat2Vaule;
    private float stat3Vaule;
    private string stat2;
    private string stat3;
    private string stat1;
    private string stat1Name;
    private string stat2Name;
    private string stat3Name;
    private string levelName;
    private string prefix = "";
    private string sufix = "";
    private string itemName;
    private float randomChance;
    /// <summary>
    /// Rarity from 1 to 9, starting at 1. It chooses the value ranges in Stats, the affixes in
    /// Prefix and the sprite pair in changeSprite. Branches that match no case leave it at its
    /// previous value.
    /// </summary>
    private float rareity = 1;
    private bool opened;
    private bool snapped;
    private bool effect;
    private Sprite[] spr;
    private Sprite[] sprTreasure;
    private bool get;
    private SpriteRenderer spriteRenderer;

    private int indexSprTreasure;
    private int indexSpr;

    private bool isCollissionPlayer;
    /// <summary>
    /// The player whose preview is open. showItemBase and OnTriggerExit2D set it. Every routing
    /// check compares it with PLAYER_1, so any other value goes to PlayerStats2.
    /// </summary>
    private int numPlayer = infoSingleton.PLAYER_1;
    private GameObject enemey;
    /// <summary>
    /// Holds CLOSE, SHOW or OPEN and starts at 0, which is CLOSE.
    /// </summary>
    private int stateCofre;
    private GameStaticScenes gameStaticScenes;
    /// <summary>
    /// Price in coins. At zero the pickup is free: the replaced item is dropped as a new chest and
    /// this chest destroys itself. Above zero it is a shop item: it is paid for in showItemBase,
    /// drops nothing and stays in the scene.
    /// </summary>
    public int costeTreasure;

    private GameObject bossText;
    private string myText;
    private string textFinal;
    private int charActual;
    /// <summary>
    /// Image index handed to PlayerController.randomComplement when the item is taken.
    /// initItemBaseChange fills it from the infoSingleton element of the replaced slot; otherwise
    /// it stays -1.
    /// </summary>
    private int numElementImg = -1;

    public ItemBase()
    {

    }

    /// <summary>
    /// Static, so the last initItemBase call decides the bought flag for every chest.
    /// </summary>
    private static bool bought = true;


	// Use this for initialization
	void Start () {
        // Runs before this object's first Update. For a chest spawned by AddedItems, that is after
        // initItemBaseChange has already run, so changeSprite here already sees the copied rarity
        // and picks the matching closed sprite.
        name = "treasure";
        spr = infoSingleton.item_01;
        sprTreasure = infoSingleton.treasure_box;
        spriteRenderer = renderer as SpriteRenderer;
        changeSprite();
	}
	
    public void initItemBase(int _x, int _y,int num)
    {
        // Places the chest at 0, 0 and uses num as the drop-rate code, with no locked data and
        // bought set to true.
        initItemBase(0, 0, num, false, 0, "", 0, 0, 0, 0, 0, 0, 0,true);
    }

    public void initItemShop()
    {
        
        // Spawns a floating label 0.4 units above the chest that shows costeTreasure in yellow
        // with the shop font at size 3. It reads costeTreasure once, so the price has to be set
        // before this call.
        bossText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector2(transform.position.x, transform.position.y + 0.4f), transform.rotation) as GameObject;
        bossText.GetComponent<SpecialText>().addText(costeTreasure.ToString(), infoSingleton.yellow, infoSingleton.FONT_SHOP);
        bossText.GetComponent<SpecialText>().addSize(3.0f);
        bossText.name = "treasureText";
    }
    //initItemBase 
    public void initItemBaseChange(float _slotNumber,float _slotDamage, float _slotCritical, float _slotArmor,
                                 float _slotRunSpeed, float _slotProc, float _slotCrit, float _slotDefend,float _slotPotion,
                                 float _slotChop,float _slotCleave,float _slotLifeSteal,float _slotInstant,
                                 string _weaponName, string _itemName,float _rareity,float _itemType,float _mod1,float _mod2,
                                 float _stat1Vaule,float _stat2Vaule,float _stat3Vaule,int numElementTemp ) {

       // Loads an item copied out of a player's slot, so the replaced equipment can lie on the
       // ground as its own chest. Only fields are set: nothing is rolled, and the stat1 to stat3
       // display strings, prefix and suffix stay unset. This chest's slotNumber is recovered later
       // from weaponName when update runs during showItemBase.
       slotDamage = _slotDamage;
       slotCritical = _slotCritical;
       slotArmor = _slotArmor;
       slotRunSpeed = _slotRunSpeed;
       slotProc = _slotProc;
       slotCrit = _slotCrit;
       slotDefend = _slotDefend;
       slotPotion = _slotPotion;
       slotChop = _slotChop;
       slotCleave = _slotCleave;
       slotLifeSteal = _slotLifeSteal;
       slotInstant = _slotInstant;

       weaponName = _weaponName;
       itemName = _itemName;
       weaponName = _weaponName;
       itemName = _itemName;
       rareity = _rareity;
       itemType = _itemType;
       mod1 = _mod1;
       mod2 = _mod2;
       stat1Vaule = _stat1Vaule;
       stat2Vaule = _stat2Vaule;
       stat3Vaule = _stat3Vaule;
       // stat1Name takes the slot's stored sirName. showItemBase passes it through searchKey to
       // build the panel title.
       stat1Name = _itemName;
       weaponName = _weaponName;
       // Comes from infoSingleton's element for the slot (weapon_P1, shield_P2 and so on), or 0
       // for rings. It is passed on to randomComplement if this chest is later taken.
       numElementImg = numElementTemp;
    }

    //initItemBase 
    public void initItemBase(int x, int y) {
        initItemBase(x, y, 0, false, 0, "", 0, 0, 0, 0, 0, 0, 0,true);
    }
    //initItemBase 
    public void initItemBase(int _x, int _y, int _droprate, bool _isLocked, float _LockedSlot, string _LockedItemName,float _LockedRariety,float _LockedType1,float _LockedStat1, float _LockedStat2, float _LockedStat3,float _LockedMod1,float _LockedMod2,bool _bought)
    {
        // Sprite arrays and the renderer are fetched here as well as in Start, because
        // changeSprite at the end of this method can run before Start has.
        spr = infoSingleton.item_01;
        sprTreasure = infoSingleton.treasure_box;
        spriteRenderer = renderer as SpriteRenderer;

        x = _x;
        y = _y;
        // Both short overloads pass true here. The field is static, so this call sets the flag
        // that update checks on every chest.
        bought = _bought;

        // The slot from the caller is used until update derives slotNumber from weaponName. For
        // names update does not know, this value stays.
        slotNumber = _LockedSlot;
        LockedType1 = _LockedType1;
        LockedMod1 = _LockedMod1;
        LockedMod2 = _LockedMod2;
        LockedRariety = _LockedRariety;
        LockedStat1 = _LockedStat1;
        LockedStat2 = _LockedStat2;
        LockedStat3 = _LockedStat3;
        isLocked = _isLocked;
        weaponName = _LockedItemName;
        descovered = false;

        if (!isLocked)
        {
            // The float form of Random.Range includes both ends, so the roll lies in 0 to 100
            // inclusive. A roll of exactly 100 matches none of the "< 100" tests below and leaves
            // rareity unchanged.
            randomChance = Random.Range(0f, 100);

            // Fixed codes pick a rarity directly and skip the map and dungeon checks: 1000 gives
            // 9, 888 gives 8, 555 gives 7, 999 gives 6, 777 gives 5, 666 gives 4 and 222 gives 3.
            if (_droprate == 1000)
            {
                rareity = 9;
            }
            else if (_droprate == 222)
            {
                rareity = 3;
            }
            else if (_droprate == 888)
            {
                rareity = 8;
            }

            else if (_droprate == 555)
            {
                rareity = 7;
            }

            else if (_droprate == 777)
            {
                rareity = 5;
            }

            else if (_droprate == 666)
            {
                rareity = 4;
            }

            else if (_droprate == 999)
            {
                rareity = 6;

            }

            else if (infoSingleton.MapName == "0")
            {
                // On map "0" every unlisted drop code gives rarity 1. Name also forces the weapon
                // to Sword on this map.
                rareity = 1;

            }
            else
            {

                ///Normal
                if (_droprate == 0 && infoSingleton.dungeonLvl > 1)
                {
                    // Under drop code 0 at dungeon level 2 or more, 35 percent give rarity 2 and
                    // the rest rarity 1. Code 0 at a dungeon level below 1, and codes other than 0
                    // to 3 and the fixed ones, match no block and keep the earlier rareity.
                    if (randomChance < 35)
                    {
                        rareity = 2;
                    }
                    else if (randomChance < 100)
                    {
                        rareity = 1;
                    }
                }

                ///Thief
                if (_droprate == 0 && infoSingleton.dungeonLvl > 2)
                {
                    // At dungeon level 3 or more this block runs after the one above and its
                    // result replaces it. A roll below 0.75 finishes at 7, a roll below 35 at 2,
                    // and anything else at 1.
                    if (randomChance < 0.005f && infoSingleton.dungeonLvl > 2)
                    {
                        rareity = 8;
                    }

                    if (randomChance < 0.75f && infoSingleton.dungeonLvl > 2)
                    {
                        rareity = 7;
                    }
                    else if (randomChance < 35)
                    {
                        rareity = 2;
                    }
                    else if (randomChance < 100)
                    {
                        rareity = 1;
                    }

                }

                if (_droprate == 0 && infoSingleton.dungeonLvl == 1)
                {
                    // Code 0 on the first dungeon level is always rarity 1.
                    rareity = 1;
                }

                if (_droprate == 1 && infoSingleton.dungeonLvl == 1)
                {
                    //Main Magic
                    if (randomChance < 35)
                    {
                        // Code 1 on the first dungeon level: 35 percent give rarity 2, the rest
                        // rarity 1.
                        rareity = 2;
                    }
                    else if (randomChance < 100)
                    {
                        rareity = 1;
                    }
                }

                if (_droprate == 1 && infoSingleton.dungeonLvl > 1)
                {
                    // Code 1 deeper down, checked in order: a roll of 0.005 gives 8, 0.5 gives 7,
                    // 7.2 gives 3, and 40 gives 2. So this code never gives rarity 1 here.
                    if (randomChance < 0.01f && infoSingleton.dungeonLvl > 1)
                    {
                        rareity = 8;

                    }
                    else if (randomChance < 1.5 && infoSingleton.dungeonLvl > 1)
                    {
                        rareity = 7;
                    }
                    else if (randomChance < 10 && infoSingleton.dungeonLvl > 1)
                    {
                        rareity = 3;
                    }
                    else if (randomChance < 100)
                    {
                        rareity = 2;
                    }
                }

                /// --------------- LARGE ENEMEY.. USE 2 INSTEAD OF LARGE
                if (_droprate == 2)
                {
                    // Code 2: at dungeon level 2 or more, a roll below 5 gives 7; every other roll
                    // gives 3, including all rolls on level 1.
                    if (randomChance < 5 && infoSingleton.dungeonLvl > 1)
                    {
                        rareity = 7;

                    }
                    else if (randomChance < 100)
                    {
                        rareity = 3;
                    }
                }

                /// --------------- SPECIAL BOSS
                if (_droprate == 3)
                {
                    // Code 3 always gives rarity 4.
                    rareity = 4;
                }
            }

            if (rareity == 8)
            {
                // Rarity 8 gets fixed mods. Prefix ignores mods at this rarity, but the values are
                // still copied into the player slot by AddedItems.
                mod1 = 3;
                mod2 = 2;
            }
            else
            {
                // The integer form of Random.Range excludes its upper bound, so each mod is 1 to
                // 5.
                mod1 = Random.Range(1, 6); // 1 a 5
                mod2 = Random.Range(1, 6); // 1 a 5
            }

            if (rareity == 8)
            {
                // Rarity 8 is always type 1, and Name then makes it a Sword.
                itemType = 1;
            }
            else
            {

                // checkweapon
                if (PlayerStats.Slot3 == false)
                {
                    // While PlayerStats.Slot3 is false, every rolled item that is not rarity 8 is
                    // type 3 armor. AddedItems sets Slot3 when player 1 fills slot 3, the helm
                    // slot.
                    itemType = 3;
                }
                else
                {
                    // The roll is 0 to 11. Type 1 and type 2 each get 2 of 12, type 3 gets 6 of
                    // 12, and types 4 and 5 get 1 of 12 each.
                    switch (Random.Range(0, 12))
                    {

                        case 0: case 1:
                            itemType = 1;
                            break;


                        case 2: case 3:
                            itemType = 2;
                            break;

                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            itemType = 3;
                            break;


                        case 10:
                            itemType = 4;
                            break;


                        case 11:
                            itemType = 5;
                            break;

                        default:
                            itemType = 5;
                            break;
                    }
                    Debug.Log("item Type " + itemType);
                }
            }

        }
        else
        {
            // A locked item restores its saved mods, type, rarity and stat values, so Stats is
            // skipped below.
            mod1 = LockedMod1;
            mod2 = LockedMod2;
            itemType = LockedType1;
            rareity = LockedRariety;
            stat1Vaule = LockedStat1;
            stat2Vaule = LockedStat2;
            stat3Vaule = LockedStat3;
        }

        if (!isLocked)
        {
              Stats();
        }
      
        // Name runs first: it sets stat1Name, the weapon name and the base bonuses from
        // stat1Vaule. Prefix then adds the stat2 and stat3 bonuses and may overwrite stat2Vaule,
        // so both need the stat values already in place.
        Name();
        Prefix();
        // Mathf.Round sends .5 to the even integer, so a stat1Vaule of 25 gives Level 2, and 35
        // gives 4.
        Level = Mathf.Round(stat1Vaule / 10);


        // The item is stored under this empty name when AddedItems writes sirName for the slot.
        itemName = "";
        debugTeext="debugTExto";


        if (isLocked)
        {
            // For locked items, these assignments put the saved values back after Prefix. With
            // mod1 4 or 5, Prefix replaces stat2Vaule with a third of stat1Vaule, although the
            // slot bonus it added keeps that recomputed amount.
            stat1Vaule = LockedStat1;
        }

        if (isLocked)
        {
            stat2Vaule = LockedStat2;
        }


        if (isLocked)
        {
            stat3Vaule = LockedStat3;
        }

        if (itemType < 3)
        {
            if (itemType == 1)
            {
                if (weaponName == "Axe")
                {
                    // The display lines repeat Name's split. With stat1Vaule 12: Axe shows "+12
                    // Damage" and "+4 Critical", Hammer shows "+20" and "+3", and Sword shows "+6"
                    // and "+6". Any other weaponName leaves stat1 as it was.
                    stat1 = "+" + stat1Vaule + " " + stat1Name + "\n" + "+" + Mathf.Round(stat1Vaule / 3) + " Critical";
                }

                if (weaponName == "Hammer")
                {
                    stat1 = "+" + (stat1Vaule + 8) + " " + stat1Name + "\n" + "+" + Mathf.Round(stat1Vaule / 4) + " Critical";
                }
                if (weaponName == "Sword")
                {
                    stat1 = "+" + Mathf.Round(stat1Vaule / 2) + " " + stat1Name + "\n" + "+" + Mathf.Round(stat1Vaule / 2) + " Critical";
                }
            }

            if (itemType == 2)
            {
                if (weaponName == "Dagger")
                {
                    // Type 2 lists damage first and the full value as critical. With 12, Dagger
                    // shows "+3 Damage", Spear "+4" and Blade "+6", each followed by "+12
                    // Critical".
                    stat1 = "+" + Mathf.Round(stat1Vaule / 4) + " Damage" + "\n" + "+" + stat1Vaule + " " + stat1Name;
                }

                if (weaponName == "Spear")
                {
                    stat1 = "+" + Mathf.Round(stat1Vaule / 3) + " Damage" + "\n" + "+" + stat1Vaule + " " + stat1Name;
                }
                if (weaponName == "Blade")
                {
                    stat1 = "+" + Mathf.Round(stat1Vaule / 2) + " Damage" + "\n" + "+" + stat1Vaule + " " + stat1Name;
                }
            }

            // For rarities without affixes, stat2Name and stat3Name are null. C# concatenation
            // treats null as empty, so these lines read "+0 " on a fresh chest.
            stat2 = "+" + stat2Vaule + " " + stat2Name;
            stat3 = "+" + stat3Vaule + " " + stat3Name;



        }
        else
        {
            if (itemType == 5)
            {
                // A ring shows a quarter of its value rounded, while Name stores the unrounded
                // quarter. A value of 10 gives a 2.5 bonus but the text "+2", because 2.5 rounds
                // to even.
                stat1 = "+" + Mathf.Round(stat1Vaule / 4) + " " + stat1Name;
            }
            else
            {
                // Armor and boots show the full value with their stat name, for example "+7
                // Armor".
                stat1 = "+" + stat1Vaule + " " + stat1Name;
            }


            stat2 = "+" + stat2Vaule + " " + stat2Name;
            stat3 = "+" + stat3Vaule + " " + stat3Name;



        }

        Debug.Log("Escribimos " + stat1 + " - " + stat2 + " - " + stat3);

       changeSprite();

    }

    public void addEnemy(GameObject badGuy)
    {
        enemey = badGuy;

    }

    void Update()
    {

        // Orders sprites by height so lower objects draw in front: y = -2.5 gives 2500. At y of 0
        // or above the order starts near ten million and drops with height (1.2 gives 9998800), so
        // those sprites draw above any at negative y.
        if (transform.position.y < 0)
        {
            GetComponent<SpriteRenderer>().sortingOrder = (int)(transform.position.y * -1000);
        }
        else
        {
            GetComponent<SpriteRenderer>().sortingOrder = 10000000 + (int)(transform.position.y * -1000);
        }

        GetComponent<SpriteRenderer>().sortingLayerName = "Hero";
    }

    /// <summary>
    /// Per-interaction refresh, called from showItemBase rather than by Unity. It sets the chest's
    /// slot number from the weapon name, then handles pickup and tint timing.
    /// </summary>
    public void update()
    {

        /// BUTTON SET
        ///SLOT 1 WEAPONS
        ///SLOT 2 SHIELDS
        ///SLOT 3 HELMET
        ///SLOT 4 PLATE
        ///SLOT 5 BOOTS
        ///SLOT 6 Rings
        if (weaponName == "Sword" || weaponName == "Axe" || weaponName == "Hammer" || weaponName == "Blade" || weaponName == "Spear" || weaponName == "Dagger")
        {
            // Weapons of both weapon types share slot 1. Names outside these lists keep the
            // slotNumber given to initItemBase.
            slotNumber = 1;
        }

        if (weaponName == "Shield")
        {
            slotNumber = 2;
        }

        if (weaponName == "Helm")
        {
            slotNumber = 3;
        }

        if (weaponName == "Plate")
        {
            slotNumber = 4;
        }

        if (weaponName == "Boots")
        {
            slotNumber = 5;
        }

        if (weaponName == "King's Ring" || weaponName == "Leaf Ring" || weaponName == "Stone Ring")
        {
            // All three ring names go to slot 6. AddedItems passes image 0 for that slot when it
            // drops the old ring.
            slotNumber = 6;
        }





        // The object's name carries the pickup mode: "item" while the item is held by the mouse,
        // otherwise "ground". The branches below compare against this name.
        if (mouseSnape)
        {
            infoSingleton.holdingItem = true;
            name = "item";

        }
        else
        {
            name = "ground";

        }


        /// addSlot mouse.
        ///    
        if (isCollissionPlayer)
        {
            // Coins come from the static stats of the player stored in numPlayer; any value other
            // than PLAYER_1 reads PlayerStats2.
            int coins=0;
            if (numPlayer == infoSingleton.PLAYER_1)
            {
                coins = PlayerStats.Coins;
            }
            else
            {
                coins = PlayerStats2.Coins;
            }

            // An unbought item named "item" lands in one of the first two branches, which take no
            // action. Only a bought item named "item" is queued for adding.
            if (infoSingleton.MapName != "Store" && coins > 999 && !bought && this.name == "item")
            {
               
            }
            else if (infoSingleton.MapName == "Store" && coins + 1 > infoSingleton.cost && !bought && this.name == "item")
            {
                
            }
            else if (bought &&  this.name == "item")
            {
                // NewSnaps sets addItem, which this same update reads further down, so the item is
                // equipped before the call returns.
                NewSnaps();
                RemovedItems();
                infoSingleton.holdingItem = false;
            }


        }

        /// END  
        if (infoSingleton.Tittle)
        {
            // The title screen hides the chest through Entity's visible flag.
            visible = false;

        }



        if (infoSingleton.badguyCount < 1)
        {
            // With no enemies left, the timer falls by 0.02 per update call. Starting at 1,
            // tintswitch turns on after roughly 25 to 26 calls, and after about 51 calls the timer
            // resets to 1 and the tint turns off.
            switchtimer -= 0.02f;
            if (switchtimer < 0.5)
            {
                tintswitch = true;
            }

            if (switchtimer < 0)
            {

                switchtimer = 1;
                tintswitch = false;
            }

        }

        if (addItem == true)
        {
            // Equips immediately when NewSnaps flagged this chest; AddedItems clears the flag
            // first.
            AddedItems();
        }




        // InventorySnaps only writes log lines, so calling it twice changes no state.
        InventorySnaps();


        InventorySnaps();

    }



    //// añadido
     public int AddedItems()
     {
         // Writes this item into the numbered slot of the current player's static stats. With a
         // zero price, any item already in that slot is first dropped as a new chest next to this
         // one. Returns slotNumber as an int. A slotNumber outside 1 to 6 copies nothing, but
         // Stats is still recomputed.
         addItem = false;
         visible = true;

         // PLAYER_1 uses PlayerStats; every other numPlayer uses the identical block on
         // PlayerStats2 further down.
         if (numPlayer == infoSingleton.PLAYER_1)
         {
             if (slotNumber == 1)
             {
                 // The same pattern repeats for each slot: an occupied slot (non-empty ItemName)
                 // on a free pickup spawns a chest holding the old item. Shop purchases skip this,
                 // so the bought item simply replaces what was there.
                 if (PlayerStats.ItemName1 != "" && costeTreasure == 0)
                 {
                     // The spawned chest is offset by up to half a unit on x and 0.15 on y, so it
                     // does not sit exactly on this chest.
                     GameObject itemDeleted = Instantiate(Resources.Load("prefabs/Elements/Treasure"),
                             new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f),
                                         transform.position.y + Random.Range(-0.15f, 0.15f),
                                         transform.position.z),
                                         new Quaternion(0f, 0f, 0f, 0f)) as GameObject;


                     // Parents the new chest under the scene object named "Efects"; that object
                     // has to exist for this line to succeed.
                     itemDeleted.transform.parent = GameObject.Find("Efects").transform;
                     // Hands over every stored field of the old slot, in the order of
                     // initItemBaseChange's parameters, plus the player's current image element
                     // for that slot. This must run before the overwrite below, which replaces
                     // those same fields.
                     itemDeleted.GetComponent<ItemBase>().initItemBaseChange(slotNumber,
                         PlayerStats.slotDamage1, PlayerStats.slotCritical1, PlayerStats.slotArmor1
                                  , PlayerStats.slotRunSpeed1, PlayerStats.slotProc1, PlayerStats.slotCrit1, PlayerStats.slotDefend1
                                  , PlayerStats.slotPotion1, PlayerStats.slotChop1, PlayerStats.slotCleave1
                                  , PlayerStats.slotLifeSteal1, PlayerStats.slotInstant1, PlayerStats.ItemName1, PlayerStats.sirName1
                                  , PlayerStats.Rareity1, PlayerStats.lockedType1, PlayerStats.mod1_1, PlayerStats.mod1_2
                                  , PlayerStats.Stat1_1, PlayerStats.Stat1_2, PlayerStats.Stat1_3,infoSingleton.weapon_P1);
                 }

                 PlayerStats.slotDamage1 = slotDamage;
                 PlayerStats.slotCritical1 = slotCritical;
                 PlayerStats.slotArmor1 = slotArmor;
                 PlayerStats.slotRunSpeed1 = slotRunSpeed;
                 PlayerStats.slotProc1 = slotProc;
                 PlayerStats.slotCrit1 = slotCrit;
                 PlayerStats.slotDefend1 = slotDefend;
                 PlayerStats.slotPotion1 = slotPotion;
                 PlayerStats.slotChop1 = slotChop;
                 PlayerStats.slotCleave1 = slotCleave;
                 PlayerStats.slotLifeSteal1 = slotLifeSteal;
                 PlayerStats.slotInstant1 = slotInstant;

                 // Marks the slot as filled. For Slot3 this also ends the armor-only rule in
                 // initItemBase.
                 PlayerStats.Slot1 = true;

                 PlayerStats.ItemName1 = weaponName;
                 PlayerStats.sirName1 = itemName;
                 PlayerStats.Rareity1 = rareity;
                 PlayerStats.lockedType1 = itemType;
                 PlayerStats.mod1_1 = mod1;
                 PlayerStats.mod1_2 = mod2;
                 PlayerStats.Stat1_1 = stat1Vaule;
                 PlayerStats.Stat1_2 = stat2Vaule;
                 PlayerStats.Stat1_3 = stat3Vaule;

             }
             else if (slotNumber == 2)
             {
                 if (PlayerStats.ItemName2 != "" && costeTreasure == 0)
                 {
                     GameObject itemDeleted = Instantiate(Resources.Load("prefabs/Elements/Treasure"),
                             new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f),
                                         transform.position.y + Random.Range(-0.15f, 0.15f),
                                         transform.position.z),
                                         new Quaternion(0f, 0f, 0f, 0f)) as GameObject;


                     itemDeleted.transform.parent = GameObject.Find("Efects").transform;
                     itemDeleted.GetComponent<ItemBase>().initItemBaseChange(slotNumber,
                         PlayerStats.slotDamage2, PlayerStats.slotCritical2, PlayerStats.slotArmor2
                                  , PlayerStats.slotRunSpeed2, PlayerStats.slotProc2, PlayerStats.slotCrit2, PlayerStats.slotDefend2
                                  , PlayerStats.slotPotion2, PlayerStats.slotChop2, PlayerStats.slotCleave2
                                  , PlayerStats.slotLifeSteal2, PlayerStats.slotInstant2, PlayerStats.ItemName2, PlayerStats.sirName2
                                  , PlayerStats.Rareity2, PlayerStats.lockedType2, PlayerStats.mod2_1, PlayerStats.mod2_2
                                  , PlayerStats.Stat2_1, PlayerStats.Stat2_2, PlayerStats.Stat2_3,infoSingleton.shield_P1);
                 }

                 PlayerStats.slotDamage2 = slotDamage;
                 PlayerStats.slotCritical2 = slotCritical;
                 PlayerStats.slotArmor2 = slotArmor;
                 PlayerStats.slotRunSpeed2 = slotRunSpeed;
                 PlayerStats.slotProc2 = slotProc;
                 PlayerStats.slotCrit2 = slotCrit;
                 PlayerStats.slotDefend2 = slotDefend;
                 PlayerStats.slotPotion2 = slotPotion;
                 PlayerStats.slotChop2 = slotChop;
                 PlayerStats.slotCleave2 = slotCleave;
                 PlayerStats.slotLifeSteal2 = slotLifeSteal;
                 PlayerStats.slotInstant2 = slotInstant;

                 PlayerStats.Slot2 = true;


                 PlayerStats.ItemName2 = weaponName;
                 PlayerStats.sirName2 = itemName;
                 PlayerStats.Rareity2 = rareity;
                 PlayerStats.lockedType2 = itemType;
                 PlayerStats.mod2_1 = mod1;
                 PlayerStats.mod2_2 = mod2;
                 PlayerStats.Stat2_1 = stat1Vaule;
                 PlayerStats.Stat2_2 = stat2Vaule;
                 PlayerStats.Stat2_3 = stat3Vaule;
             }
             else if (slotNumber == 3)
             {
                 if (PlayerStats.ItemName3 != "" && costeTreasure == 0)
                 {
                     GameObject itemDeleted = Instantiate(Resources.Load("prefabs/Elements/Treasure"),
                           new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f),
                                       transform.position.y + Random.Range(-0.15f, 0.15f),
                                       transform.position.z),
                                       new Quaternion(0f, 0f, 0f, 0f)) as GameObject;


                     itemDeleted.transform.parent = GameObject.Find("Efects").transform;
                     itemDeleted.GetComponent<ItemBase>().initItemBaseChange(slotNumber, 
                         PlayerStats.slotDamage3, PlayerStats.slotCritical3, PlayerStats.slotArmor3
                                  , PlayerStats.slotRunSpeed3, PlayerStats.slotProc3, PlayerStats.slotCrit3, PlayerStats.slotDefend3
                                  , PlayerStats.slotPotion3, PlayerStats.slotChop3, PlayerStats.slotCleave3
                                  , PlayerStats.slotLifeSteal3, PlayerStats.slotInstant3, PlayerStats.ItemName3, PlayerStats.sirName3
                                  , PlayerStats.Rareity3, PlayerStats.lockedType3, PlayerStats.mod3_1, PlayerStats.mod3_2
                                  , PlayerStats.Stat3_1, PlayerStats.Stat3_2, PlayerStats.Stat3_3,infoSingleton.helmet_P1);
                 }

                 PlayerStats.slotDamage3 = slotDamage;
                 PlayerStats.slotCritical3 = slotCritical;
                 PlayerStats.slotArmor3 = slotArmor;
                 PlayerStats.slotRunSpeed3 = slotRunSpeed;
                 PlayerStats.slotProc3 = slotProc;
                 PlayerStats.slotCrit3 = slotCrit;
                 PlayerStats.slotDefend3 = slotDefend;
                 PlayerStats.slotPotion3 = slotPotion;
                 PlayerStats.slotChop3 = slotChop;
                 PlayerStats.slotCleave3 = slotCleave;
                 PlayerStats.slotLifeSteal3 = slotLifeSteal;
                 PlayerStats.slotInstant3 = slotInstant;

                 PlayerStats.Slot3 = true;
                 PlayerStats.ItemName3 = weaponName;
                 PlayerStats.sirName3 = itemName;
                 PlayerStats.Rareity3 = rareity;
                 PlayerStats.lockedType3 = itemType;
                 PlayerStats.mod3_1 = mod1;
                 PlayerStats.mod3_2 = mod2;
                 PlayerStats.Stat3_1 = stat1Vaule;
                 PlayerStats.Stat3_2 = stat2Vaule;
                 PlayerStats.Stat3_3 = stat3Vaule;

             }
             else if (slotNumber == 4)
             {
                 if (PlayerStats.ItemName4 != "" && costeTreasure == 0)
                 {
                     GameObject itemDeleted = Instantiate(Resources.Load("prefabs/Elements/Treasure"),
                           new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f),
                                       transform.position.y + Random.Range(-0.15f, 0.15f),
                                       transform.position.z),
                                       new Quaternion(0f, 0f, 0f, 0f)) as GameObject;


                     itemDeleted.transform.parent = GameObject.Find("Efects").transform;
                     itemDeleted.GetComponent<ItemBase>().initItemBaseChange(slotNumber,
                         PlayerStats.slotDamage4, PlayerStats.slotCritical4, PlayerStats.slotArmor4
                                  , PlayerStats.slotRunSpeed4, PlayerStats.slotProc4, PlayerStats.slotCrit4, PlayerStats.slotDefend4
                                  , PlayerStats.slotPotion4, PlayerStats.slotChop4, PlayerStats.slotCleave4
                                  , PlayerStats.slotLifeSteal4, PlayerStats.slotInstant4, PlayerStats.ItemName4, PlayerStats.sirName4
                                  , PlayerStats.Rareity4, PlayerStats.lockedType4, PlayerStats.mod4_1, PlayerStats.mod4_2
                                  , PlayerStats.Stat4_1, PlayerStats.Stat4_2, PlayerStats.Stat4_3,infoSingleton.chest_P1);
                 }

                 PlayerStats.slotDamage4 = slotDamage;
                 PlayerStats.slotCritical4 = slotCritical;
                 PlayerStats.slotArmor4 = slotArmor;
                 PlayerStats.slotRunSpeed4 = slotRunSpeed;
                 PlayerStats.slotProc4 = slotProc;
                 PlayerStats.slotCrit4 = slotCrit;
                 PlayerStats.slotDefend4 = slotDefend;
                 PlayerStats.slotPotion4 = slotPotion;
                 PlayerStats.slotChop4 = slotChop;
                 PlayerStats.slotCleave4 = slotCleave;
                 PlayerStats.slotLifeSteal4 = slotLifeSteal;
                 PlayerStats.slotInstant4 = slotInstant;

                 PlayerStats.Slot4 = true;
                 PlayerStats.ItemName4 = weaponName;
                 PlayerStats.sirName4 = itemName;
                 PlayerStats.Rareity4 = rareity;
                 PlayerStats.lockedType4 = itemType;
                 PlayerStats.mod4_1 = mod1;
                 PlayerStats.mod4_2 = mod2;
                 PlayerStats.Stat4_1 = stat1Vaule;
                 PlayerStats.Stat4_2 = stat2Vaule;
                 PlayerStats.Stat4_3 = stat3Vaule;

             }
             else if (slotNumber == 5)
             {
                 if (PlayerStats.ItemName5 != "" && costeTreasure == 0)
                 {
                     GameObject itemDeleted = Instantiate(Resources.Load("prefabs/Elements/Treasure"),
                           new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f),
                                       transform.position.y + Random.Range(-0.15f, 0.15f),
                                       transform.position.z),
                                       new Quaternion(0f, 0f, 0f, 0f)) as GameObject;


                     itemDeleted.transform.parent = GameObject.Find("Efects").transform;
                     itemDeleted.GetComponent<ItemBase>().initItemBaseChange(slotNumber,
                         PlayerStats.slotDamage5, PlayerStats.slotCritical5, PlayerStats.slotArmor5
                                  , PlayerStats.slotRunSpeed5, PlayerStats.slotProc5, PlayerStats.slotCrit5, PlayerStats.slotDefend5
                                  , PlayerStats.slotPotion5, PlayerStats.slotChop5, PlayerStats.slotCleave5
                                  , PlayerStats.slotLifeSteal5, PlayerStats.slotInstant5, PlayerStats.ItemName5, PlayerStats.sirName5
                                  , PlayerStats.Rareity5, PlayerStats.lockedType5, PlayerStats.mod5_1, PlayerStats.mod5_2
                                  , PlayerStats.Stat5_1, PlayerStats.Stat5_2, PlayerStats.Stat5_3,infoSingleton.boots_P1);
                 }

                 PlayerStats.slotDamage5 = slotDamage;
                 PlayerStats.slotCritical5 = slotCritical;
                 PlayerStats.slotArmor5 = slotArmor;
                 PlayerStats.slotRunSpeed5 = slotRunSpeed;
                 PlayerStats.slotProc5 = slotProc;
                 PlayerStats.slotCrit5 = slotCrit;
                 PlayerStats.slotDefend5 = slotDefend;
                 PlayerStats.slotPotion5 = slotPotion;
                 PlayerStats.slotChop5 = slotChop;
                 PlayerStats.slotCleave5 = slotCleave;
                 PlayerStats.slotLifeSteal5 = slotLifeSteal;
                 PlayerStats.slotInstant5 = slotInstant;


                 PlayerStats.Slot5 = true;
                 PlayerStats.ItemName5 = weaponName;
                 PlayerStats.sirName5 = itemName;
                 PlayerStats.Rareity5 = rareity;
                 PlayerStats.lockedType5 = itemType;
                 PlayerStats.mod5_1 = mod1;
                 PlayerStats.mod5_2 = mod2;
                 PlayerStats.Stat5_1 = stat1Vaule;
                 PlayerStats.Stat5_2 = stat2Vaule;
                 PlayerStats.Stat5_3 = stat3Vaule;
             }
             else if (slotNumber == 6)
             {
                 if (PlayerStats.ItemName6 != "" && costeTreasure == 0)
                 {
                     GameObject itemDeleted = Instantiate(Resources.Load("prefabs/Elements/Treasure"),
                           new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f),
                                       transform.position.y + Random.Range(-0.15f, 0.15f),
                                       transform.position.z),
                                       new Quaternion(0f, 0f, 0f, 0f)) as GameObject;


                     itemDeleted.transform.parent = GameObject.Find("Efects").transform;
                     // The ring slot passes 0 as the image element.
                     itemDeleted.GetComponent<ItemBase>().initItemBaseChange(slotNumber,
                         PlayerStats.slotDamage6, PlayerStats.slotCritical6, PlayerStats.slotArmor6
                                  , PlayerStats.slotRunSpeed6, PlayerStats.slotProc6, PlayerStats.slotCrit6, PlayerStats.slotDefend6
                                  , PlayerStats.slotPotion6, PlayerStats.slotChop6, PlayerStats.slotCleave6
                                  , PlayerStats.slotLifeSteal6, PlayerStats.slotInstant6, PlayerStats.ItemName6, PlayerStats.sirName6
                                  , PlayerStats.Rareity6, PlayerStats.lockedType6, PlayerStats.mod6_1, PlayerStats.mod6_2
                                  , PlayerStats.Stat6_1, PlayerStats.Stat6_2, PlayerStats.Stat6_3,0);
                 }

                 PlayerStats.slotDamage6 = slotDamage;
                 PlayerStats.slotCritical6 = slotCritical;
                 PlayerStats.slotArmor6 = slotArmor;
                 PlayerStats.slotRunSpeed6 = slotRunSpeed;
                 PlayerStats.slotProc6 = slotProc;
                 PlayerStats.slotCrit6 = slotCrit;
                 PlayerStats.slotDefend6 = slotDefend;
                 PlayerStats.slotPotion6 = slotPotion;
                 PlayerStats.slotChop6 = slotChop;
                 PlayerStats.slotCleave6 = slotCleave;
                 PlayerStats.slotLifeSteal6 = slotLifeSteal;
                 PlayerStats.slotInstant6 = slotInstant;


                 PlayerStats.Slot6 = true;
                 PlayerStats.ItemName6 = weaponName;
                 PlayerStats.sirName6 = itemName;
                 PlayerStats.Rareity6 = rareity;
                 PlayerStats.lockedType6 = itemType;
                 PlayerStats.mod6_1 = mod1;
                 PlayerStats.mod6_2 = mod2;
                 PlayerStats.Stat6_1 = stat1Vaule;
                 PlayerStats.Stat6_2 = stat2Vaule;
                 PlayerStats.Stat6_3 = stat3Vaule;
             }
             // Recomputes player 1's totals from the slots after the copy.
             PlayerStats.Stats();
             if (costeTreasure == 0)
             {
                 // Unity's Destroy takes effect at the end of the frame, so the caller
                 // (showItemBase) still finishes its InventorySlots and changeSprite steps on this
                 // object.
                 Destroy(this);
                 Destroy(gameObject);
             }
         }
         else
         {
             if (slotNumber == 1)
             {


                 // Same steps as above, against PlayerStats2 and the _P2 image elements.
                 if (PlayerStats2.ItemName1 != "" && costeTreasure == 0)
                 {
                     GameObject itemDeleted = Instantiate(Resources.Load("prefabs/Elements/Treasure"),
                             new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f),
                                         transform.position.y + Random.Range(-0.15f, 0.15f),
                                         transform.position.z),
                                         new Quaternion(0f, 0f, 0f, 0f)) as GameObject;


                     itemDeleted.transform.parent = GameObject.Find("Efects").transform;
                     itemDeleted.GetComponent<ItemBase>().initItemBaseChange(slotNumber,
                         PlayerStats2.slotDamage1, PlayerStats2.slotCritical1, PlayerStats2.slotArmor1
                                  , PlayerStats2.slotRunSpeed1, PlayerStats2.slotProc1, PlayerStats2.slotCrit1, PlayerStats2.slotDefend1
                                  , PlayerStats2.slotPotion1, PlayerStats2.slotChop1, PlayerStats2.slotCleave1
                                  , PlayerStats2.slotLifeSteal1, PlayerStats2.slotInstant1, PlayerStats2.ItemName1, PlayerStats2.sirName1
                                  , PlayerStats2.Rareity1, PlayerStats2.lockedType1, PlayerStats2.mod1_1, PlayerStats2.mod1_2
                                  , PlayerStats2.Stat1_1, PlayerStats2.Stat1_2, PlayerStats2.Stat1_3,infoSingleton.weapon_P2);
                 }


                 PlayerStats2.slotDamage1 = slotDamage;
                 PlayerStats2.slotCritical1 = slotCritical;
                 PlayerStats2.slotArmor1 = slotArmor;
                 PlayerStats2.slotRunSpeed1 = slotRunSpeed;
                 PlayerStats2.slotProc1 = slotProc;
                 PlayerStats2.slotCrit1 = slotCrit;
                 PlayerStats2.slotDefend1 = slotDefend;
                 PlayerStats2.slotPotion1 = slotPotion;
                 PlayerStats2.slotChop1 = slotChop;
                 PlayerStats2.slotCleave1 = slotCleave;
                 PlayerStats2.slotLifeSteal1 = slotLifeSteal;
                 PlayerStats2.slotInstant1 = slotInstant;

                 PlayerStats2.Slot1 = true;

                 PlayerStats2.ItemName1 = weaponName;
                 PlayerStats2.sirName1 = itemName;
                 PlayerStats2.Rareity1 = rareity;
                 PlayerStats2.lockedType1 = itemType;
                 PlayerStats2.mod1_1 = mod1;
                 PlayerStats2.mod1_2 = mod2;
                 PlayerStats2.Stat1_1 = stat1Vaule;
                 PlayerStats2.Stat1_2 = stat2Vaule;
                 PlayerStats2.Stat1_3 = stat3Vaule;

             }
             else if (slotNumber == 2)
             {
                 if (PlayerStats2.ItemName2 != "" && costeTreasure == 0)
                 {
                     GameObject itemDeleted = Instantiate(Resources.Load("prefabs/Elements/Treasure"),
                             new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f),
                                         transform.position.y + Random.Range(-0.15f, 0.15f),
                                         transform.position.z),
                                         new Quaternion(0f, 0f, 0f, 0f)) as GameObject;


                     itemDeleted.transform.parent = GameObject.Find("Efects").transform;
                     itemDeleted.GetComponent<ItemBase>().initItemBaseChange(slotNumber,
                         PlayerStats2.slotDamage2, PlayerStats2.slotCritical2, PlayerStats2.slotArmor2
                                  , PlayerStats2.slotRunSpeed2, PlayerStats2.slotProc2, PlayerStats2.slotCrit2, PlayerStats2.slotDefend2
                                  , PlayerStats2.slotPotion2, PlayerStats2.slotChop2, PlayerStats2.slotCleave2
                                  , PlayerStats2.slotLifeSteal2, PlayerStats2.slotInstant2, PlayerStats2.ItemName2, PlayerStats2.sirName2
                                  , PlayerStats2.Rareity2, PlayerStats2.lockedType2, PlayerStats2.mod2_1, PlayerStats2.mod2_2
                                  , PlayerStats2.Stat2_1, PlayerStats2.Stat2_2, PlayerStats2.Stat2_3, infoSingleton.shield_P2);

                 }

                 PlayerStats2.slotDamage2 = slotDamage;
                 PlayerStats2.slotCritical2 = slotCritical;
                 PlayerStats2.slotArmor2 = slotArmor;
                 PlayerStats2.slotRunSpeed2 = slotRunSpeed;
                 PlayerStats2.slotProc2 = slotProc;
                 PlayerStats2.slotCrit2 = slotCrit;
                 PlayerStats2.slotDefend2 = slotDefend;
                 PlayerStats2.slotPotion2 = slotPotion;
                 PlayerStats2.slotChop2 = slotChop;
                 PlayerStats2.slotCleave2 = slotCleave;
                 PlayerStats2.slotLifeSteal2 = slotLifeSteal;
                 PlayerStats2.slotInstant2 = slotInstant;

                 PlayerStats2.Slot2 = true;


                 PlayerStats2.ItemName2 = weaponName;
                 PlayerStats2.sirName2 = itemName;
                 PlayerStats2.Rareity2 = rareity;
                 PlayerStats2.lockedType2 = itemType;
                 PlayerStats2.mod2_1 = mod1;
                 PlayerStats2.mod2_2 = mod2;
                 PlayerStats2.Stat2_1 = stat1Vaule;
                 PlayerStats2.Stat2_2 = stat2Vaule;
                 PlayerStats2.Stat2_3 = stat3Vaule;
             }
             else if (slotNumber == 3)
             {
                 if (PlayerStats2.ItemName3 != "" && costeTreasure == 0)
                 {
                     GameObject itemDeleted = Instantiate(Resources.Load("prefabs/Elements/Treasure"),
                           new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f),
                                       transform.position.y + Random.Range(-0.15f, 0.15f),
                                       transform.position.z),
                                       new Quaternion(0f, 0f, 0f, 0f)) as GameObject;


                     itemDeleted.transform.parent = GameObject.Find("Efects").transform;
                     itemDeleted.GetComponent<ItemBase>().initItemBaseChange(slotNumber,
                         PlayerStats2.slotDamage3, PlayerStats2.slotCritical3, PlayerStats2.slotArmor3
                                  , PlayerStats2.slotRunSpeed3, PlayerStats2.slotProc3, PlayerStats2.slotCrit3, PlayerStats2.slotDefend3
                                  , PlayerStats2.slotPotion3, PlayerStats2.slotChop3, PlayerStats2.slotCleave3
                                  , PlayerStats2.slotLifeSteal3, PlayerStats2.slotInstant3, PlayerStats2.ItemName3, PlayerStats2.sirName3
                                  , PlayerStats2.Rareity3, PlayerStats2.lockedType3, PlayerStats2.mod3_1, PlayerStats2.mod3_2
                                  , PlayerStats2.Stat3_1, PlayerStats2.Stat3_2, PlayerStats2.Stat3_3, infoSingleton.helmet_P2);
                 }
                 PlayerStats2.slotDamage3 = slotDamage;
                 PlayerStats2.slotCritical3 = slotCritical;
                 PlayerStats2.slotArmor3 = slotArmor;
                 PlayerStats2.slotRunSpeed3 = slotRunSpeed;
                 PlayerStats2.slotProc3 = slotProc;
                 PlayerStats2.slotCrit3 = slotCrit;
                 PlayerStats2.slotDefend3 = slotDefend;
                 PlayerStats2.slotPotion3 = slotPotion;
                 PlayerStats2.slotChop3 = slotChop;
                 PlayerStats2.slotCleave3 = slotCleave;
                 PlayerStats2.slotLifeSteal3 = slotLifeSteal;
                 PlayerStats2.slotInstant3 = slotInstant;

                 PlayerStats2.Slot3 = true;
                 PlayerStats2.ItemName3 = weaponName;
                 PlayerStats2.sirName3 = itemName;
                 PlayerStats2.Rareity3 = rareity;
                 PlayerStats2.lockedType3 = itemType;
                 PlayerStats2.mod3_1 = mod1;
                 PlayerStats2.mod3_2 = mod2;
                 PlayerStats2.Stat3_1 = stat1Vaule;
                 PlayerStats2.Stat3_2 = stat2Vaule;
                 PlayerStats2.Stat3_3 = stat3Vaule;

             }
             else if (slotNumber == 4)
             {
                 if (PlayerStats2.ItemName4 != "" && costeTreasure == 0)
                 {
                     GameObject itemDeleted = Instantiate(Resources.Load("prefabs/Elements/Treasure"),
                           new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f),
                                       transform.position.y + Random.Range(-0.15f, 0.15f),
                                       transform.position.z),
                                       new Quaternion(0f, 0f, 0f, 0f)) as GameObject;


                     itemDeleted.transform.parent = GameObject.Find("Efects").transform;
                     itemDeleted.GetComponent<ItemBase>().initItemBaseChange(slotNumber,
                         PlayerStats2.slotDamage4, PlayerStats2.slotCritical4, PlayerStats2.slotArmor4
                                  , PlayerStats2.slotRunSpeed4, PlayerStats2.slotProc4, PlayerStats2.slotCrit4, PlayerStats2.slotDefend4
                                  , PlayerStats2.slotPotion4, PlayerStats2.slotChop4, PlayerStats2.slotCleave4
                                  , PlayerStats2.slotLifeSteal4, PlayerStats2.slotInstant4, PlayerStats2.ItemName4, PlayerStats2.sirName4
                                  , PlayerStats2.Rareity4, PlayerStats2.lockedType4, PlayerStats2.mod4_1, PlayerStats2.mod4_2
                                  , PlayerStats2.Stat4_1, PlayerStats2.Stat4_2, PlayerStats2.Stat4_3, infoSingleton.chest_P2);
                 }


                 PlayerStats2.slotDamage4 = slotDamage;
                 PlayerStats2.slotCritical4 = slotCritical;
                 PlayerStats2.slotArmor4 = slotArmor;
                 PlayerStats2.slotRunSpeed4 = slotRunSpeed;
                 PlayerStats2.slotProc4 = slotProc;
                 PlayerStats2.slotCrit4 = slotCrit;
                 PlayerStats2.slotDefend4 = slotDefend;
                 PlayerStats2.slotPotion4 = slotPotion;
                 PlayerStats2.slotChop4 = slotChop;
                 PlayerStats2.slotCleave4 = slotCleave;
                 PlayerStats2.slotLifeSteal4 = slotLifeSteal;
                 PlayerStats2.slotInstant4 = slotInstant;

                 PlayerStats2.Slot4 = true;
                 PlayerStats2.ItemName4 = weaponName;
                 PlayerStats2.sirName4 = itemName;
                 PlayerStats2.Rareity4 = rareity;
                 PlayerStats2.lockedType4 = itemType;
                 PlayerStats2.mod4_1 = mod1;
                 PlayerStats2.mod4_2 = mod2;
                 PlayerStats2.Stat4_1 = stat1Vaule;
                 PlayerStats2.Stat4_2 = stat2Vaule;
                 PlayerStats2.Stat4_3 = stat3Vaule;

             }
             else if (slotNumber == 5)
             {
                 if (PlayerStats2.ItemName5 != "" && costeTreasure == 0)
                 {
                     GameObject itemDeleted = Instantiate(Resources.Load("prefabs/Elements/Treasure"),
                           new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f),
                                       transform.position.y + Random.Range(-0.15f, 0.15f),
                                       transform.position.z),
                                       new Quaternion(0f, 0f, 0f, 0f)) as GameObject;


                     itemDeleted.transform.parent = GameObject.Find("Efects").transform;
                     itemDeleted.GetComponent<ItemBase>().initItemBaseChange(slotNumber,
                         PlayerStats2.slotDamage5, PlayerStats2.slotCritical5, PlayerStats2.slotArmor5
                                  , PlayerStats2.slotRunSpeed5, PlayerStats2.slotProc5, PlayerStats2.slotCrit5, PlayerStats2.slotDefend5
                                  , PlayerStats2.slotPotion5, PlayerStats2.slotChop5, PlayerStats2.slotCleave5
                                  , PlayerStats2.slotLifeSteal5, PlayerStats2.slotInstant5, PlayerStats2.ItemName5, PlayerStats2.sirName5
                                  , PlayerStats2.Rareity5, PlayerStats2.lockedType5, PlayerStats2.mod5_1, PlayerStats2.mod5_2
                                  , PlayerStats2.Stat5_1, PlayerStats2.Stat5_2, PlayerStats2.Stat5_3, infoSingleton.boots_P2);
                 }


                 PlayerStats2.slotDamage5 = slotDamage;
                 PlayerStats2.slotCritical5 = slotCritical;
                 PlayerStats2.slotArmor5 = slotArmor;
                 PlayerStats2.slotRunSpeed5 = slotRunSpeed;
                 PlayerStats2.slotProc5 = slotProc;
                 PlayerStats2.slotCrit5 = slotCrit;
                 PlayerStats2.slotDefend5 = slotDefend;
                 PlayerStats2.slotPotion5 = slotPotion;
                 PlayerStats2.slotChop5 = slotChop;
                 PlayerStats2.slotCleave5 = slotCleave;
                 PlayerStats2.slotLifeSteal5 = slotLifeSteal;
                 PlayerStats2.slotInstant5 = slotInstant;


                 PlayerStats2.Slot5 = true;
                 PlayerStats2.ItemName5 = weaponName;
                 PlayerStats2.sirName5 = itemName;
                 PlayerStats2.Rareity5 = rareity;
                 PlayerStats2.lockedType5 = itemType;
                 PlayerStats2.mod5_1 = mod1;
                 PlayerStats2.mod5_2 = mod2;
                 PlayerStats2.Stat5_1 = stat1Vaule;
                 PlayerStats2.Stat5_2 = stat2Vaule;
                 PlayerStats2.Stat5_3 = stat3Vaule;
             }
             else if (slotNumber == 6)
             {
                 if (PlayerStats2.ItemName6 != "" && costeTreasure == 0)
                 {
                     GameObject itemDeleted = Instantiate(Resources.Load("prefabs/Elements/Treasure"),
                           new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f),
                                       transform.position.y + Random.Range(-0.15f, 0.15f),
                                       transform.position.z),
                                       new Quaternion(0f, 0f, 0f, 0f)) as GameObject;


                     itemDeleted.transform.parent = GameObject.Find("Efects").transform;
                     itemDeleted.GetComponent<ItemBase>().initItemBaseChange(slotNumber,
                         PlayerStats2.slotDamage6, PlayerStats2.slotCritical6, PlayerStats2.slotArmor6
                                  , PlayerStats2.slotRunSpeed6, PlayerStats2.slotProc6, PlayerStats2.slotCrit6, PlayerStats2.slotDefend6
                                  , PlayerStats2.slotPotion6, PlayerStats2.slotChop6, PlayerStats2.slotCleave6
                                  , PlayerStats2.slotLifeSteal6, PlayerStats2.slotInstant6, PlayerStats2.ItemName6, PlayerStats2.sirName6
                                  , PlayerStats2.Rareity6, PlayerStats2.lockedType6, PlayerStats2.mod6_1, PlayerStats2.mod6_2
                                  , PlayerStats2.Stat6_1, PlayerStats2.Stat6_2, PlayerStats2.Stat6_3, 0);
                 }


                 PlayerStats2.slotDamage6 = slotDamage;
                 PlayerStats2.slotCritical6 = slotCritical;
                 PlayerStats2.slotArmor6 = slotArmor;
                 PlayerStats2.slotRunSpeed6 = slotRunSpeed;
                 PlayerStats2.slotProc6 = slotProc;
                 PlayerStats2.slotCrit6 = slotCrit;
                 PlayerStats2.slotDefend6 = slotDefend;
                 PlayerStats2.slotPotion6 = slotPotion;
                 PlayerStats2.slotChop6 = slotChop;
                 PlayerStats2.slotCleave6 = slotCleave;
                 PlayerStats2.slotLifeSteal6 = slotLifeSteal;
                 PlayerStats2.slotInstant6 = slotInstant;


                 PlayerStats2.Slot6 = true;
                 PlayerStats2.ItemName6 = weaponName;
                 PlayerStats2.sirName6 = itemName;
                 PlayerStats2.Rareity6 = rareity;
                 PlayerStats2.lockedType6 = itemType;
                 PlayerStats2.mod6_1 = mod1;
                 PlayerStats2.mod6_2 = mod2;
                 PlayerStats2.Stat6_1 = stat1Vaule;
                 PlayerStats2.Stat6_2 = stat2Vaule;
                 PlayerStats2.Stat6_3 = stat3Vaule;
             }
             // Recomputes player 2's totals from the slots.
             PlayerStats2.Stats();
             if (costeTreasure == 0)
             {
                 Destroy(this);
                 Destroy(gameObject);
             }
         }
         return (int)slotNumber;
     }


    public int AddedItemsTemp()
     {
        // Previews the item without equipping it: the bonuses go into the *Temp fields of the
        // matching slot and StatsTemp recomputes the totals. showItemBase resets the player's
        // stats first, and closeItemBase or OnTriggerExit2D reset them again when the preview
        // ends. Returns slotNumber as an int.
        addItem = false;
        visible = true;

        if (numPlayer == infoSingleton.PLAYER_1)
        {
            if (slotNumber == 1)
            {

                PlayerStats.slotDamage1Temp = slotDamage;
                PlayerStats.slotCritical1Temp = slotCritical;
                PlayerStats.slotArmor1Temp = slotArmor;
                PlayerStats.slotRunSpeed1Temp = slotRunSpeed;
                PlayerStats.slotProc1Temp = slotProc;
                PlayerStats.slotCrit1Temp = slotCrit;
                PlayerStats.slotDefend1Temp = slotDefend;
                PlayerStats.slotPotion1Temp = slotPotion;
                PlayerStats.slotChop1Temp = slotChop;
                PlayerStats.slotCleave1Temp = slotCleave;
                PlayerStats.slotLifeSteal1Temp = slotLifeSteal;
                PlayerStats.slotInstant1Temp = slotInstant;

            }
            else if (slotNumber == 2)
            {
                PlayerStats.slotDamage2Temp = slotDamage;
                PlayerStats.slotCritical2Temp = slotCritical;
                PlayerStats.slotArmor2Temp = slotArmor;
                PlayerStats.slotRunSpeed2Temp = slotRunSpeed;
                PlayerStats.slotProc2Temp = slotProc;
                PlayerStats.slotCrit2Temp = slotCrit;
                PlayerStats.slotDefend2Temp = slotDefend;
                PlayerStats.slotPotion2Temp = slotPotion;
                PlayerStats.slotChop2Temp = slotChop;
                PlayerStats.slotCleave2Temp = slotCleave;
                PlayerStats.slotLifeSteal2Temp = slotLifeSteal;
                PlayerStats.slotInstant2Temp = slotInstant;
            }
            else if (slotNumber == 3)
            {
                PlayerStats.slotDamage3Temp = slotDamage;
                PlayerStats.slotCritical3Temp = slotCritical;
                PlayerStats.slotArmor3Temp = slotArmor;
                PlayerStats.slotRunSpeed3Temp = slotRunSpeed;
                PlayerStats.slotProc3Temp = slotProc;
                PlayerStats.slotCrit3Temp = slotCrit;
                PlayerStats.slotDefend3Temp = slotDefend;
                PlayerStats.slotPotion3Temp = slotPotion;
                PlayerStats.slotChop3Temp = slotChop;
                PlayerStats.slotCleave3Temp = slotCleave;
                PlayerStats.slotLifeSteal3Temp = slotLifeSteal;
                PlayerStats.slotInstant3Temp = slotInstant;

            }
            else if (slotNumber == 4)
            {
                PlayerStats.slotDamage4Temp = slotDamage;
                PlayerStats.slotCritical4Temp = slotCritical;
                PlayerStats.slotArmor4Temp = slotArmor;
                PlayerStats.slotRunSpeed4Temp = slotRunSpeed;
                PlayerStats.slotProc4Temp = slotProc;
                PlayerStats.slotCrit4Temp = slotCrit;
                PlayerStats.slotDefend4Temp = slotDefend;
                PlayerStats.slotPotion4Temp = slotPotion;
                PlayerStats.slotChop4Temp = slotChop;
                PlayerStats.slotCleave4Temp = slotCleave;
                PlayerStats.slotLifeSteal4Temp = slotLifeSteal;
                PlayerStats.slotInstant4Temp = slotInstant;
            }
            else if (slotNumber == 5)
            {
                PlayerStats.slotDamage5Temp = slotDamage;
                PlayerStats.slotCritical5Temp = slotCritical;
                PlayerStats.slotArmor5Temp = slotArmor;
                PlayerStats.slotRunSpeed5Temp = slotRunSpeed;
                PlayerStats.slotProc5Temp = slotProc;
                PlayerStats.slotCrit5Temp = slotCrit;
                PlayerStats.slotDefend5Temp = slotDefend;
                PlayerStats.slotPotion5Temp = slotPotion;
                PlayerStats.slotChop5Temp = slotChop;
                PlayerStats.slotCleave5Temp = slotCleave;
                PlayerStats.slotLifeSteal5Temp = slotLifeSteal;
                PlayerStats.slotInstant5Temp = slotInstant;
            }
            else if (slotNumber == 6)
            {
                PlayerStats.slotDamage6Temp = slotDamage;
                PlayerStats.slotCritical6Temp = slotCritical;
                PlayerStats.slotArmor6Temp = slotArmor;
                PlayerStats.slotRunSpeed6Temp = slotRunSpeed;
                PlayerStats.slotProc6Temp = slotProc;
                PlayerStats.slotCrit6Temp = slotCrit;
                PlayerStats.slotDefend6Temp = slotDefend;
                PlayerStats.slotPotion6Temp = slotPotion;
                PlayerStats.slotChop6Temp = slotChop;
                PlayerStats.slotCleave6Temp = slotCleave;
                PlayerStats.slotLifeSteal6Temp = slotLifeSteal;
                PlayerStats.slotInstant6Temp = slotInstant;
            }

            // Logs damage, critical, max health and armor before and after StatsTemp, so the
            // effect of the preview can be compared.
            Debug.Log("Antes");
            Debug.Log("Damange "+PlayerStats.Damage+
                        " Critical "+PlayerStats.Critical+
                        " max health "+PlayerStats.MaxHealth+
                        " armor "+PlayerStats.Armor);
            PlayerStats.StatsTemp();
            Debug.Log("Despues");
            Debug.Log("Damange " + PlayerStats.Damage +
                        " Critical " + PlayerStats.Critical +
                        " max health " + PlayerStats.MaxHealth +
                        " armor " + PlayerStats.Armor);
        }
        else
        {
            if (slotNumber == 1)
            {
                PlayerStats2.slotDamage1Temp = slotDamage;
                PlayerStats2.slotCritical1Temp = slotCritical;
                PlayerStats2.slotArmor1Temp = slotArmor;
                PlayerStats2.slotRunSpeed1Temp = slotRunSpeed;
                PlayerStats2.slotProc1Temp = slotProc;
                PlayerStats2.slotCrit1Temp = slotCrit;
                PlayerStats2.slotDefend1Temp = slotDefend;
                PlayerStats2.slotPotion1Temp = slotPotion;
                PlayerStats2.slotChop1Temp = slotChop;
                PlayerStats2.slotCleave1Temp = slotCleave;
                PlayerStats2.slotLifeSteal1Temp = slotLifeSteal;
                PlayerStats2.slotInstant1Temp = slotInstant;

            }
            else if (slotNumber == 2)
            {
                PlayerStats2.slotDamage2Temp = slotDamage;
                PlayerStats2.slotCritical2Temp = slotCritical;
                PlayerStats2.slotArmor2Temp = slotArmor;
                PlayerStats2.slotRunSpeed2Temp = slotRunSpeed;
                PlayerStats2.slotProc2Temp = slotProc;
                PlayerStats2.slotCrit2Temp = slotCrit;
                PlayerStats2.slotDefend2Temp = slotDefend;
                PlayerStats2.slotPotion2Temp = slotPotion;
                PlayerStats2.slotChop2Temp = slotChop;
                PlayerStats2.slotCleave2Temp = slotCleave;
                PlayerStats2.slotLifeSteal2Temp = slotLifeSteal;
                PlayerStats2.slotInstant2Temp = slotInstant;
            }
            else if (slotNumber == 3)
            {
                PlayerStats2.slotDamage3Temp = slotDamage;
                PlayerStats2.slotCritical3Temp = slotCritical;
                PlayerStats2.slotArmor3Temp = slotArmor;
                PlayerStats2.slotRunSpeed3Temp = slotRunSpeed;
                PlayerStats2.slotProc3Temp = slotProc;
                PlayerStats2.slotCrit3Temp = slotCrit;
                PlayerStats2.slotDefend3Temp = slotDefend;
                PlayerStats2.slotPotion3Temp = slotPotion;
                PlayerStats2.slotChop3Temp = slotChop;
                PlayerStats2.slotCleave3Temp = slotCleave;
                PlayerStats2.slotLifeSteal3Temp = slotLifeSteal;
                PlayerStats2.slotInstant3Temp = slotInstant;

            }
            else if (slotNumber == 4)
            {
                PlayerStats2.slotDamage4Temp = slotDamage;
                PlayerStats2.slotCritical4Temp = slotCritical;
                PlayerStats2.slotArmor4Temp = slotArmor;
                PlayerStats2.slotRunSpeed4Temp = slotRunSpeed;
                PlayerStats2.slotProc4Temp = slotProc;
                PlayerStats2.slotCrit4Temp = slotCrit;
                PlayerStats2.slotDefend4Temp = slotDefend;
                PlayerStats2.slotPotion4Temp = slotPotion;
                PlayerStats2.slotChop4Temp = slotChop;
                PlayerStats2.slotCleave4Temp = slotCleave;
                PlayerStats2.slotLifeSteal4Temp = slotLifeSteal;
                PlayerStats2.slotInstant4Temp = slotInstant;
            }
            else if (slotNumber == 5)
            {
                PlayerStats2.slotDamage5Temp = slotDamage;
                PlayerStats2.slotCritical5Temp = slotCritical;
                PlayerStats2.slotArmor5Temp = slotArmor;
                PlayerStats2.slotRunSpeed5Temp = slotRunSpeed;
                PlayerStats2.slotProc5Temp = slotProc;
                PlayerStats2.slotCrit5Temp = slotCrit;
                PlayerStats2.slotDefend5Temp = slotDefend;
                PlayerStats2.slotPotion5Temp = slotPotion;
                PlayerStats2.slotChop5Temp = slotChop;
                PlayerStats2.slotCleave5Temp = slotCleave;
                PlayerStats2.slotLifeSteal5Temp = slotLifeSteal;
                PlayerStats2.slotInstant5Temp = slotInstant;
            }
            else if (slotNumber == 6)
            {
                PlayerStats2.slotDamage6Temp = slotDamage;
                PlayerStats2.slotCritical6Temp = slotCritical;
                PlayerStats2.slotArmor6Temp = slotArmor;
                PlayerStats2.slotRunSpeed6Temp = slotRunSpeed;
                PlayerStats2.slotProc6Temp = slotProc;
                PlayerStats2.slotCrit6Temp = slotCrit;
                PlayerStats2.slotDefend6Temp = slotDefend;
                PlayerStats2.slotPotion6Temp = slotPotion;
                PlayerStats2.slotChop6Temp = slotChop;
                PlayerStats2.slotCleave6Temp = slotCleave;
                PlayerStats2.slotLifeSteal6Temp = slotLifeSteal;
                PlayerStats2.slotInstant6Temp = slotInstant;
            }
            // Player 2's preview mirrors player 1's, without the logging.
            PlayerStats2.StatsTemp();
        }

        return (int)slotNumber;
     }

   

     //// Snapstuff
     public void InventorySnaps()
     {
         // Only logs the display lines that apply to each rarity group: all three lines for
         // rarities 4, 5, 7, 8 and 9, two lines for 3 and 6, and one line for 1 and 2.
         if (rareity == 4 || rareity == 5 || rareity == 7 || rareity == 8 || rareity == 9)
         {
             Debug.Log("ESTAMOS en rareity ==4 || rareity ==5 || rareity ==7 || rareity==8 || rareity==9");
             Debug.Log("stat3 " + stat3);
             Debug.Log("stat2 " + stat2);
             Debug.Log("stat1 " + stat1);

         }
         else if (rareity > 2)
         {
             Debug.Log("ESTAMOS en rareity > 2");

             Debug.Log("stat2 " + stat2);

             Debug.Log("stat2 " + stat1);
         }

         else if (rareity > 0)
         {
             Debug.Log("ESTAMOS en rareity < 3");

             Debug.Log("stat2 " + stat1);
         }


     }


     public void NewSnaps()
     {
         // Queues the item for AddedItems on update's next check and moves the chest to 16 units
         // below infoSingleton.snapY.
         addItem = true;
         y = infoSingleton.snapY - 16;
     }


     

     /// <summary>
     /// Has an empty body, so update's call to it has no effect.
     /// </summary>
     public void RemovedItems()
     {

     }

     public void InventorySlots()
     {
         // With the room clear and the item held by the mouse, raises the infoSingleton flag for
         // the item's equipment kind. The mapping from weapon names matches update's slot mapping.
         if (infoSingleton.badguyCount < 1)
         {
             if (weaponName == "Sword" || weaponName == "Axe" || weaponName == "Hammer" || weaponName == "Blade" || weaponName == "Spear" || weaponName == "Dagger")
             {
                 if (mouseSnape)
                 {
                     infoSingleton.weapon = true;
                 }
             }

             if (weaponName == "Shield")
             {
                 if (mouseSnape)
                 {
                     infoSingleton.shield = true;
                 }
             }

             if (weaponName == "Plate")
             {
                 if (mouseSnape)
                 {
                     infoSingleton.Plate = true;
                 }
             }

             if (weaponName == "Helm")
             {
                 if (mouseSnape)
                 {
                     infoSingleton.Helm = true;
                 }
             }

             if (weaponName == "Boots")
             {
                 if (mouseSnape)
                 {
                     infoSingleton.Boots = true;
                 }
             }

             

             if (weaponName == "King's Ring" || weaponName == "Leaf Ring" || weaponName == "Stone Ring")
             {
                 if (mouseSnape)
                 {
                     infoSingleton.Ring = true;
                 }
             }


         }


         if (infoSingleton.badguyCount > 0 || name == "")
         {
             // While enemies remain, or the object's name is empty, index 12 is shown. The
             // changeSprite call at the end of this method re-picks the sprite from rareity and
             // stateCofre, so index 12 only stays when rareity lies outside 1 to 9.
             spriteRenderer.sprite =sprTreasure[12];
             indexSprTreasure = 12;
         }
         else
         {
             changeSprite();

         }



         if (mouseSnape && infoSingleton.badguyCount < 1)
         {
             // A held item stops being locked once the room is clear, so a later initItemBase call
             // would roll it afresh.
             isLocked = false;
         }

         // Runs in every case, so the final sprite follows changeSprite's rules.
         changeSprite();
     }

     public void Stats()
     {
         // Rolls the main value as two dice plus a base, then halves it with Mathf.Round at the
         // end. Type 4 (boots) uses a fixed base; other types add infoSingleton.dificulty. For
         // example, rarity 5 with dificulty 4 ranges from 4 to 50 before halving, so 2 to 25.
         // Rarity 1 boots range from 8 to 15, so 4 to 8, since 7.5 rounds to 8 and 4.5 to 4.
         if (rareity == 9)
         {
             if (itemType == 4)
             {
                 stat1Vaule = Random.Range(0, 32) + Random.Range(0, 32) + 24;
             }
             else
             {
                 stat1Vaule = Random.Range(0, 42) + Random.Range(0, 42) + infoSingleton.dificulty;
             }
         }

         if (rareity == 8)
         {
             stat1Vaule = Random.Range(0, 64) + Random.Range(0, 64) + infoSingleton.dificulty;
         }

         if (rareity == 7)
         {
             if (itemType == 4)
             {
                 stat1Vaule = Random.Range(0, 24) + Random.Range(0, 24) + 24;
             }
             else
             {
                 stat1Vaule = Random.Range(0, 32) + Random.Range(0, 32) + infoSingleton.dificulty;
             }
            
         }

         if (rareity == 6)
         {
             if (itemType == 4)
             {
                 stat1Vaule = Random.Range(0, 10) + Random.Range(0, 10) + 10;
             }
             else
             {
                 stat1Vaule = Random.Range(0, 10) + Random.Range(0, 10) + infoSingleton.dificulty;
             }
             
         }

         if (rareity == 5)
         {
             if (itemType == 4)
             {
                 stat1Vaule = Random.Range(0, 20) + Random.Range(0, 20) + 20;
             }
             else
             {
                 stat1Vaule = Random.Range(0, 24) + Random.Range(0, 24) + infoSingleton.dificulty;
             }
           
         }

         if (rareity == 4)
         {
             if (itemType == 4)
             {
                 stat1Vaule = Random.Range(0, 16) + Random.Range(0, 16) + 16;
             }
             else
             {
                 stat1Vaule = Random.Range(0, 16) + Random.Range(0, 16) + infoSingleton.dificulty;
             }

         }

         if (rareity == 3)
         {
             if (itemType == 4)
             {
                 stat1Vaule = Random.Range(0, 12) + Random.Range(0, 12) + 12;
             }
             else
             {
                 stat1Vaule = Random.Range(0, 12) + Random.Range(0, 12) + infoSingleton.dificulty;
             }
             
         }

         if (rareity == 2)
         {
             if (itemType == 4)
             {
                 stat1Vaule = Random.Range(0, 16) + 16;
             }
             else
             {
                 stat1Vaule = Random.Range(0, 8) + Random.Range(0, 8) + infoSingleton.dificulty;
             }

             
         }

         if (rareity == 1)
         {
             if (itemType == 4)
             {
                 stat1Vaule = Random.Range(0, 8) + 8;
             }
             else
             {
                 stat1Vaule = Random.Range(0, 4) + Random.Range(0, 4) + infoSingleton.dificulty;
             }
            
         }

         if (rareity == 9)
         {
             // Only rarities 3 to 9 roll a stat2 value. Rarities 1 and 2 keep their earlier value,
             // which is 0 on a fresh chest.
             stat2Vaule = Random.Range(0, 16) + 16;
         }
         if (rareity == 8)
         {
             stat2Vaule = Random.Range(0, 32) + 32;
         }

         if (rareity == 7)
         {
             stat2Vaule = Random.Range(0, 12) + 12;
         }
         if (rareity == 6)
         {
             stat2Vaule = Random.Range(0, 4) + 1;
         }

         if (rareity == 5)
         {
             stat2Vaule = Random.Range(0, 10) + 10;
         }

         if (rareity == 4)
         {
             stat2Vaule = Random.Range(0, 6) + 6;
         }

         if (rareity == 3)
         {
             stat2Vaule = Random.Range(0, 4) + 2;
         }

         if (rareity == 9)
         {
             // Rarities 4, 5, 7, 8 and 9 roll a stat3 value for their suffix. Rarities 3 and 6
             // have no suffix and leave stat3Vaule as it was.
             stat3Vaule = Random.Range(0, 12) + 12;
         }

         if (rareity == 8)
         {
             stat3Vaule = Random.Range(0, 32) + 32;
         }

         if (rareity == 7)
         {
             stat3Vaule = Random.Range(0, 8) + 8;
         }

         if (rareity == 5)
         {
             stat3Vaule = Random.Range(0, 6) + 6;
         }

         if (rareity == 4)
         {
             stat3Vaule = Random.Range(0, 4) + 2;
         }

         // Only the main value is halved; the affix values stay as rolled.
         stat1Vaule = Mathf.Round(stat1Vaule / 2);
     }

    public void Name()
    {
        // Sets the stat label, the weapon name (unless the item is locked) and the base slot
        // bonuses from stat1Vaule. These bonuses are added to the current slot fields instead of
        // replacing them, so calling Name twice on one chest would stack the fixed +10, +4, +8 or
        // +12.
        if (itemType == 1)
        {
            stat1Name = "Damage";

            if (isLocked == false)
            {

                if (infoSingleton.MapName == "0" || rareity == 8)
                {
                    // Map "0" and rarity 8 always give a Sword; otherwise sword, axe and hammer
                    // each have a one-in-three chance.
                    weaponName = "Sword";

                }
                else
                {

                    int randomNumber = Random.Range(0, 3);

                    if (randomNumber == 0)
                    {
                        weaponName = "Sword";
                    }
                    else if (randomNumber == 1)
                    {
                        weaponName = "Axe";
                    }
                    else
                    {
                        weaponName = "Hammer";
                    }

                }
            }

            if (weaponName == "Axe")
            {
                // With stat1Vaule 12: Axe gives 12 damage, 4 critical and 10 chop; Hammer gives 20
                // damage, 3 critical and 10 proc; Sword gives 6 damage, 6 critical and 10 cleave.
                slotChop = slotChop + 10;
                slotDamage = stat1Vaule;

                slotCritical = Mathf.Round(stat1Vaule / 3);
            }

            if (weaponName == "Hammer")
            {
                slotProc = slotProc + 10;

                slotDamage = stat1Vaule + 8;
                slotCritical = Mathf.Round(stat1Vaule / 4);
            }

            if (weaponName == "Sword")
            {

                slotCleave = slotCleave + 10;
                slotDamage = Mathf.Round(stat1Vaule / 2);
                slotCritical = Mathf.Round(stat1Vaule / 2);
            }
        }

        if (itemType == 2)
        {
            stat1Name = "Critical";

            if (isLocked == false)
            {
                // Blade, spear and dagger each have a one-in-three chance.
                int randomNumber = Random.Range(0, 3);

                if (randomNumber == 0)
                {
                    weaponName = "Blade";
                }
                else if (randomNumber == 1)
                {
                    weaponName = "Spear";
                }
                else
                {
                    weaponName = "Dagger";
                }

            }

            if (weaponName == "Dagger")
            {
                // The full value is critical. With 12, Dagger adds 4 crit chance and 3 damage,
                // Spear adds 8 and 4, and Blade adds 12 and 6.
                slotCrit = slotCrit + 4;
                slotCritical = stat1Vaule;

                slotDamage = Mathf.Round(stat1Vaule / 4);
            }
            if (weaponName == "Spear")
            {

                slotCrit = slotCrit + 8;
                slotCritical = stat1Vaule;
                slotDamage = Mathf.Round(stat1Vaule / 3);

            }
            if (weaponName == "Blade")
            {

                slotCrit = slotCrit + 12;
                slotCritical = stat1Vaule;
                slotDamage = Mathf.Round(stat1Vaule / 2);
            }
        }

        if (itemType == 3)
        {
            slotArmor = stat1Vaule;
            stat1Name = "Armor";

            if (isLocked == false)
            {
                // Seven outcomes: helm, plate and shield each get 2 of 7, boots 1 of 7. All of
                // them use the value as armor.
                int randomNumber = Random.Range(0, 7);


                if (randomNumber == 0)
                {
                    weaponName = "Helm";
                }
                else if (randomNumber == 1)
                {
                    weaponName = "Plate";
                }
                else if (randomNumber == 2)
                {
                    weaponName = "Shield";
                }
                else if (randomNumber == 3)
                {
                    weaponName = "Helm";
                }
                else if (randomNumber == 4)
                {
                    weaponName = "Plate";
                }
                else if (randomNumber == 5)
                {
                    weaponName = "Shield";
                }
                else
                {
                    weaponName = "Boots";
                }

            }
        }

        if (itemType == 4)
        {
            // Type 4 is always Boots with the value as run speed, even when locked, and goes to
            // slot 5 in update.
            slotRunSpeed = stat1Vaule;
            stat1Name = "RunSpeed";
            weaponName = "Boots";
        }

        if (itemType == 5)
        {
            if (isLocked == false)
            {
                // Each test draws a new number in 0 to 89. King's Ring gets 1/3. Leaf Ring gets
                // 2/3 of the rest, so 4/9 overall. The third test always passes, so Stone Ring
                // takes the last 2/9.
                if( Random.Range(0, 90) < 30)
                {
                    weaponName = "King's Ring";
                }
                else if(Random.Range(0, 90) <60 )
                    {
                weaponName = "Leaf Ring";
                }
                else if(Random.Range(0, 90) <90 )
                {
                weaponName = "Stone Ring";
                }
                
            }

            if (weaponName == "King's Ring")
            {
                // Rings give a quarter of the value as a single bonus, not rounded, so 10 gives
                // 2.5.
                slotDamage = stat1Vaule / 4;
                stat1Name = "Damage";
            }

            if (weaponName == "Leaf Ring")
            {
                slotCritical = stat1Vaule / 4;
                stat1Name = "Critical";
            }

            if (weaponName == "Stone Ring")
            {
                slotArmor = stat1Vaule / 4;
                stat1Name = "Armor";
            }

        }



        Debug.Log(stat1Name + " - " + weaponName);
    }

    public void Prefix()
    {
        // Adds the affix bonuses and sets their labels. Rarity 3 and rarity 6 only use mod1 for a
        // prefix on stat2; rarity 6 also clears the suffix. Rarities 4, 5, 7 and 9 add a mod2
        // suffix on stat3 as well, with names that depend on the rarity. Rarity 8 has a fixed
        // pair. Rarities 1 and 2 get nothing.
        Debug.Log("rareity " + rareity + " - mod1 " + mod1 + " mod2 " + mod2);

        if (rareity == 3)
        {

            if (mod1 == 1)
            {

                slotProc = slotProc + stat2Vaule;
                stat2Name = "Magic Proc";
                prefix = "Magical";
            }

            if (mod1 == 2)
            {
                slotCrit = slotCrit + stat2Vaule;
                stat2Name = "Critical Chance";
                prefix = "Sharp";
            }

            if (mod1 == 3)
            {

                slotDefend = slotDefend + stat2Vaule;
                stat2Name = "Defend";
                prefix = "Strong";
            }

            if (mod1 == 4)
            {
                // Mods 4 and 5 replace the rolled stat2Vaule with a third of the main value: 14
                // gives 4.67, which rounds to 5 extra damage.
                stat2Vaule = Mathf.Round((stat1Vaule / 3));

                slotDamage = slotDamage + stat2Vaule;
                stat2Name = "Extra Damage";

                prefix = "Heavy";

            }

            if (mod1 == 5)
            {
                stat2Vaule = Mathf.Round(stat1Vaule / 3);
                slotCritical = slotCritical + stat2Vaule;
                stat2Name = "Extra Critical";

                prefix = "Swift";
            }
        }
        else if (rareity == 4)
        {
            // Suffix and prefix are applied independently, each mod value from 1 to 5 selecting
            // one stat. The suffix goes first here, but neither result depends on the other.
            if (mod2 == 1)
            {

                slotPotion = slotPotion + stat3Vaule;
                stat3Name = "Life Regen";

                sufix = "of Rejuvenation";
            }
            if (mod2 == 2)
            {

                slotChop = slotChop + stat3Vaule;
                stat3Name = "Chop";

                sufix = "of Decapitation";
            }
            if (mod2 == 3)
            {
                slotCleave = slotCleave + stat3Vaule;
                stat3Name = "Cleave";

                sufix = "of Destruction";
            }
            if (mod2 == 4)
            {

                slotLifeSteal = slotLifeSteal + stat3Vaule;
                stat3Name = "LifeSteal";

                sufix = "of vampirism";
            }
            if (mod2 == 5)
            {
                slotInstant = slotInstant + stat3Vaule;
                stat3Name = "DeathStrike";

                sufix = "of Death";
            }

            if (mod1 == 1)
            {

                slotProc = slotProc + stat2Vaule;
                stat2Name = "Magic Proc";
                prefix = "Sorcerer's";
            }

            if (mod1 == 2)
            {
                slotCrit = slotCrit + stat2Vaule;
                stat2Name = "Critical Chance";
                prefix = "Demon";
            }

            if (mod1 == 3)
            {

                slotDefend = slotDefend + stat2Vaule;
                stat2Name = "Defend";
                prefix = "Shadow";
            }

            if (mod1 == 4)
            {
                stat2Vaule = Mathf.Round((stat1Vaule / 3));

                slotDamage = slotDamage + stat2Vaule;
                stat2Name = "Extra Damage";

                prefix = "Dragon";

            }

            if (mod1 == 5)
            {
                stat2Vaule = Mathf.Round(stat1Vaule / 3);
                slotCritical = slotCritical + stat2Vaule;
                stat2Name = "Extra Critical";

                prefix = "Phase";
            }
        }
        else if (rareity == 5)
        {

            if (mod2 == 1)
            {

                slotPotion = slotPotion + stat3Vaule;
                stat3Name = "Life Regen";

                sufix = "of Ectoplasm";
            }
            if (mod2 == 2)
            {

                slotChop = slotChop + stat3Vaule;
                stat3Name = "Chop";

                sufix = "of Disembodiment";
            }
            if (mod2 == 3)
            {
                slotCleave = slotCleave + stat3Vaule;
                stat3Name = "Cleave";

                sufix = "of Exorcism";
            }
            if (mod2 == 4)
            {

                slotLifeSteal = slotLifeSteal + stat3Vaule;
                stat3Name = "LifeSteal";

                sufix = "of Possesion";
            }
            if (mod2 == 5)
            {
                slotInstant = slotInstant + stat3Vaule;
                stat3Name = "DeathStrike";

                sufix = "of Reaping";
            }

            if (mod1 == 1)
            {

                slotProc = slotProc + stat2Vaule;
                stat2Name = "Magic Proc";
                prefix = "Soul";
            }

            if (mod1 == 2)
            {
                slotCrit = slotCrit + stat2Vaule;
                stat2Name = "Critical Chance";
                prefix = "Ghostly";
            }

            if (mod1 == 3)
            {

                slotDefend = slotDefend + stat2Vaule;
                stat2Name = "Defend";
                prefix = "Haunting";
            }

            if (mod1 == 4)
            {
                stat2Vaule = Mathf.Round((stat1Vaule / 3));

                slotDamage = slotDamage + stat2Vaule;
                stat2Name = "Extra Damage";

                prefix = "Spirit";

            }

            if (mod1 == 5)
            {
                stat2Vaule = Mathf.Round(stat1Vaule / 3);
                slotCritical = slotCritical + stat2Vaule;
                stat2Name = "Extra Critical";

                prefix = "Dimensional";
            }
        }
        else if (rareity == 6)
        {

            // Rarity 6 has no suffix, and stat3 keeps whatever value and label it had.
            sufix = "";
            if (mod1 == 1)
            {

                slotProc = slotProc + stat2Vaule;
                stat2Name = "Magic Proc";
                prefix = "Gold";
            }

            if (mod1 == 2)
            {
                slotCrit = slotCrit + stat2Vaule;
                stat2Name = "Critical Chance";
                prefix = "Barbed";
            }

            if (mod1 == 3)
            {

                slotDefend = slotDefend + stat2Vaule;
                stat2Name = "Defend";
                prefix = "Mighty";
            }

            if (mod1 == 4)
            {
                stat2Vaule = Mathf.Round((stat1Vaule / 3));

                slotDamage = slotDamage + stat2Vaule;
                stat2Name = "Extra Damage";

                prefix = "Black";

            }

            if (mod1 == 5)
            {
                stat2Vaule = Mathf.Round(stat1Vaule / 3);
                slotCritical = slotCritical + stat2Vaule;
                stat2Name = "Extra Critical";

                prefix = "Light";
            }
        }

        else if (rareity == 7)
        {

            if (mod2 == 1)
            {

                slotPotion = slotPotion + stat3Vaule;
                stat3Name = "Life Regen";

                sufix = "of Suicide";
            }
            if (mod2 == 2)
            {

                slotChop = slotChop + stat3Vaule;
                stat3Name = "Chop";

                sufix = "of Hatred";
            }
            if (mod2 == 3)
            {
                slotCleave = slotCleave + stat3Vaule;
                stat3Name = "Cleave";

                sufix = "of the Dark Heart";
            }
            if (mod2 == 4)
            {

                slotLifeSteal = slotLifeSteal + stat3Vaule;
                stat3Name = "LifeSteal";

                sufix = "of Unawakening";
            }
            if (mod2 == 5)
            {
                slotInstant = slotInstant + stat3Vaule;
                stat3Name = "DeathStrike";

                sufix = "of Evil Worship";
            }

            if (mod1 == 1)
            {

                slotProc = slotProc + stat2Vaule;
                stat2Name = "Magic Proc";
                prefix = "Kinto's";
            }

            if (mod1 == 2)
            {
                slotCrit = slotCrit + stat2Vaule;
                stat2Name = "Critical Chance";
                prefix = "Superkill's";
            }

            if (mod1 == 3)
            {

                slotDefend = slotDefend + stat2Vaule;
                stat2Name = "Defend";
                prefix = "Zambie's";
            }

            if (mod1 == 4)
            {
                stat2Vaule = Mathf.Round((stat1Vaule / 3));

                slotDamage = slotDamage + stat2Vaule;
                stat2Name = "Extra Damage";

                prefix = "Bengal's";

            }

            if (mod1 == 5)
            {
                stat2Vaule = Mathf.Round(stat1Vaule / 3);
                slotCritical = slotCritical + stat2Vaule;
                stat2Name = "Extra Critical";

                prefix = "Notor's";
            }
        }

        else if (rareity == 8)
        {

            // Rarity 8 ignores the mods: it always adds its stat3 to cleave and its stat2 to crit
            // chance, with fixed prefix and suffix.
            slotCleave = slotCleave + stat3Vaule;
            stat3Name = "Cleave";

            sufix = "of 10,000 Cuts";
            slotCrit = slotCrit + stat2Vaule;
            stat2Name = "Critical Chance";

            prefix = "Dark";
        }

        else if (rareity == 9)
        {

            if (mod2 == 1)
            {

                slotPotion = slotPotion + stat3Vaule;
                stat3Name = "Life Regen";

                sufix = "of Sickness";
            }
            if (mod2 == 2)
            {

                slotChop = slotChop + stat3Vaule;
                stat3Name = "Chop";

                sufix = "of Blood";
            }
            if (mod2 == 3)
            {
                slotCleave = slotCleave + stat3Vaule;
                stat3Name = "Cleave";

                sufix = "of the Black Temple";
            }
            if (mod2 == 4)
            {

                slotLifeSteal = slotLifeSteal + stat3Vaule;
                stat3Name = "LifeSteal";

                sufix = "of Blashpmey";
            }
            if (mod2 == 5)
            {
                slotInstant = slotInstant + stat3Vaule;
                stat3Name = "DeathStrike";

                sufix = "of the Six Crosses";
            }

            if (mod1 == 1)
            {

                slotProc = slotProc + stat2Vaule;
                stat2Name = "Magic Proc";
                prefix = "Dark Lord's";
            }

            if (mod1 == 2)
            {
                slotCrit = slotCrit + stat2Vaule;
                stat2Name = "Critical Chance";
                prefix = "Cursed";
            }

            if (mod1 == 3)
            {

                slotDefend = slotDefend + stat2Vaule;
                stat2Name = "Defend";
                prefix = "Desecrated";
            }

            if (mod1 == 4)
            {
                stat2Vaule = Mathf.Round((stat1Vaule / 3));

                slotDamage = slotDamage + stat2Vaule;
                stat2Name = "Extra Damage";

                prefix = "Black Goat's";

            }

            if (mod1 == 5)
            {
                stat2Vaule = Mathf.Round(stat1Vaule / 3);
                slotCritical = slotCritical + stat2Vaule;
                stat2Name = "Extra Critical";

                prefix = "God's";
            }
        }

        Debug.Log(stat2Vaule + " - " + slotCritical + " - " + stat2Name + " - " + prefix);
    }

    private void changeSprite()
    {
        // SHOW uses the odd index of each rarity pair and every other state uses the even index,
        // so an OPEN chest shows the same sprite as a closed one. Rarity 6 maps to 10 and 11, and
        // 12 and 13 are skipped. Rarities outside 1 to 9 keep the last index, which starts at 0.
        if (stateCofre == SHOW)
        {


            if (rareity == 9)
            {
                indexSprTreasure = 19;
            }
            if (rareity == 8)
            {
                indexSprTreasure = 17;
            }
            if (rareity == 7)
            {
                indexSprTreasure = 15;
            }
            if (rareity == 6)
            {
                indexSprTreasure = 11;
            }
            if (rareity == 5)
            {
                indexSprTreasure = 9;
            }
            if (rareity == 4)
            {
                indexSprTreasure = 7;
            }
            if (rareity == 3)
            {
                indexSprTreasure = 5;
            }
            if (rareity == 2)
            {
                indexSprTreasure = 3;
            }
            if (rareity == 1)
            {
                indexSprTreasure =1;
            }
        }
        else
        {
            if (rareity == 9)
            {
                indexSprTreasure = 18;
            }
            if (rareity == 8)
            {
                indexSprTreasure = 16;
            }
            if (rareity == 7)
            {
                indexSprTreasure = 14;
            }
            if (rareity == 6)
            {
                indexSprTreasure =10;
            }
            if (rareity == 5)
            {
                indexSprTreasure = 8;
            }
            if (rareity == 4)
            {
                indexSprTreasure = 6;
            }
            if (rareity == 3)
            {
                indexSprTreasure = 4;
            }
            if (rareity == 2)
            {
                indexSprTreasure =2;
            }
            if (rareity == 1)
            {
                indexSprTreasure = 0;
            }
        }

        // sprTreasure comes from infoSingleton.treasure_box and must hold at least 20 entries for
        // rarity 9.
        spriteRenderer.sprite = sprTreasure[indexSprTreasure];

    }

    public int cogerItem()
    {
        // Equips the item straight away, without price or panel handling.
        return AddedItems();

    }
    /// <summary>
    /// First call (CLOSE) opens the preview. Second call (SHOW) tries to take the item: on success
    /// the state becomes OPEN, otherwise the preview closes. Calls in OPEN do nothing.
    /// </summary>
    public void showItemBase(int _numPlayer)
    {
        
        if (stateCofre == CLOSE)
        { 
            if(_numPlayer==infoSingleton.PLAYER_1)
            {
                // Shows the item panel for the touching player only.
                infoSingleton.showPanel_P1 = true;
            }
            else
            {
                infoSingleton.showPanel_P2 = true;
            }
           
           
            isCollissionPlayer = true;
            numPlayer = _numPlayer;

            // Runs update so slotNumber is derived from weaponName before AddedItemsTemp uses it.
            // This matters for chests built by initItemBaseChange, which never set slotNumber.
            update();
            Debug.Log(slotNumber+" / "+itemType + " - " + debugTeext + " - " + LockedItemName+" - "+prefix + " - "+sufix+
                        " - weaponName" +weaponName+" - "+stat2+" - "+stat3 + " - "+stat1+" - "+stat1Name +" - "+stat2Name+
                        " "+stat3Name+" - "+levelName +" - "+itemName);

            gameStaticScenes = new GameStaticScenes();
            if (numPlayer == infoSingleton.PLAYER_1)
            {
                PlayerStats.resetStats();
                // The panel title joins the looked-up texts for the weapon name and the stat
                // label.
                infoSingleton.nameItem_P1 = gameStaticScenes.searchKey(weaponName) + " " + gameStaticScenes.searchKey(stat1Name);
            }
            else
            {
                PlayerStats2.resetStats();
                infoSingleton.nameItem_P2 = gameStaticScenes.searchKey(weaponName) + " " + gameStaticScenes.searchKey(stat1Name);
            }
            // The stats are reset first, so the preview shows this item on top of the equipped set
            // rather than on top of an earlier preview.
            AddedItemsTemp();
            stateCofre = SHOW;
            

            changeSprite();

        }
        else if (stateCofre == SHOW)
        {
            // Checks the coins of the player whose preview is open, not infoSingleton's coin
            // totals of the other player. For example, a price of 50 with 70 coins leaves 20 and
            // the item is taken.
            bool comprar=false;
            if (costeTreasure > 0)
            {
                // && binds tighter than ||, so each player is checked against their own coin
                // count. The player whose preview is open pays, as AddedItems equips that player.
                if (numPlayer == infoSingleton.PLAYER_1 && infoSingleton.numCoins_P1 >= costeTreasure ||
                    numPlayer == infoSingleton.PLAYER_2 && infoSingleton.numCoins_P2 >= costeTreasure)
                {
                    if (numPlayer == infoSingleton.PLAYER_1)
                    {
                        infoSingleton.numCoins_P1 -= costeTreasure;
                    }
                    else
                    {
                        infoSingleton.numCoins_P2 -= costeTreasure;
                    }
                    comprar = true;
                }
            }
            if (costeTreasure == 0)
            {
                // A price of zero is free. A negative price matches neither test, so it closes the
                // preview.
                comprar = true;
            }
            if (comprar)
            {

                // After AddedItems, a free chest is already marked for destruction, but Destroy is
                // deferred, so the remaining lines still run this frame.
                int numItem = AddedItems();
                if (numPlayer == infoSingleton.PLAYER_1)
                {
                    // The players are found by the scene names "hero" and "hero2";
                    // randomComplement gets the slot that was filled and the stored image element.
                    GameObject.Find("hero").GetComponent<PlayerController>().randomComplement(numItem, numElementImg);
                    infoSingleton.showPanel_P1 = false;
                }
                else
                {
                    GameObject.Find("hero2").GetComponent<PlayerController>().randomComplement(numItem, numElementImg);
                    infoSingleton.showPanel_P2 = false;
                }
                InventorySlots();
                // The paper doll shows the new look (and records it as unlocked).
                foreach (string piece in new string[] { "helmet", "boots", "chest", "shield", "weapon" })
                {
                    // Builds names such as "helmet_P1" from the current numPlayer and refreshes
                    // all five pieces, whichever slot changed.
                    GameObject.Find(piece + "_P" + numPlayer).GetComponent<ElementPlayerGUI>().changeItem();
                }
                // OPEN matches neither trigger check, so a bought shop chest left in the scene no
                // longer reacts to players.
                stateCofre = OPEN;
               
                changeSprite();
            }
            else
            {
                // With too few coins the preview closes and the stats are reset.
                closeItemBase(_numPlayer);
                changeSprite();
            }
        }

    }
    public void closeItemBase(int _numPlayer)
    {

        // Uses the stored numPlayer, not the argument, to choose whose panel and stats are
        // cleared. The chest then returns to CLOSE and its closed sprite.
        if (numPlayer == infoSingleton.PLAYER_1)
        {
            infoSingleton.showPanel_P1 = false;
            PlayerStats.resetStats();
        }
        else
        {
            infoSingleton.showPanel_P2 = false;
            PlayerStats2.resetStats();
        }

        stateCofre = CLOSE;
      
        changeSprite();
    }

    /// <summary>
    /// Walking onto a closed chest opens the preview for that player.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only a CLOSE chest starts a preview; the touching player's number becomes numPlayer.
        if (other.gameObject.tag == "Player" && stateCofre == CLOSE)
        {
            showItemBase(other.gameObject.GetComponent<PlayerController>().numPLayer);
        }
    }

    /// <summary>
    /// The action key of the player whose preview is open takes (or buys) the item.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" && stateCofre == SHOW)
        {
            // Only the player who opened the preview can take the item, and only on the frame
            // their action key goes down.
            int player = other.gameObject.GetComponent<PlayerController>().numPLayer;
            if (player == numPlayer && (player == infoSingleton.PLAYER_1 ? Controlers.getkeyDownAction_P1 : Controlers.getkeyDownAction_P2))
            {
                showItemBase(player);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {


        if (other.gameObject.tag == "Player")
        {

            // Any player leaving overwrites numPlayer, and the leaving player's stats are reset
            // and their panel hidden. A SHOW chest returns to CLOSE whichever player left, while
            // an OPEN chest stays OPEN.
            numPlayer = other.gameObject.GetComponent<PlayerController>().numPLayer;

            if (numPlayer == infoSingleton.PLAYER_1)
            {
                PlayerStats.resetStats();
            }
            else
            {
                PlayerStats2.resetStats();
            }
           
          
            if (numPlayer == infoSingleton.PLAYER_1)
            {
                infoSingleton.showPanel_P1 = false;
            }
            else
            {
                infoSingleton.showPanel_P2 = false;
            }

            if (stateCofre == SHOW)
            {
                stateCofre = CLOSE;
                
                changeSprite();
            }

            Debug.Log("Reseteamos "+numPlayer);
        }
    }
}
