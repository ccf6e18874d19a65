/*
 * Looping three-frame fire from the fireDead sheet that shrinks each frame until it is small
 * enough to destroy itself; Start places it under Elements and adds it to the room's element list.
 */
using UnityEngine;

public class Fire : MonoBehaviour {

	private 	const int 	ANIM_PLAY  		= 0;
	private 	const int 	ANIM_DEAD  		= 2;

	public 	Sprite[] 			  	sprites;
	private float 					framesPerSecond = 8.0f;
	private SpriteRenderer			spriteRenderer;
	private float 					index 			= 0;
	private int[] play = new int[]{0, 1, 2};
	private int[] dead = new int[]{3};

	private int 	numSpriteActual 	= 0;
	public 	float 					angle 			= 0;
	private int 	stateAnim 		= ANIM_PLAY;

	public float 					speed 			= 3;

	// Use this for initialization
	void Start () 
	{
		spriteRenderer 				= renderer as SpriteRenderer;

		sprites						= infoSingleton.fireDead;

		gameObject.transform.parent = GameObject.Find("Elements").transform;

		infoSingleton.listElementsRoom.Add(gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Index calcul
		index += Time.deltaTime * framesPerSecond;
		
		index = index % play.Length;
		numSpriteActual = play[(int)index];
		spriteRenderer.sprite = sprites[numSpriteActual];

		// Shrinking is per frame: from scale 1, 0.985 to the 107th power is just under 0.2, so the
		// fire lasts about 107 frames.
		transform.localScale 		= transform.localScale * 0.985f;
		
		if (transform.localScale.x < 0.2f)
		{
			Destroy(gameObject);
		}
	}
}
