/*
 * Plays a six-frame explosion once, with a sound at the camera position and parented under the
 * Elements object, then destroys itself.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

	public 	Sprite[] 			  	sprites;
	private float 					framesPerSecond = 8.0f;
	private SpriteRenderer			spriteRenderer;
	private float 					index 			= 0;
	private int[] play = new int[]{0, 1, 2, 3, 4, 5};

	private int 	numSpriteActual 	= 0;
	private float 					angle 			= 0;

	private float 					speed = 4;

	// Use this for initialization
	void Start () 
	{
		name         				= "Explosion";
		spriteRenderer 				= renderer as SpriteRenderer;
		
		sprites						= infoSingleton.explosion;
		AudioSource.PlayClipAtPoint(infoSingleton.EXPLODESND, Camera.main.transform.position);

		gameObject.transform.parent = GameObject.Find("Elements").transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Index calcul
		index += Time.deltaTime * framesPerSecond;

		// At 8 frames per second the six sprites take 0.75 seconds; once index passes 6 the object
		// is removed instead of looping.
		if (index > play.Length) 
		{
			Destroy(gameObject);
		}
		else 
		{
			index = index % play.Length;
			numSpriteActual = play[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
		}
	}
}
