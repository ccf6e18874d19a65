using UnityEngine;

public class BabelInfo : MonoBehaviour {

	//Texts
	private GameObject timeSum;
	private GameObject textAlien;//Solo visible en levels de ALien
	private GameObject textLevel;
	
	private float timeXtra;
	private int timeActual;

	/***** LANGUAJE ******/
	private GameStaticScenes gameStaticScenes;

	// Use this for initialization
	void Start () {
		/****** CARGAR IDIOMA ********/
		gameStaticScenes = new GameStaticScenes();
		gameStaticScenes.selectLanguage ();
		gameStaticScenes.loadTexts ();
		
		//LEVEL TEXT
		// The boss level left its 5x5 grid: back to the floor's size (floor n, dungeonLvl n-1, is n+3).
		infoSingleton.maxCol = infoSingleton.maxRol = infoSingleton.dungeonLvl + 4;
		textLevel = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(0f, 4f, 1f), this.transform.rotation) as GameObject;
		// The level number shown is maxCol - 2; maxCol 5 shows 3.
		textLevel.GetComponent<SpecialText> ().addText (gameStaticScenes.searchKey("LEVEL_BABEL") + (infoSingleton.maxCol-2), infoSingleton.yellow, infoSingleton.FONT_MENU);
		textLevel.GetComponent<SpecialText> ().addSize (8);
		textLevel.GetComponent<SpecialText> ().changeColor (infoSingleton.yellow);

		//Alien Info
		GameObject al = Instantiate (Resources.Load ("prefabs/Enemies/Alien"), new Vector3 (-7, -4, 0), new Quaternion ()) as GameObject;
		al.GetComponent<Alien> ().addType (infoSingleton.ALIEN_INFO);
		al.transform.localScale = new Vector3(2f, 2f, 2f);
		al.SetActive (true);

		//Bonus Info
		textAlien = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(-4.5f, -4f, 1f), this.transform.rotation) as GameObject;
		textAlien.GetComponent<SpecialText> ().addText (gameStaticScenes.searchKey("ALIEN_BABEL"), infoSingleton.yellow, infoSingleton.FONT_INFO_MENU);
		textAlien.GetComponent<SpecialText> ().addSize (3);



		GameObject text = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(0f, 2f, 1f), this.transform.rotation) as GameObject;
		text.GetComponent<SpecialText> ().addText (gameStaticScenes.searchKey("ALIEN_EXTRA_BABEL"), infoSingleton.yellow, infoSingleton.FONT_MENU);
		text.GetComponent<SpecialText> ().addSize (6);

		//TIME TEXT
		timeSum = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(0f, 0f, 1f), this.transform.rotation) as GameObject;
		timeSum.GetComponent<SpecialText> ().addText ("" + infoSingleton.timeBalel, infoSingleton.yellow, infoSingleton.FONT_MENU);
		timeSum.GetComponent<SpecialText> ().addSize (4);  

		timeActual = infoSingleton.timeBalel;
		// The bonus is timeBalel - timePass. Example: 100 with 40 elapsed gives
		// 160. If timePass exceeds timeBalel, the total shrinks.
		infoSingleton.timeBalel += infoSingleton.timeBalel - infoSingleton.timePass;
	}
	
	// Update is called once per frame
	void Update () {
		//Timer
		if (timeActual < infoSingleton.timeBalel) {
			// The shown time climbs one per frame from the old total to the new one, for example
			// 100 to 160 over 60 frames.
			timeActual++;
			timeSum.GetComponent<SpecialText>().addText(""+timeActual, infoSingleton.yellow, infoSingleton.FONT_MENU);		
		} 

		if (Controlers.getkeyDownAction_P1 || Controlers.getkeyDownMagic_P1) {
			// The aura type is 0..5; the integer Random.Range excludes 6.
			infoSingleton.playerAuraType_P1 = Random.Range (0, 6);
			infoSingleton.playerHasAura_P1 = true;
			nexLevel ();
		}
	
	}

	/// <summary>
	/// Levels 1, 2 and 3 come first in random order, then level 6, then alien level 4. Reaching a
	/// normal level after 4 clears every flag.
	/// </summary>
	private void nexLevel(){

		//Nivel Alien si ya ha pasado por los 3 tipos de mapa (sum, subs, res) el nivel 4 es el alien, el 6 el final
		if (infoSingleton.LEVEL_1 && infoSingleton.LEVEL_2 && infoSingleton.LEVEL_3 && infoSingleton.LEVEL_6 && infoSingleton.badguyGroups != 4) {
			infoSingleton.badguyGroups = 4;
			PlayerPrefs.SetInt(infoSingleton.saveSlot+" LEVEL_4", 1);
		} else if (infoSingleton.LEVEL_1 && infoSingleton.LEVEL_2 && infoSingleton.LEVEL_3 && infoSingleton.badguyGroups != 4) {
			infoSingleton.badguyGroups = 6;
			infoSingleton.LEVEL_6 = true;
			PlayerPrefs.SetInt(infoSingleton.saveSlot+" LEVEL_6", 1);
		} else {
			
			// si estamos en el nivel alien, no se trata de un nivel tipico y no contiene mapas sum, sub o res
			// Por eso cuando llegemos a un nivel tipico se reinician todos los niveles de mapa.
			if (infoSingleton.badguyGroups == 4){
				PlayerPrefs.SetInt(infoSingleton.saveSlot+" LEVEL_1", 0);
				PlayerPrefs.SetInt(infoSingleton.saveSlot+" LEVEL_2", 0);
				PlayerPrefs.SetInt(infoSingleton.saveSlot+" LEVEL_3", 0);
				PlayerPrefs.SetInt(infoSingleton.saveSlot+" LEVEL_4", 0);
				PlayerPrefs.SetInt(infoSingleton.saveSlot+" LEVEL_5", 0);
				PlayerPrefs.SetInt(infoSingleton.saveSlot+" LEVEL_6", 0);
				
				infoSingleton.LEVEL_1 = false;
				infoSingleton.LEVEL_2 = false;
				infoSingleton.LEVEL_3 = false;
				infoSingleton.LEVEL_4 = false;
				infoSingleton.LEVEL_5 = false;
				infoSingleton.LEVEL_6 = false;
			}

			//elegir nuevo nivel aleatorio entre sum, sub y res. Si ya ha pasado por alguno de ellos elige otro.
			bool next = false; 
			// Draws of 2 match no case and are retried. This branch is reached only when some of
			// LEVEL_1..3 is false or was just cleared, so the loop always ends.
			while (!next) {
				int rdn = Random.Range(0,4);
				Debug.Log("LEVEL "+rdn);
				switch(rdn){
				case 0:
					if(!infoSingleton.LEVEL_1){
						infoSingleton.badguyGroups = 1;
						PlayerPrefs.SetInt(infoSingleton.saveSlot+" LEVEL_1", 1);
						next=true;
						infoSingleton.LEVEL_1 = true;
					}
					break;
				case 1:
					if(!infoSingleton.LEVEL_2){
						infoSingleton.badguyGroups = 2;
						PlayerPrefs.SetInt(infoSingleton.saveSlot+" LEVEL_2", 1);
						next=true;
						infoSingleton.LEVEL_2 = true;
					}
					break;
				case 3:
					if(!infoSingleton.LEVEL_3){
						infoSingleton.badguyGroups = 3;
						PlayerPrefs.SetInt(infoSingleton.saveSlot+" LEVEL_3", 1);
						next=true;
						infoSingleton.LEVEL_3 = true;
					}
					break;
				}
			}
		}

		infoSingleton.isLevelBoss = false;
		// Flushes the level flags before the scene changes.
		PlayerPrefs.Save();
		Application.LoadLevel ("level1");
	}
}
