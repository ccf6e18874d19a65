/*
 * Runs a fiend minion with a health of 1. It plays an idle loop until a random delay in begin runs
 * out, then walks at the tracked player and strikes on contact. Start calls initFiend and then
 * initBadGuy, forces health and Life to 1, and spawns a dead-body prop that it records in
 * infoSingleton.listElementsRoom. Update uses ai, set by DoCollision, to choose the target aj,
 * handles death, calls fighting while following, and advances the sprite animation for stateEnemy.
 * The dopper flag makes the PlayerStats count and the random drop happen once.
 */
using UnityEngine;

public class Fiend : BadGuy
{
	#region private fields
	public Shader shader;
	private bool dopper = false;
	private bool follow;
	private Vector2 start;
	private bool attackplayer;
	private int stillCounter;
	
	private float begin;
	
	private Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float index;

	/// <summary>
	/// These state numbers differ from the fetus's. ENEMY_ALIVE is the starting idle loop until
	/// fighting switches to walking.
	/// </summary>
	private const int ENEMY_DEAD = 0;
	private const int ENEMY_STILL = 1;
	private const int ENEMY_ALIVE = 2;
	private const int ENEMY_WALK = 3;
	private const int ENEMY_HIT = 4;

	
	
	private const int DIRECTION_E = 0;
	private const int DIRECTION_O = 1;
	
	
	
	#endregion

	#region public variables
	
	private bool isMoving = true;
	
	private float moveSpeed = 0.03f;
	private float sprint = 0.4f;
	private int maxDistance = 60;
	private float framesPerSecond = 15;
	/// <summary>
	/// Used only in ENEMY_STILL; Start rerolls it to a random value between 10 and 20.
	/// </summary>
	private float framesPerSecondStill = 15;
	private int[] dead = new int[] {0,4};
	private int[] still = new int[] {0}; /// ANIMATION STILL 
	/// <summary>
	/// Ten-entry idle loop; at 15 frames per second it repeats every two-thirds of a second.
	/// </summary>
	private int[] alive = new int[] {0, 1, 5,1,5,1,5,1,0, 0}; /// ANIMATION ALIVE 
	private int[] walk = new int[] {0, 2}; /// ANIMATION WALK 
	private int[] hit = new int[] {0, 3}; /// ANIMATION HIT


	private int stateEnemy = ENEMY_ALIVE;
	public GameObject shadow;
	GameObject player;
	private float distanceMinAttack = 0.8f;

	private int directionEnemey = DIRECTION_O;
	private Vector3 aj;

	
	#endregion


	void Start () {
		
		spriteRenderer=renderer as SpriteRenderer;
		initFiend();		
		initBadGuy();


		player = GameObject.Find("hero");
		 
		_health = 1;
		GetComponent<Life>().life = 1;
		GetComponent<Life>().lifeMax = 1;

		// The dead-body prop appears 0.3 units left of and 0.2 units below the fiend.
		GameObject deadBody  = Instantiate(Resources.Load("prefabs/Elements/DeadBodies"),new Vector3(transform.position.x -0.3f,transform.position.y - 0.2f,transform.position.z),new Quaternion(0f,0f,0f,0f)) as GameObject;
		infoSingleton.listElementsRoom.Add(deadBody);
		_maxBloodPuddleScale = 0.0f;
		framesPerSecondStill= Random.Range(10f,20f);
		
		
	}

	
	
	public void initFiend (int _x = 0, int _y = 0)
	{
		_Minnion = true;
		sprites = infoSingleton.fiend;
		transform.position = new Vector3(Random.Range(transform.position.x - 5, transform.position.x + 6), Random.Range(transform.position.y -4, transform.position.y + 1), transform.position.z);
		_health = 1f;
		name = "Fiend";
		_speed = 50;
		_Minnion = true;
		// The integer Range gives 1 to 4. Update subtracts 0.005 per frame, so following starts
		// after 200 to 800 frames unless a player touches the fiend first.
		begin =  Random.Range(1, 5);
		start = new Vector2(_x, _y);
		_heartDropChance = 10;
		_itemDropChance = 0;
		
	}
	
	// Update is called once per frame
	public void Update () {

		// ai keeps its value until DoCollision stores a player number; anything but PLAYER_1
		// targets player 2.
		if(ai == infoSingleton.PLAYER_1)
			aj = infoSingleton.posPlayer1;
		else
			aj = infoSingleton.posPlayer2;

		begin -= 0.005f;
		if(_health < 0.01f || GetComponent<Life>().life <= 0){
			if(stateEnemy != ENEMY_DEAD){
				slay();
				stateEnemy = ENEMY_DEAD;
				index = 0;
				isAnimFinish = false;
				GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
				// dopper makes the count and the drop run once even if this block is entered
				// again.
				if(!dopper){
					PlayerStats.fiends ++;
					// At exactly 100 the count drops to -100000, far from 100 again.
					if(PlayerStats.fiends == 100){
						PlayerStats.fiends = -100000;
					}
					dopper = true;
					// A drop happens 30 percent of the time. On EASY, read from PlayerPrefs for
					// the save slot, 40 percent of drops are hearts and the rest coins, giving 12
					// percent hearts and 18 percent coins overall. Other difficulties give only
					// coins.
					if(Random.Range(0,100) < 30){
						Debug.Log("Tengo " + PlayerPrefs.GetString (infoSingleton.saveSlot + "_DIFFICULT"));
						if(PlayerPrefs.GetString (infoSingleton.saveSlot + "_DIFFICULT") == "EASY"){
							if(Random.Range(0,100) < 40){
								Instantiate(Resources.Load("prefabs/Elements/PickupHeart"),new Vector3(transform.position.x,transform.position.y,transform.position.z),new Quaternion(0f,0f,0f,0f));
							}else{
								Instantiate(Resources.Load("prefabs/Elements/Coins"),new Vector3(transform.position.x,transform.position.y,transform.position.z),new Quaternion(0f,0f,0f,0f));
							}
						}else{
							Instantiate(Resources.Load("prefabs/Elements/Coins"),new Vector3(transform.position.x,transform.position.y,transform.position.z),new Quaternion(0f,0f,0f,0f));
						}
				}
					
				}
			}
		}
		if(!_isDead && !_isStunned){

			if(begin < 0)
				follow = true;

			if(follow)
				fighting();

		}else if(_isDead){			
			// Zeroed for good once dead; a stun only pauses fighting.
			moveSpeed = 0f;
		}
			

		// The still state uses its own randomized rate; every other state uses 15.
		if(stateEnemy == ENEMY_STILL){
			index += Time.deltaTime * framesPerSecondStill;
		}else{
			index += Time.deltaTime * framesPerSecond;
		}
		switch (stateEnemy) { /// ANALISAR A MONSTA
			case ENEMY_DEAD: /// ANIMACION MUERTE
				if(!isAnimFinish){
					if(index > dead.Length -1){
						isAnimFinish = true;
					}
					index = index % dead.Length;
					spriteRenderer.sprite = sprites[dead[(int)index]];
				}
				break;
			case ENEMY_ALIVE: /// ANIMACION PARADO VIVO
				index = index % alive.Length;
				spriteRenderer.sprite = sprites[alive[(int)index]];
				break;
			case ENEMY_WALK: /// ANIMACION CAMINAR
					index = index % walk.Length;
    				spriteRenderer.sprite = sprites[walk[(int)index]];
				break;
			case ENEMY_HIT: /// ANIMACION GOLPE
				if(!isAnimFinish){
					if(index > hit.Length){
						isAnimFinish = true;
					}
					index = index % hit.Length;
					spriteRenderer.sprite = sprites[hit[(int)index]];
				}else{
					// A finished hit drops to ENEMY_STILL until fighting picks a new state.
					isAnimFinish = true;
					stateEnemy = ENEMY_STILL;
				}
				break;
		}
		
		UpdateBadGuy ();
	}

	/// <summary>
	/// Faces the shared infoSingleton.posPlayer, but steps toward aj by moveSpeed each call while
	/// not touching a player. While in contact with the alarm below zero, it resets the alarm to
	/// 50, restarts the hit frames and invokes performAttack after 0.2 seconds. A stun overrides
	/// everything with ENEMY_STILL.
	/// </summary>
	public void fighting(){
		follow = true;
		if(transform.position.x < infoSingleton.posPlayer.x) {
			if(directionEnemey != DIRECTION_E){
				directionEnemey = DIRECTION_E;
				transform.localScale = new Vector3(-1, 1, 1);
			}
		} else if(directionEnemey != DIRECTION_O && directionEnemey != DIRECTION_O){
			directionEnemey = DIRECTION_O;
			transform.localScale = new Vector3(1, 1, 1);
		}
		if(!isCollissionPlayer){
			stateEnemy = ENEMY_WALK;
			transform.position =  Vector3.MoveTowards(transform.position ,aj ,moveSpeed);

		}
		if (!_isAttacking && !_isStunned){
			stateEnemy = ENEMY_WALK;
		}else if(_attackDelayAlarm < 0 && !_isStunned && isCollissionPlayer){
			_attackDelayAlarm = 50;
			Debug.Log("ATAKAMOS");
			stateEnemy = ENEMY_HIT;
			index = 0;
			isAnimFinish = false;
			Invoke("performAttack",0.2f);				
		}
		if(_isStunned){
			stateEnemy = ENEMY_STILL;		
		}
	}

	/// <summary>
	/// Repeats only the facing rule from fighting, flipping x scale toward infoSingleton.posPlayer.
	/// </summary>
	private void searchOrientation(float desfase) {
		if(transform.position.x < infoSingleton.posPlayer.x) {
			if(directionEnemey != DIRECTION_E){
				directionEnemey = DIRECTION_E;
				transform.localScale = new Vector3(-1, 1, 1);
			}
		} else if(directionEnemey != DIRECTION_O && directionEnemey != DIRECTION_O){
			directionEnemey = DIRECTION_O;
			transform.localScale = new Vector3(1, 1, 1);
		}
	}

	
	void OnCollisionEnter2D(Collision2D other){
		DoCollision(other.gameObject);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		DoCollision(other.gameObject);
	}
	
	
	void DoCollision (GameObject other)
	{
		if (other.tag == "Player")
		{
			isCollissionPlayer = true;
			_isAttacking = true;
			// Contact starts following at once, skipping the begin delay.
			follow = true;
			ai = other.gameObject.GetComponent<PlayerController>().numPLayer; 		
		}else if(other.tag == "Super"){
			isCollissionSpecial = true;
		}
	}
	
	
	/// <summary>
	/// This handler clears contact but leaves _isAttacking set.
	/// </summary>
	void OnCollisionExit2D(Collision2D coll){
		if(coll.gameObject.tag == "Player"){
			isCollissionPlayer = false;
		}
	}
}
