using UnityEngine;

/// <summary>
/// Same death, target and collision handling as the Beast, but Update has no movement code and
/// _isAbleToMove is cleared at start.
/// </summary>
public class Dlc_Reaper : BadGuy  {
	
	// ****************************
	//         CONSTANTS
	// ****************************
	
	private const int ANIM_DEAD = 0;
	private const int ANIM_TP_DOWN = 1;
	private const int ANIM_TP_UP = 2;
	private const int ANIM_DOWN = 3;
	private const int ANIM_UP = 4;
	private const int ANIM_ATTACK_DOWN = 5;
	private const int ANIM_ATTACK_UP = 6;
	
	// Sprites.
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float index;
	private int numSpriteActual;

	private float framesPerSecond = 8f;
	
	// Movement.
	private float initialX;
	private float initialY;
	private bool returnInitial;

	private Vector2 _timerParams;
	private string _animationPrefix;
	
	public bool telon = false;//control de movimiento
	public GameObject shadow;

	//SPRITES ANIMATIONS
	// 0:Dead, 1:tp_down, 2:tp_up, 3: down, 4: up, 5: attackdown, 6: attackup
	
	// Dead
	private int[] dead = {6, 7, 8};
	// Tp down
	private int[] tpdown = {4};
	// Tp up
	private int[] tpup = {5};
	// Down
	private int[] down = {0};
	// Up
	private int[] up = {2};
	//atackdown
	private int[] attackdown = {0, 1, 1, 1};
	// atackup
	private int[] attackup = {2, 3, 3, 3};

	private int stateEnemy = ANIM_DOWN;
	private Vector3 player;
	
	///--------------------------------------------------------------------------------------
	//  			START Y UPDATE
	///--------------------------------------------------------------------------------------
	void Start () {
		
		spriteRenderer = renderer as SpriteRenderer;
		
		/***** Le damos una orientacion en funcion del lugar del mapa en el que este ***/
		direction_enemy = 4; //Por defecto izquierda-derecha.
		// initReaper sets _Big before the life bar width below is chosen.
		initReaper ();
		initBadGuy(0, 0); //todo lo demas.
		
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
			sprites=infoSingleton.dlc_reaper_boss;
		}else{
			sprites=infoSingleton.dlc_reaper;
		}
	}
	
	void initReaper() {
		//Funcion propia de inicializacion (para distinguir lo que crea cada enemigo)
		name = "Reaper"; //Le damos el nombre despues para distinguir lo que hace cada enemigo
		typeEnemyBlood = 2; //Cuando lo matemos, le damos sangre de este tipo (todos tienen uno asociado)
		
		//Posicion apartir de rangos y ajustes en el bloque de texto
		transform.position = new Vector3(Random.Range(this.transform.position.x-5, this.transform.position.x+6),
		                                 Random.Range(this.transform.position.y-4, this.transform.position.y+1), this.transform.position.z);
		
		//Tipo de enemigo.
		_tank = true;

		//Enemigo de minibosses?
		if(Random.Range(0, 100) > infoSingleton.miniChance || infoSingleton.MapName == "BOSS" ){
			// Random.Range(0, 100) returns 0..99, so the mini-boss chance is (99 - miniChance)%.
			// On the BOSS map it is always big.
			_Big = true;		
		}


		//Tamaño del enemigo y ataque a jugador
		if(_Big){
			sprites = infoSingleton.dlc_reaper_boss;
			shadow.transform.position = new Vector3(transform.position.x, transform.position.y - 0.7f, transform.position.y);
			shadow.transform.localScale = new Vector3(3f, 2f, 0);
			
			GetComponent<BoxCollider2D> ().size = new Vector2 (0.8f, 1f);
			GetComponent<BoxCollider2D> ().center = new Vector2 (0f, -0.2f);
		}else{
			sprites = infoSingleton.dlc_reaper;
		}
		
		/**PArametros para el disparo*/
		_attackDuration = 20;
		// This Update never moves the Reaper itself.
		_isAbleToMove = false;
	}
	
	///--------------------------------------------------------------------------------------
	//  			MOVIMIENTO DEL ENEMIGO
	///--------------------------------------------------------------------------------------
	void Update () {
		/*Control STATE GAME**/
		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP) {
			return;
		}	
		
		// The target follows ai, which changes to whichever player last touched it.
		if(ai==infoSingleton.PLAYER_1)
			player=infoSingleton.posPlayer1; 
		else
			player=infoSingleton.posPlayer2; 

		/********* SPRITE CONTROL ************/
		index += Time.deltaTime * framesPerSecond;
		// index advances 8 frames per second and wraps by each array's length. Example: attackdown
		// has 4 frames, so index 6.5 shows attackdown[2].
		switch(stateEnemy){
			
		case ANIM_DEAD:
			// After index passes dead.Length the sprite stays on the last death frame drawn, so
			// death plays once.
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
		case ANIM_TP_DOWN:
			index = index % tpdown.Length;
			numSpriteActual = tpdown[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_TP_UP:
			index = index % tpup.Length;
			numSpriteActual = tpup[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_ATTACK_DOWN:
			index = index % attackdown.Length;
			numSpriteActual = attackdown[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		case ANIM_ATTACK_UP:
			index = index % attackup.Length;
			numSpriteActual = attackup[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];					
			break;
		}
		UpdateBadGuy();
		
	}//end_update
	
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
		// Layer-9 triggers are ignored, and the else-if chain stops them from counting as Player
		// or Super.
		if(other.layer == 9){ // 9 es el campo de Trigger
		}
		else if(other.tag == "Player") {
			isCollissionPlayer = true;
			_isAttacking=true; //Control ataque
			// The touching player becomes the target.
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
