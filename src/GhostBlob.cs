/*
 * Drives a melee blob enemy that wanders in straight legs and charges a nearby player. It spawns
 * scattered around its placed position, rolls big or small, starts in an idle pose and picks a
 * random walking direction one to three seconds later. Each unpaused Update reads the chased
 * player's position, sets follow when that player comes close, then plays the frame array for the
 * current state. The walking and idle cases call movement or fighting from inside that switch, so
 * stepping depends on which frame is showing. movement walks a fixed number of steps and then
 * rests, fighting closes in, turns and starts timed attacks, and collisions either pick the player
 * to chase or force a new direction.
 */
using UnityEngine;

public class GhostBlob : BadGuy {

	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;

	//Animacion
	private float framesPerSecond = 8.0f;
	/// <summary>
	/// Fractional frame cursor, advanced at 8 frames per second and wrapped by the active array's
	/// length.
	/// </summary>
	private float index;
	private int numSpriteActual;

	/// <summary>
	/// Set in Update when the target is within twice distanceMinAttack and cleared only in fighting
	/// at 4 or more units. While it is set, walking and idle states call fighting instead of
	/// movement.
	/// </summary>
	private bool follow = false;
	private Vector2 start;

	/// <summary>
	/// Distance per movement step; fighting moves 1.5 times this, 0.015 per call.
	/// </summary>
	private float moveSpeed = 0.01f;
	
	private bool attackplayer = false;
	private float sprint= 0.3f; 
	

	/// <summary>
	/// Wander cycle: while isMoving, the blob walks until actualDistance passes maxDistance, then
	/// stillCounter counts resting calls until it passes 150 and a new leg starts.
	/// </summary>
	private bool isMoving = true;
	private int actualDistance = 0;
	private int maxDistance = 200;
	private int stillCounter = 0;

	private float begin = 0.0f;

	private int directionEnemey;
	private const int DIRECTION_E = 0;
	private const int DIRECTION_O = 1;

	public GameObject shadow;

	// Indices de preicte casteo
	private const int ANIM_DEAD = 0;
	private const int ANIM_DOWN = 1;
	private const int ANIM_UP = 2;
	private const int ANIM_STILL = 3;
	private const int ANIM_WALK_DOWN = 4;
	private const int ANIM_WALK_UP = 5;
	private const int ANIM_WALK_LEFT = 6;
	private const int ANIM_WALK_RIGHT = 7;
	private const int ANIM_HIT_UP = 8;
	private const int ANIM_HIT_DOWN = 9;

	/// <summary>
	/// Frame lists are indices into sprites, and the largest, 12, means sprites needs at least 13
	/// entries.
	/// </summary>
	private int[] dead = { 3, 10, 11, 12 };
	private int[] still = { 0 };
	private int[] up = { 0 };
	private int[] down = { 4  };
	private int[] walkup = { 5, 6, 7 };
	private int[] walkdown = { 0, 1, 2 };
	private int[] walkleft = { 0, 1, 2 };
	private int[] walkright = { 0, 1, 2 };
	private int[] hitUp = { 8, 9 };
	private int[]  hitDown = { 3, 4 };

	private int stateEnemy = ANIM_STILL;

	/// <summary>
	/// Melee range: 0.8 small, 1 big; follow starts at twice this.
	/// </summary>
	private float distanceMinAttack = 0.8f;
	private Vector3 aj;

	//Inicializa todo lo necesario 
	void Start() {
		spriteRenderer = this.renderer as SpriteRenderer;
		direction_enemy = 4;
		initGhostBlob();
		initBadGuy(0,0);
		_maxBloodPuddleScale = 0.001f;
		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject; 
		if (_Big)
		{
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 0.9f);
		}
		else
		{
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 0.5f);
		}

		// Even odds between the idle UP and DOWN poses. Because isMoving starts true, the blob
		// stands still until the changeDirection scheduled in initGhostBlob sets a walking state.
		if (Random.Range(0,100) <50){  
			stateEnemy = ANIM_UP;
		}else{  
			stateEnemy = ANIM_DOWN;
		}

	}

	private void spriteControl()
	{
		if (_Big)
		{
			sprites = infoSingleton.ghostblob_02;
		}
		else
		{
			sprites = infoSingleton.ghostblob_01;
		}
	}
	

	//Inicizaliza todo lo necesario
	private void initGhostBlob(){
		
		name = "Glob";
		typeEnemyBlood = 2;

		transform.position= new Vector3(Random.Range((transform.position.x -5.0f),(transform.position.x +6.0f)),
		                                Random.Range(transform.position.y -4.0f, transform.position.y +1.0f), transform.position.z); // Fantamas
		_tank = true;

		// Rolls 0 to 99 against miniChance minus 10: with miniChance 70, rolls 61 to 99 (39
		// percent) make a big blob, and the BOSS map always does.
		if ((Random.Range(0,100) > infoSingleton.miniChance-10) || (infoSingleton.MapName == "BOSS")) // probablidad ser Big o mini.
		{
			_Big = true;
		}

		/*-------Grande-------------*/
		if(_Big){ // si es true es Big
			sprites =  infoSingleton.ghostblob_02;
			shadow.transform.position = new Vector3(transform.position.x, transform.position.y-0.28f, transform.position.y);
			shadow.transform.localScale = new Vector3(3,2,0);
			GetComponent<BoxCollider2D>().size = new Vector2(0.5f,0.6f);
			GetComponent<BoxCollider2D>().center = new Vector2(0.0f,0.0f);
			distanceMinAttack = 1f;
		}else{ 

			sprites = infoSingleton.ghostblob_01; // Si es false es Mini
		}
		
		// The first wander direction comes 1 to 3 seconds after spawn.
		Invoke("changeDirection", UnityEngine.Random.Range(1.0f, 3.0f));
	}

	private void changeDirection(){

		// Integer Random.Range gives 0 to 3, where facing 0 is up, 1 right, 2 down and 3 left, the
		// same mapping movement steps along. isMoving is left alone, so a resting blob keeps
		// counting its rest even in a walking pose.
		facing = Random.Range(0, 4);
		switch (facing) {
					case 0: stateEnemy = ANIM_WALK_UP; break;
					case 2: stateEnemy = ANIM_WALK_DOWN; break;
					case 1: stateEnemy = ANIM_WALK_RIGHT; break;
					case 3: stateEnemy = ANIM_WALK_LEFT; break;
				}
				actualDistance = 0;
	}
	
	/*--------Actualiza Frames---------*/
	
	void Update() {
		if (infoSingleton.stateInGame == infoSingleton.STATE_STOP){
			return;
		}
		// The ANIM_DEAD check makes the kill count and collider shutdown happen once.
		if (_health < 0.01f || GetComponent < Life > ().life <= 0) {
			if(stateEnemy!=ANIM_DEAD){ // pregunta si no esta muero ya.
				
				infoSingleton.numKill++;
				slay();
				stateEnemy=ANIM_DEAD; index= 0;
				isAnimFinish= false;
				_isDead = true;
				GetComponent<BoxCollider2D>().enabled = false;
				
				shadow.SetActive(false);
			}   
		}
		
		if (ai == infoSingleton.PLAYER_1)
		{
			 aj = infoSingleton.posPlayer1;
		}
		else
		{
            aj = infoSingleton.posPlayer2;
		}

		if (!_isDead && !_isStunned)
		{
			// Leaving this range only clears _isAttacking; follow stays set until fighting drops
			// it at 4 units.
			if (Vector3.Distance(transform.position, aj) < distanceMinAttack * 2)
            {
                follow = true;
            }
            else
            {
				_isAttacking = false;
			}
		}
		
		index+= Time.deltaTime* framesPerSecond;
		switch(stateEnemy) {
		case ANIM_DEAD:
			// Death frames play once, and the sprite holds the last one after index passes the
			// length.
			if(index>dead.Length){ break; }
			index = index % dead.Length; 
			numSpriteActual = dead[(int)index] ; 
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
			
		case ANIM_DOWN: 
			index = index % down.Length; 
			numSpriteActual = down[(int)index] ; 
			spriteRenderer.sprite = sprites[numSpriteActual];
			// Idle poses keep fighting (after a stun) or count the rest in movement.
			if (follow)
			{
				fighting();
			}
			else if (!isMoving)
			{
				movement();
			}
			break;
			
		case ANIM_UP: 
			index = index % up.Length; 
			numSpriteActual = up[(int)index] ; 
			spriteRenderer.sprite = sprites[numSpriteActual];  
			if (follow)
			{
				fighting();
			}
			else if (!isMoving)
			{
				movement();
			}
			break;
			
		case ANIM_WALK_DOWN: 
			index = index % walkdown.Length; 
			numSpriteActual = walkdown[(int)index] ; 
			spriteRenderer.sprite = sprites[numSpriteActual]; 
			// Walking steps happen only while sprite 2 is shown (sprite 7 when walking up), once
			// per Update for as long as that frame lasts, so the blob moves in bursts.
			if(numSpriteActual == 2){
                if (follow)
                {
                    fighting();
                }
                else
                {
                    movement();
                }
			}
			break;
			
		case ANIM_WALK_UP: 
			index = index % walkup.Length; 
			numSpriteActual = walkup[(int)index] ; 
			spriteRenderer.sprite = sprites[numSpriteActual];
			if(numSpriteActual == 7){
                if (follow)
                {
                    fighting();
                }
                else
                {
                    movement();
                }
			}
			break;
			
		case ANIM_WALK_LEFT: 
			index = index % walkleft.Length; 
			numSpriteActual = walkleft[(int)index] ; 
			spriteRenderer.sprite = sprites[numSpriteActual]; 
			if(numSpriteActual == 2){
                if (follow)
                {
                    fighting();
                }
                else
                {
                    movement();
                }
			}
			break;
			
		case ANIM_WALK_RIGHT: 
			index = index % walkright.Length; 
			numSpriteActual = walkright[(int)index] ; 
			spriteRenderer.sprite = sprites[numSpriteActual]; 
			if(numSpriteActual == 2){
                if (follow)
                {
                    fighting();
                }
                else
                {
                    movement();
                }
			}
			break;
			
		// Hit poses play their two frames from index 0 and then resume walking down or up, where
		// the unreset index is wrapped.
		case ANIM_HIT_DOWN: 
			if(index>hitDown.Length){ 
				stateEnemy=ANIM_WALK_DOWN;
			}else{
				index = index % hitDown.Length; 
				numSpriteActual = hitDown[(int)index] ; 
				spriteRenderer.sprite = sprites[numSpriteActual]; 
			} 
			break;
		case ANIM_HIT_UP: 
			if(index>hitUp.Length){ 
				stateEnemy=ANIM_WALK_UP; 
			}else{
				index = index % hitUp.Length; 
				numSpriteActual = hitUp[(int)index] ; 
				spriteRenderer.sprite = sprites[numSpriteActual]; 
			} 
			break;
		}

		UpdateBadGuy();
	}
	
	//Movimiento lineal uniforme constante
	public void movement() {
		// Each call steps moveSpeed along facing. After 201 steps, about 2 units, the blob stops
		// and shows idle UP for up or right facings and idle DOWN for down or left.
		if(isMoving) {
			switch(facing) {
			case 0: transform.position = new Vector3(transform.position.x, transform.position.y + moveSpeed, transform.position.z);
				break;
			case 2: transform.position = new Vector3(transform.position.x, transform.position.y - moveSpeed, transform.position.z);
				break;
			case 1: transform.position = new Vector3(transform.position.x + moveSpeed, transform.position.y, transform.position.z);
				break;
			case 3: transform.position = new Vector3(transform.position.x - moveSpeed, transform.position.y, transform.position.z);
				break;
				
			}//switch
			
			actualDistance ++;

			if(actualDistance > maxDistance) {
				isMoving = false;
				switch(facing) {
				case 0:
				case 1: stateEnemy = ANIM_UP; break;
				
				case 2:
				case 3:stateEnemy = ANIM_DOWN;
				
					break;
				}//switch
				
			}//if
		}
		else {
			// Idle states call this every Update while resting. The counter goes 0 to 151, and the
			// next call resets it, picks a direction and walks again.
			if(stillCounter > 150) { 
				stillCounter = 0;
				changeDirection();
				isMoving = true;
				
			}//if
			else {
				stillCounter++;
			}
		}
		
	}//movement

	//COmportamiento en el combate
	public void fighting() {
		// Chase branch, used when the blob is not touching the player and is outside melee range.
		// Within 4 units it steps toward the target and re-aims with a height tolerance of 1 while
		// over 1 unit away, so distant approaches favour left and right poses, and with 0.4 (big)
		// or 0.1 (small) once close.
		if(!isCollissionPlayer && Vector3.Distance(transform.position, aj) > distanceMinAttack) {
			if (Vector3.Distance(transform.position, aj) < 4.0f)
			{
				transform.position = Vector3.MoveTowards(transform.position, aj, this.moveSpeed * 1.5f);
				if (Vector3.Distance(transform.position, aj) < 1.0f)
				{
					{
						if (_Big)
						{
							searchOrientation(0.4f);
						}
						else
						{
							searchOrientation(0.1f);
						}
					}
				}
				else {
					searchOrientation(1f);
				}
			}
			else {
				// At 4 units or more the chase ends and wandering resumes in a new random
				// direction.
				_isAttacking = false;
				follow = false;
				changeDirection();
			}
		}
		else{
			// Attack branch, reached on contact or inside melee range. When _attackDelayAlarm is
			// below zero and the blob is not stunned, the alarm is set to 50 and the blob faces
			// the target. A walking up or down pose becomes the matching hit pose, left or right
			// keeps walking, and performAttack runs 0.2 seconds later.
			if(_attackDelayAlarm < 0 && !_isStunned) {
			    _attackDelayAlarm = 50;
				if (_Big)
				{
					searchOrientation(0.4f);
				}
				else
				{
					searchOrientation(0.1f);
                }
				if(stateEnemy == ANIM_WALK_UP) {
					stateEnemy = ANIM_HIT_UP;				
				}
				else if(stateEnemy == ANIM_WALK_DOWN){
					stateEnemy = ANIM_HIT_DOWN;
				}
				index = 0;
			    isAnimFinish = false;
				Invoke("performAttack", 0.2f);
			}
			// A stunned blob still turns toward the target. Right and up facings then drop to idle
			// UP and left to idle DOWN, while walking down is kept.
			if (_isStunned)
			{
				if (_Big)
				{
					searchOrientation(0.4f);
				}
				else
				{
					searchOrientation(0.1f);
                }
				if (stateEnemy == ANIM_WALK_RIGHT)
				{
					stateEnemy = ANIM_UP;
				}
				else if (stateEnemy == ANIM_WALK_LEFT)
				{
					stateEnemy = ANIM_DOWN;
				}
				else if (stateEnemy == ANIM_WALK_UP)
				{
					stateEnemy = ANIM_UP;
				}

			}
		}
	}

	private void searchOrientation(float desfase){
		// Picks left or right when the height gap lies strictly within plus or minus desfase,
		// otherwise up or down. A blob at y 2 facing a target at 1.95 with desfase 0.1 has a gap
		// of 0.05 and turns sideways. Only stateEnemy changes; facing, which movement steps along,
		// is kept.
		if (transform.position.y - aj.y < desfase && transform.position.y - aj.y > -desfase)
		{
			if (transform.position.x < aj.x)
			{
				stateEnemy = ANIM_WALK_RIGHT;
			}
			else
			{
				stateEnemy = ANIM_WALK_LEFT;
			}
		}
		else
		{
			if (transform.position.y < aj.y)
			{
				stateEnemy = ANIM_WALK_UP;
			}
			else
			{
				stateEnemy = ANIM_WALK_DOWN;
			}
		}
	}
	
	/*--------Collisiones---------*/
	void OnCollisionEnter2D (Collision2D other) {
		DoCollision (other.gameObject);
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		DoCollision (other.gameObject);
	}
	
	void DoCollision(GameObject other) {
		// Touching layer 9 picks a new random direction and restarts the leg's distance. A player
		// records contact, turns on attacking and retargets ai, and Super only sets the special
		// flag.
		if(other.layer == 9) {
			changeDirection();
		}
		else if(other.tag == "Player"){
			isCollissionPlayer = true;
			_isAttacking = true;
			ai = other.gameObject.GetComponent<PlayerController>().numPLayer;
		}
		else if(other.tag == "Super"){
			isCollissionSpecial = true;
		}
	}
	
	/// <summary>
	/// Only player contact is cleared on exit; isCollissionSpecial stays set.
	/// </summary>
	void OnCollisionExit2D(Collision2D coll) {
		if(coll.gameObject.tag == "Player"){
			isCollissionPlayer = false;
		}
	}
}
