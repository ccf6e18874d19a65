/*
 * Keeps the whole game's shared state as static fields of a plain class, so every scene and script
 * reads and writes the same values for as long as the process runs. The sprite sheets and sound
 * clips stay null until chargeElementsInfo loads them from Resources. The unlock tables and the
 * rune list stay all zero until chargeElementsPlayer fills them from PlayerPrefs, so both loaders
 * must run before code reads those fields. Key bindings are kept as KeyCode numbers in text, and
 * backKey and backNumberKey turn one form into the other. numPlayerAttack picks the hero an enemy
 * goes after from twoPlayers and the two death flags.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Estado global del juego: constantes, estado de cada jugador y del nivel, colores, hojas de
/// sprites y sonidos, tablas de desbloqueo y controles. Todo es estatico, asi que sobrevive a los
/// cambios de escena.
/// </summary>
public class infoSingleton {

	// ---- constantes ----
	public const int PLAYER_1 = 1;
	public const int PLAYER_2 = 2;

	public const int STATE_PLAY = 1;
	public const int STATE_STOP = 2;
	public const int STATE_TALK = 3;

	public const int NORMAL_MODE = 1;
	public const int BABEL_MODE = 2;

	public const int ALIEN_INFO = 1;
	public const int ALIEN_SHOP = 2;

	public const int BULLET_PLAYER = 1;
	public const int BULLET_ENEMY = 2;

	public const int BAR_LIFE = 1;
	/// <summary>
	/// Like the other state and mode constants here, MUSIC_ON is 1. musicState starts at the int
	/// default 0, so it equals none of them until something assigns it.
	/// </summary>
	public const int MUSIC_ON = 1;

	// Tipos de texto de SpecialText.addText: ENEMY, PLAYER y DEATHSTRIKE son sus ramas 0 (Enemigo),
	// 4 (Heroe) y 8 (DeathStrike!); los textos fijos quedan fuera de sus ramas (-1 a 14).
	public const int FONT_ENEMY = 0;
	public const int FONT_PLAYER = 4;
	public const int FONT_DEATHSTRIKE = 8;
	public const int FONT_PICKUP = 15;
	public const int FONT_MENU = 20;
	public const int FONT_INFO = 21;
	public const int FONT_INFO_MENU = 22;
	public const int FONT_INFO_PLAYER = 23;
	public const int FONT_INFO_PLAYER_NUMBER = 24;
	public const int FONT_BOSS = 25;
	public const int FONT_SHOP = 26;

	// Nombre del fichero Resources/Languages/<LANGUAGE>
	public const string LANGUAGE_EN = "EN";
	public const string LANGUAGE_SP = "SP";
	public const string LANGUAGE_FH = "FH";
	public const string LANGUAGE_GR = "GR";
	public const string LANGUAGE_IT = "IT";
	public const string LANGUAGE_RS = "RS";
	public const string LANGUAGE_DT = "DT";

	// Posicion de cada accion en CONTROL_P1/CONTROL_P2: la misma que AutoKeyTypes y que el orden
	// de BUTTON_SETUP_0..8 al redefinir teclas
	public const int CONFIG_UP = (int)AutoKeyTypes.baseKeyUp;
	public const int CONFIG_RIGHT = (int)AutoKeyTypes.baseKeyRight;
	public const int CONFIG_DOWN = (int)AutoKeyTypes.baseKeyDown;
	public const int CONFIG_LEFT = (int)AutoKeyTypes.baseKeyLeft;
	public const int CONFIG_ATTACK = (int)AutoKeyTypes.mainWeaponKey;
	public const int CONFIG_SHIELD = (int)AutoKeyTypes.superAction;
	public const int CONFIG_MAGIC = (int)AutoKeyTypes.itemChargedAction;
	public const int CONFIG_PAUSE = (int)AutoKeyTypes.pauseKey;
	public const int CONFIG_MAP = (int)AutoKeyTypes.bombkey;

	// ---- controles (KeyCode como numero en texto, p.ej. "273") ----
	public static string[] CONTROL_P1 = new string[9];
	public static string[] CONTROL_P2 = new string[9];

	// ---- partida ----
	public static string LANGUAGE = LANGUAGE_EN;
	/// <summary>
	/// Static field initializers run once, when infoSingleton is first used, not on each scene
	/// load. Values such as saveSlot 1, cost 100 or lifeActual 100 are therefore only start-up
	/// values, and later scenes see whatever was last written.
	/// </summary>
	public static int saveSlot = 1;
	public static int gameMode = NORMAL_MODE;
	public static int stateInGame = STATE_PLAY;
	public static int musicState;
	public static int config_state;
	public static int score;
	public static int addscore;
	public static int numKill;
	public static int numRuneSelected = 99;
	public static int cost = 100;
	public static int screenSize;
	public static int snapY;
	public static int valueLightHero = 60;
	public static float itemSet;
	public static bool end;
	public static bool itemBought;
	public static bool Tittle;
	public static string textFinal = string.Empty;

	// ---- jugadores ----
	public static bool twoPlayers;
	public static bool isDead_P1;
	public static bool isDead_P2;
	public static Vector3 posPlayer;
	public static Vector2 posPlayer1;
	public static Vector2 posPlayer2;
	public static int lifeActual = 100;
	public static int lifeActual_P2 = 100;
	public static int numCoins_P1;
	public static int numCoins_P2;
	public static int numCoinsActual_P1;
	public static int numCoinsActual_P2;
	public static int numPlayerOpen;
	public static int playerAuraType_P1;
	public static int playerAuraType_P2;
	public static bool playerHasAura_P1;
	public static bool playerHasAura_P2;
	public static bool crit;
	public static bool crit_P2;
	public static bool hasSuper;
	public static bool holdingItem;
	public static bool showPanel_P1;
	public static bool showPanel_P2;
	public static string nameItem_P1;
	public static string nameItem_P2;
	public static string nameEnemey_P1;
	public static int lifeEnemey_P1;
	public static int lifeMaxEnemey_P1;

	// Equipo que se ve (nivel de cada pieza)
	public static int weapon_P1;
	public static int shield_P1;
	public static int helmet_P1;
	public static int chest_P1;
	public static int cape_P1;
	public static int boots_P1;
	public static int weapon_P2;
	public static int shield_P2;
	public static int helmet_P2;
	public static int chest_P2;
	public static int cape_P2;
	public static int boots_P2;

	// Equipo elegido en la pantalla Avatar para el proximo heroe nuevo (PlayerStats.resetGame)
	public static string avatarItemName1 = "Sword";
	public static int avatarNumWeapon;
	public static int avatarShield;
	public static int avatarHelmet;
	public static int avatarChest;
	public static int avatarBoots;

	// ---- desbloqueos (1 = desbloqueado), una casilla por columna de la pantalla Avatar ----
	public static int[] helmetDesbloq = new int[8];
	public static int[] bootsDesbloq = new int[8];
	public static int[] chestDesbloq = new int[8];
	public static int[] shieldDesbloq = new int[8];
	public static int[] swordDesbloq = new int[8];
	public static int[] axeDesbloq = new int[8];
	public static int[] hammerDesbloq = new int[8];
	public static int[] bladeDesbloq = new int[8];
	public static int[] spearDesbloq = new int[8];
	public static int[] daggerDesbloq = new int[8];
	/// <summary>
	/// Built from a 25-element array so that Count is already 25, with every rune at 0. A List
	/// created empty or with only a capacity would have Count 0, and the Count-bounded read loop in
	/// chargeElementsPlayer would then load nothing.
	/// </summary>
	public static List<int> listRunes = new List<int>(new int[25]);

	// ---- mazmorra y nivel ----
	public static float dificulty;
	public static int dungeonLvl;
	public static int dungeonCount = 1;
	public static int badguyLevel;
	public static int badguyGroups = 1;
	public static int badguyCount;
	public static int maxCol = 3;
	public static int maxRol = 3;
	public static int normalCol = 4;
	public static int normalRol = 4;
	public static int numKey;
	public static int miniChance = 70;
	public static int chaos = 6;
	public static int leveltime;
	public static int timeBalel;
	public static int timePass;
	public static int posAngunar;
	public static int contadorSteps;
	public static string MapName = string.Empty;
	public static bool isLevelBoss;
	public static bool isSecretRoom;
	public static bool isShowKey;
	public static bool bossAppear;
	public static bool secretRoomAppear;
	public static bool superSecret;
	public static bool playerColliderDoor;
	public static bool goBoss;
	public static bool firstkey;
	public static bool heroPass;
	public static bool spiritworld;
	public static bool abilitychance;
	public static bool Chain;
	public static bool ChainOn;
	public static bool devil;
	public static bool fire;
	public static bool ice;
	public static bool lightning;
	public static bool lhead;
	public static bool rhead;
	public static bool weapon;
	public static bool shield;
	public static bool Plate;
	public static bool Helm;
	public static bool Boots;
	public static bool Ring;
	public static bool LEVEL_1;
	public static bool LEVEL_2;
	public static bool LEVEL_3;
	public static bool LEVEL_4;
	public static bool LEVEL_5;
	public static bool LEVEL_6;
	public static bool level_1A;
	public static bool level_1B;
	public static bool level_1C;
	public static bool level_2A;
	public static bool level_2B;
	public static bool level_2C;
	public static bool level_3A;
	public static bool level_3B;
	public static bool level_3C;
	public static float health;
	public static float bossHealth;
	public static float phealth;
	public static float mhealth;
	public static float nhealth;
	public static Vector3 roomActual;
	public static Vector3 posDoorOpen;
	/// <summary>
	/// listEnemies, listElementsRoom and listBloodPuddle start as empty lists, but listEnemiesOld,
	/// listBloodPuddleOld and miniMap start null, so reading them before an assignment throws
	/// NullReferenceException. Being static, these lists keep their entries across scene loads, and
	/// an entry whose GameObject has been destroyed compares equal to null under Unity's ==
	/// operator.
	/// </summary>
	public static List<GameObject> listEnemies = new List<GameObject>();
	public static List<GameObject> listEnemiesOld;
	public static List<GameObject> listElementsRoom = new List<GameObject>();
	public static List<GameObject> listBloodPuddle = new List<GameObject>();
	public static List<GameObject> listBloodPuddleOld;
	public static List<GameObject> miniMap;

	// ---- colores ----
	public static Color yellow = new Color(1f, 0.92f, 0.016f);
	public static Color grey = new Color(0.5f, 0.5f, 0.5f);
	public static Color green = new Color(0f, 1f, 0f);
	public static Color red = new Color(1f, 0f, 0f);
	public static Color orange = new Color(1f, 0.5f, 0f);
	public static Color purple = new Color(0.5f, 0f, 0.5f);
	public static Color lightblue = new Color(0.68f, 0.85f, 0.9f);
	public static Color greenyellow = new Color(0.68f, 1f, 0.18f);

	// ---- hojas de sprites (chargeElementsInfo) ----
	public static Sprite[] archer_01;
	public static Sprite[] archer_02;
	public static Sprite[] aura_lightning;
	public static Sprite[] blood_puddle;
	public static Sprite[] blueGhostMinion;
	public static Sprite[] bolt;
	public static Sprite[] boss_01;
	public static Sprite[] boss_02;
	public static Sprite[] boss_03;
	public static Sprite[] boss_05;
	public static Sprite[] boss_06;
	public static Sprite[] boss_body_04;
	public static Sprite[] boss_head_04;
	public static Sprite[] chaos_bolt;
	public static Sprite[] chaos_gem;
	public static Sprite[] chaos_light;
	public static Sprite[] crackAnim;
	public static Sprite[] demon_01;
	public static Sprite[] demon_02;
	public static Sprite[] demonKnight_01;
	public static Sprite[] demonKnight_02;
	public static Sprite[] dlc_beast;
	public static Sprite[] dlc_beast_boss;
	public static Sprite[] dlc_knight;
	public static Sprite[] dlc_knight_boss;
	public static Sprite[] dlc_reaper;
	public static Sprite[] dlc_reaper_boss;
	public static Sprite[] doorAnim;
	public static Sprite[] evil_spirit_01;
	public static Sprite[] evil_spirit_02;
	public static Sprite[] explosion;
	public static Sprite[] eyeBall_01;
	public static Sprite[] eyeBall_02;
	public static Sprite[] fetus_01;
	public static Sprite[] fetus_02;
	public static Sprite[] fiend;
	public static Sprite[] fire_bolt;
	public static Sprite[] fireBoss;
	public static Sprite[] fireDead;
	public static Sprite[] gem;
	public static Sprite[] ghost_01;
	public static Sprite[] ghost_02;
	public static Sprite[] ghostblob_01;
	public static Sprite[] ghostblob_02;
	public static Sprite[] ghostSmall;
	public static Sprite[] iceblock;
	public static Sprite[] item_01;
	public static Sprite[] key;
	public static Sprite[] knight_01;
	public static Sprite[] knight_02;
	public static Sprite[] lfire_bolt;
	public static Sprite[] lifeBar;
	public static Sprite[] magicBar;
	public static Sprite[] necro_01;
	public static Sprite[] necro_02;
	public static Sprite[] piosonskull;
	public static Sprite[] playerSpin;
	public static Sprite[] proc_01;
	public static Sprite[] proc_02;
	public static Sprite[] proc_03;
	public static Sprite[] proc_04;
	public static Sprite[] proc_05;
	public static Sprite[] proc_06;
	public static Sprite[] proc_07;
	public static Sprite[] rogue_01;
	public static Sprite[] rogue_02;
	public static Sprite[] runeImg;
	public static Sprite[] secretDoor;
	public static Sprite[] shockWave;
	public static Sprite[] shockWave_2;
	public static Sprite[] shooter;
	public static Sprite[] shooter_02;
	public static Sprite[] skel_archer_01;
	public static Sprite[] skel_archer_02;
	public static Sprite[] skel_knight_01;
	public static Sprite[] skel_knight_02;
	public static Sprite[] skeletonMinion;
	public static Sprite[] slime_01;
	public static Sprite[] slime_02;
	public static Sprite[] snake_01;
	public static Sprite[] snake_02;
	public static Sprite[] treasure_box;
	public static Sprite[] wizzard_01;
	public static Sprite[] wizzard_02;
	public static Sprite[] debris;
	public static Sprite[] tileLevel1;
	public static Sprite[] tileLevel2;
	public static Sprite[] tileLevel3;
	public static Sprite[] tileLevel4;
	public static Sprite[] tileLevel5;
	public static Sprite[] tileLevel6;

	// ---- sonidos (chargeElementsInfo) ----
	public static AudioClip arrowFX;
	public static AudioClip BLOCKSND;
	public static AudioClip enemy_death_chain_snd;
	public static AudioClip enemy_death_snd;
	public static AudioClip ENEMYDEATHCHAINSND;
	public static AudioClip ENEMYDEATHSND;
	public static AudioClip ENEMYGIBSND;
	public static AudioClip EXPLODESND;
	public static AudioClip GATECLOSESND;
	public static AudioClip GATEOPENSND;
	public static AudioClip item_snd;
	public static AudioClip ITEMDRP;
	public static AudioClip KEYSND;
	public static AudioClip p_Attack;
	public static AudioClip SWORDCRITSND;

	/// <summary>
	/// Jugador al que ataca un enemigo: PLAYER_1 con un jugador; con dos, uno vivo al azar.
	/// </summary>
	public static int numPlayerAttack()
	{
		// With one player, or when player 2 is dead, the result is always PLAYER_1, even if player
		// 1 is dead too.
		if (!twoPlayers || isDead_P2)
		{
			return PLAYER_1;
		}
		// This is reached only with two players and player 2 alive, so a dead player 1 leaves
		// player 2 as the only target.
		if (isDead_P1)
		{
			return PLAYER_2;
		}
		// Both players are alive here. The int overload of Random.Range excludes its upper bound,
		// so it gives 0 or 1, and each player has a one-in-two chance.
		return Random.Range(0, 2) == 0 ? PLAYER_1 : PLAYER_2;
	}

	/// <summary>
	/// "273" -> KeyCode.UpArrow; un texto que no es numero -> KeyCode.None.
	/// </summary>
	public static KeyCode backKey(string numKey)
	{
		int code;
		// int.TryParse returns false for null, empty or non-numeric text, and that case gives
		// KeyCode.None. Any text that parses, such as "273", is cast straight to KeyCode with the
		// same number.
		if (int.TryParse(numKey, out code))
		{
			return (KeyCode)code;
		}
		return KeyCode.None;
	}

	/// <summary>
	/// KeyCode.UpArrow -> "273", como se guarda en CONTROL_P1/CONTROL_P2.
	/// </summary>
	public static string backNumberKey(KeyCode key)
	{
		// This is the inverse of backKey: the number goes out as text and parses back unchanged,
		// so backKey(backNumberKey(k)) gives k for every KeyCode.
		return ((int)key).ToString();
	}

	/// <summary>
	/// Carga las hojas de sprites y los sonidos de Resources (rutas en Resources/placeholder-art.txt).
	/// </summary>
	public static void chargeElementsInfo()
	{
		// Resources.LoadAll returns every sprite sliced from the sheet at a path relative to a
		// Resources folder. It returns an empty array rather than null when the path holds none,
		// so a missing sheet shows up only when code indexes into it. Calling this method again
		// reloads and replaces every array.
		archer_01 = Resources.LoadAll<Sprite>("sprites/archer_01");
		archer_02 = Resources.LoadAll<Sprite>("sprites/archer_02");
		aura_lightning = Resources.LoadAll<Sprite>("sprites/aura_lightning");
		blood_puddle = Resources.LoadAll<Sprite>("sprites/blood_puddle");
		blueGhostMinion = Resources.LoadAll<Sprite>("sprites/blueGhostMinion");
		bolt = Resources.LoadAll<Sprite>("sprites/bolt");
		boss_01 = Resources.LoadAll<Sprite>("sprites/boss_01");
		boss_02 = Resources.LoadAll<Sprite>("sprites/boss_02");
		boss_03 = Resources.LoadAll<Sprite>("sprites/boss_03");
		boss_05 = Resources.LoadAll<Sprite>("sprites/boss_05");
		boss_06 = Resources.LoadAll<Sprite>("sprites/boss_06");
		boss_body_04 = Resources.LoadAll<Sprite>("sprites/boss_body_04");
		boss_head_04 = Resources.LoadAll<Sprite>("sprites/boss_head_04");
		chaos_bolt = Resources.LoadAll<Sprite>("sprites/chaos_bolt");
		chaos_gem = Resources.LoadAll<Sprite>("sprites/chaos_gem");
		chaos_light = Resources.LoadAll<Sprite>("sprites/chaos_light");
		crackAnim = Resources.LoadAll<Sprite>("sprites/crackAnim");
		demon_01 = Resources.LoadAll<Sprite>("sprites/demon_01");
		demon_02 = Resources.LoadAll<Sprite>("sprites/demon_02");
		demonKnight_01 = Resources.LoadAll<Sprite>("sprites/demonKnight_01");
		demonKnight_02 = Resources.LoadAll<Sprite>("sprites/demonKnight_02");
		dlc_beast = Resources.LoadAll<Sprite>("sprites/dlc_beast");
		dlc_beast_boss = Resources.LoadAll<Sprite>("sprites/dlc_beast_boss");
		dlc_knight = Resources.LoadAll<Sprite>("sprites/dlc_knight");
		dlc_knight_boss = Resources.LoadAll<Sprite>("sprites/dlc_knight_boss");
		dlc_reaper = Resources.LoadAll<Sprite>("sprites/dlc_reaper");
		dlc_reaper_boss = Resources.LoadAll<Sprite>("sprites/dlc_reaper_boss");
		doorAnim = Resources.LoadAll<Sprite>("sprites/doorAnim");
		evil_spirit_01 = Resources.LoadAll<Sprite>("sprites/evil_spirit_01");
		evil_spirit_02 = Resources.LoadAll<Sprite>("sprites/evil_spirit_02");
		explosion = Resources.LoadAll<Sprite>("sprites/explosion");
		eyeBall_01 = Resources.LoadAll<Sprite>("sprites/eyeBall_01");
		eyeBall_02 = Resources.LoadAll<Sprite>("sprites/eyeBall_02");
		fetus_01 = Resources.LoadAll<Sprite>("sprites/fetus_01");
		fetus_02 = Resources.LoadAll<Sprite>("sprites/fetus_02");
		fiend = Resources.LoadAll<Sprite>("sprites/fiend");
		fire_bolt = Resources.LoadAll<Sprite>("sprites/fire_bolt");
		fireBoss = Resources.LoadAll<Sprite>("sprites/fireBoss");
		fireDead = Resources.LoadAll<Sprite>("sprites/fireDead");
		gem = Resources.LoadAll<Sprite>("sprites/gem");
		ghost_01 = Resources.LoadAll<Sprite>("sprites/ghost_01");
		ghost_02 = Resources.LoadAll<Sprite>("sprites/ghost_02");
		ghostblob_01 = Resources.LoadAll<Sprite>("sprites/ghostblob_01");
		ghostblob_02 = Resources.LoadAll<Sprite>("sprites/ghostblob_02");
		ghostSmall = Resources.LoadAll<Sprite>("sprites/ghostSmall");
		iceblock = Resources.LoadAll<Sprite>("sprites/iceblock");
		item_01 = Resources.LoadAll<Sprite>("sprites/item_01");
		key = Resources.LoadAll<Sprite>("sprites/key");
		knight_01 = Resources.LoadAll<Sprite>("sprites/knight_01");
		knight_02 = Resources.LoadAll<Sprite>("sprites/knight_02");
		lfire_bolt = Resources.LoadAll<Sprite>("sprites/lfire_bolt");
		lifeBar = Resources.LoadAll<Sprite>("sprites/lifeBar");
		magicBar = Resources.LoadAll<Sprite>("sprites/magicBar");
		necro_01 = Resources.LoadAll<Sprite>("sprites/necro_01");
		necro_02 = Resources.LoadAll<Sprite>("sprites/necro_02");
		piosonskull = Resources.LoadAll<Sprite>("sprites/piosonskull");
		playerSpin = Resources.LoadAll<Sprite>("sprites/playerSpin");
		proc_01 = Resources.LoadAll<Sprite>("sprites/proc_01");
		proc_02 = Resources.LoadAll<Sprite>("sprites/proc_02");
		proc_03 = Resources.LoadAll<Sprite>("sprites/proc_03");
		proc_04 = Resources.LoadAll<Sprite>("sprites/proc_04");
		proc_05 = Resources.LoadAll<Sprite>("sprites/proc_05");
		proc_06 = Resources.LoadAll<Sprite>("sprites/proc_06");
		proc_07 = Resources.LoadAll<Sprite>("sprites/proc_07");
		rogue_01 = Resources.LoadAll<Sprite>("sprites/rogue_01");
		rogue_02 = Resources.LoadAll<Sprite>("sprites/rogue_02");
		runeImg = Resources.LoadAll<Sprite>("sprites/runeImg");
		secretDoor = Resources.LoadAll<Sprite>("sprites/secretDoor");
		shockWave = Resources.LoadAll<Sprite>("sprites/shockWave");
		shockWave_2 = Resources.LoadAll<Sprite>("sprites/shockWave_2");
		shooter = Resources.LoadAll<Sprite>("sprites/shooter");
		shooter_02 = Resources.LoadAll<Sprite>("sprites/shooter_02");
		skel_archer_01 = Resources.LoadAll<Sprite>("sprites/skel_archer_01");
		skel_archer_02 = Resources.LoadAll<Sprite>("sprites/skel_archer_02");
		skel_knight_01 = Resources.LoadAll<Sprite>("sprites/skel_knight_01");
		skel_knight_02 = Resources.LoadAll<Sprite>("sprites/skel_knight_02");
		skeletonMinion = Resources.LoadAll<Sprite>("sprites/skeletonMinion");
		slime_01 = Resources.LoadAll<Sprite>("sprites/slime_01");
		slime_02 = Resources.LoadAll<Sprite>("sprites/slime_02");
		snake_01 = Resources.LoadAll<Sprite>("sprites/snake_01");
		snake_02 = Resources.LoadAll<Sprite>("sprites/snake_02");
		treasure_box = Resources.LoadAll<Sprite>("sprites/treasure_box");
		wizzard_01 = Resources.LoadAll<Sprite>("sprites/wizzard_01");
		wizzard_02 = Resources.LoadAll<Sprite>("sprites/wizzard_02");
		// Suciedad y roturas de cada tema se buscan por nombre (GestorRoom.searchTile)
		tileLevel1 = Resources.LoadAll<Sprite>("sprites/tileLevel1");
		tileLevel2 = Resources.LoadAll<Sprite>("sprites/tileLevel2");
		tileLevel3 = Resources.LoadAll<Sprite>("sprites/tileLevel3");
		tileLevel4 = Resources.LoadAll<Sprite>("sprites/tileLevel4");
		tileLevel5 = Resources.LoadAll<Sprite>("sprites/tileLevel5");
		tileLevel6 = Resources.LoadAll<Sprite>("sprites/tileLevel6");
		// This is the only sheet taken from efectos/ rather than sprites/.
		debris = Resources.LoadAll<Sprite>("efectos/debris");

		// Resources.Load gives null for a missing path, and the as cast gives null for an asset
		// that is not an AudioClip, so any of these clips can end up null with no error raised
		// here.
		arrowFX = Resources.Load("sounds/arrowFX") as AudioClip;
		BLOCKSND = Resources.Load("sounds/BLOCKSND") as AudioClip;
		enemy_death_chain_snd = Resources.Load("sounds/enemy_death_chain_snd") as AudioClip;
		enemy_death_snd = Resources.Load("sounds/enemy_death_snd") as AudioClip;
		ENEMYDEATHCHAINSND = Resources.Load("sounds/ENEMYDEATHCHAINSND") as AudioClip;
		ENEMYDEATHSND = Resources.Load("sounds/ENEMYDEATHSND") as AudioClip;
		ENEMYGIBSND = Resources.Load("sounds/ENEMYGIBSND") as AudioClip;
		EXPLODESND = Resources.Load("sounds/EXPLODESND") as AudioClip;
		GATECLOSESND = Resources.Load("sounds/GATECLOSESND") as AudioClip;
		GATEOPENSND = Resources.Load("sounds/GATEOPENSND") as AudioClip;
		item_snd = Resources.Load("sounds/item_snd") as AudioClip;
		ITEMDRP = Resources.Load("sounds/ITEMDRP") as AudioClip;
		KEYSND = Resources.Load("sounds/KEYSND") as AudioClip;
		p_Attack = Resources.Load("sounds/p_Attack") as AudioClip;
		SWORDCRITSND = Resources.Load("sounds/SWORDCRITSND") as AudioClip;
	}

	/// <summary>
	/// Lee de PlayerPrefs el equipo y las runas desbloqueados.
	/// </summary>
	public static void chargeElementsPlayer()
	{
		// La casilla c de la pantalla Avatar (ElementAvatarBox) muestra casco/botas/pecho de nivel
		// c+1 y escudo/armas de nivel c, asi que se lee la clave de ese nivel ("SWORD_3"...), que
		// ElementPlayerGUI escribe aunque en memoria lo apunte en [nivel-1].
		for (int c = 0; c < 8; c++)
		{
			// Worked case c = 0: helmetDesbloq[0] reads "HELMET_1" while swordDesbloq[0] reads
			// "SWORD_0". With c = 7 the keys are "HELMET_8" and "SWORD_7". A key that was never
			// saved gives 0, which means locked.
			helmetDesbloq[c] = PlayerPrefs.GetInt("HELMET_" + (c + 1));
			bootsDesbloq[c] = PlayerPrefs.GetInt("BOOTS_" + (c + 1));
			chestDesbloq[c] = PlayerPrefs.GetInt("CHEST_" + (c + 1));
			shieldDesbloq[c] = PlayerPrefs.GetInt("SHIELD_" + c);
			swordDesbloq[c] = PlayerPrefs.GetInt("SWORD_" + c);
			axeDesbloq[c] = PlayerPrefs.GetInt("AXE_" + c);
			hammerDesbloq[c] = PlayerPrefs.GetInt("HAMMER_" + c);
			bladeDesbloq[c] = PlayerPrefs.GetInt("BLADE_" + c);
			spearDesbloq[c] = PlayerPrefs.GetInt("SPEAR_" + c);
			daggerDesbloq[c] = PlayerPrefs.GetInt("DAGGER_" + c);
		}
		// La espada y el escudo de partida (nivel 0) siempre estan, asi la pantalla Avatar
		// tiene al menos una casilla que elegir
		swordDesbloq[0] = 1;
		shieldDesbloq[0] = 1;

		// Nada en src escribe las runas; la clave sigue la de los desbloqueos: "RUNE_0".."RUNE_24"
		for (int i = 0; i < listRunes.Count; i++)
		{
			// Assigning by index overwrites the 25 existing entries, so calling this method again
			// never grows the list.
			listRunes[i] = PlayerPrefs.GetInt("RUNE_" + i);
		}
	}
}
