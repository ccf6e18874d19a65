/*
 * Plays a looping three-frame fire or lightning effect held at a fixed offset from a boss and
 * fades it out until it destroys itself. The spawner calls initBossFire with the boss, the offset
 * and the sheet choice; from then on Update re-places the effect on the boss every frame, steps
 * the animation by elapsed time and lowers the alpha by a fixed amount per frame, so the fade
 * alone decides its lifetime.
 */
using UnityEngine;

public class BossFire : MonoBehaviour {

	private 	const int 	ANIM_PLAY  		= 0;
	private 	const int 	ANIM_DEAD  		= 1;

	public 	Sprite[] 			  	sprites;
	private float 					framesPerSecond = 8.0f;
	private SpriteRenderer			spriteRenderer;
	private float 					index 			= 0;
	private int[] play = new int[]{0, 1, 2};
	private int[] dead = new int[]{3};

	private int 	numSpriteActual 	= 0;
	public 	float 					angle = 0;
	private int 	stateFireBolt 		= ANIM_PLAY;

	public float 					speed = 3;

	private GameObject 				bossObj;
	private Vector2 				posOriginal;

	void Start () 
	{
		// The fire sheet is only the default: the sheet chosen in initBossFire is kept.
		spriteRenderer 				= renderer as SpriteRenderer;

		if (sprites == null)
			sprites					= infoSingleton.fireBoss;
	}

	/// <summary>
	/// _fire true uses the fire sheet at double scale; false uses the lightning aura at triple
	/// scale. Scaling is multiplied, so calling this twice compounds it.
	/// </summary>
	public void initBossFire(GameObject _boss, Vector2 newPos, float _angle, bool _fire)
	{
		spriteRenderer  			= renderer as SpriteRenderer;
		bossObj						= _boss;
		posOriginal					= newPos;

		transform.position 			= new Vector3(bossObj.transform.position.x + posOriginal.x, bossObj.transform.position.y + posOriginal.y, bossObj.transform.position.z);

		if (_fire == true)
		{
			sprites  						= infoSingleton.fireBoss;
			transform.localScale 		= transform.localScale * 2f;
		}
		else
		{
			sprites  						= infoSingleton.aura_lightning; 
			transform.localScale 		= transform.localScale * 3f;
		}
		
		// Only badguyGroups 5 and 6 change the tint; for any other group the renderer keeps its
		// existing colour.
		if( infoSingleton.badguyGroups == 5 )
		{
			spriteRenderer.color		= infoSingleton.lightblue;
		}
		else if( infoSingleton.badguyGroups == 6 )
		{
			spriteRenderer.color		= infoSingleton.red;
		}
	}

	void Update () 
	{
		// bossObj is only assigned in initBossFire, so that call has to come before the first
		// Update; the effect follows the boss each frame rather than being parented to it.
		transform.position 				= new Vector3(bossObj.transform.position.x + posOriginal.x, bossObj.transform.position.y + posOriginal.y, bossObj.transform.position.z);

		// Alpha drops by 0.01 per frame regardless of frame rate: from full opacity about 100
		// frames pass before it falls under 0.01, roughly 1.7 seconds at 60 fps.
		spriteRenderer.color 		= new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, spriteRenderer.color.a - 0.01f);

		if (spriteRenderer.color.a < 0.01f) 
		{
			Destroy(gameObject);
		}

		//Index calcul
		index += Time.deltaTime * framesPerSecond;

		// With framesPerSecond 8 at 60 fps index grows about 0.133 per frame, so each of the three
		// sprites shows for about 7.5 frames; the modulo keeps index inside the frame list.
		switch (stateFireBolt)
		{
			case ANIM_PLAY:
				index = index % play.Length;
				numSpriteActual = play[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
			break;

			case ANIM_DEAD:
				index = index % dead.Length;
				numSpriteActual = dead[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		}
	}
}
