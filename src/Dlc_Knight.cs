/*
 * Runs a four-direction knight built on BadGuy. Start places and sizes it through initSlave and
 * creates its life bar. Update runs each frame and either walks random straight legs (movement) or
 * chases and strikes the target player (fighting), then maps stateEnemy onto a sprite sequence and
 * calls UpdateBadGuy. The shared flag follow switches between the two modes: it turns on when the
 * target is under one unit away or touching, and turns off in fighting once the target is four
 * units or more away. The target position aj comes from the player number in ai, which the
 * collision callbacks set. searchOrientation picks the facing, and fighting turns that facing into
 * a matching strike animation.
 */
using UnityEngine;

public class Dlc_Knight : BadGuy {
	
	///
	/// id animations;
	///
	private const int DIRECTION_E = 0;
	private const int DIRECTION_O = 1;


	private const int ANIM_DEAD = 0;
	private const int ANIM_DOWN = 1;
	private const int ANIM_UP = 2;
	private const int ANIM_LEFT = 3;
	private const int ANIM_RIGHT = 4;
	private const int ANIM_WALK_DOWN = 5;
	private const int ANIM_WALK_UP = 6;
	private const int ANIM_WALK_LEFT = 7;
	private const int ANIM_WALK_RIGHT = 8;
	private const int ANIM_UP_HIT = 9;
	private const int ANIM_DOWN_HIT = 10;
	private const int ANIM_LEFT_HIT = 11;
	private const int ANIM_RIGHT_HIT = 12;

	

	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float index = 0f;
	private int numSpriteActual;
	///
	/// sprites arrays for animation
	///
	

	private int directionEnemey;
	public GameObject shadow;
	private bool follow = false;
	
	private Vector2 start;
	private bool attackplayer = false;
	private int stillCounter = 0;
	/// <summary>
	/// At 8 frames per second a three-frame hit animation lasts about 0.375 seconds.
	/// </summary>
	private float framesPerSecond = 8f;
	private float actualDistance = 0f;
	/// <summary>
	/// Starting true makes the knight begin its first leg on its first update, without an idle
	/// wait.
	/// </summary>
	private bool isMoving = true;



	/// <summary>
	/// Per-frame step, not scaled by Time.deltaTime; a 361-frame leg covers about 3.6 units.
	/// </summary>
	private float moveSpeed = 0.01f;

	private float sprint = 0.4f;

	private int maxDistance = 360;
	
	/// <summary>
	/// Indexes into sprites for each stateEnemy. Walk arrays put the idle frame between two stride
	/// frames, and hit arrays start and end on the idle frame of the same direction.
	/// </summary>
	private int[] dead = new int[]{16,17,18};
	private int[] down = new int[]{0};
	private int[] up = new int[]{1};
	private int[] left = new int[]{2};
	private int[] right = new int[]{3};
	
	private int[] walkdown = new int[]{4,0,8};
	private int[] walkup = new int[]{5,1,9};
	private int[] walkleft = new int[]{6,2,10};
	private int[] walkright = new int[]{7,3,11};
	
	private int[] uphit = new int[]{1,13,1};
	private int[] downhit = new int[]{0,12,0};
	private int[] lefthit = new int[]{2,14,2};
	private int[] righthit = new int[]{3,15,3};
	
	
	int stateEnemy = ANIM_WALK_DOWN;
	/// <summary>
	/// Distance at or below which fighting stops approaching and strikes; initSlave raises it to
	/// 2.5 for big knights.
	/// </summary>
	float distanceMinAttack = 1.2f;
	Vector3 aj;
	
	// INIT
	
	void Start () {
		// initSlave runs before the life bar is created, because it decides _Big, which picks the
		// bar size.
		spriteRenderer = renderer as SpriteRenderer;
		direction_enemy = ANIM_RIGHT;
		initSlave();
		initBadGuy(0,0);
			
		barLifeInfo = Object.Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), this.transform.position, new Quaternion(0,0,0,0)) as GameObject;
		if(_Big)		
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject,0.85f);	
		else
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject,0.5f);	
		
	}
	
	void spriteControl(){
		if(_Big)
			sprites = infoSingleton.dlc_knight_boss;
		else
			sprites = infoSingleton.dlc_knight;
	}
	
	private void initSlave(){
		
		name = "Slave";
		typeEnemyBlood= 0;
		// Scatters the spawn: x lands between 5 left and 6 right of the placed position, y between
		// 4 below and 1 above.
		this.transform.position = new Vector3(
			Random.Range(this.transform.position.x - 5,this.transform.position.x + 6),
			Random.Range(this.transform.position.y - 4 ,this.transform.position.y + 1),
			this.transform.position.z
			);
		_tank = true;
		// Random.Range(0,100) returns 0 to 99, so with miniChance 80 the values 81 to 99 make a
		// big knight, 19 in 100; the BOSS map always does.
		if(Random.Range(0,100) > infoSingleton.miniChance|| infoSingleton.MapName=="BOSS"){
			this._Big = true;
		}
		if(_Big){
			// Big knights get the boss sprites, a larger shadow, a larger raised collider and a
			// longer reach.
			sprites = infoSingleton.dlc_knight_boss;
			shadow.transform.position = new Vector3(this.transform.position.x,this.transform.position.y+0.1f,this.transform.position.y);
			shadow.transform.localScale = new Vector3(3f,2f,0f);
			GetComponent<BoxCollider2D>().size = new Vector2(1.1f,1.2f);
			GetComponent<BoxCollider2D>().center  = new Vector2(0f,0.7f);
			distanceMinAttack = 2.5f;
		}else{
			sprites = infoSingleton.dlc_knight;
		}
		
		changeDirection();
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
			// Each facing has its own walk state, so the sprite matches the direction movement
			// steps in.
			case 0: stateEnemy = ANIM_WALK_UP; break;
			case 2: stateEnemy = ANIM_WALK_DOWN; break;
			case 1: stateEnemy = ANIM_WALK_RIGHT; break;
			case 3: stateEnemy = ANIM_WALK_LEFT; break;
		}
		// Every new direction, including a turn forced by a collision, starts a full-length leg.
		actualDistance = 0f;
	}
	
	///
	/// Update this instance.
	/// Some steps: 
	/// 1- Move entity if its alive
	/// 2- Each time move, increment the distance covered by that enemy
	/// 3- When the maxDistnace is achieved, the direction of enemy is randomly changed
	///

	void Update () {
		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP)
			return;
		// The guard makes the kill count and slay run only once, on the first frame the knight is
		// found dead.
		if(_health < 0.01f ||GetComponent<Life>().life <= 0){
			if(stateEnemy != ANIM_DEAD){
				
					infoSingleton.numKill++;
					slay();
					
				stateEnemy = ANIM_DEAD;
				index = 0;
				isAnimFinish = false;
				_isDead = true;
				GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
			}
		}
		// Any ai value other than PLAYER_1 makes aj track player two.
		if(ai == infoSingleton.PLAYER_1){
			aj = infoSingleton.posPlayer1;
		}else{
			aj = infoSingleton.posPlayer2;
		}
				
		if(!_isDead && !_isStunned){
			if(follow)	fighting();	
			else 		movement();
			
			// Once set, follow is not cleared here, so the chase lasts until fighting drops it at
			// four units or more.
			if(Vector3.Distance(this.transform.position, aj)<1 || isCollissionPlayer){
				follow =true;
			}else{
				_isAttacking = false;
			}
		}
		
		// With 60 updates a second, each update adds about 0.13 to index.
		index += framesPerSecond * Time.deltaTime;

		
		switch (stateEnemy) {
		
			case ANIM_DEAD:
				// Once index passes the last frame, the sprite stops being updated and the last
				// death frame shown stays.
				if(index <= dead.Length){
				index = index % dead.Length;
				numSpriteActual = dead[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
				}
			break;
			case ANIM_DOWN:
				// Looping states wrap index by the array length; single-entry arrays always show
				// their one sprite.
				index = index % down.Length;
				numSpriteActual = down[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
			break;
			case ANIM_UP:
				index = index % up.Length;
				numSpriteActual = up[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
			break;
			case ANIM_LEFT:
				index = index % left.Length;
				numSpriteActual = left[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
			break;
			case ANIM_RIGHT:
				index = index % right.Length;
				numSpriteActual = right[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
			break;
		
			
			case ANIM_WALK_DOWN:
				index = index % walkdown.Length;
				numSpriteActual = walkdown[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
			break;
			case ANIM_WALK_UP:
				index = index % walkup.Length;
				numSpriteActual = walkup[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
			break;
			case ANIM_WALK_LEFT:
				index = index % walkleft.Length;
				numSpriteActual = walkleft[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
			break;
			case ANIM_WALK_RIGHT:
				index = index % walkright.Length;
				numSpriteActual = walkright[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
			break;
			
			case ANIM_UP_HIT:
				// Hit animations play once. uphit has length 3, so index % 3 walks its three
				// frames until index passes 3, after about 0.375 seconds, and the state then falls
				// to ANIM_UP.
				if(index > uphit.Length){
					stateEnemy = ANIM_UP;
				}else{
				index = index % uphit.Length;
				numSpriteActual = uphit[(int)index];
				spriteRenderer.sprite  = sprites[numSpriteActual];
				}
			break;
			case ANIM_DOWN_HIT:
				if(index > downhit.Length){
					stateEnemy = ANIM_DOWN;
				}else{
					index = index % downhit.Length;
					numSpriteActual = downhit[(int)index];
					spriteRenderer.sprite  = sprites[numSpriteActual];
				}
			break;
			case ANIM_LEFT_HIT:
				if(index > lefthit.Length){
					stateEnemy = ANIM_LEFT;
				}else{
					index = index % lefthit.Length;
					numSpriteActual = lefthit[(int)index];
					spriteRenderer.sprite  = sprites[numSpriteActual];
				}
			break;
			case ANIM_RIGHT_HIT:
				if(index > righthit.Length){
					stateEnemy = ANIM_RIGHT;
				}else{
					index = index % righthit.Length;
					numSpriteActual = righthit[(int)index];
					spriteRenderer.sprite  = sprites[numSpriteActual];
				}
			break;
			
			
			
		}
		
		// Runs every frame after the animation, also while dead or stunned.
		UpdateBadGuy();
	}
	
	///
	/// Movement
	///
	public void movement(){
		// Each call moves one step along facing, so a leg is a straight line of equal steps.
		if(isMoving){
			// Update according to direction
			switch (facing) {
				case 0: this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y + moveSpeed,this.transform.position.z);break;
				case 2: this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y - moveSpeed,this.transform.position.z);break;
				case 1: this.transform.position = new Vector3(this.transform.position.x + moveSpeed,this.transform.position.y,this.transform.position.z);break;
				case 3: this.transform.position = new Vector3(this.transform.position.x - moveSpeed,this.transform.position.y,this.transform.position.z);break;
			}
			
			// Update the distance moved
			actualDistance ++;
	
			// Check if the distance moved is larger than the max allowed
			if(actualDistance > maxDistance){
				// Set the moving var as false so that the boss don't move
				isMoving = false;
					
				// The leg ends on the idle state of the same facing, and about 50 frames pass
				// before the next random leg.
				switch (facing) {
					case 0: stateEnemy = ANIM_UP; break;
					case 2: stateEnemy = ANIM_DOWN; break;
					case 1: stateEnemy = ANIM_RIGHT; break;
					case 3: stateEnemy = ANIM_LEFT; break;
				}
			}
		}else if(stillCounter > 50){
				//aun no se inicia!
				stillCounter = 0;
				// changeDirection resets actualDistance, so the next leg is full length again.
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
		if(ai == infoSingleton.PLAYER_1){
			aj = infoSingleton.posPlayer1;
		}else{
			aj = infoSingleton.posPlayer2;
		}
		// Approach branch: not touching and farther than distanceMinAttack, which is 1.2 units, or
		// 2.5 for big knights.
		if(!isCollissionPlayer && Vector3.Distance(this.transform.position, aj)>distanceMinAttack){
		
			// Within 4 units it steps 0.015 toward the target. After the step, a target under one
			// unit away gets the narrow band (0.4 big, 0.1 small), so vertical facing wins unless
			// the two are nearly level; farther away the 1.0 band favours facing sideways.
			if(Vector3.Distance(this.transform.position, aj) < 4){
					this.transform.position = Vector3.MoveTowards(this.transform.position,aj,moveSpeed * 1.5f);
				if(Vector3.Distance(this.transform.position, aj) < 1){
					if(_Big)
						searchOrientation(0.4f);
					else
						searchOrientation(0.1f);
				}
				else{
				searchOrientation(1.0f);
				}
			}else{
				// Beyond 4 units the chase is dropped and patrolling resumes in a fresh random
				// direction.
				_isAttacking = false;
				follow = false;
				changeDirection();
			}
		}else{
			if(_attackDelayAlarm < 0.0f && !_isStunned){	//estoy en radio way
				// Setting the alarm to 50 blocks another strike until it drops below zero again.
				_attackDelayAlarm = 50.0f;
				if(_Big)
					searchOrientation(0.4f);
				else
					searchOrientation(0.1f);
				// searchOrientation always leaves one of the four walk states, so exactly one
				// branch maps it to the matching hit state.
				if(stateEnemy == ANIM_WALK_RIGHT){
					stateEnemy = ANIM_RIGHT_HIT;
				}else if(stateEnemy == ANIM_WALK_LEFT){
					stateEnemy = ANIM_LEFT_HIT;	
				}else if(stateEnemy == ANIM_WALK_UP){
					stateEnemy = ANIM_UP_HIT;	
				}else if(stateEnemy == ANIM_WALK_DOWN){
					stateEnemy = ANIM_DOWN_HIT;
				}
					// Restarting index starts the hit animation at its first frame. performAttack
					// fires 0.2 s later, when index is about 1.6 at 8 fps, which shows the middle
					// frame, for example 13 for uphit. Invoke finds that method by name, so
					// renaming it breaks the call without a compile error.
					index = 0;
					isAnimFinish = false;
					Invoke("performAttack",0.2f);
					
			}
			if(_isStunned){	
				// esta apuntando al player.
				if(_Big)
					searchOrientation(0.4f);
				else
					searchOrientation(0.1f);
				if(stateEnemy == ANIM_WALK_RIGHT){
					stateEnemy = ANIM_RIGHT;
				}else if(stateEnemy == ANIM_WALK_LEFT){
					stateEnemy = ANIM_LEFT;	
				}else if(stateEnemy == ANIM_WALK_UP){
					stateEnemy = ANIM_UP;	
				}else if(stateEnemy == ANIM_WALK_DOWN){
					stateEnemy = ANIM_DOWN;	
				}
					
			}
		}
	}
	
	
	///
	/// Searches the orientation.
	///
	private void searchOrientation(float desfase){
		//aj es player activo
		if((this.transform.position.y - aj.y ) < desfase && (this.transform.position.y - aj.y ) > -desfase ){
				// The vertical gap lies strictly inside ±desfase, so the horizontal position picks
				// the facing. Example: a knight at y 2.0 and a target at y 2.5 give a gap of -0.5,
				// which is inside a 1.0 band, so x decides; with a 0.1 band the same gap picks
				// ANIM_WALK_UP.
				if(this.transform.position.x < aj.x ){
					stateEnemy = ANIM_WALK_RIGHT;//DERECHA
				}else{
					stateEnemy = ANIM_WALK_LEFT; //IZQUIERDA
				}
		}else if(this.transform.position.y < aj.y ){
			// The target is clearly above the knight.
			stateEnemy = ANIM_WALK_UP;	//ARRIBA
		}else{
			stateEnemy = ANIM_WALK_DOWN;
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
		// A collision exit or a trigger exit with a player clears the contact flag.
		if(coll.gameObject.tag == "Player" ){
			// _isAttacking is left for Update to clear once the target is a unit or more away.
			isCollissionPlayer =false;
		}
	}
	void OnTriggerExit2D(Collider2D coll){
		if(coll.gameObject.tag == "Player" ){
			isCollissionPlayer =false;
		}
	}
}
