/*
 * Holds one key and text pair taken from the key and text attributes of the reader's current Text
 * element, and tells whether a given key matches it. The reader constructor and addLanguageText
 * fill the pair in the same way, and ignore any element with another name.
 */
using UnityEngine;
using System;
using System.Xml;

//Clase generica paretida creada para guardar variables desda fichero xml a memoria
public class LanguageTexts : MonoBehaviour {

    private string key;
    private string text;

	public LanguageTexts() {

	}

    public LanguageTexts(XmlTextReader aXmlString)
    {
        if (aXmlString.Name == "Text")
        {
            key = aXmlString.GetAttribute("key");
            text = aXmlString.GetAttribute("text");
        }
    }

    public void addLanguageText(XmlTextReader aXmlString)
    {
        if (aXmlString.Name == "Text")
        {
            key = aXmlString.GetAttribute("key");
            text = aXmlString.GetAttribute("text");
        }

    }


    public bool searchKey(string keySearch)
    {
        if (keySearch != null)
        {
            // The comparison is case-sensitive and ordinal; an entry with a null key matches
            // nothing.
            return keySearch.Equals(key);

        }
        return false;
    }

    public string returnText()
    {
        return text;
		
    }
}
