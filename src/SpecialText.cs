/*
 * Floating text label whose colour, and for some codes wording, addText sets from a type code. The
 * same code, stored in typeFont, drives its motion: Update raises type 0 text steadily and pulses
 * type 1 text in size, while Start gives enemy and player texts a 1.25 second lifetime and a
 * random motion. addSize, changeColor and changeText adjust the label after creation.
 */
using UnityEngine;
using System;

using TMPro;

public class SpecialText : MonoBehaviour {
	
	private TextMeshPro 			m_textMeshPro;
	private TextMeshProFont 		m_FontAsset;
	
	private int 					typeFont;
	
	private float  					step;
	
	private bool 					isUp 					= true;
	private float  					size 					= 4;
	
	void Start () 
	{
		//TEXTO EN MOVIMIENTO
		gameObject.GetComponent<MeshRenderer>().sortingLayerName         = "mazmorraSuperior";
		// Order 100 on mazmorraSuperior draws the text above lower-ordered renderers on that
		// layer.
		gameObject.GetComponent<MeshRenderer>().sortingOrder             = 100;
		
		//TEXTOS CON DURACION
		if(typeFont == infoSingleton.FONT_ENEMY || typeFont == infoSingleton.FONT_PLAYER)
		{
			// Start runs after an addText call made in the same frame as instantiation, so
			// typeFont still holds the text type here; it is then replaced by 0 or 1 (Range(0,2)),
			// so these texts either rise or pulse.
			Destroy(gameObject, 1.25f);
			typeFont = UnityEngine.Random.Range(0,2);
		}
		
		gameObject.transform.parent = UnityEngine.GameObject.Find("Elements").transform;
	}
	
	public void addText(string text, Color colorText, int typeText)
	{
		//TEXTO EN MOVIMIENTO
		GetComponent<TextMeshPro>().text 		= text;
		GetComponent<TextMeshPro>().color 		= colorText;
		// For types other than FONT_ENEMY and FONT_PLAYER, typeFont keeps the code, so only codes
		// 0 and 1 move and the rest stay still.
		typeFont 								= typeText;
		
		
		//TEXTO ENEMIGO
		if(typeText == -1)
		{
			// The branches are tested in order and the first match wins; any type without a branch
			// keeps colorText.
			GetComponent<TMPro.TextMeshPro>().color = infoSingleton.purple;
		}
		//Enemigo
		else if(typeText == infoSingleton.FONT_ENEMY)
		{
			GetComponent<TMPro.TextMeshPro>().color = infoSingleton.purple;
		}
		//Resistance
		else if(typeText == 2)
		{
			GetComponent<TMPro.TextMeshPro>().color = infoSingleton.red;
		}
		//Heroe
		else if(typeText == infoSingleton.FONT_PLAYER)
		{
			GetComponent<TMPro.TextMeshPro>().color = new  Color(26f/255f,53f/255f,99F/255f);
		}
		//Chop!
		else if (typeText == 7)
		{
			GetComponent<TMPro.TextMeshPro>().text 	= "Chop!";
			GetComponent<TMPro.TextMeshPro>().color = infoSingleton.orange;
		}
		//DeathStrike!
		else if (typeText == infoSingleton.FONT_DEATHSTRIKE)
		{
			GetComponent<TMPro.TextMeshPro>().text 	= "DeathStrike!";
			GetComponent<TMPro.TextMeshPro>().color = infoSingleton.orange;
		}
		//CRITICAL
		else if(typeText == 11)
		{
			// Critical text takes the colour of player 1's aura type; aura types 4 and 6 both give
			// purple, and any other value leaves the colour from colorText.
			if(infoSingleton.playerAuraType_P1 == -1)
			{
				GetComponent<TMPro.TextMeshPro>().color 	= new Color(1,1,1);
			}
			if(infoSingleton.playerAuraType_P1 == 0)
			{
				GetComponent<TMPro.TextMeshPro>().color 	= infoSingleton.lightblue;
			}
			if(infoSingleton.playerAuraType_P1 == 1)
			{
				GetComponent<TMPro.TextMeshPro>().color 	= infoSingleton.red;
			}
			if(infoSingleton.playerAuraType_P1 == 2)
			{
				GetComponent<TMPro.TextMeshPro>().color 	= infoSingleton.yellow;
			}
			if(infoSingleton.playerAuraType_P1 == 3)
			{
				GetComponent<TMPro.TextMeshPro>().color 	= infoSingleton.greenyellow;
			}
			if(infoSingleton.playerAuraType_P1 == 4)
			{
				GetComponent<TMPro.TextMeshPro>().color 	= infoSingleton.purple;
			}
			if(infoSingleton.playerAuraType_P1 == 5)
			{
				GetComponent<TMPro.TextMeshPro>().color 	= infoSingleton.orange;
			}
			if(infoSingleton.playerAuraType_P1 == 6)
			{
				GetComponent<TMPro.TextMeshPro>().color 	= infoSingleton.purple;
			}
		}
		//-Barrera
		else if(typeText == 12)
		{
			GetComponent<TMPro.TextMeshPro>().text 			= "-";
			GetComponent<TMPro.TextMeshPro>().color 		= infoSingleton.red;
		}
		//Mejor Puntuacion!
		else  if(typeText == 13)
		{
			GetComponent<TMPro.TextMeshPro>().color 		= infoSingleton.orange;
		}
		//Partida guardada
		else  if(typeText == 14)
		{
			GetComponent<TMPro.TextMeshPro>().text 			= "Game Saved";
			GetComponent<TMPro.TextMeshPro>().color 		= new Color(1,1,1);
		}
		//TEXTO CON DURACION
		else if(typeText == infoSingleton.FONT_PICKUP)
		{
			GetComponent<TMPro.TextMeshPro>().color         = new Color(1,1,1);
		}
	}
	
	/// <summary>
	/// Sets the font size; the pulsing text (typeFont 1) bounces on from this size.
	/// </summary>
	public void addSize(float newSize)
	{
		// size is shared with changeSize, so a pulsing label continues from here; a size above 10
		// while growing turns it downward on the next step.
		size = newSize;
		GetComponent<TMPro.TextMeshPro>().fontSize		= size;
	}
	
	public void changeColor(Color colorText)
	{
		GetComponent<TMPro.TextMeshPro>().color 		= colorText;
	}
	
	//Solo cambia el texto (el narrador lo escribe letra a letra)
	public void changeText(string text)
	{
		GetComponent<TMPro.TextMeshPro>().text 		= text;
	}
	
	void Update () 
	{
		if(typeFont == 0)
		{
			step += 0.0001f;
			// Rising is per frame: 0.01 units each frame, about 0.6 units per second at 60 fps.
			transform.position = new Vector3(transform.position.x,transform.position.y+0.01f,transform.position.z);
		}
		else if(typeFont == 1)
		{
			changeSize();
		}
	}

	private void changeSize()
	{
		// Size steps 0.2 per frame between just under 4 and just over 10: from 4 it takes 31
		// frames to reach 10.2, then 32 to fall to 3.8, about 63 frames per cycle.
		if (isUp) 
		{
			size += 0.2f;
			
			if (size > 10) 
			{
				isUp = false;
			}
		}
		else
		{
			size -= 0.2f;
			
			if (size < 4) 
			{
				isUp = true;
			}
		}

		GetComponent<TMPro.TextMeshPro>().fontSize		= size;
	}
}
