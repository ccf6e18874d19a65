/*
 * Drives one fetus enemy each frame. It takes the position of whichever player infoSingleton
 * reports as the one being attacked, faces that point and sets its draw order against it, walks
 * toward it, and starts a delayed attack while it touches a player. It also plays a sprite
 * animation chosen by stateEnemy. Start must run first: it sets spriteRenderer and calls
 * initFetus, which picks the big or small sprite set before Update indexes into sprites. The
 * collision and trigger callbacks set isCollissionPlayer and _isAttacking, which fighting reads to
 * choose between walking and hitting.
 */
using UnityEngine;

public class Fetus : BadGuy
{
	#region private fields

	private bool follow;
	private Vector2 start;
	private bool attackplayer;
	private int stillCounter;
     
    private Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float index;

	/// <summary>
	/// Animation states stored in stateEnemy; the switch in Update maps each state to one of the
	/// frame tables below.
	/// </summary>
	private const int ENEMY_PLAY = 0;
	private const int ENEMY_HIT = 1;
	private const int ENEMY_STILL = 2;
	private const int ENEMY_DEAD = 3;
	
	
	

	/// <summary>
	/// Values kept in directionEnemey, so Update rewrites localScale only when the side changes.
	/// </summary>
	private const int DIRECTION_E = 0;
	private const int DIRECTION_O = 1;
	
	#endregion

	#region public variables
	
	private bool isMoving = true;
	
	private float moveSpeed = 0.005f;
	private float sprint = 0.3f;
	private int maxDistance = 60;
	private float framesPerSecond = 5;

	
	private int stateEnemy;

	/// <summary>
	/// Each entry is an index into sprites. index, advanced by framesPerSecond, picks an entry
	/// after a modulo by the table length. At 5 frames per second this six-entry walk loop lasts
	/// 1.2 seconds.
	/// </summary>
	private int[] play = new int[] {0,1,1,1,0, 2};
	private int[] hit = new int[] {1, 2}; /// ANIMATION HIT 
	private int[] still = new int[] {0}; /// ANIMATION STILL 
	private int[] dead = new int[] {3,4,5}; /// ANIMATION DEAD 
	
	public GameObject shadow;

	GameObject player;

	private int directionEnemey = DIRECTION_O;
	private Vector3 aj;
	#endregion

	// Use this for initialization
	void Start () {
	
		spriteRenderer=renderer as SpriteRenderer;                
		initFetus();		
		initBadGuy();
		// initFetus set this to 0; it is replaced after initBadGuy has run.
		_maxBloodPuddleScale = 0.001f;
		player = GameObject.Find ("hero");
		direction_enemy = 4;
		// Spawns a life bar at this position and binds it to this object, passing 0.85 for big
		// fetuses and 0.52 for small ones.
		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"),new Vector3(transform.position.x,transform.position.y,transform.position.z),new Quaternion(0f,0f,0f,0f)) as GameObject;
		if(_Big)
			barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject,0.85f);
		else	
			barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject,0.52f);

	}

	private void spriteControl() {
		if(_Big)
			sprites = infoSingleton.fetus_02;
		else
			sprites = infoSingleton.fetus_01;
	}

	public void initFetus (int _x = 0, int _y = 0)
	{
		typeEnemyBlood = 4;
		_maxBloodPuddleScale = 0f;
		_dps = true;
		transform.position = new Vector3(Random.Range(transform.position.x - 5, transform.position.x + 6), Random.Range(transform.position.y -4, transform.position.y + 1), transform.position.z);

		// Random.Range(0,100) gives 0 to 99, so the fetus is big when the roll exceeds miniChance.
		// With miniChance 70, rolls 71 to 99 make it big, 29 percent. On the map named BOSS it is
		// always big.
		if(Random.Range(0,100) > infoSingleton.miniChance || infoSingleton.MapName == "BOSS")
			_Big = true;

		if(_Big){
			sprites = infoSingleton.fetus_02;
			// The shadow and the box collider are sized to the chosen sprite set; the shadow's z
			// takes the y position.
			shadow.transform.position = new Vector3(transform.position.x + 0.15f, transform.position.y + 0.15f, transform.position.y);
			shadow.transform.localScale =  new Vector3(9,2f,0);
			GetComponent<BoxCollider2D>().size = new Vector2(2.5f,1.6f);
			GetComponent<BoxCollider2D>().center = new Vector2(0,0.9f);
		}else{		
			sprites = infoSingleton.fetus_01;
			shadow.transform.position = new Vector3(transform.position.x, transform.position.y - 0.135f, transform.position.y);
			shadow.transform.localScale =  new Vector3(5,1.5f,0);
			GetComponent<BoxCollider2D>().size = new Vector2(1.5f,0.8f);
			GetComponent<BoxCollider2D>().center = new Vector2(0,0.3f);

		}
		name = "Fetus";
		follow = true;
		facing = Random.Range(0, 4);
		start = new Vector2(_x, _y);

	}

	// Update is called once per frame
	public void Update () {

		// Nothing moves or animates while the game is in the stop state.
		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP)
			return;



		// Any value other than PLAYER_1 makes player 2's position the target aj.
		ai = infoSingleton.numPlayerAttack();
		if(ai == infoSingleton.PLAYER_1)
			aj = infoSingleton.posPlayer1;
		else
			aj = infoSingleton.posPlayer2;
		
		// A fetus lower on screen than the target gets sortingOrder 9; otherwise it gets 1.
		if(transform.position.y < aj.y){
			GetComponent<SpriteRenderer>().sortingOrder = 9;
		} else {
			GetComponent<SpriteRenderer>().sortingOrder = 1;
		}

		if(!_isDead){
			// When the target is to the right, x scale becomes -1 and direction_enemy 1; otherwise
			// x scale is 1 and direction_enemy 3.
			if (transform.position.x < aj.x) {
				if(directionEnemey != DIRECTION_E){
					directionEnemey = DIRECTION_E;
					direction_enemy = 1;
					transform.localScale = new Vector3(-1, 1, 1);
				}
			} else if(directionEnemey != DIRECTION_O && directionEnemey != DIRECTION_O){
				directionEnemey = DIRECTION_O;
				direction_enemy = 3;
				transform.localScale = new Vector3(1, 1, 1);
			}
		}

		// Death is read from either _health or Life. The stateEnemy check makes the kill count,
		// slay and the collider and shadow shutdown run once, and the reset of index starts the
		// death frames at the first entry.
		if(_health < 0.01f || GetComponent<Life>().life <= 0){
			if(stateEnemy != ENEMY_DEAD){
				infoSingleton.numKill ++;
				slay();
				stateEnemy = ENEMY_DEAD;
				index = 0;
				isAnimFinish = false;
				_isDead = true;
				GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
			}
		}
	
		if(!_isDead && !_isStunned){			

			if(follow)
				fighting();

			if(isCollissionPlayer){
				follow = true;
				if(!_isAttacking)
					_isAttacking = false;
			}else{
				_isAttacking = false;
			}		
		}else if(!_isDead){
			switch(facing){
				case DIRECTION_E:
				case DIRECTION_O:
				case 2: 
				case 3:
					stateEnemy = ENEMY_PLAY;
				break;
			}
		}

		index += Time.deltaTime * framesPerSecond;
			
		switch (stateEnemy) { /// ANALISAR A MONSTA
			case ENEMY_DEAD: /// ANIMACION MUERTE
				if(!isAnimFinish){
					// dead has 3 entries. Once index passes 2, isAnimFinish is set and one more
					// wrapped frame is drawn; after that the case skips drawing, so the last
					// sprite stays.
					if(index > dead.Length -1){
						isAnimFinish = true;
					}
					index = index % dead.Length;
					spriteRenderer.sprite = sprites[dead[(int)index]];
				}
				break;
			case ENEMY_PLAY: /// ANIMACION CAMINAR
					index = index % play.Length;
					spriteRenderer.sprite = sprites[play[(int)index]];
					// Frames showing sprite 1 hold position. Other frames step 0.01 units per
					// Update toward aj, so speed depends on frame rate.
					if(play[(int)index] != ENEMY_HIT && !isCollissionPlayer && !_isStunned){
						transform.position =  Vector3.MoveTowards(transform.position ,aj ,moveSpeed * 2);
					}
				break;
			case ENEMY_STILL: /// ANIMACION PARADO VIVO
				index = index % still.Length;
				spriteRenderer.sprite = sprites[still[(int)index]];
				break;
			case ENEMY_HIT: /// ANIMACION GOLPE
				if(!isAnimFinish){
					if(index > hit.Length -1){
						isAnimFinish = true;
					}
					index = index % hit.Length;
					spriteRenderer.sprite = sprites[hit[(int)index]];
				}else{
					isAnimFinish = true;
					stateEnemy = ENEMY_STILL;
				}
				break;
		}
		UpdateBadGuy ();
	}

	#region AI

	/// <summary>
	/// Not attacking and not stunned means walk. Otherwise, once _attackDelayAlarm is below zero,
	/// it resets the alarm to 50, restarts the hit frames and has Invoke call performAttack by name
	/// 0.2 seconds later. The ENEMY_HIT check keeps a running hit from restarting.
	/// </summary>
	public void fighting(){
		follow = true;
		if (!_isAttacking && !_isStunned){
			
			stateEnemy = ENEMY_PLAY;	
		}else if(_attackDelayAlarm < 0 && !_isStunned && stateEnemy != ENEMY_HIT){
			_attackDelayAlarm = 50;
			stateEnemy = ENEMY_HIT;
			index = 0;
			isAnimFinish = false;
			Invoke("performAttack",0.2f);				
		}
		if(_isStunned){
			stateEnemy = ENEMY_STILL;		
		}
	}
	
	
	void OnCollisionEnter2D(Collision2D other){
		DoCollision(other.gameObject);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		DoCollision(other.gameObject);
	}
	
	
	/// <summary>
	/// A Player tag records contact and the player's PlayerController number in ai, though Update
	/// overwrites ai from infoSingleton each frame.
	/// </summary>
	void DoCollision (GameObject other)
	{
		if (other.tag == "Player")
		{
			isCollissionPlayer = true;
			_isAttacking = true;
			ai = other.gameObject.GetComponent<PlayerController>().numPLayer; 		
		}else if(other.tag == "Super"){
			isCollissionSpecial = true;
		}
	}
	
	
	/// <summary>
	/// A collision exit or a trigger exit with a player clears contact.
	/// </summary>
	void OnCollisionExit2D(Collision2D coll){
		if(coll.gameObject.tag == "Player"){
			isCollissionPlayer = false;
			_isAttacking = false;
		}
	}
	
	void OnTriggerExit2D(Collider2D coll){
		if(coll.gameObject.tag == "Player"){
			isCollissionPlayer = false;
			_isAttacking = false;
		}
	}

#endregion
}
