/*
 * Short-lived lightning strike that jitters by mirroring itself, fades out and damages the player
 * on contact. Start schedules two timed callbacks: flipFlop repeats at a random 0.1 to 0.2 second
 * interval, and after 0.5 to 0.7 seconds initDestroy sets death, after which Update fades the
 * sprite until it is destroyed. initBossLightning sets the scale and leaves a ground crack one
 * unit below the strike.
 */
using UnityEngine;

public class BossLightning : MonoBehaviour {

	private 	const int 	ANIM_PLAY  		= 0;
	private 	const int 	ANIM_DEAD  		= 1;

	public 	Sprite[] 			  	sprites;
	private float 					framesPerSecond = 8.0f;
	private SpriteRenderer			spriteRenderer;
	private float 					index 			= 0;
	private int[] 					play 			= new int[1];
	private int[] 					dead 			= new int[]{3};

	private int 	numSpriteActual 	= 0;
	public 	bool 					strike 			= false;
	public 	float 					dir;
	public 	bool 					chain;
	public 	bool 					death;
	public 	float 					angle 			= 0;
	private int 	stateLight 		= ANIM_PLAY;

	public int 						timming 		= 20*60;
	public float 					hurtting 		= 20;
	public float 					firetick 		= 1;
	public float 					timer 			= 1000;

	public float 					speed = 15;

	public 	bool 					destroyOnHitWall = true;
	public 	float 					endcount 		= 1.0f;

	// Use this for initialization
	void Start () 
	{
		spriteRenderer 				= renderer as SpriteRenderer;

		sprites						= infoSingleton.aura_lightning;

		// The interval is drawn once, so each strike flips at its own steady rate.
		InvokeRepeating("flipFlop", 0.0f, Random.Range(0.1f, 0.2f));
		Invoke ("initDestroy", Random.Range(0.5f, 0.7f));
	}

	public void initBossLightning(float scale)
	{
		name									= "projectile";
		transform.localScale 					= new Vector3(scale, scale, scale);

		//Generamos el crack del suelo
		GameObject explosion 					= Instantiate(Resources.Load("prefabs/Efectos&Elmentos/crack"),new Vector3(transform.position.x,transform.position.y-1,transform.position.z),transform.rotation) as GameObject; 
		explosion.tag 							= "Decoracion";
	}

	private void flipFlop() 
	{
		transform.localScale 					= new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
	}
	
	private void initDestroy() 
	{
		death 									= true;
	}
	
	// Update is called once per frame
	void Update () 
	{		
		if (death == true) 
		{
			// From full alpha, dropping 0.05 per frame reaches the 0.2 cutoff after about 16 to 17
			// frames.
			spriteRenderer.color 				= new  Color(255f, 255f, 255f, spriteRenderer.color.a - 0.05f);
			
			if (spriteRenderer.color.a < 0.2f) 
			{
				Destroy(gameObject);
			}
		}
	}

	#region Collisions

	void OnTriggerEnter2D(Collider2D other) 
	{
		if (stateLight == ANIM_PLAY)
		{
			DoCollision(other.gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D other) 
	{
		if (stateLight == ANIM_PLAY)
		{
			DoCollision(other.gameObject);
		}
	}

	void DoCollision(GameObject other) 
	{
		// While the room is paused, contacts are ignored entirely.
		if(RoomManager.Instance.Pause)
		{
			return;
		}

		Life life 					= other.GetComponent("Life") as Life;
		
		if (other.tag == "Player") 
		{
			//sacamos daño
			int stat 				= 5 + infoSingleton.dungeonLvl/5;
			// Damage grows with dungeon depth through integer division: at dungeonLvl 12, stat is
			// 5 + 2 = 7, and 7 × 3.5 = 24.5 truncates to 24.
			int rangeAttack 		= (int)(stat * 3.5f);
			life.Hit (rangeAttack, false, string.Empty);
		}
	}
	#endregion
}
