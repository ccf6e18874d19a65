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
		// At 0.3 frames per second each frame lasts about 3.3 seconds.
		index = index % play.Length;
		spriteRenderer.sprite = sprites[play[(int)index]];

		// The wrap above keeps index below 3, so this only triggers once index passes 2 and
		// reaches the third frame, about 6.7 seconds in.
		if (index > play.Length - 1)
		{
			Destroy(gameObject);
		}
	}
}
