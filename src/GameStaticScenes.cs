/*
 * Loads localized texts from an XML resource into a shared static table and looks them up by key,
 * picks the language from the system language, tests two rectangles for overlap, and saves or
 * restores both players' key bindings through PlayerPrefs. selectLanguage sets
 * infoSingleton.LANGUAGE, which loadTexts then uses to build the resource path. searchKey reads
 * the table that loadTexts fills. chargeControls reads saved bindings, or falls back to
 * resetControls, which writes defaults and saves them through saveKeys.
 */
using UnityEngine;
using System;
using System.Xml;
using System.IO;

public class GameStaticScenes : MonoBehaviour {
	/// <summary>
	/// Static, so one table is shared by every instance; it stays null until loadTexts runs.
	/// </summary>
	static LanguageTexts[] TEXTS;

	// Use this for initialization
	void Start () {
	
    }
	
	
	// Update is called once per frame
	void Update () {
	
	}


    public void loadTexts()
    {
        
        // Fixed 500-slot table; slots after the last loaded entry stay null, and searchKey skips
        // them.
        LanguageTexts[] textLanguages = new LanguageTexts[500];
        // The path is "Languages/" plus the current language code; if no such resource exists,
        // TEXTS ends up all nulls and every lookup returns an empty string.
        TextAsset xmlFile = Resources.Load("Languages/"+infoSingleton.LANGUAGE) as TextAsset;
        int numLanguages=0;
        if (xmlFile != null)
        {
            XmlTextReader xmlReader = new XmlTextReader(new StringReader(xmlFile.text));
            xmlReader.XmlResolver = null;

            // Read visits every node, and a closing Text tag also has the name "Text"; the entry
            // built for it gets null key and text, so it never matches a non-null key.
            while (xmlReader.Read())
            {
                if (xmlReader.Name == "Text")
                {
                    LanguageTexts languageText = new LanguageTexts();
                    languageText.addLanguageText(xmlReader);
                    textLanguages[numLanguages] = languageText;
                    numLanguages += 1;
                }
            }
        }
        // The whole table is replaced, even when no file was found.
        TEXTS = textLanguages;
        
    }

    
    public string searchKey(string key)
    {
        // An empty key returns empty at once; a null key passes this check but matches no entry,
        // because LanguageTexts.searchKey returns false for null, so it also returns empty.
        if (key != string.Empty)
        {

            Debug.Log("Text " + key);
            // Linear scan in file order; the first entry with an equal key wins, so later
            // duplicates are never returned.
            for (int i = 0; i < TEXTS.Length; i++)
            {
                if(TEXTS[i] != null && TEXTS[i].searchKey(key)){
                     return TEXTS[i].returnText();
                }
            }
        }
        return string.Empty;
        
    }

    public void selectLanguage()
    {
        // The SystemLanguage enum name is compared as a string; any language not listed below
        // falls back to English.
        string language = Application.systemLanguage.ToString();
        Debug.Log("Idioma de la maquina " + language);
        
        if (language == "Dutch")
        {
            Debug.Log("Dutch");
			infoSingleton.LANGUAGE = infoSingleton.LANGUAGE_DT;
		}
        else if (language == "Russian")
        {
            Debug.Log("Russian");
			infoSingleton.LANGUAGE = infoSingleton.LANGUAGE_RS;
		}
        else if (language == "French")
        {
            Debug.Log("French");
			infoSingleton.LANGUAGE = infoSingleton.LANGUAGE_FH;
		}
        else if (language == "German")
        {
            Debug.Log("German");
			infoSingleton.LANGUAGE = infoSingleton.LANGUAGE_GR;
		}
        else if (language == "Italian")
        {
            Debug.Log("Italian");
			infoSingleton.LANGUAGE = infoSingleton.LANGUAGE_IT;
		}
        else if (language == "English")
        {
            Debug.Log("English");
			infoSingleton.LANGUAGE = infoSingleton.LANGUAGE_EN;
		}
        else if (language == "Spanish")
        {
            Debug.Log("Spanish");
			infoSingleton.LANGUAGE = infoSingleton.LANGUAGE_SP;
		}
        else
        {
            Debug.Log("ninguno");
			infoSingleton.LANGUAGE = infoSingleton.LANGUAGE_EN;
		}
    }


    public bool CGRectIntersectsRect(Rect objA, Rect objB)
    {
        // Rect is a struct, so it is passed by reference to be normalized here.
        FlipNegative(ref objA);
        FlipNegative(ref objB);

        // Strict comparisons, so rectangles that only touch do not count as intersecting: A
        // spanning x 0..10 and B spanning 10..20 give objA.xMax 10 > objB.xMin 10 as false.
        bool a = objA.xMin < objB.xMax;
        bool b = objA.xMax > objB.xMin;
        bool c = objA.yMin < objB.yMax;
        bool d = objA.yMax > objB.yMin;
        return a && b && c && d;
    }

    /// <summary>
    /// Turns a negative size into a positive one covering the same area: x=5, width=-3 becomes x=2,
    /// width=3, still spanning 2..5.
    /// </summary>
    public void FlipNegative(ref Rect r)
    {
        if (r.width < 0)
        {
            r.width *= -1;
            r.x -= r.width;
        }

        if (r.height < 0)
        {
            r.height *= -1;
            r.y -= r.height;
        }
    }
    

    /// <summary>
    /// Any player value other than 1 saves the second player's bindings; they are joined with '*',
    /// e.g. "273","275" becomes "273*275", under "KeyPrefs1" or "KeyPrefs2".
    /// </summary>
    public void saveKeys(int player)
    {
        string text = string.Empty;
        string[] keysControl;
        if (player == 1)
        {
            keysControl = infoSingleton.CONTROL_P1;
        }
        else
        {
            keysControl = infoSingleton.CONTROL_P2;
        }
        for (int i = 0; i < keysControl.Length; i++)
        {
            // The separator goes only between entries, so the string has no trailing '*' that
            // Split would turn into an extra empty entry.
            if (i < keysControl.Length - 1)
            {
                Debug.Log("que nos devuleve" + keysControl[i]);
                text = text + keysControl[i] + "*";
            }
            else
            {
                text += keysControl[i];
            }
        }
        PlayerPrefs.SetString("KeyPrefs" + player, text);


    }

    public void chargeControls()
    {
        infoSingleton.CONTROL_P1 = new string[9];
        infoSingleton.CONTROL_P2 = new string[9];
        // Only the second key is checked; resetControls saves player 1 before player 2, so a prior
        // reset writes both.
        if (PlayerPrefs.HasKey("KeyPrefs2"))
        {
            
            string charge = PlayerPrefs.GetString("KeyPrefs1");
            string charge2 = PlayerPrefs.GetString("KeyPrefs2");

            string[] results = charge.Split("*".ToCharArray());
            string[] results2 = charge2.Split("*".ToCharArray());
            // The loop count comes from player 1's split, and each result fills the matching index
            // of both 9-slot arrays.
            for (int i=0; i < results.Length; i++)
            {
                infoSingleton.CONTROL_P1[i] = results[i];
                infoSingleton.CONTROL_P2[i] = results2[i];
            }
        }

        else
        {

            resetControls();

        }
    }

    /// <summary>
    /// Each slot is indexed by an AutoKeyTypes value and holds a KeyCode number as a string, the
    /// same form chargeControls reads back.
    /// </summary>
    public void resetControls()
    {
        infoSingleton.CONTROL_P1 = new string[9];
		infoSingleton.CONTROL_P2 = new string[9];
		// jugador 1
		infoSingleton.CONTROL_P1[(int)AutoKeyTypes.baseKeyUp] = ((int)KeyCode.UpArrow).ToString();
        infoSingleton.CONTROL_P1[(int)AutoKeyTypes.baseKeyRight] = ((int)KeyCode.RightArrow).ToString();
        infoSingleton.CONTROL_P1[(int)AutoKeyTypes.baseKeyDown] = ((int)KeyCode.DownArrow).ToString();
        infoSingleton.CONTROL_P1[(int)AutoKeyTypes.baseKeyLeft] = ((int)KeyCode.LeftArrow).ToString();
        infoSingleton.CONTROL_P1[(int)AutoKeyTypes.mainWeaponKey] = ((int)KeyCode.A).ToString();
        infoSingleton.CONTROL_P1[(int)AutoKeyTypes.superAction] = ((int)KeyCode.S).ToString();
        infoSingleton.CONTROL_P1[(int)AutoKeyTypes.itemChargedAction] = ((int)KeyCode.D).ToString();
        infoSingleton.CONTROL_P1[(int)AutoKeyTypes.pauseKey] = ((int)KeyCode.F).ToString();
        infoSingleton.CONTROL_P1[(int)AutoKeyTypes.bombkey] = "15";
        //jugador dos
        infoSingleton.CONTROL_P2[(int)AutoKeyTypes.baseKeyUp] = ((int)KeyCode.W).ToString();
        infoSingleton.CONTROL_P2[(int)AutoKeyTypes.baseKeyRight] = ((int)KeyCode.X).ToString();
        infoSingleton.CONTROL_P2[(int)AutoKeyTypes.baseKeyDown] = ((int)KeyCode.Y).ToString();
        infoSingleton.CONTROL_P2[(int)AutoKeyTypes.baseKeyLeft] = "123";
        infoSingleton.CONTROL_P2[(int)AutoKeyTypes.mainWeaponKey] = "124";
        infoSingleton.CONTROL_P2[(int)AutoKeyTypes.superAction] = "125";
        infoSingleton.CONTROL_P2[(int)AutoKeyTypes.itemChargedAction] = "126";
        infoSingleton.CONTROL_P2[(int)AutoKeyTypes.pauseKey] = "127";
        infoSingleton.CONTROL_P2[(int)AutoKeyTypes.bombkey] = "128";

        // Saving right away means the next chargeControls finds KeyPrefs2 and loads these defaults
        // instead of resetting again.
        saveKeys(1);
        saveKeys(2);
    }

    public void destroyControls(int player)
    {
    }
}
