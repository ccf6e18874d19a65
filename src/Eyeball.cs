/*
 * A flying eye that circles a fixed point and fires fireballs at a player on a timer. Each frame
 * Update moves it on a small circle while it is not charging, turns it toward the player, and
 * plays the frames for its state. Attacks run through a chain of Invoke calls: attacking switches
 * to a charge pose and schedules performAttack, which fires and schedules attacking again. On
 * death the chain is stopped and the death frames play once.
 */
using UnityEngine;

public class Eyeball : BadGuy {

	private float moveSpeed;
	private Vector2 start;
	private bool attackplayer;
	private int orbpos;
	public int stillCounter;
	public Sprite[] sprites;
	SpriteRenderer spriteRenderer;
	private float index  = 0;
	Vector3 posOriginal;
	private bool isMoving = true;
	public int maxDistance = 5;
	float anguloEnemey = 0;
	private bool isAttacking = false;
	public GameObject shadow;
	public AudioClip SFXSword;

	public GameObject fireball;
	// Animation frames
	const int ENEMY_UP = 0;
	const int ENEMY_DOWN = 1;
	const int ENEMY_LOAD_UP = 2;
	const int ENEMY_LOAD_DOWN = 3;
	const int ENEMY_DEAD = 4;
	int[] dead = { 4,5,6,6 };
	int[] up = { 0,7  };
	int[] down = { 1,8  };
	int[] loadUp = { 2  };
	int[] loadDown = { 3  };
	private float framesPerSecond = 8;
	private int stateEnemy = ENEMY_DOWN;
	/// <summary>
	/// DIRECTION_E means the player is to the right and the sprite is mirrored; DIRECTION_O means
	/// the opposite.
	/// </summary>
	private int directionEnemey = DIRECTION_O;
	// Direction
	const int DIRECTION_E = 0;
	const int DIRECTION_O = 1;
	private bool flip;
	private Vector3 pos_aux;

	// Use this for initialization
	void Start () {
		spriteRenderer = renderer as SpriteRenderer;
		// initEyeball runs before initBadGuy, so size, sprites and collider are set before the
		// base setup.
		initEyeball();
		initBadGuy();
	
		// The integer Random.Range gives offsets -2 to 1, and z is 0, so the orbit centre sits
		// near the spawn point.
		posOriginal = new Vector3(transform.position.x + Random.Range(-2,2), transform.position.y + Random.Range(-2,2));  
		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), 									transform.position, 			new Quaternion(0,0,0,0)) as GameObject;
			if (_Big) {
			barLifeInfo.GetComponent<EnemyLife> ().initLife (gameObject,0.85f);
				} else {
		
			barLifeInfo.GetComponent<EnemyLife> ().initLife (gameObject, 0.5f);
				}

		
	}


	// sprites de los ojos voladores 01 chico - 02 grandes
	private void spriteControl(){
		if(_Big)
						sprites = infoSingleton.eyeBall_02;
		else
						sprites = infoSingleton.eyeBall_01;
		
	}

	// Initialize player position in the orb hole and it is attacking the player.
	public void initEyeball(int _x = 0, int _y = 0)
	{
		// Unlike Evil_Spirit, there is no 10-point margin here: with miniChance 80, rolls 81–99
		// make it big, and the "BOSS" map always does.
		if(Random.Range(0,100)> infoSingleton.miniChance || infoSingleton.MapName == "BOSS")
		{
			_Big = true;
		}
		if(_Big){
			sprites = infoSingleton.eyeBall_02;
			shadow.transform.position = new Vector3(shadow.transform.position.x,transform.position.y +0.2f,shadow.transform.position.z);
			shadow.transform.localScale = new Vector3(4,2,1);
			GetComponent<BoxCollider2D>().size = new Vector2(1.1f,1.3f);
			GetComponent<BoxCollider2D>().center = new Vector2(0f,0.8f);
		}
		else{
			sprites = infoSingleton.eyeBall_01;
			shadow.transform.position = new Vector3(shadow.transform.position.x,transform.position.y -0.35f,shadow.transform.position.z);
			shadow.transform.localScale = new Vector3(2,1,1);
			GetComponent<BoxCollider2D>().size = new Vector2(0.5f,0.55f);
			GetComponent<BoxCollider2D>().center = new Vector2(0f,-0.1f);
		
		}
		name="Eyetob";
		start = new Vector2(_x, _y);
		isAttacking = true;
		typeEnemyBlood = 2;
		// The first charge begins 0.2 s after setup, which starts the attacking/performAttack
		// chain.
		Invoke("attacking", 0.2f);

	}
	
	// Update method that detects player position.
	void Update ()
	{
				if(infoSingleton.stateInGame == infoSingleton.STATE_STOP)
						return;

		if(ai == infoSingleton.PLAYER_1)
			pos_aux = infoSingleton.posPlayer1;
		else
			pos_aux = infoSingleton.posPlayer2;

		// The eye only orbits while not charging, 0.02 radians per frame at radius 0.5. A full
		// circle takes about 314 frames, and flip reverses the direction.
		if (stateEnemy == ENEMY_UP || stateEnemy == ENEMY_DOWN) {
			if(!flip)
				anguloEnemey +=0.02f;
			else
				anguloEnemey -=0.02f;

		transform.position = new Vector3(posOriginal.x + Mathf.Cos (anguloEnemey) * 0.5f, posOriginal.y + Mathf.Sin (anguloEnemey) * 0.5f, 0);
				}
		if (_health < 0.01f || GetComponent<Life>().life <= 0 )
		{
			if (stateEnemy != ENEMY_DEAD)
			{
				infoSingleton.numKill++;
				slay();
				stateEnemy = ENEMY_DEAD;
				index=0;
				isAnimFinish = false;
				_isDead = true;
				// Only the pending attacking call is cancelled; a performAttack that is already
				// scheduled does nothing because it checks _isDead.
				CancelInvoke ("attacking"); 
				GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
			}
		}

  

		// if Enemy is alive
		if(!_isDead && !_isStunned){
		// Alive
		alive();
		movement();
		}
		else
			moveSpeed =0;
		
		index =index + Time.deltaTime * framesPerSecond;
		switch(stateEnemy)
		{
		case ENEMY_UP:
			index = index % up.Length;
			spriteRenderer.sprite = sprites[up[(int) index]];
			break;
		case ENEMY_DOWN:
			index = index % down.Length;
			spriteRenderer.sprite = sprites[down[(int) index]];
			break;
		case ENEMY_LOAD_DOWN:
			index = index % loadDown.Length;
			spriteRenderer.sprite = sprites[loadDown[(int) index]];
			break;	
		case ENEMY_LOAD_UP:
			index = index % loadUp.Length;
			spriteRenderer.sprite = sprites[loadUp[(int) index]];
			break;	
		case ENEMY_DEAD:
			 if(!isAnimFinish)
				{
					// Once index passes 3 the last death frame is drawn and isAnimFinish freezes
					// it. Example: index 3.1 sets the flag and shows dead[3].
					if(index >dead.Length -1)
						isAnimFinish = true;
					index = index % dead.Length;
					spriteRenderer.sprite = sprites[dead[(int) index]];
				}
				else
				{
				}
				break;
		}
		UpdateBadGuy();
	}


	public void alive(){

		// determines Player Orientation
		if(transform.position.x < pos_aux.x)
		{
			// derecha
			if(directionEnemey!=DIRECTION_E){
				//original
				transform.localScale = new Vector3(-1,1,1);
				directionEnemey =DIRECTION_E;
			}
		}
		else
		{	// izquierda
			if(directionEnemey!=DIRECTION_O){
				//original
				transform.localScale = new Vector3(1,1,1);
				directionEnemey =DIRECTION_O;
			}

		}

		if(transform.position.y < pos_aux.y)
		{
			// The sorting order follows the truncated y. Below the player the eye uses layer
			// "Enemy_Up" and the DOWN frames; otherwise it uses "Enemy_Down" and the UP frames.
			GetComponent<SpriteRenderer>().sortingOrder  = (int)transform.position.y; 
			GetComponent<SpriteRenderer>().sortingLayerName = "Enemy_Up"; 
			if(stateEnemy == ENEMY_UP)
				stateEnemy = ENEMY_DOWN;
			else if(stateEnemy == ENEMY_LOAD_UP)
				stateEnemy = ENEMY_LOAD_DOWN;
		    }
		else
		{
			GetComponent<SpriteRenderer>().sortingOrder  = (int)transform.position.y; 
			GetComponent<SpriteRenderer>().sortingLayerName = "Enemy_Down"; 
			if(stateEnemy == ENEMY_DOWN)
				stateEnemy = ENEMY_UP;
			else if(stateEnemy == ENEMY_LOAD_DOWN)
				stateEnemy = ENEMY_LOAD_UP;
		}
	}

	public void movement(){

	}

	// Throws attack, in order to attack the enemy
	public void performAttack(){
			
		_isAbleToAttack = false;
			
		if (!_isDead)
		{
			// The target is chosen again at firing time, so a shot can aim at a different player
			// than the one being watched.
			ai = infoSingleton.numPlayerAttack();
			if(ai == infoSingleton.PLAYER_1)
				pos_aux = infoSingleton.posPlayer1;
			else
				pos_aux = infoSingleton.posPlayer2;
					
			AudioSource.PlayClipAtPoint(SFXSword,Camera.main.transform.position); // Play it
					
			// The angle is only computed for a non-zero direction, so a shot fired from the
			// player's exact spot keeps angle 0.
			Vector3 worldDirection = (pos_aux - transform.position).normalized;                                              
			float z = 0f;             
			if(worldDirection != Vector3.zero)
				z = Mathf.Atan2((worldDirection).y, (worldDirection).x) * Mathf.Rad2Deg;
			
			GameObject shot = Instantiate(fireball, 									transform.position, 			new Quaternion(0,0,0,0)) as GameObject;
			shot.GetComponent<Bullet>().enemie = gameObject;
			shot.transform.localScale = new Vector3(2,2,1);
			shot.GetComponent<Bullet>().addSprite("fire",infoSingleton.BULLET_ENEMY);
			shot.name = "fire";

			// A shot fired from below the player sorts at 0, behind; from above it sorts very high
			// and is nudged by a small offset that depends on size.
			if(transform.position.y < pos_aux.y)
				shot.GetComponent<SpriteRenderer>().sortingOrder = 0;
			else{
				shot.GetComponent<SpriteRenderer>().sortingOrder = 10000000;
			
				if(_Big)
					shot.transform.position = new Vector3(transform.position.x-  (0)  ,transform.position.y  + 0.1f,0);
						else
					shot.transform.position = new Vector3(transform.position.x  + 0.1f  ,transform.position.y  -0.1f,0);
		}

			Bullet tempBullet = shot.GetComponent("Bullet") as Bullet;
		
			tempBullet.enemie = gameObject;
			
			tempBullet.speed = 2.5f;
			
			Vector3 movElementAux = new Vector3(pos_aux.x - transform.position.x, pos_aux.y - transform.position.y, 0);

			// The horizontal speed is set to ±5 once the gap is over 1 unit, and a smaller gap is
			// kept as is; y is kept. Example: gap 3 gives 5, gap 0.5 stays 0.5.
			if(movElementAux.x>0)
			{
				if(movElementAux.x>5)
					movElementAux.x = 5;
				else if(movElementAux.x>1)
					movElementAux.x = 5;
			}
			else if(movElementAux.x < 0)
			{
				if(movElementAux.x<-5)
					movElementAux.x = -5;
				else if(movElementAux.x <-1)
					movElementAux.x = -5;
			}
			
			tempBullet.movElement = movElementAux;

			// The shot's rotation is the aim angle plus a quarter turn.
			z += 90;
		
			shot.transform.rotation = Quaternion.AngleAxis(z, Vector3.forward);
			
			// After firing, the charge pose goes back to the matching plain pose.
			if(stateEnemy == ENEMY_LOAD_UP)
				stateEnemy = ENEMY_UP;
			else
				stateEnemy = ENEMY_DOWN;

			// The next charge starts 1–3 s later, and each charge lasts 0.5–1.5 s before it fires.
			Invoke("attacking", Random.Range(1f,3f));
		}
	}
	
	public void attacking(){
		if(stateEnemy == ENEMY_UP)
			stateEnemy = ENEMY_LOAD_UP;
		else
			stateEnemy = ENEMY_LOAD_DOWN;
			// _isAbleToAttack is true from the start of the charge until performAttack clears it
			// when firing.
			_isAbleToAttack = true;
			int randAttack =  Random.Range(1,7);
			Invoke("performAttack", Random.Range(0.5f,1.5f));
	}

	// On collision
	
	void OnTriggerEnter2D(Collider2D other) {
				DoCollision (other.gameObject);
		}

		void OnCollisionEnter2D(Collision2D other) {
				DoCollision (other.gameObject);
		}
	

		void DoCollision(GameObject other){
				// A dead eye ignores all contacts.
				if (!_isDead)
				{
						// Touching layer 9 reverses the orbit direction instead of changing the
						// centre.
						if (other.layer == 9)
						flip = !flip;
				else if (other.tag == "Super") {
				// Char is special, and went over it.
						isCollissionSpecial = true;
				} else if (other.tag == "Player") {
						// A player touching the eye becomes the tracked target until performAttack
						// picks again.
						ai = other.gameObject.GetComponent<PlayerController> ().numPLayer;

				}
			}
		}
}
