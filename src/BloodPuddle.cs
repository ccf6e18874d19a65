/*
 * Colours or reskins a blood puddle to match an enemy type code; Start does no setup, so
 * prepareBloodPuddle fetches the renderer itself before choosing.
 */
using UnityEngine;

public class BloodPuddle : MonoBehaviour {

	private	Sprite[] 			  	sprites;
	private SpriteRenderer			spriteRenderer;

	// Use this for initialization
	void Start () 
	{
	}

	public void prepareBloodPuddle(int typeEnemy)
	{
		spriteRenderer  				 = renderer as SpriteRenderer;

		// Types 2, 3 and 4 keep the current sprite and set both the renderer tint and the
		// material's _Color; any other value, zero and negatives included, swaps in the first
		// blood_puddle sprite and leaves the colour as is.
		if ( typeEnemy == 2)
		{
			spriteRenderer.color = infoSingleton.orange;
			renderer.material.SetColor	("_Color", infoSingleton.orange);
		}
		else if ( typeEnemy == 3)
		{
			spriteRenderer.color = infoSingleton.lightblue;
			renderer.material.SetColor	("_Color", infoSingleton.lightblue);
		}
		else if ( typeEnemy == 4)
		{
			spriteRenderer.color = infoSingleton.purple;
			renderer.material.SetColor	("_Color", infoSingleton.purple);
		}
		else 
		{
			sprites  						 = infoSingleton.blood_puddle; 
			spriteRenderer.sprite			 = sprites[0];
		}
	}
}
