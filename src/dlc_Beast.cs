using UnityEngine;

/// <summary>
/// Patrols in straight runs, pauses, then turns at random. Once the target player comes within 1
/// unit or touches it, it switches to chasing and attacking.
/// </summary>
public class dlc_Beast : BadGuy  {

	// ****************************
	//         CONSTANTS
	// ****************************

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

	private const int DIRECTION_E = 0;
	private const int DIRECTION_O = 1;
	// ****************************
	//         VARIABLES
	// ****************************

	// Sprites.
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float index;
	private int numSpriteActual;
		
	private float framesPerSecond = 8f;

	// Movement.
	private bool follow;
	private Vector2 start;
	private bool attackplayer;
	private bool isMoving = true;
	private float moveSpeed = 0.01f;
	private int stillCounter = 0;
	private float sprint = 0.8f;
	private int directionEnemey;

	// Controll distance
	private int maxDistance = 60;
	private int actualDistance = 0;
	public GameObject shadow;

	//SPRITES ANIMATIONS
	// 0:Dead, 1:down, 2:up, 3:left, 4:right, 5:wdown, 6:wup, 7:wleft, 8:wright, 
	// 9:uphit, 10:downhit, 11:lefthit, 12:righthit 
	
	
	// Dead
	private int[] dead = {15, 16, 17};
	// Down
	private int[] down = {0};
	// Up
	private int[] up = {10};
	// Left
	private int[] left = {0};
	// Right
	private int[] right = {3};
	// Walk down
	private int[] walkdown = {0, 1, 0, 2};
	// Walk Up
	private int[] walkup = {10, 11, 10, 12};
	// Walk left
	private int[] walkleft = {0, 1, 0, 2};
	// Walk right
	private int[] walkright = {3, 4, 3, 5};
	// uphit
	private int[] uphit = {10, 13, 14};
	// downhit
	private int[] downhit = {0, 6, 7};
	// lefthit
	private int[] lefthit= {0, 6, 7};
	// right
	private int[] righthit = {3, 8, 9};


	/// <summary>
	/// Starts as ANIM_WALK_DOWN, but changeDirection at the end of initDlcBeast overwrites it
	/// before the first frame.
	/// </summary>
	private int stateEnemy = ANIM_WALK_DOWN; //Empieza andando hacia abajo.
	private float distanceMinAttack = 1.2f;
	private Vector3 player;
	
	
	
	///--------------------------------------------------------------------------------------
	//  			START Y UPDATE
	///--------------------------------------------------------------------------------------
	void Start () {
		
		spriteRenderer = renderer as SpriteRenderer;

		/***** Le damos una orientacion en funcion del lugar del mapa en el que este ***/
		direction_enemy = 4; //Por defecto izquierda-derecha.
		// _Big is decided in initDlcBeast, and the life bar width below depends on it.
		initDlcBeast (); //Primero lo que afecta a las variables booleanas iniciales.
		initBadGuy (0, 0); //Segundo todo lo demas.
		
		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion()) as GameObject;
		//Cargamos la barrita de vida del enemigo
		if (_Big) {
			barLifeInfo.GetComponent<EnemyLife> ().initLife (gameObject, 0.85f);
		} else {
			barLifeInfo.GetComponent<EnemyLife> ().initLife (gameObject, 0.5f); 
		}
	}

	private void spriteControl()
	{
		if(_Big){
			sprites=infoSingleton.dlc_beast_boss;
		}else{
			sprites=infoSingleton.dlc_beast;
		}
	}

	void initDlcBeast() { 
		//Funcion propia de inicializacion (para distinguir lo que crea cada enemigo)
		name = "Beast"; //Le damos el nombre despues para distinguir lo que hace cada enemigo
		typeEnemyBlood = 0; //Cuando lo matemos, le damos sangre de este tipo (todos tienen uno asociado)
		
		//Posicion apartir de rangos y ajustes en el bloque de texto
		transform.position = new Vector3(Random.Range(this.transform.position.x-5, this.transform.position.x+6),
		                                 Random.Range(this.transform.position.y-4, this.transform.position.y+1), this.transform.position.z); 
		
		//Tipo de enemigo.
		_tank = true;
		
		//Enemigo de minibosses?
		if(Random.Range(0, 100) > infoSingleton.miniChance || infoSingleton.MapName == "BOSS" ){
			// Random.Range(0, 100) returns 0..99, so with miniChance 90 only 91..99 pass, a 9%
			// chance. On the BOSS map it is always big.
			_Big = true;		
		}
		
		//Tamaño del enemigo y ataque a jugador
		if(_Big){
			sprites = infoSingleton.dlc_beast_boss;
			shadow.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y);
			shadow.transform.localScale = new Vector3(5f, 2f, 0);

			GetComponent<BoxCollider2D> ().size = new Vector2 (1f, 1f);
			GetComponent<BoxCollider2D> ().center = new Vector2 (0f, 0.6f);
			// The big variant stops chasing and starts attacking from 2 units instead of 1.2.
			distanceMinAttack = 2f;
			_maxBloodPuddleScale = 1.5f;
		}else{
			sprites = infoSingleton.dlc_beast;

		}
		
		////////CONTROL DE ORIENTACION DE MOVIMIENTO E INICIALIZACION/////////
		changeDirection();
	}
	
	/// <summary>
	/// facing 0..3 is north, east, south, west; the integer Random.Range excludes 4. Resetting
	/// actualDistance starts a fresh run of maxDistance steps.
	/// </summary>
	void changeDirection(){
		//Entre 0 y 3: norte, este, sur, oeste
		facing = Random.Range(0, 4);
		//Ponemos el estado del enemigo en la posicion correcta para poniendo la orientacion al target.
		switch(facing){		//stateEnemy 0:dead, 1:down, 2:up, 3:left, 4:right, 
		case 0:
			stateEnemy = ANIM_WALK_UP;			
			break;
		case 2:
			stateEnemy = ANIM_WALK_DOWN;
			break;
		case 1:
			stateEnemy = ANIM_WALK_RIGHT;
			break;
		case 3:
			stateEnemy = ANIM_WALK_LEFT;
			break;
		}
		actualDistance = 0;
	}
	
	///--------------------------------------------------------------------------------------
	//  			MOVIMIENTO DEL ENEMIGO
	///--------------------------------------------------------------------------------------
	void Update () {
		/*Control STATE GAME**/
		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP) {
			return;
		}
		
		//Muere el enemigo
		if(_health < 0.01f || GetComponent<Life>().life <= 0){
			// The check on ANIM_DEAD makes the kill count and slay() happen once, not on every
			// frame while health stays at zero.
			if(stateEnemy!=ANIM_DEAD){
				//Matamos al enemigo
				infoSingleton.numKill++; //Mata al enemigo + 1
				slay(); //Animacion propia del enemigo al matarlo
				
				//Poner la animacion de muerte
				stateEnemy=ANIM_DEAD;
				// Restarting index plays the death frames from the first one.
				index = 0;
				
				isAnimFinish = false;
				_isDead=true;
				GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
			}
		}
		
		
		//////////SE MUEVE EL ENEMIGO/////////////
		if(!_isDead && !_isStunned){
			// Once follow is set it stays set; only fighting() clears it, when the player is 4 or
			// more units away.
			if(follow)
				fighting();
			else
				movement();

			// ai is set by whichever player last touched this enemy, so the chase target follows
			// that player.
			if(ai==infoSingleton.PLAYER_1)
				player=infoSingleton.posPlayer1; 
			else
				player=infoSingleton.posPlayer2; 
			
			////////CONTROL DE ORIENTACION EN LA HIT AREA/////////
			if(Vector3.Distance(transform.position, player)<1f || isCollissionPlayer){
				// Within 1 unit or on contact, the enemy keeps chasing on later frames instead of
				// patrolling.
				follow=true;
			}else{				
				_isAttacking=false; //Control ataque
			}
		}		

		/********* SPRITE CONTROL ************/
		index += Time.deltaTime * framesPerSecond;
		// index advances 8 frames per second, and each case wraps it by its array length. Example:
		// walkdown has 4 frames, so index 5.3 becomes 1.3 and shows walkdown[1].
		switch(stateEnemy){
			
		case ANIM_DEAD:
			// After index passes dead.Length the sprite is no longer updated, so the death frames
			// play once and the last one stays.
			if (index > dead.Length){
				
			}else{
				index = index % dead.Length;
				numSpriteActual = dead[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];	
			}
			break;
		case ANIM_DOWN:
			index = index % down.Length;
			numSpriteActual = down[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_UP:
			index = index % up.Length;
			numSpriteActual = up[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_LEFT:
			index = index % left.Length;
			numSpriteActual = left[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_RIGHT:
			index = index % right.Length;
			numSpriteActual = right[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_WALK_DOWN:
			index = index % walkdown.Length;
			numSpriteActual = walkdown[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_WALK_UP:
			index = index % walkup.Length;
			numSpriteActual = walkup[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_WALK_LEFT:
			index = index % walkleft.Length;
			numSpriteActual = walkleft[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_WALK_RIGHT:
			index = index % walkright.Length;
			numSpriteActual = walkright[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_UP_HIT:
			index = index % uphit.Length;
			numSpriteActual = uphit[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_DOWN_HIT:
			index = index % downhit.Length;
			numSpriteActual = downhit[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_LEFT_HIT:
			index = index % lefthit.Length;
			numSpriteActual = lefthit[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_RIGHT_HIT:
			index = index % righthit.Length;
			numSpriteActual = righthit[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		}

		// Runs on every frame, including while dead or stunned.
		UpdateBadGuy();
		
	}//end_update
	
	///--------------------------------------------------------------------------------------
	//  			MOVIMIENTO EN PATROLLING
	///--------------------------------------------------------------------------------------
	public void movement(){
		//Direccion de movimiento.
		
		if(isMoving){
			// Moves moveSpeed (0.01) per frame, not per second, so patrol speed depends on frame
			// rate.
			switch(facing){
			case 0:
				transform.position = new Vector3 (transform.position.x, transform.position.y+moveSpeed, transform.position.z);
				break;
			case 2:
				transform.position = new Vector3 (transform.position.x, transform.position.y-moveSpeed, transform.position.z);
				break;
			case 1:
				transform.position = new Vector3 (transform.position.x+moveSpeed, transform.position.y, transform.position.z);
				break;
			case 3:
				transform.position = new Vector3 (transform.position.x-moveSpeed, transform.position.y, transform.position.z);
				break;
			}
			
			actualDistance += 1;
			// The run ends after 61 frames, about 0.61 units, and the enemy then stands facing the
			// way it walked.
			if(actualDistance > maxDistance){ //Si ha recorrido la distancia maxima . . .
				isMoving = false;
				
				//Pone el enemigo de cara.
				switch(facing){
				case 0:
					stateEnemy = ANIM_UP; 
					break;
				case 2:
					stateEnemy = ANIM_DOWN;
					break;
				case 1:
					stateEnemy = ANIM_RIGHT;
					break;
				case 3:
					stateEnemy = ANIM_LEFT;
					break;
				}
			}
		}else{
			// The enemy stays still for 151 frames before turning and walking again.
			if(stillCounter>150){
				stillCounter=0;
				changeDirection();
				isMoving = true;
			}else{
				stillCounter+=1;
			}
		}
		
		
	}
	
	///--------------------------------------------------------------------------------------
	//  			COMPORTAMIENTO EN FIGHTING
	///--------------------------------------------------------------------------------------
	public void fighting(){
		/** Calculamos la posicion del player. **/
		if(ai==infoSingleton.PLAYER_1)
			player=infoSingleton.posPlayer1; 
		else
			player=infoSingleton.posPlayer2; 
		
		// It chases only when not touching the player and farther than distanceMinAttack.
		// Otherwise it attacks.
		if(!isCollissionPlayer && Vector3.Distance(transform.position, player)>distanceMinAttack){ //Me voy hacia el jugador que me ataco
			// At 4 units or more it gives up the chase and goes back to patrolling in a new
			// direction.
			if(Vector3.Distance(transform.position, player)<4){
				// Chase speed is 1.5 times patrol speed, 0.015 units per frame.
				transform.position = Vector3.MoveTowards(transform.position, player, moveSpeed*1.5f);
				
				// Up close, a narrow y band makes it face up or down unless the player is almost
				// level. Farther away, the 1-unit band favours left and right.
				if(Vector3.Distance(transform.position, player)<1f){
					if(_Big){
						searchOrientation(0.4f);
					}else{
						searchOrientation(0.1f);
					}
				}else{
					searchOrientation(1f); 
				}
				
			}else{
				_isAttacking=false; //Control ataque
				follow = false;
				changeDirection();
			}
		}else{
			if (_attackDelayAlarm < 0 && !_isStunned){
				// Another attack can only start after _attackDelayAlarm drops below 0 again.
				_attackDelayAlarm = 50;
				
				if(_Big){
					searchOrientation(0.4f);
				}else{
					searchOrientation(0.1f);
				}
				
				// searchOrientation always leaves a walk state, so one of these four branches
				// always picks the hit animation.
				if(stateEnemy==ANIM_WALK_RIGHT){
					stateEnemy = ANIM_RIGHT_HIT;
				}else if(stateEnemy==ANIM_WALK_LEFT){
					stateEnemy = ANIM_LEFT_HIT;
				}else if(stateEnemy==ANIM_WALK_UP){
					stateEnemy = ANIM_UP_HIT;
				}else if(stateEnemy==ANIM_WALK_DOWN){
					stateEnemy = ANIM_DOWN_HIT;
				}
						
				index = 0;
				isAnimFinish = false;
				// The attack lands 0.2 s after the hit animation starts.
				Invoke("performAttack", .2f);
			}
			
			if(_isStunned){
				if(_Big){
					searchOrientation(0.4f);
				}else{
					searchOrientation(0.1f);
				}
								
				if(stateEnemy==ANIM_WALK_RIGHT){
					stateEnemy = ANIM_RIGHT;
				}else if(stateEnemy==ANIM_WALK_LEFT){
					stateEnemy = ANIM_LEFT;
				}else if(stateEnemy==ANIM_WALK_UP){
					stateEnemy = ANIM_UP;
				}else if(stateEnemy==ANIM_WALK_DOWN){
					stateEnemy = ANIM_DOWN;
				}
			}
		}
	}
	
	/// <summary>
	/// When |dy| is below desfase, the enemy faces left or right toward the player; otherwise it
	/// faces up or down. Example: desfase 0.4 with dy 0.3 gives left or right.
	/// </summary>
	private void searchOrientation(float desfase){					
		if(ai==infoSingleton.PLAYER_1)
			player=infoSingleton.posPlayer1; 
		else
			player=infoSingleton.posPlayer2; 
		
		if(transform.position.y-player.y < desfase && transform.position.y-player.y > -desfase){
			if(transform.position.x<player.x){
				stateEnemy = ANIM_WALK_RIGHT;
			}else{
				stateEnemy = ANIM_WALK_LEFT;
			}
		}else{
			if(transform.position.y<player.y){
				stateEnemy = ANIM_WALK_UP;
			}else{
				stateEnemy = ANIM_WALK_DOWN;
			}
		}
	}
	
	///--------------------------------------------------------------------------------------
	//  					COLLISIONS
	///--------------------------------------------------------------------------------------
	
	
	void OnCollisionEnter2D(Collision2D other){
		DoCollision(other.gameObject);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		DoCollision(other.gameObject);
	}
	
	void DoCollision(GameObject other){
		// Layer-9 triggers turn a patrolling enemy around.
		if(other.layer == 9){ // 9 es el campo de Trigger, cambiamos orientacion para movmiento
			changeDirection();
		}
		else if(other.tag == "Player") {
			isCollissionPlayer = true;
			_isAttacking=true; //Control ataque
			// Touching a player makes that player the target for chasing and attacking.
			ai=other.gameObject.GetComponent<PlayerController>().numPLayer;
		}
		else if(other.tag == "Super") {
			isCollissionSpecial = true;
		}
	}
	
	//Control de salida.
	void OnCollisionExit2D(Collision2D coll){
		if (coll.gameObject.tag == "Player"){
			isCollissionPlayer = false;
		}
	}
} //end_class
