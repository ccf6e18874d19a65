using UnityEngine;

/// <summary>
/// Ground crack that steps through three frames and removes itself.
/// </summary>
public class Carck : MonoBehaviour {

	private	Sprite[] 			  	sprites;
	private float 					framesPerSecond = 0.3f;
	private SpriteRenderer			spriteRenderer;
	private float 					index 			= 0;
	private int[] 					play 			= new int[]{0, 1, 2};

	// Use this for initialization
	void Start () 
	{
		spriteRenderer 				= renderer as SpriteRenderer;

		sprites						= infoSingleton.crackAnim;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Index calcul
		index += Time.deltaTime * framesPerSecond;
		// At 0.3 frames per second each frame lasts about 3.3 seconds; the crack goes once the
		// third frame has been shown, about 10 seconds in.
		if (index >= play.Length)
		{
			Destroy(gameObject);
			return;
		}
		spriteRenderer.sprite = sprites[play[(int)index]];
	}
}
