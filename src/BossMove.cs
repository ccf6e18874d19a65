/*
 * Expanding shockwave that grows, drifts down and fades each frame, hurting any player it touches.
 * Start picks one of three shockWave_2 sprites from badguyGroups, and Update removes the wave once
 * its width passes 3.
 */
using UnityEngine;

public class BossMove : MonoBehaviour {
	
	public 	Sprite[] 			  	sprites;
	private float 					framesPerSecond = 8.0f;
	private SpriteRenderer			spriteRenderer;
	private float 					index 			= 0;
	private int[] 					play 			= new int[]{0, 1, 2};

	private int 	numSpriteActual 	= 0;
	public 	float 					angle 			= 0;
	public 	bool 					block 			= false;

	private int 	power 				= 100;

	// Use this for initialization
	void Start () 
	{
		spriteRenderer 				= renderer as SpriteRenderer;

		sprites						= infoSingleton.shockWave_2;

		name = "bossmove";
		
		if(infoSingleton.badguyGroups == 1) 
		{
			spriteRenderer.sprite = sprites[2];
		}
		else if(infoSingleton.badguyGroups == 2)
		{
			spriteRenderer.sprite = sprites[0];
		}
		else
		{
			spriteRenderer.sprite = sprites[1];
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Growth is per frame, not per second: from a scale of 1, 1.03^38 ≈ 3.07, so the wave is
		// destroyed after about 38 frames, while its alpha, falling 0.03 per frame, already
		// reaches zero around frame 34.
		transform.localScale 		= transform.localScale * 1.03f;
		transform.position 			= new Vector3(transform.position.x, transform.position.y - 0.03f, transform.position.z);

		spriteRenderer.color 		= new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, spriteRenderer.color.a - 0.03f);

		if (transform.localScale.x > 3f)
		{
			Destroy(gameObject);
		}
	}

	#region Collisions

	void OnTriggerEnter2D(Collider2D other) 
	{
		DoCollision(other.gameObject);
	}

	void DoCollision(GameObject other) 
	{
		if(RoomManager.Instance.Pause)
		{
			return;
		}
		
		if(other.tag 								== "Enemy")
		{
			return;
		}

		if (other.tag == "Player")
		{
			Debug.Log("tag "+(other.tag));

			Life life 								= other.GetComponent("Life") as Life;

			if (life != null) //sacamos daño
			{
				if(other.GetComponent<PlayerController>().numPLayer == infoSingleton.PLAYER_1)
				{
					// Damage is the larger of difficulty minus a third of the player's armor and a
					// floor of 5 + dungeonLvl/5: difficulty 10, Armor 6 and dungeonLvl 10 give 8
					// against a floor of 7, so 8 is dealt.
					if (infoSingleton.dificulty - PlayerStats.Armor/3f > (5 + infoSingleton.dungeonLvl/5))
					{
						Debug.Log("PUPITA "+(infoSingleton.dificulty - PlayerStats.Armor/3f));
						life.Hit ((int)(infoSingleton.dificulty - PlayerStats.Armor/3f), false);
					}
					else
					{
						Debug.Log("PUPITA "+(5 + infoSingleton.dungeonLvl/5));
						life.Hit (5 + infoSingleton.dungeonLvl/5, false);
					}
				}
				else
				{
					// Player 2 follows the same rule with PlayerStats2's armor.
					if (infoSingleton.dificulty - PlayerStats2.Armor/3f > (5 + infoSingleton.dungeonLvl/5))
					{
						life.Hit ((int)(infoSingleton.dificulty - PlayerStats2.Armor/3f), false);
					}
					else
					{
						life.Hit (5 + infoSingleton.dungeonLvl/5, false);
					}
				}
			}
		}
	} 
	#endregion
}
