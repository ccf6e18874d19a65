/*
 * Reveals a shop message one character at a time and draws it as an on-screen label. Start builds
 * the message from two localized texts around infoSingleton.cost and clears
 * infoSingleton.textFinal. loadAudio appends one character every 0.1 seconds, and OnGUI draws what
 * has been appended so far.
 */
using UnityEngine;

public class textTv : MonoBehaviour {
  
	  public GUISkin skinIngame;

    private int charActual;
    private string myText;

    private GameStaticScenes gameStaticScenes;

    void Start () {
      InvokeRepeating("loadAudio",0.0f,0.1f);
      gameStaticScenes = new GameStaticScenes ();
      Debug.Log("buscamos nuestro idioma");
      gameStaticScenes.selectLanguage();
      gameStaticScenes.loadTexts();
      myText = gameStaticScenes.searchKey("shop1") + infoSingleton.cost+ gameStaticScenes.searchKey("shop2");
      infoSingleton.textFinal = string.Empty;
      charActual = 0;
    }

    void loadAudio(){
      // A 30-character message is fully shown after about 3 seconds, after which the repeating
      // call is cancelled.
      if (charActual < myText.Length) {
        infoSingleton.textFinal += myText [charActual];
        charActual++;
      }else{
        CancelInvoke("loadAudio");
      }
    }

    void OnGUI() {
		GUI.skin = skinIngame;
		
		GUIStyle textStyle = new GUIStyle(GUI.skin.label);
		textStyle.normal.textColor = Color.white;

		GUIStyle textStyle2 = new GUIStyle(GUI.skin.label);
		textStyle2.normal.textColor = Color.black;

      textStyle.alignment = TextAnchor.UpperCenter;
	  textStyle2.alignment = TextAnchor.UpperCenter;

	  textStyle.fontSize = 24;
	  textStyle2.fontSize = 24;

      
		// The black copy is drawn first, then the white copy one pixel left and down over it,
		// giving the text a dark shadow.
		GUI.Label (new Rect (0, 40, Screen.width, 130),infoSingleton.textFinal ,textStyle2);
		GUI.Label (new Rect (-1, 41, Screen.width, 130),infoSingleton.textFinal ,textStyle);
    }

}
