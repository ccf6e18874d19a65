/*
 * Runs the title screen as a state machine kept in stateMenu, which Update reads every frame to
 * route input. State 0 is the main list; 1/5 choose a game mode and 6/7 a difficulty; 2 picks one
 * of three save slots; 3 edits the avatar; 8 picks a rune; 4 and 9 rebind keys. Each transition
 * sets stateMenu and then calls chargeTextMenu, which rebuilds the on-screen options and restarts
 * the alien's letter-by-letter caption through reloadText and loadAudio. Game start goes through
 * chargeNewLevel or the continue branch. Both write per-slot PlayerPrefs keys prefixed with
 * infoSingleton.saveSlot before loading "level1".
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Text objects for the options now on screen. chargeTextMenu destroys and replaces them, and
	/// optionSelect indexes into this list.
	/// </summary>
	private List<GameObject> listOptions = new List<GameObject>();
	/// <summary>
	/// Spacing in world units between cells of both the rune grid and the avatar element grid, and
	/// the step used to place the selector on them.
	/// </summary>
	private const float sizeRune = 0.5f;
	public GUISkin skinIngame;

	/// <summary>
	/// Save slot highlighted in state 2. It stays in 1..3 and wraps at both ends.
	/// </summary>
	private int slotSelect = 1;
	/// <summary>
	/// Index of the next character of myText to append to textFinal in loadAudio.
	/// </summary>
	private int charActual;

	private string myText;
	private GameStaticScenes gameStaticScenes;

	public Texture2D background;
	public Sprite spriteSword;

	private GameObject playerMenu;
	private GameObject playerMenu1;
	private GameObject playerMenu2;

	/// <summary>
	/// Current menu state. Update, reloadText and chargeTextMenu all branch on it, so a new state
	/// needs a case in each.
	/// </summary>
	private int stateMenu;
	/// <summary>
	/// Highlighted row in listOptions. chargeTextMenu resets it to 0, and Update clamps it to
	/// 0..Count-1 without wrapping.
	/// </summary>
	private int optionSelect;
	/// <summary>
	/// 0 = one player, 1 = two players, 2 = Babel mode. It is copied from optionSelect when a mode
	/// row is confirmed and read by chargeNewLevel.
	/// </summary>
	private int modeGameSelect;
	/// <summary>
	/// 0 writes "EASY" in resetDifficult; any other value writes "NORMAL".
	/// </summary>
	private int modeDifficult;

	private GameObject textAlien;

	/// <summary>
	/// True when the slot screen was reached from the first main-menu row. It decides whether
	/// confirming a slot resumes a save and where the back button leads.
	/// </summary>
	private bool isContinue;

	private string textFinal;

	/// <summary>
	/// Debounce flag for directional input. It is set on each step and cleared by disablePush after
	/// a delay, so a held axis moves one step per delay instead of one per frame.
	/// </summary>
	private bool isPushArrow;
	private List<GameObject> listRunes;

	private GameObject selector_P1;
	private GameObject selector_P2;

	/// <summary>
	/// Selector index shared by the rune grid (0..24, row*5+col) and the element grid (0..79,
	/// row*8+col). Each screen re-seeds it when opened.
	/// </summary>
	private int posSelector_P1;
	private int posSelector_P2;

	private int posSelector_P1X;
	private int posSelector_P1Y;

	private int posSelector_P2X;
	private int posSelector_P2Y;

	private GameObject textRune_P1;

	private List<GameObject> listElements;

	private GameObject avatar;

	private int playerSelectSetup;

	/// <summary>
	/// While true in state 9, the next key pressed is captured as a binding. It is cleared while
	/// changeState is pending, so extra presses in that gap are ignored.
	/// </summary>
	bool rebinding;
	/// <summary>
	/// Nine bindings collected in order during setup. They are installed as a whole into CONTROL_P1
	/// or CONTROL_P2 once the last one is captured.
	/// </summary>
	string[] rebindKeys;
	public int numConfig;

	/// <summary>
	/// The three hero previews are built the same way. saveSlot is set, PlayerStats.recoverGame is
	/// called, and a HeroMenu is spawned at y = -20; state 2 later lifts them to y = -2. The calls
	/// run in slot order, so saveSlot is left at 3 afterward.
	/// </summary>
	private void Start () {
		this.stateMenu = 0;
		// On first launch the key is absent, so all three slots are marked dead. Continue then
		// leads to mode selection instead of resuming.
		if(!PlayerPrefs.HasKey("1_isDead"))
		{
			Debug.Log("lo volvemos a generar todo");
			PlayerPrefs.SetString(1+"_isDead","TRUE");
			PlayerPrefs.SetString(2+"_isDead","TRUE");
			PlayerPrefs.SetString(3+"_isDead","TRUE");
			PlayerPrefs.Save();
		}
		infoSingleton.chargeElementsPlayer();
		infoSingleton.chargeElementsInfo();
		
		// Starts the caption typing with a myText that may still be null. reloadText, a few lines
		// below, assigns myText and starts the timer again.
		InvokeRepeating("loadAudio",0.0f,0.1f);
		this.gameStaticScenes = new GameStaticScenes();
		this.gameStaticScenes.chargeControls();
		Debug.Log("buscamos nuestro idioma");
		this.gameStaticScenes.selectLanguage();
		this.gameStaticScenes.loadTexts();
		reloadText();
		chargeTextMenu();

		infoSingleton.saveSlot = 1;
		PlayerStats.recoverGame();
		playerMenu = Instantiate(Resources.Load("prefabs/Hero/HeroMenu"),new Vector3(-4f,-20,0),new Quaternion(0,0,0,0)) as GameObject;	
		playerMenu.GetComponent<SlotControll>().chargeSlot(1,1);

		
		infoSingleton.saveSlot = 2;
		PlayerStats.recoverGame();
		playerMenu1 = Instantiate(Resources.Load("prefabs/Hero/HeroMenu"),new Vector3(0f,-20,0),new Quaternion(0,0,0,0)) as GameObject;	
		playerMenu1.GetComponent<SlotControll>().chargeSlot(2,1);

		infoSingleton.saveSlot = 3;
		PlayerStats.recoverGame();
		playerMenu2 = Instantiate(Resources.Load("prefabs/Hero/HeroMenu"),new Vector3(4f,-20,0),new Quaternion(0,0,0,0)) as GameObject;	
		playerMenu2.GetComponent<SlotControll>().chargeSlot(3,1);
		// Re-reads each slot and refreshes its items after two seconds, using the same
		// saveSlot/recoverGame sequence as above.
		Invoke("reloadHero", 2);

		GameObject alien = Instantiate(Resources.Load("prefabs/Enemies/Alien"),new Vector3(-7,-4f,0),new Quaternion(0,0,0,0)) as GameObject;
		alien.GetComponent<Alien> ().addType (infoSingleton.ALIEN_INFO);
		alien.transform.localScale = new Vector3(2f,2f,2f);
		alien.SetActive(true);

		// Caption shown beside the alien. loadAudio fills it in one character at a time.
		textAlien = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(-4.5f,-4f,1),transform.rotation)as GameObject;
		textAlien.GetComponent<SpecialText>().addText(string.Empty,infoSingleton.yellow,infoSingleton.FONT_INFO_MENU);
		textAlien.GetComponent<SpecialText> ().addSize (3);

		createRuinsList ();
		createElementsAvatar ();

		selector_P1 = Instantiate(Resources.Load("prefabs/GUI/Selector"),new Vector2(0,0),new Quaternion(0,0,0,0)) as  GameObject;	
		selector_P1.SetActive (false);	

		// Shows the name of the rune under the selector. searchNextRuin replaces its text on each
		// move.
		textRune_P1 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1,0.6f),transform.rotation)as GameObject;
		textRune_P1.GetComponent<SpecialText>().addText(string.Empty,infoSingleton.yellow,infoSingleton.FONT_INFO_MENU);
		textRune_P1.GetComponent<SpecialText> ().addSize (3);
	}

	/// <summary>
	/// Builds the hidden 5x5 rune grid under the "Runes" object. Cell value i*5+j matches the index
	/// searchNextRuin uses, so cell 7 sits at row 1, column 2, position (1.0, -0.5).
	/// </summary>
	private void createRuinsList()
	{
		listRunes = new List<GameObject>();
		for (int i=0; i<5; i++) {
			for (int j=0; j<5; j++) {
				GameObject selectRune = Instantiate (Resources.Load ("prefabs/GUI/runeBox"), new Vector2 (0 + j * sizeRune, 0 - i * sizeRune), new Quaternion (0, 0, 0, 0)) as GameObject;	
				selectRune.GetComponent <RuneBox> ().addValueRuneBox (i * 5 + j);
				selectRune.transform.parent = GameObject.Find ("Runes").transform;
				selectRune.SetActive (false);
				listRunes.Add (selectRune);
			}
		}
	}

	/// <summary>
	/// Builds the hidden avatar preview and a 10-row by 8-column element grid starting at (-6,
	/// 1.5). Each row belongs to one equipment kind tested in searchNextElement. Cell (row 2, col
	/// 3) lands at (-4.5, 0.5).
	/// </summary>
	private void createElementsAvatar()
	{
		avatar = Instantiate(Resources.Load("prefabs/Hero/HeroAvatar"),new Vector3(2,-1f,0),new Quaternion(0,0,0,0)) as GameObject;	
		avatar.name = "Avatar";
		avatar.SetActive (false);
		
		listElements = new List<GameObject>();
		for (int i=0; i<10; i++) {
			for (int j=0; j<8; j++) {
				GameObject selectElement = Instantiate (Resources.Load ("prefabs/GUI/elelementAvatar"), new Vector2 (-6 + j * sizeRune, 1.5f - i * sizeRune), new Quaternion (0, 0, 0, 0)) as GameObject;	
				selectElement.GetComponent<ElementAvatarBox>().addValueElementBox(j,i);
				selectElement.transform.parent = GameObject.Find ("Runes").transform;
				selectElement.SetActive (false);
				listElements.Add (selectElement);
			}
		}
	}

	/// <summary>
	/// Shows the rune grid and selector. It then moves to the first unlocked rune at or after index
	/// 0; searchNextRuin with 0 checks the start cell before stepping forward.
	/// </summary>
	private void activeRuinList()
	{
		selector_P1.SetActive (true);

		for (int i=0; i<listRunes.Count; i++) {
			listRunes[i].SetActive(true);
		}
		posSelector_P1 = 0;
		searchNextRuin (0);
	}

	/// <summary>
	/// Shows or hides the avatar screen as a whole. The selector is placed on the first unlocked
	/// element in both cases.
	/// </summary>
	private void changeStateElements(bool enable)
	{
		selector_P1.SetActive (enable);
		avatar.SetActive (enable);
		
		for (int i=0; i<listElements.Count; i++) {
			listElements[i].SetActive(enable);
		}
		
		searchNextElement (0);
	}

	private void reloadHero()
	{
		infoSingleton.saveSlot = 1;
		PlayerStats.recoverGame();
		playerMenu.GetComponent<SlotControll>().recoverItems();
		
		infoSingleton.saveSlot = 2;
		PlayerStats.recoverGame();
		playerMenu1.GetComponent<SlotControll>().recoverItems();
		
		infoSingleton.saveSlot = 3;
		PlayerStats.recoverGame();
		playerMenu2.GetComponent<SlotControll>().recoverItems();
	}

	/// <summary>
	/// Picks the caption key for the current state, with states that share a screen sharing a key
	/// and unlisted states falling to the last key. It then resets the typing counters and restarts
	/// loadAudio so the new caption types from its first character.
	/// </summary>
	private void reloadText()
	{
		if (this.stateMenu == 0)
		{
			this.myText = gameStaticScenes.searchKey("infoAlien_MAINMENU");
		}
		else if (this.stateMenu == 1 || this.stateMenu == 5)
		{
			this.myText = gameStaticScenes.searchKey("infoAlien_MODEGAME");
		}
		else if (this.stateMenu == 2)
		{
			this.myText = gameStaticScenes.searchKey("infoAlien_SLOT");
		}
		else if (this.stateMenu == 6 || this.stateMenu == 7)
		{
			this.myText = gameStaticScenes.searchKey("infoAlien_DIFFICULT");
		}
		else if (this.stateMenu == 8)
		{
			this.myText = gameStaticScenes.searchKey("infoAlien_RUNE");
		}
		else if (this.stateMenu == 9)
		{
			this.myText = gameStaticScenes.searchKey("infoAlien_SETUP");
		}
		else if (this.stateMenu == 4)
		{
			this.myText = gameStaticScenes.searchKey("infoAlien_OPTIONS");
		}
		else
		{
			this.myText = gameStaticScenes.searchKey("infoAlien_NOOPTIONS");
		}
		this.textFinal = string.Empty;
		this.charActual = 0;
		InvokeRepeating("loadAudio",0.0f,0.1f);
	}

	/// <summary>
	/// Rebuilds the option rows for stateMenu, with rows at y = 1, 0, -1, -2 in list order. States
	/// 2 and 8 build no rows and instead move the hero previews or show the rune grid. It finishes
	/// by highlighting row 0 and restarting the caption.
	/// </summary>
	private void chargeTextMenu()
	{
		optionSelect = 0;
		// Old rows are destroyed before the new list is built, so rows from the previous state do
		// not stay on screen.
		if (listOptions.Count != 0) {
			for (int i = 0; i < listOptions.Count; i++) {
				GameObject.Destroy (listOptions [i]);
			}
		}
		
		listOptions = new List<GameObject> ();
		if (stateMenu == 0) {
			Debug.Log ("infoSingleton.MAIN_MENU");
			GameObject newOption4 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1 ,1,1),transform.rotation)as GameObject;
			newOption4.GetComponent<SpecialText>().addText (gameStaticScenes.searchKey("MENU_CONTINUE"),infoSingleton.yellow,infoSingleton.FONT_MENU);
			listOptions.Add (newOption4);
			
			GameObject newOption5 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1 ,0,1),transform.rotation)as GameObject;
			newOption5.GetComponent<SpecialText>().addText (gameStaticScenes.searchKey("MENU_NEW_GAME"),infoSingleton.yellow,infoSingleton.FONT_MENU);
			listOptions.Add (newOption5);

			GameObject newOption6 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1 ,-1,1),transform.rotation)as GameObject;
			newOption6.GetComponent<SpecialText>().addText (gameStaticScenes.searchKey("MENU_AVATAR"),infoSingleton.yellow,infoSingleton.FONT_MENU);
			listOptions.Add (newOption6);
			
			GameObject newOption7 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1 ,-2,1),transform.rotation)as GameObject;
			newOption7.GetComponent<SpecialText>().addText (gameStaticScenes.searchKey("MENU_OPTIONS"),infoSingleton.yellow,infoSingleton.FONT_MENU);
			listOptions.Add (newOption7);
		}
		else if (stateMenu == 1 || stateMenu == 5) {
			Debug.Log ("infoSingleton.SELECT_MODE");
			GameObject newOption1 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1 ,1,1),transform.rotation)as GameObject;
			newOption1.GetComponent<SpecialText>().addText (gameStaticScenes.searchKey("MENU_ONE_PLAYER"),infoSingleton.yellow,infoSingleton.FONT_MENU);
			newOption1.GetComponent<SpecialText>().changeColor(infoSingleton.yellow);
			listOptions.Add (newOption1);
			
			GameObject newOption2 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1 ,0,1),transform.rotation)as GameObject;
			newOption2.GetComponent<SpecialText>().addText  (gameStaticScenes.searchKey("MENU_TWO_PLAYER"),infoSingleton.yellow,infoSingleton.FONT_MENU);
			listOptions.Add (newOption2);

			GameObject newOption3 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1 ,-1,1),transform.rotation)as GameObject;
			newOption3.GetComponent<SpecialText>().addText  (gameStaticScenes.searchKey("MENU_BABEL_TOWER"),infoSingleton.yellow,infoSingleton.FONT_MENU);
			listOptions.Add (newOption3);
			
			// Reset only when a mode list is opened. Update copies optionSelect into this field
			// after changing stateMenu to 6 or 7, so the copy survives the following rebuild.
			modeGameSelect = 0;
		}
		else if (stateMenu == 6 || stateMenu == 7) {
			Debug.Log ("infoSingleton.SELECT_MODE");
			GameObject newOption1 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1 ,1,1),transform.rotation)as GameObject;
			newOption1.GetComponent<SpecialText>().addText (gameStaticScenes.searchKey("MENU_EASY"),infoSingleton.yellow,infoSingleton.FONT_MENU);
			newOption1.GetComponent<SpecialText>().changeColor(infoSingleton.yellow);
			listOptions.Add (newOption1);
			
			GameObject newOption2 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1 ,0,1),transform.rotation)as GameObject;
			newOption2.GetComponent<SpecialText>().addText  (gameStaticScenes.searchKey("MENU_NORMAL"),infoSingleton.yellow,infoSingleton.FONT_MENU);
			listOptions.Add (newOption2);
			
			modeDifficult = 0;
		}
		else if (stateMenu == 2) {
			Debug.Log ("infoSingleton.SELECT_SLOT");
			
			// Lifts the three slot previews into view. The z used for all three comes from the
			// first preview.
			playerMenu.transform.position = new Vector3(playerMenu.transform.position.x,-2f,playerMenu.transform.position.z);
			playerMenu1.transform.position = new Vector3(playerMenu1.transform.position.x,-2f,playerMenu.transform.position.z);
			playerMenu2.transform.position = new Vector3(playerMenu2.transform.position.x,-2f,playerMenu.transform.position.z);
			// Refreshes the previews half a second after they appear.
			Invoke("reloadHero", 0.5f);
		}
		else if (stateMenu == 8) {
			
			// Sends the previews back down to y = -20 before the rune grid is shown.
			playerMenu.transform.position = new Vector3(playerMenu.transform.position.x,-20f,playerMenu.transform.position.z);
			playerMenu1.transform.position = new Vector3(playerMenu1.transform.position.x,-20f,playerMenu.transform.position.z);
			playerMenu2.transform.position = new Vector3(playerMenu2.transform.position.x,-20f,playerMenu.transform.position.z);
			
			activeRuinList();
		}
		else if (stateMenu == 4) {
			
			GameObject newOption1 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1 ,1,1),transform.rotation)as GameObject;
			newOption1.GetComponent<SpecialText>().addText (gameStaticScenes.searchKey("MENU_PLAYER_1"),infoSingleton.yellow,infoSingleton.FONT_MENU);
			newOption1.GetComponent<SpecialText>().changeColor(infoSingleton.yellow);
			listOptions.Add (newOption1);
			
			GameObject newOption2 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1 ,0,1),transform.rotation)as GameObject;
			newOption2.GetComponent<SpecialText>().addText  (gameStaticScenes.searchKey("MENU_PLAYER_2"),infoSingleton.yellow,infoSingleton.FONT_MENU);
			listOptions.Add (newOption2);
		}
		else if (stateMenu == 9) {
			
			GameObject newOption1 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(1 ,1,1),transform.rotation)as GameObject;
			newOption1.GetComponent<SpecialText>().addText (gameStaticScenes.searchKey("BUTTON_SETUP_0"),infoSingleton.yellow,infoSingleton.FONT_MENU);
			listOptions.Add (newOption1);
		}
		
		
		changeTextOption ();
		reloadText ();
	}
	
	/// <summary>
	/// Marks the selected row yellow at size 8 and all others white at size 6. Update calls it
	/// after each change of optionSelect.
	/// </summary>
	private void changeTextOption()
	{
		for (int i = 0; i < listOptions.Count; i++) {
			if(i == optionSelect)
			{
				listOptions[i].GetComponent<SpecialText>().changeColor(infoSingleton.yellow);
				listOptions[i].GetComponent<SpecialText>().addSize(8);
				
			}
			else
			{
				listOptions[i].GetComponent<SpecialText>().changeColor(Color.white);
				listOptions[i].GetComponent<SpecialText>().addSize(6);
			}
		}
	}

	/// <summary>
	/// Typewriter step run every 0.1 s. It appends one character of myText to textFinal and cancels
	/// itself when all are shown, so a 20-character caption takes about two seconds.
	/// </summary>
	void loadAudio()
	{
		if (charActual < myText.Length) {
			textFinal += myText [charActual];
			charActual++;

			textAlien.GetComponent<SpecialText>().changeText(textFinal);
		} else {
			CancelInvoke ("loadAudio");
		}
	}

	void disablePush()
	{
		isPushArrow = false;
	}
	
	/// <summary>
	/// Moves the rune selector by sumador (+1, -1 or 0) until it reaches an entry equal to 1 in
	/// infoSingleton.listRunes, wrapping between the last index and 0. With 0, the current cell is
	/// tested first and the scan then continues forward. At least one entry must equal 1 for the
	/// loop to end; state 8 is entered only after Update has found one.
	/// </summary>
	private void searchNextRuin(int sumador)
	{
		bool next = false;
		
		while (!next) {
			posSelector_P1 += sumador;
			
			if (posSelector_P1 == infoSingleton.listRunes.Count) {
				posSelector_P1 = 0;
			} else if (posSelector_P1 < 0) {
				posSelector_P1 = infoSingleton.listRunes.Count - 1;
			}
			
			if (infoSingleton.listRunes[posSelector_P1] == 1) {
				next = true;
			}
			
			if (sumador == 0) {
				sumador = 1;
			}
		}
		
		// Converts the index back to grid coordinates: index 7 gives column 7 % 5 = 2 and row 7 /
		// 5 = 1, so x = 1.0 and y = -0.5.
		selector_P1.transform.position = new Vector2 (0 + (posSelector_P1 % 5) * sizeRune, 0 - posSelector_P1 / 5 * sizeRune);
		
		
		textRune_P1.GetComponent<SpecialText>().addText(gameStaticScenes.searchKey("Rune_"+posSelector_P1),infoSingleton.yellow,infoSingleton.FONT_SHOP);
	}
	
	/// <summary>
	/// Moves the element selector the same way over 80 cells. Cell p is unlocked when the array for
	/// row p / 8 holds 1 at column p % 8; for example, p = 19 checks chestDesbloq[3].
	/// </summary>
	private void searchNextElement(int sumador)
	{
		bool next = false;
		
		while (!next) {
			posSelector_P1 += sumador;
			
			if (posSelector_P1 == 80) {
				posSelector_P1 = 0;
			} else if (posSelector_P1 < 0) {
				posSelector_P1 = 80;
			}
			
			int numbrePos = posSelector_P1 % 8;
			
			if(posSelector_P1/8 == 0)
			{
				if(infoSingleton.helmetDesbloq[numbrePos] == 1)
				{
					next = true;
				}
			}
			else if(posSelector_P1/8 == 1)
			{
				if(infoSingleton.bootsDesbloq[numbrePos] == 1)
				{
					next = true;
				}
			}
			else if(posSelector_P1/8 == 2)
			{
				if(infoSingleton.chestDesbloq[numbrePos] == 1)
				{
					next = true;
				}
			}
			else if(posSelector_P1/8 == 3)
			{
				if(infoSingleton.shieldDesbloq[numbrePos] == 1)
				{
					next = true;
				}
			}
			else if(posSelector_P1/8 == 4)
			{
				if(infoSingleton.axeDesbloq[numbrePos] == 1)
				{
					next = true;
				}
			}
			else if(posSelector_P1/8 == 5)
			{
				if(infoSingleton.bladeDesbloq[numbrePos] == 1)
				{
					next = true;
				}
			}
			else if(posSelector_P1/8 == 6)
			{
				if(infoSingleton.daggerDesbloq[numbrePos] == 1)
				{
					next = true;
				}
			}
			else if(posSelector_P1/8 == 7)
			{
				if(infoSingleton.hammerDesbloq[numbrePos] == 1)
				{
					next = true;
				}
			}
			else if(posSelector_P1/8 == 8)
			{
				if(infoSingleton.spearDesbloq[numbrePos] == 1)
				{
					next = true;
				}
			}
			else if(posSelector_P1/8 == 9)
			{
				if(infoSingleton.swordDesbloq[numbrePos] == 1)
				{
					next = true;
				}
			}
			
			// Turns a 0 step into forward steps after the first check, so the loop keeps moving.
			if (sumador == 0) {
				sumador = 1;
			}
		}
		
		// Same layout as createElementsAvatar: p = 19 gives x = -6 + 3*0.5 = -4.5 and y = 1.5 -
		// 2*0.5 = 0.5.
		selector_P1.transform.position = new Vector2 (-6 + (posSelector_P1 % 8) * sizeRune, 1.5f - posSelector_P1 / 8 * sizeRune);
	}

	// Update is called once per frame
	void Update () {
		
		float inputX = Input.GetAxis("Horizontal");
		float inputY = Input.GetAxis("Vertical");

		// Key capture for setup. FetchPressedKey scans the key codes; when it returns None, the
		// modifier keys are tested one by one.
		if(stateMenu == 9)
		{
			if (rebinding && Input.anyKeyDown) 
			{
				bool aceptkey = true;
				KeyCode keyX = FetchPressedKey ();
				
				Debug.Log("TECLA "+keyX);

				if(keyX == KeyCode.None)
				{
					if(Input.GetKeyDown(KeyCode.LeftAlt))
					{
						keyX = KeyCode.LeftAlt;
					}

					if(Input.GetKeyDown(KeyCode.RightAlt))
					{
						keyX = KeyCode.RightAlt;
					}

					if(Input.GetKeyDown(KeyCode.LeftShift))
					{
						keyX = KeyCode.LeftShift;
					}

					if(Input.GetKeyDown(KeyCode.RightShift))
					{
						keyX = KeyCode.RightShift;
					}

					if(Input.GetKeyDown(KeyCode.LeftControl))
					{
						keyX = KeyCode.LeftControl;
					}

					if(Input.GetKeyDown(KeyCode.RightControl))
					{
						keyX = KeyCode.RightControl;
					}
					else
					{
						aceptkey = false;
					}
				}


				// Stores the binding in slot numConfig as the string from backNumberKey.
				// changeState runs 0.3 s later to advance or finish.
				if(aceptkey)
				{
					rebindKeys[numConfig] = infoSingleton.backNumberKey(keyX);
					rebinding = false;
					Invoke ("changeState", 0.3f);
				}
			}
		}
		
		// Avatar screen: left and right step through unlocked elements, action or shield applies
		// the element under the selector, and magic or map closes the screen and returns to the
		// main list.
		if (stateMenu == 3) {
			selector_P1.SetActive(true);
			
			if (!isPushArrow) {
				if (Input.GetKeyDown (KeyCode.RightArrow) || inputX > 0) {
					isPushArrow = true;
					Invoke ("disablePush", 0.2f);
					searchNextElement (1);
				}
			}
			
			if (!isPushArrow) {
				if (Input.GetKeyDown (KeyCode.LeftArrow) || inputX < 0) {
					isPushArrow = true;
					Invoke ("disablePush", 0.2f);
					searchNextElement (-1);
				}
			}
			
			if (Controlers.getkeyDownAction_P1 || Controlers.getkeyDownShield_P1){
				avatar.GetComponent<AvatarController>().changeElement(posSelector_P1);
			}
			
			else if (Controlers.getkeyDownMagic_P1|| Controlers.mapButton_P1) {
				changeStateElements(false);
				this.stateMenu = 0;
				chargeTextMenu ();
				
			}
		} else if (stateMenu == 8) {
			
			if (!isPushArrow) {
				if (Input.GetKeyDown (KeyCode.LeftArrow) || inputX < 0) {
					isPushArrow = true;
					Invoke ("disablePush", 0.2f);
					posSelector_P1X--;
					
					if(posSelector_P1X < 0)
					{
						selector_P1.transform.position = new Vector2 (2, selector_P1.transform.position.y + sizeRune);
						posSelector_P1X = 4;
					}
					else
					{
						selector_P1.transform.position = new Vector2 (selector_P1.transform.position.x - sizeRune, selector_P1.transform.position.y);
					}
					
					// searchNextRuin ends by placing the selector from posSelector_P1, so the
					// position set just above is replaced.
					searchNextRuin (-1);
					
				}
			}
			
			if (!isPushArrow) {
				if (Input.GetKeyDown (KeyCode.RightArrow) || inputX > 0) {
					isPushArrow = true;
					Invoke ("disablePush", 0.2f);
					searchNextRuin (1);
				}
			}
			
			
			if (Controlers.getkeyDownAction_P1 || Controlers.getkeyDownShield_P1){
				infoSingleton.numRuneSelected = posSelector_P1;
				chargeNewLevel();
			}
		}
		
		// Shared handling for every screen built from option rows. Up and down accept either the
		// player-one binding or the vertical axis; the bound key is read by key-down and bypasses
		// the debounce flag.
		if (stateMenu == 0 || stateMenu == 1 || stateMenu == 5 || stateMenu == 4 || stateMenu == 6 || stateMenu == 7) 
		{
			if (Input.GetKeyDown (infoSingleton.backKey (infoSingleton.CONTROL_P1 [infoSingleton.CONFIG_UP])) || (inputY > 0 && !isPushArrow)) { 		
				isPushArrow = true;
				Invoke ("disablePush", 0.5f);
				if (optionSelect > 0) {
					optionSelect--;
					changeTextOption ();
				}
				
			}
			
			if (Input.GetKeyDown (infoSingleton.backKey (infoSingleton.CONTROL_P1 [infoSingleton.CONFIG_DOWN])) || (!isPushArrow && inputY < 0)) {
				isPushArrow = true;
				Invoke ("disablePush", 0.5f);
				if (optionSelect < listOptions.Count - 1) {
					optionSelect++;
					changeTextOption ();
				}
			}
			
			// Confirm moves to the next state. New game goes 0→1→6→2 and then to runes or the
			// level. A dead slot on continue goes 2→5→7 and straight to chargeNewLevel. Options
			// goes 4→9 to capture nine keys.
			if (Controlers.getkeyDownAction_P1 || Controlers.getkeyDownShield_P1) {
				
				if(stateMenu == 0)
				{
					if (optionSelect == 0) {
						stateMenu = 2;
						isContinue = true;
					}
					else if (optionSelect == 1) {
						stateMenu = 1;
						isContinue = false;
					}
					else if (optionSelect == 2) {
						stateMenu = 3;
						changeStateElements(true);
						isContinue = false;
					}
					else if (optionSelect == 3) {
						stateMenu = 4;
						isContinue = false;
					}
					
				}
				else if(stateMenu == 1)
				{
					stateMenu = 6;
					modeGameSelect = optionSelect;
					
				}
				else if(stateMenu == 5)
				{
					stateMenu = 7;
					modeGameSelect = optionSelect;
				}
				else if(stateMenu == 6)
				{
					stateMenu = 2;
					modeDifficult = optionSelect;
				}
				else if(stateMenu == 7)
				{
					// The slot was already chosen on the continue path, so the game starts here
					// without returning to slot selection.
					modeDifficult = optionSelect;
					chargeNewLevel();
				}
				else if(stateMenu == 4)
				{
					this.playerSelectSetup = optionSelect;

					this.stateMenu = 9;
					
					rebinding = true;
					// Setup starts at binding 0 with a fresh array.
					rebindKeys = new string[9];


					numConfig = 0;
				}
				chargeTextMenu();
			} 
			else if (Controlers.getkeyDownMagic_P1|| Controlers.mapButton_P1) {
				if(stateMenu == 2)
				{
					if(isContinue)
					{
						stateMenu = 1;
					}
					else
					{
						stateMenu = 0;
					}
				}
				else if(stateMenu == 3 || stateMenu == 4 || stateMenu == 1)
				{
					stateMenu = 0;
				}
				
				chargeTextMenu();
			}
		}
		else if(stateMenu == 2)
		{
			if (!isPushArrow) {
				if (Input.GetKeyDown (KeyCode.LeftArrow) || inputX < 0) {
					isPushArrow = true;
					Invoke ("disablePush", 0.5f);
					slotSelect--;
					if(slotSelect == 0)
					{
						slotSelect = 3;
					}
					
					playerMenu.GetComponent<SlotControll>().changeState(slotSelect);
					playerMenu1.GetComponent<SlotControll>().changeState(slotSelect);
					playerMenu2.GetComponent<SlotControll>().changeState(slotSelect);
				}
			}
			
			if (!isPushArrow && (Input.GetKeyDown (KeyCode.RightArrow) || inputX > 0)) {
				isPushArrow = true;
				Invoke ("disablePush", 0.5f);
				slotSelect++;
				if(slotSelect == 4)
				{
					slotSelect = 1;
				}
				
				playerMenu.GetComponent<SlotControll>().changeState(slotSelect);
				playerMenu1.GetComponent<SlotControll>().changeState(slotSelect);
				playerMenu2.GetComponent<SlotControll>().changeState(slotSelect);
			}
			else if (Controlers.getkeyDownMagic_P1|| Controlers.mapButton_P1) {
				if(stateMenu == 2)
				{
					if(!isContinue)
					{
						stateMenu = 1;
					}
					else
					{
						stateMenu = 0;
					}
				} 
				playerMenu.transform.position = new Vector3(playerMenu.transform.position.x,-20f,playerMenu.transform.position.z);
				playerMenu1.transform.position = new Vector3(playerMenu1.transform.position.x,-20f,playerMenu.transform.position.z);
				playerMenu2.transform.position = new Vector3(playerMenu2.transform.position.x,-20f,playerMenu.transform.position.z);
				chargeTextMenu();
			}
			
			if (Controlers.getkeyDownAction_P1 || Controlers.getkeyDownShield_P1) 
			{

				// Every later PlayerPrefs key for this run is prefixed with this slot number.
				infoSingleton.saveSlot = slotSelect;
				
				if(isContinue)
				{

					// Only a slot saved as "FALSE" is resumed. The saved mode restores Babel or
					// normal play and, for "TWO_PLAYER", the second player's stats.
					if(PlayerPrefs.GetString(slotSelect+"_isDead").Equals("FALSE"))
					{

						infoSingleton.twoPlayers = false;
						infoSingleton.gameMode = PlayerPrefs.GetString(slotSelect+"_MODE").Equals("BABEL") ? infoSingleton.BABEL_MODE : infoSingleton.NORMAL_MODE;
						initLevelInfo();
						
						PlayerPrefs.SetString(infoSingleton.saveSlot+"_isDead","FALSE");
						PlayerPrefs.Save();
						
						PlayerStats.recoverGame();
						
						if(PlayerPrefs.GetString(infoSingleton.saveSlot+"_MODE").Equals("TWO_PLAYER"))
						{
							infoSingleton.twoPlayers = true;
							PlayerStats2.recoverGame();
						}
						Application.LoadLevel("level1");
					}
					else
					{
						// A dead or empty slot switches continue into choosing a new mode for that
						// slot.
						this.stateMenu = 5;
						playerMenu.transform.position = new Vector3(playerMenu.transform.position.x,-20f,playerMenu.transform.position.z);
						playerMenu1.transform.position = new Vector3(playerMenu1.transform.position.x,-20f,playerMenu.transform.position.z);
						playerMenu2.transform.position = new Vector3(playerMenu2.transform.position.x,-20f,playerMenu.transform.position.z);
						chargeTextMenu ();
					}
				}
				else
				{

					// The scan covers the 25 rune boxes built in createRuinsList. The rune screen
					// opens only when one of those entries is unlocked; otherwise 99 is stored as
					// the rune choice and the level starts directly.
					bool algunaRuna = false;
					for(int i=0; i<listRunes.Count; i++)
					{
						if(infoSingleton.listRunes[i]==1)
						{
							algunaRuna = true;
							break;
						}
					}
					
					if(algunaRuna)
					{
						stateMenu = 8;
						chargeTextMenu();
					}
					else
					{
						infoSingleton.numRuneSelected = 99;
						chargeNewLevel();
					}
					
				}
				
			}
		}
	}

	/// <summary>
	/// Writes the difficulty name for the slot and zeroes its progress keys. The keys include a
	/// space after the slot number, so slot 2 gives "2 dificulty". It also sets the matching
	/// in-memory counters, with dungeonCount in memory set to 1.
	/// </summary>
	private void resetDifficult()
	{
		if (modeDifficult == 0) {
			PlayerPrefs.SetString (infoSingleton.saveSlot+"_DIFFICULT", "EASY");
		} else {
			PlayerPrefs.SetString (infoSingleton.saveSlot+"_DIFFICULT", "NORMAL");
		}
		PlayerPrefs.SetFloat (infoSingleton.saveSlot+" dificulty", 0);
		PlayerPrefs.SetInt (infoSingleton.saveSlot+" dungeonLvl", 0);
		PlayerPrefs.SetInt (infoSingleton.saveSlot+" badguyLevel", 0);
		PlayerPrefs.SetInt (infoSingleton.saveSlot+" dungeonCount", 0);
		infoSingleton.dungeonCount = 1;
		infoSingleton.dificulty = 0;
		infoSingleton.dungeonLvl = 0;
		infoSingleton.badguyLevel = 0;
	}

	/// <summary>
	/// Resets player stats and the slot's save keys for the chosen mode, then loads "level1". Modes
	/// 0 and 1 differ in player count and whether PlayerStats2 is reset. Mode 2 also sets a 300
	/// timer and a random aura type 0..5, since the upper bound of Random.Range for ints is
	/// excluded. Any other mode value does nothing.
	/// </summary>
	private void chargeNewLevel()
	{
		if (modeGameSelect == 0) {
			infoSingleton.twoPlayers = false;
			infoSingleton.gameMode = infoSingleton.NORMAL_MODE;
			initLevelInfo ();

			PlayerPrefs.SetString (infoSingleton.saveSlot + "_isDead", "FALSE");
			PlayerPrefs.SetString (infoSingleton.saveSlot + "_MODE", "ONE_PLAYER");
			PlayerPrefs.Save ();

			PlayerStats.resetGame ();
			// Written again after resetGame, so the slot holds these values whatever resetGame
			// stored.
			PlayerPrefs.SetString (infoSingleton.saveSlot + "_isDead", "FALSE");
			PlayerPrefs.SetString (infoSingleton.saveSlot + "_MODE", "ONE_PLAYER");
			resetDifficult ();

			infoSingleton.playerHasAura_P1 = false;
			PlayerPrefs.Save ();
			infoSingleton.score = 0;
			infoSingleton.addscore = 0;
			
			Application.LoadLevel ("level1");
		} else if (modeGameSelect == 1) {
			infoSingleton.twoPlayers = true;
			infoSingleton.gameMode = infoSingleton.NORMAL_MODE;
			initLevelInfo ();

			PlayerStats.resetGame ();
			PlayerStats2.resetGame ();
			PlayerPrefs.SetString (infoSingleton.saveSlot + "_isDead", "FALSE");
			PlayerPrefs.SetString (infoSingleton.saveSlot + "_MODE", "TWO_PLAYER");
			resetDifficult ();

			PlayerPrefs.Save ();

			infoSingleton.playerHasAura_P1 = false;
			infoSingleton.playerHasAura_P2 = false;

			infoSingleton.score = 0;
			infoSingleton.addscore = 0;
			Application.LoadLevel ("level1");
		} else if (modeGameSelect == 2) {
			infoSingleton.twoPlayers = false;
			infoSingleton.gameMode = infoSingleton.BABEL_MODE;
			initLevelInfo ();
			infoSingleton.isLevelBoss = false;
			infoSingleton.timeBalel = 300;
			PlayerStats.resetGame ();
			
			PlayerPrefs.SetString (infoSingleton.saveSlot + "_isDead", "FALSE");
			PlayerPrefs.SetString (infoSingleton.saveSlot + "_MODE", "BABEL");
			PlayerPrefs.Save ();
			
			infoSingleton.playerAuraType_P1 = UnityEngine.Random.Range (0, 6);
			infoSingleton.playerHasAura_P1 = true;	
			resetDifficult ();
			PlayerPrefs.Save ();
			infoSingleton.score = 0;
			infoSingleton.addscore = 0;
			Application.LoadLevel ("level1");
		}
	}

	/// <summary>
	/// Chooses the number of enemy groups and records which layout the slot has seen. With LEVEL_1,
	/// 2, 3 and 6 all set, it uses 4 groups and marks LEVEL_4. With only 1, 2 and 3 set, it uses 6
	/// and marks LEVEL_6. Otherwise it uses the random 1..3 and marks that level. Unset keys read
	/// as 0, so a fresh slot takes the random branch. Both lives reset to 100.
	/// </summary>
	private void initLevelInfo()
	{

		int valor = UnityEngine.Random.Range (1, 4);
		infoSingleton.badguyGroups = valor;
		if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_1") == 1 && PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_2") == 1 && PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_3") == 1 && PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_6") == 1) {
			infoSingleton.badguyGroups = 4;
			PlayerPrefs.SetInt (infoSingleton.saveSlot + " LEVEL_4", 1);
		} else if (PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_1") == 1 && PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_2") == 1 && PlayerPrefs.GetInt (infoSingleton.saveSlot + " LEVEL_3") == 1) {
			infoSingleton.badguyGroups = 6;
			infoSingleton.LEVEL_6 = true;
			PlayerPrefs.SetInt (infoSingleton.saveSlot + " LEVEL_6", 1);
		} else {
			if (valor == 1) {
				infoSingleton.LEVEL_1 = true;
				PlayerPrefs.SetInt (infoSingleton.saveSlot + " LEVEL_1", 1);

			} else if (valor == 2) {
				infoSingleton.LEVEL_2 = true;
				PlayerPrefs.SetInt (infoSingleton.saveSlot + " LEVEL_2", 1);
			}
			if (valor == 3) {
				infoSingleton.LEVEL_3 = true;
				PlayerPrefs.SetInt (infoSingleton.saveSlot + " LEVEL_3", 1);
			}
		}
		infoSingleton.isLevelBoss = false;
		infoSingleton.lifeActual_P2 = 100;
		infoSingleton.lifeActual = 100;
	}

	/// <summary>
	/// Runs 0.3 s after each captured key. After the ninth binding (numConfig 9), it installs the
	/// array for the player chosen in state 4, saves and reloads the controls, and returns to
	/// options. Otherwise it shows the prompt for the next binding and listens again.
	/// </summary>
	void changeState()
	{
		numConfig++;
		infoSingleton.config_state = numConfig;
		if (numConfig > 8) {
			
			if(playerSelectSetup == 0)
			{
				infoSingleton.CONTROL_P1 = rebindKeys;
				gameStaticScenes.destroyControls(1);
				gameStaticScenes.saveKeys(1);
			}
			else
			{
				infoSingleton.CONTROL_P2 = rebindKeys;
				gameStaticScenes.destroyControls(2);
				gameStaticScenes.saveKeys(2);
			}
			gameStaticScenes.chargeControls();
			
			this.stateMenu = 4;		
			chargeTextMenu();
		} 
		else 
		{
			listOptions[0].GetComponent<SpecialText>().addText(gameStaticScenes.searchKey("BUTTON_SETUP_"+numConfig),Color.white,infoSingleton.FONT_MENU);
			
			rebinding = true;
		}
	}
	
	/// <summary>
	/// Returns the first key code below 330 that went down this frame, skipping values 128 through
	/// 255. It returns None when none matched, and Update then checks the modifier keys.
	/// </summary>
	private KeyCode FetchPressedKey() {
		int totalKeys = 330;
		
		for(int i = 0; i < totalKeys; ++i) {
			if(i >= 128 && i <= 255)
				continue;
			
			KeyCode keyX = (KeyCode)i;
			
			Debug.Log(keyX+" / "+i);
			
			if(Input.GetKeyDown(keyX)) {
				return keyX;
			}
		}
		
		return KeyCode.None;
	}

}
