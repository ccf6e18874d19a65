/*
 * Runs a fiend variant that uses the shared fiend sprites with _tank set. It idles until a random
 * delay ends or a player comes within 1.5 units, then chases the tracked player and strikes on
 * contact. Start calls initFiend2 before initBadGuy, sets health to 1 and spawns a dead-body prop.
 * Half the time it also mirrors the fiend, setting DIRECTION_E and moving the body to the other
 * side. Update handles death and the drop once, runs fighting while following, advances the
 * animation for stateEnemy, and then handleAnimation re-faces aj whenever the fiend is alive and
 * not idle. movement is a separate patrol routine driven by facing and maxDistance.
 */
using UnityEngine;

public class Fiend2 : BadGuy
{
	#region private fields
	
	private bool follow;
	private bool attackplayer;
	private int stillCounter;
	

	private Sprite[] sprites;
	private float framesPerSecondStill;
	private SpriteRenderer spriteRenderer;
	private float index;
	private float distanciaAttack = 1.2f;
	private int actualDistance;
	private int numSpriteActual;
	private float begin;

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
	private float sprint = 0.001f;
	private int maxDistance = 200;
	private Vector2 start = Vector2.zero;
	public Vector2 moveEnemey = Vector2.zero;

	private float framesPerSecond = 10;
	private int[] dead = new int[] {0,4};
	private int[] still = new int[] {0}; /// ANIMATION STILL 
	private int[] alive = new int[] {0, 1, 5,1,5,1,5,1,0, 0}; /// ANIMATION ALIVE 
	private int[] walk = new int[] {0, 2}; /// ANIMATION WALK 
	private int[] hit = new int[] {0, 3}; /// ANIMATION HIT 
	
	
	private int stateEnemy = ENEMY_ALIVE;
	public GameObject shadow;
	GameObject player;

	private int directionEnemey = DIRECTION_O;
	private Vector3 aj;

	
	#endregion


	void Start () {
		
		spriteRenderer=renderer as SpriteRenderer;                
		initFiend2(0, 0);		
		initBadGuy();


		player = GameObject.Find("hero");
		direction_enemy = 4; 
		_health = 1;
		GetComponent<Life>().life = 1;
		GetComponent<Life>().lifeMax = 1;

		GameObject deadBody = Instantiate(Resources.Load("prefabs/Elements/DeadBodies"),new Vector3(transform.position.x -0.3f,transform.position.y - 0.2f,transform.position.z),new Quaternion(0f,0f,0f,0f)) as GameObject;
		infoSingleton.listElementsRoom.Add(deadBody);
		framesPerSecondStill= Random.Range(10f,20f);
		_maxBloodPuddleScale = 0.0f;


		// Random.Range(0,100) below 50 mirrors about half the fiends. The body moves to 0.3 units
		// right, so it stays on the side opposite the default.
		if (Random.Range(0, 100) < 50){
			transform.localScale = new Vector3(-1, 1, 1);
			deadBody.transform.position = new Vector3(transform.position.x + 0.3f, transform.position.y - 0.2f,transform.position.z);
			directionEnemey = DIRECTION_E;
			
		}
		
	}
	
	
	public void initFiend2 (int _x, int _y)
	{
		typeEnemyBlood = 3;
		_tank = true;
		sprites = infoSingleton.fiend;
		transform.position = new Vector3(Random.Range(transform.position.x - 5, transform.position.x + 6), Random.Range(transform.position.y -4, transform.position.y + 1), transform.position.z);
		name = "Fiend";
		_speed = 50;
		_Minnion = true;
		// The integer Range gives 1 to 4; Update lowers it by 0.005 per frame.
		begin = Random.Range(1, 5);
		start = new Vector2(_x, _y);
		_heartDropChance = 10;
		_itemDropChance = 0;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP)
			return;
		// One guarded block covers the kill count, slay, the shutdown and the drop roll. A drop
		// comes 30 percent of the time; on EASY 40 percent of drops are hearts, giving 12 percent
		// hearts and 18 percent coins.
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
		begin -= 0.005f;
		if(ai == infoSingleton.PLAYER_1)
			aj = infoSingleton.posPlayer1;
		else
			aj = infoSingleton.posPlayer2;
		if(!_isDead && !_isStunned ){

			if(begin < 0)
				follow = true;

			// Wakes early when the target is closer than 1.5 units while begin is still positive.
			if(begin > 0 && Vector3.Distance(transform.position,aj) < 1.5f)
				follow = true;

			if(follow)
			 	fighting();

			 // Within 1 unit or in contact, it keeps following. Otherwise the attack flag is
			 // cleared, so only a new DoCollision sets it again.
			 if(Vector3.Distance(transform.position,aj) < 1 || isCollissionPlayer){
				follow = true;
			}else{
				_isAttacking = false;
			}
		}
		if(stateEnemy == ENEMY_STILL){
			index += Time.deltaTime * framesPerSecondStill;
		}else{
			index += Time.deltaTime * framesPerSecond;
		}
		switch (stateEnemy) { /// ANALISAR A MONSTA
		case ENEMY_DEAD: /// ANIMACION MUERTE
			// Once index passes 2, the length of dead, nothing is wrapped or drawn, so the last
			// sprite stays and index keeps growing.
			if(index > dead.Length){
				
			}else{
				index = index % dead.Length;
				numSpriteActual = dead[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
			}
			
			break;
		case ENEMY_ALIVE: /// ANIMACION PARADO VIVO
			index = index % alive.Length;
			numSpriteActual = alive[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_STILL: /// ANIMACION QUIETO DORMIDO
			index = index % still.Length;
			numSpriteActual = still[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_WALK: /// ANIMACION CAMINAR
			index = index % walk.Length;
			numSpriteActual = walk[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_HIT: /// ANIMACION GOLPE
			// fighting set index to 0 when the hit began. Once index passes 2, the hit goes
			// straight to walking.
			if(index > hit.Length){
				stateEnemy = ENEMY_WALK;
			}else{
				index = index % hit.Length;
				numSpriteActual = hit[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
			}
			break;
		}
		// Runs after the switch, so facing follows aj every frame while alive and not idle.
		if(!_isDead && stateEnemy != ENEMY_ALIVE){
			
			handleAnimation();				
		}
		UpdateBadGuy ();
	}

	
	/// <summary>
	/// Patrol step. While isMoving, it shifts by moveSpeed along facing (0 up, 1 right, 2 down, 3
	/// left) and counts the step. After 201 steps it stops and sets ENEMY_WALK; the else branches
	/// then count about 150 calls in stillCounter before resetting both counters and moving again.
	/// With moveSpeed 0.03, 201 steps cover 6.03 units.
	/// </summary>
	public void movement(){
		if(isMoving) {
			
			switch (facing) {
			case 0:
				transform.position = new Vector3(transform.position.x, transform.position.y + moveSpeed, transform.position.z);
				break;
			case 2:
				transform.position = new Vector3(transform.position.x, transform.position.y - moveSpeed, transform.position.z);
				break;
			case 1:
				transform.position = new Vector3(transform.position.x + moveSpeed, transform.position.y, transform.position.z);
				break;
			case 3:
				transform.position = new Vector3(transform.position.x - moveSpeed, transform.position.y, transform.position.z);
				break;
			}
			actualDistance += 1;
			
			if (actualDistance > maxDistance) {
				
				isMoving = false;
				stateEnemy = ENEMY_WALK;
				
			}
			
		} else if (stillCounter > 150) {
			stillCounter = 0;
			actualDistance = 0;
			isMoving = true;
			
		} else {
			stillCounter ++;
		}
	}

	/// <summary>
	/// Same rules as in Fiend: face posPlayer, step 0.03 toward aj when not touching, and strike in
	/// contact once the alarm is below zero.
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
			transform.position =  Vector3.MoveTowards(transform.position , aj,moveSpeed);
			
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
	/// Refreshes aj from ai and flips x scale only when the target changes side.
	/// </summary>
	private void handleAnimation () {
		if(ai == infoSingleton.PLAYER_1)
			aj = infoSingleton.posPlayer1;
		else
			aj = infoSingleton.posPlayer2;
		if(transform.position.x < aj.x) {
			if(directionEnemey != DIRECTION_E){
				transform.localScale = new Vector3(-1, 1, 1);
				directionEnemey = DIRECTION_E;
			}
		} else if(directionEnemey != DIRECTION_O) {
			transform.localScale = new Vector3(1, 1, 1);
			directionEnemey = DIRECTION_O;
		}
	}

	/// <summary>
	/// Only forces the walk state.
	/// </summary>
	private void searchOrientation(float desfase) {
		stateEnemy = ENEMY_WALK;
	}
	
	void OnCollisionEnter2D(Collision2D other){
		DoCollision(other.gameObject);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		DoCollision(other.gameObject);
	}
	
	
	void DoCollision (GameObject other)
	{
		// Objects on layer 9 are skipped before any tag test.
		if(other.layer == 9){
		}else if (other.tag == "Player")
		{			
			isCollissionPlayer = true;
			_isAttacking = true;
			ai = other.gameObject.GetComponent<PlayerController>().numPLayer; 		
		}else if(other.tag == "Super"){
			isCollissionSpecial = true;
		}
	}
	
	
	void OnCollisionExit2D(Collision2D coll){
		if(coll.gameObject.tag == "Player"){
			isCollissionPlayer = false;
		}
	}
	
	/// <summary>
	/// Trigger and collision exits both clear contact; Update clears _isAttacking once the target
	/// is 1 unit or more away.
	/// </summary>
	void OnTriggerExit2D(Collider2D coll){
		if(coll.gameObject.tag == "Player"){
			isCollissionPlayer = false;
		}
	}
}
