/*
 * Runs one wandering melee enemy built on BadGuy: Start places and sizes it and creates its life
 * bar. Update runs each frame and either walks random straight legs (movement) or chases and
 * strikes the target player (fighting), then turns stateEnemy into a sprite and calls
 * UpdateBadGuy. The two modes share follow, which turns on when the target is under one unit away
 * or touching, and turns off in fighting once the target is four units or more away. The collision
 * callbacks set isCollissionPlayer and ai, which decide whose position posPlayer tracks. Only up
 * and down walk animations exist, so sideways legs show the downward walk.
 */
using UnityEngine;

public class Demon_Knight : BadGuy {

	private const int ENEMY_UP = 0;
	private const int ENEMY_DOWN = 1;
	private const int ENEMY_RIGHT = 2;
	private const int ENEMY_LEFT = 3;
	private const int ENEMY_DOWN_HIT = 4;
	private const int ENEMY_UP_HIT = 5;
	private const int ENEMY_WALK_UP = 6;
	private const int ENEMY_WALK_DOWN = 7;
	private const int ENEMY_DEAD = 8;

	
	private bool follow;
	private bool isMoving = false;

	public Vector2 start;
	public bool attackplayer = false;
	public int stillCounter = 0;
	
	// Animations Vars
	private int stateEnemy = ENEMY_DOWN;
	/// <summary>
	/// Distance moved per frame, not scaled by Time.deltaTime, so speed follows frame rate; a chase
	/// step is 1.5 times this, 0.0075 units.
	/// </summary>
	private float moveSpeed = 0.005f;
	private float minDistanciaAttack = 1.2f;
	private int numSpriteActual;
	private float x;
	private float y;
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private bool animFinish = false;
	public GameObject shadow;
	public float sprint = 0.4f;
	
	private GameObject player;
	private Vector3 posPlayer;
	/// <summary>
	/// Fractional frame cursor: Update adds framesPerSecond × deltaTime, and truncating it picks an
	/// entry of the current animation array.
	/// </summary>
	private float index = 0f;
	/// <summary>
	/// Counts frames of the current patrol leg; with maxDistance 400 a leg lasts 401 frames, about
	/// 2.0 units at moveSpeed 0.005.
	/// </summary>
	private int actualDistance = 0;
	private int maxDistance = 400;

	// Enemy States	
	public Vector2 moveEnemey = Vector2.zero;
	
	// Animations
	private int[] dead = new int[]{8,9,10};
	private int[] down = new int[]{0};
	private int[] up = new int[]{1};
	private int[] walkdown = new int[]{2,0,4};
	private int[] walkup = new int[]{3,1,5};
	private int[] uphit = new int[]{1,7};
	private int[] downhit = new int[]{0,6};
	
	private float framesPerSecond = 10f;


	///////////////////////////////////////////////////////////
	// INIT
	///////////////////////////////////////////////////////////
	private void Start () {
		// initDemon_Knight runs before the life bar is created, because it decides _Big, which
		// sets the bar's size below.
		spriteRenderer = renderer as SpriteRenderer;	
		initDemon_Knight(1,1);
		initBadGuy(0,0);
		_maxBloodPuddleScale = 0.001f;
		player = GameObject.Find("hero");
			
		barLifeInfo = Object.Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), this.transform.position, new Quaternion(0,0,0,0)) as GameObject;		
		if(_Big)		
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject,0.95f);	
		else
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject,0.5f);	

	}
	
	void spriteControl(){
		if(_Big)
			sprites = infoSingleton.demonKnight_02;
		else
			sprites = infoSingleton.demonKnight_01;
	}
	public void initDemon_Knight(int _x,int _y){
		
		_tank = true;
		// Scatters the spawn: x lands between 5 left and 6 right of the placed position, y between
		// 4 below and 1 above.
		this.transform.position = new Vector3(
			Random.Range(this.transform.position.x - 5,this.transform.position.x + 6),
			Random.Range(this.transform.position.y - 4 ,this.transform.position.y + 1),
			this.transform.position.z
			);
			
		// Random.Range(0,100) returns 0 to 99, so with miniChance 80 the values 81 to 99 make a
		// big knight, 19 in 100; the BOSS map always does.
		if(Random.Range(0,100) > infoSingleton.miniChance || infoSingleton.MapName=="BOSS"){
			this._Big = true;
		}
		if(_Big){
			sprites = infoSingleton.demonKnight_02;
			shadow.transform.localScale = new Vector3(4,1,1);
			GetComponent<BoxCollider2D>().size = new Vector2(0.7f,1.6f);
			GetComponent<BoxCollider2D>().center  = new Vector2(0f,0.9f);
		}else{
			sprites = infoSingleton.demonKnight_01;
		}
		
		name = "DemonKnight";
		changeDirection();
		typeEnemyBlood= 4;
	}
	///
	/// Change the direction of this enemy
	///
	private void changeDirection () {
		// ponemos aleatorio y si no hay obstaculo ponemos.
		// 0 = up, 1 = right, 2 = down, 3 = left
		facing = Random.Range(0,4);
		
		// Instead of using the Entity component, the movement is just a direction here
		switch (facing) {
			// Facings 1 and 3 still move sideways in movement but reuse the downward walk frames.
			case 0: stateEnemy = ENEMY_WALK_UP; break;
			case 2: stateEnemy = ENEMY_WALK_DOWN; break;
			default: stateEnemy = ENEMY_WALK_DOWN; break;
		}
		// Every new direction, including a turn forced by a collision, starts a full-length leg.
		actualDistance = 0;
	}
	
	///
	/// Update this instance.
	/// Some steps: 
	/// 1- Move entity if its alive
	/// 2- Each time move, increment the distance covered by that enemy
	/// 3- When the maxDistnace is achieved, the direction of enemy is randomly changed
	///

	private void Update () {
		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP)
			return;
		// Any ai value other than PLAYER_1 makes the knight track player two.
		if(ai == infoSingleton.PLAYER_1)
			posPlayer = infoSingleton.posPlayer1;
		else
			posPlayer = infoSingleton.posPlayer2;
		if(_health < 0.01f ||GetComponent<Life>().life <= 0){
			// The guard makes the kill count and slay run only once, on the first frame the knight
			// is found dead.
			if(stateEnemy != ENEMY_DEAD){
				
					infoSingleton.numKill++;
					base.slay();
					
				stateEnemy = ENEMY_DEAD;
				index = 0;
				isAnimFinish = false;
				_isDead = true;
				this.GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
			}
		}
		
		if(!_isDead && !_isStunned){
			if(follow)	fighting();	
			else 		movement();
						
			// Once set, follow is not cleared here, so the chase lasts until fighting drops it at
			// four units or more.
			if(Vector3.Distance(this.transform.position, posPlayer) < 1 || isCollissionPlayer){
				follow = true;
			}else{
				_isAttacking = false;
			}
		}
		
		index += framesPerSecond * Time.deltaTime;
			
		switch (stateEnemy) {
		
			case ENEMY_UP: //estado quieto, mirando hacia arriba..
				index = index % up.Length;
				spriteRenderer.sprite  = sprites[up[(int)index]];
			break;
			case ENEMY_DOWN: //estado quieto mirando hacia abajo
				index = index % down.Length;
				spriteRenderer.sprite  = sprites[down[(int)index] ];
			break;
		
			case ENEMY_WALK_DOWN:
				index = index % walkdown.Length;
				spriteRenderer.sprite  = sprites[walkdown[(int)index]];
			break;
			case ENEMY_WALK_UP:
				index = index % walkup.Length;
				spriteRenderer.sprite  = sprites[walkup[(int)index] ];
			break;
			case ENEMY_DOWN_HIT:
				// Hit animations play once. downhit has length 2, so at 10 fps index passes 2
				// after about 0.2 seconds and the knight falls back to its idle state.
				if(index > downhit.Length){
					stateEnemy = ENEMY_DOWN;
				}else{
				index = index % downhit.Length;
				numSpriteActual = downhit[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
				}
			break;
			case ENEMY_UP_HIT:
				if(index > uphit.Length){
					stateEnemy = ENEMY_UP;
				}else{
				index = index % uphit.Length;
				numSpriteActual = uphit[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
				}
			break;
			
			case ENEMY_DEAD:
				// Once index passes the last frame, the sprite stops being updated and the last
				// death frame shown stays.
				if(index <= dead.Length){
					index = index % dead.Length;
				numSpriteActual = dead[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
				}
			break;
		}
		
		UpdateBadGuy();
	}
	
	///
	/// Movement
	///
	public void movement(){
		// isMoving starts false, so a new knight stands until stillCounter passes 150 and only
		// then starts its first leg.
		if(isMoving){
			// Update according to direction
			switch (facing) {
				case 0: this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y + moveSpeed,this.transform.position.z);break;
				case 2: this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y - moveSpeed,this.transform.position.z);break;
				case 1: this.transform.position = new Vector3(this.transform.position.x + moveSpeed,this.transform.position.y,this.transform.position.z);break;
				case 3: this.transform.position = new Vector3(this.transform.position.x - moveSpeed,this.transform.position.y,this.transform.position.z);break;
			}
			
			// Update the distance moved
			actualDistance++;

			// After 401 steps the leg ends and the knight idles facing up for facing 0 and down
			// otherwise, then counts about 150 frames before the next leg.
			if(actualDistance > maxDistance){
				//si llego hasta maxDistance
				isMoving = false;
					
				switch (facing) {
					case 0: stateEnemy = ENEMY_UP; break;
					case 2: stateEnemy = ENEMY_DOWN; break;
					default: stateEnemy = ENEMY_DOWN;break;
				}

			}
		}else if(stillCounter > 150){
				//aun no se inicia!
				stillCounter = 0;
				changeDirection();
			
				isMoving=true;
				
		}else{
			stillCounter ++;
				
		}
	}
	
	/// 
	/// Fighting
	/// 
	public void fighting(){
		
		if(!isCollissionPlayer && Vector3.Distance(this.transform.position, posPlayer)>minDistanciaAttack){
		
			// Within 4 units it steps toward the target; farther away it drops the chase and goes
			// back to patrolling in a fresh random direction.
			if(Vector3.Distance(this.transform.position, posPlayer) < 4){
					this.transform.position = Vector3.MoveTowards(this.transform.position,posPlayer,moveSpeed * 1.5f);
				
					searchOrientation(1.0f);
			}else{
				_isAttacking = false;
				follow = false;
				
				changeDirection();
			}
		}else{
			// Setting the alarm to 50 blocks another strike until it drops below zero again.
			if(_attackDelayAlarm < 0.0f && !_isStunned){	//estoy en radio way
				_attackDelayAlarm = 50.0f;
				if(_Big)
					searchOrientation(0.4f);
				else
					searchOrientation(0.1f);
				
				// searchOrientation always leaves a walk state, so one of these branches turns it
				// into the matching hit state.
				if(stateEnemy == ENEMY_WALK_UP){
					stateEnemy = ENEMY_UP_HIT;
				}else if(stateEnemy == ENEMY_WALK_DOWN){
					stateEnemy = ENEMY_DOWN_HIT;
				}
					// Restarting index starts the hit animation at its first frame. performAttack
					// fires 0.1 s later, when index is about 1.0 at 10 fps, which is the second
					// hit frame. Invoke finds that method by name, so renaming it breaks the call
					// without a compile error.
					index = 0;
					isAnimFinish = false;
					Invoke("performAttack",0.1f);
					
			}
			if(_isStunned){	
				// esta apuntando al player.
				if(_Big)
					searchOrientation(0.4f);
				else
					searchOrientation(0.1f);
				
				if(stateEnemy == ENEMY_WALK_UP){
					stateEnemy = ENEMY_UP;
				}else if(stateEnemy == ENEMY_WALK_DOWN){
					stateEnemy = ENEMY_DOWN;	
				}
					
			}
		}
	}
	
	
	///
	/// Searches the orientation.
	///
	private void searchOrientation(float desfase){
	
			// Only height decides: walk-up when the knight is lower than the target, otherwise
			// walk-down, including equal heights.
			if(this.transform.position.y  < posPlayer.y){
				stateEnemy = ENEMY_WALK_UP;
				
			}else{
				stateEnemy = ENEMY_WALK_DOWN;
			}

	}
	///
	/// OnCollisionEnter
	///
	void OnCollisionEnter2D(Collision2D other){
		DoCollision(other.gameObject);
	}
	void OnTriggerEnter2D(Collider2D other){
		DoCollision(other.gameObject);
	}

	void DoCollision(GameObject other){
		Debug.Log(other.gameObject.tag + " - " + other.gameObject.name);
		// Layer 9 contacts turn the knight in a new random direction. Player contacts switch ai to
		// that player's number, which needs a PlayerController on the object.
		if( other.layer == 9){
			changeDirection();
		}else if(other.tag == "Player"){
			isCollissionPlayer = true;
			_isAttacking = true;
			ai = other.gameObject.GetComponent<PlayerController>().numPLayer;
		}else if(other.tag == "Super"){
			isCollissionSpecial = true;
		}
	}
		
	///
	/// OnCollisionExit2D
	///
	void OnCollisionExit2D(Collision2D coll){
		// Only the contact flag is cleared here; Update clears _isAttacking once the target is a
		// unit or more away.
		if(coll.gameObject.tag == "Player" ){
			isCollissionPlayer =false;
		}
	}
	void OnTriggerExit2D(Collider2D coll){
		if(coll.gameObject.tag == "Player" ){
			isCollissionPlayer =false;
		}
	}
}
