/*
 * A ground enemy that wanders in straight lines until something near enough makes it fight. It
 * walks one compass direction for a fixed number of frames, waits, then picks a new random
 * direction. When a player comes close it follows and attacks, and it goes back to wandering if
 * the player moves far away. Update runs the logic, then advances a frame index over whichever
 * frame array stateEnemy picks. Last, it hands over to the BadGuy base through UpdateBadGuy.
 */
using UnityEngine;

public class Evil_Spirit : BadGuy {

		// Reference to sprite
		public Sprite[] sprites;
		SpriteRenderer spriteRenderer;
	
		// animation
		private float index = 0;
		private float framesPerSecond = 8;
		private bool isMoving = true;
		private int numSpriteActual;
	
		/// <summary>
		/// Animation state ids are used as stateEnemy values; each selects one of the frame arrays
		/// below, which index into sprites.
		/// </summary>
		const int ANIM_DEAD = 0;
		const int ANIM_UP = 1;
		const int ANIM_DOWN = 2;
		const int ANIM_WALK_UP = 3;
		const int ANIM_WALK_DOWN = 4;
		const int ANIM_WALK_LEFT = 5;
		const int ANIM_WALK_RIGHT = 6;
		const int ANIM_HIT_DOWN = 7;
		const int ANIM_HIT_UP = 8;
		int[] dead = { 10, 11, 12 };
		int[] still = { 0 };
		int[] up = { 0 };
		int[] down = { 4 };
		int[] walkup = { 5, 6, 5, 7 };
		int[] walkdown = { 0, 1, 0, 2 };
		int[] walkleft = { 0, 1, 0, 2 };
		int[] walkright = { 0, 1, 0, 2 };
		int[] hitDown = { 3, 4 };
		int[] hitUp = { 8, 9 };

		private bool follow = false;
		private int stateEnemy = ANIM_DOWN;
		private Vector2 start;
		/// <summary>
		/// Movement is counted per frame, not per second, so walking and chasing speed depend on
		/// the frame rate.
		/// </summary>
		private float moveSpeed = 0.01f;
		private bool attackplayer;
		//velocidad de movimiento
		private float sprint = 0.3f;
		// distancia actual
		private int actualDistance;
		/// <summary>
		/// The frame count of one wander leg: 201 steps of 0.01 give about 2 units.
		/// </summary>
		private int maxDistance = 200;
		private int stillCounter;
		private float begin;
		/// <summary>
		/// Attack reach: follow starts inside twice this distance, and strikes happen inside it.
		/// Big spirits raise it to 1.0.
		/// </summary>
		float distanceMinAttack = 0.8f;
		Vector3 pos_aux;
		public GameObject shadow;



		void Start()
		{
				spriteRenderer = renderer as SpriteRenderer;
				direction_enemy = 4;
				// initEvilSpirit runs before initBadGuy, so _Big, the sprites and the collider are
				// set before the base setup.
				initEvilSpirit ();
				initBadGuy ();
				_maxBloodPuddleScale = 0.001f;
				barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"),     transform.position,    new Quaternion(0,0,0,0)) as GameObject;
			  // Big spirits pass 0.9f to the life bar's initLife, small ones 0.5f.
			  if (_Big) {
						barLifeInfo.GetComponent<EnemyLife> ().initLife (gameObject,0.9f);
				} else {
						
						barLifeInfo.GetComponent<EnemyLife> ().initLife (this.gameObject, 0.5f);
				}
		}

		/// <summary>
		/// Chooses between the two shared sprite sheets by _Big, the same choice initEvilSpirit
		/// makes.
		/// </summary>
		private void spriteControl(){
				if(_Big)
					sprites = infoSingleton.evil_spirit_02;
				else
					sprites = infoSingleton.evil_spirit_01;
		}

		private void initEvilSpirit(){
				
				name="Evil Spirit";
				typeEnemyBlood = 2;
				// Float Random.Range includes both ends, so spawns scatter from 5 units left to 6
				// right and from 4 below to 1 above the placed position.
				transform.position = new Vector3(Random.Range(transform.position.x - 5, transform.position.x + 6), Random.Range(transform.position.y   - 4  , transform.position.y + 1  ) , transform.position.z);
				_tank = true;

				// Example: with miniChance 80 a roll of 71–99 makes it big, 29 of 100 values; on
				// the "BOSS" map it is always big.
				if(Random.Range(0,100)> infoSingleton.miniChance-10 || infoSingleton.MapName == "BOSS")
				{
					_Big = true;
				}
				if(_Big){
						sprites = infoSingleton.evil_spirit_02;
						shadow.transform.position = new Vector3(transform.position.x,transform.position.y-0.6f,transform.position.y);
						shadow.transform.localScale = new Vector3(5,2,0);
						GetComponent<BoxCollider2D>().size = new Vector2(1,1.2f);
			    		GetComponent<BoxCollider2D>().center = new Vector2(0f,0.1f);

		        			// A big spirit also gets a larger collider and a longer attack reach.
		        			distanceMinAttack = 1.0f;
				}
		       else
				sprites = infoSingleton.evil_spirit_01;
				changeDirection ();	
 		}

		
		// Test to change direction randomly
		void changeDirection()
		{
			Debug.Log("change direction");
			// The integer Random.Range leaves out 4, so facing is 0–3: 0 up, 1 right, 2 down, 3
			// left, matching the moves in movement.
			facing = Random.Range(0, 4);
			switch (facing)
			{
			case 0:
					stateEnemy =ANIM_WALK_UP;
				break;
			case 2:
				stateEnemy =ANIM_WALK_DOWN;
				break;
			case 1:
					stateEnemy =ANIM_WALK_RIGHT;
				break;
			case 3:
					stateEnemy =ANIM_WALK_LEFT;
				break;
			}

			// será la distancia que recorra
			actualDistance = 0;
		}
	
		// Update that handles player movement and collision.
		void Update()
		{ 
				// In the stop state the whole frame is skipped, including the animation and
				// UpdateBadGuy.
				if(infoSingleton.stateInGame == infoSingleton.STATE_STOP)
						return;
				if (_health < 0.01f || GetComponent<Life>().life <= 0 )
				{
						// The ANIM_DEAD check makes the kill count, slay and collider shutdown
						// happen only once per death.
						if (stateEnemy != ANIM_DEAD)
						{
								infoSingleton.numKill++;
								slay();
								stateEnemy = ANIM_DEAD;
								index=0;
								isAnimFinish = false;
								_isDead = true;
								GetComponent<BoxCollider2D>().enabled = false;
								shadow.SetActive(false);
						}
				}
				
				
				// ai chooses which player's position is tracked; DoCollision sets it to the player
				// that touched this enemy.
				if(ai == infoSingleton.PLAYER_1)
						pos_aux = infoSingleton.posPlayer1;
				else
						pos_aux = infoSingleton.posPlayer2;
			
				if (!_isDead && !_isStunned) {

						// Handle movement state-related changes
						if ((follow)) {
								
				     			fighting ();
						} else {
								movement ();
					
						}


			// follow only turns on here; fighting clears it when the target gets 4 or more units
			// away.
			if(Vector3.Distance(transform.position, pos_aux)<distanceMinAttack*2)
				follow= true;
			else
				_isAttacking=false;
				}
				// index moves forward at 8 frames per second and each state wraps it to the length
				// of its own array.
				index =index + Time.deltaTime * framesPerSecond;
				switch (stateEnemy) {
						case ANIM_DEAD:
								// The death array is not wrapped once index passes 3, so the last
								// drawn frame stays on screen.
								if (index > dead.Length) {
								} else {
										index = index %(dead.Length); 
										numSpriteActual = dead [(int)index];
										spriteRenderer.sprite = sprites [numSpriteActual];		
								}
								break;
						case ANIM_DOWN:
							
								index = index % down.Length;
								numSpriteActual = down [(int)index];
								spriteRenderer.sprite = sprites [numSpriteActual];
								break;
						case ANIM_UP:
								index = index % up.Length;
								numSpriteActual = up [(int)index];
								spriteRenderer.sprite = sprites [numSpriteActual];
								break;
						case ANIM_WALK_DOWN:
								index = index % walkdown.Length;
								numSpriteActual = walkdown [(int)index];
								spriteRenderer.sprite = sprites [numSpriteActual];
								break;
						case ANIM_WALK_UP:
								index = index % walkup.Length;
								numSpriteActual = walkup [(int)index];
								spriteRenderer.sprite = sprites [numSpriteActual];
								break;
						 case ANIM_WALK_LEFT:
								index = index % walkleft.Length;
								numSpriteActual = walkleft [(int)index];
								spriteRenderer.sprite = sprites [numSpriteActual];
								break;
						case ANIM_WALK_RIGHT:
								index = index % walkright.Length;
								numSpriteActual = walkright [(int)index];
								spriteRenderer.sprite = sprites [numSpriteActual];
								break;
						case ANIM_HIT_DOWN:
								// The hit array is wrapped below 2; when one frame's step lifts
								// index past 2 the strike has played once and the spirit goes back
								// to walking.
								if (index > hitDown.Length) {
										stateEnemy = ANIM_WALK_DOWN;
								} else {

										index = index % hitDown.Length;
										numSpriteActual = hitDown [(int)index];
										spriteRenderer.sprite = sprites [numSpriteActual];
								}
								break;
						case ANIM_HIT_UP:
								if (index > hitUp.Length) {
										stateEnemy = ANIM_WALK_UP;
								} else {

										index = index % hitUp.Length;
										numSpriteActual = hitUp [(int)index];
										spriteRenderer.sprite = sprites [numSpriteActual];
								}
								break;
				}

				UpdateBadGuy();
		}

	public void movement(){
		// En caso que siga movientose camina
		if(isMoving){
		// Change position
		switch(facing)
		{
		// 0 Norte
		case 0:
			// Each frame moves 0.01 units along the facing axis.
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
	
		actualDistance++;
				
		// la distancia es mayor a la distancia máxima
		if(actualDistance > maxDistance)
		{
			isMoving = false;
			switch (facing)
			{
			case 0:		
			case 1:		
						stateEnemy = ANIM_UP;
					break;
			case 2:		
			case 3:		
						stateEnemy = ANIM_DOWN;
					break;
			}
		}

		}
		else{
			// contador se ha echo tiempo muerto		
			if(stillCounter > 150)
			{
				stillCounter = 0;
				changeDirection();
				isMoving = true;
			}
			else
				stillCounter++;
		}
	}

	public void fighting(){
				// When not touching the player and outside attack reach, it chases. Inside 4 units
				// it moves 0.015 per frame toward the target; at 4 or more it gives up and wanders
				// again.
				if (!isCollissionPlayer && Vector3.Distance(transform.position, pos_aux) > distanceMinAttack) {
						if (Vector3.Distance(transform.position, pos_aux) < 4) {
								transform.position = Vector3.MoveTowards (transform.position, pos_aux, moveSpeed * 1.5f);
						
								// Within 1 unit the tighter vertical band of 0.4 (big) or 0.1
								// (small) is used, so the spirit turns to face up or down more
								// readily up close.
								if (Vector3.Distance (transform.position, pos_aux) <1) {

										if (_Big)
												searchOrientation (0.4f);
										else
												searchOrientation (0.1f);
								} else
										searchOrientation (1);

						} else {
								_isAttacking =false;
								follow = false;		
								changeDirection ();
						}
				} else {
						// attack
						if (_attackDelayAlarm < 0 && !_isStunned) {
								_attackDelayAlarm = 50;
								if (_Big)
										searchOrientation (0.4f);
								else
										searchOrientation (0.1f);

								// Only up and down facings have hit frames; a spirit facing left
								// or right keeps its walk frames while striking.
								if (stateEnemy == ANIM_WALK_UP)
										stateEnemy = ANIM_HIT_UP;
								else if (stateEnemy == ANIM_WALK_DOWN)
										stateEnemy = ANIM_HIT_DOWN;
								index = 0;
								isAnimFinish = false;
								Invoke ("performAttack", 0.1f);
										
						}
						// While stunned, walk states are turned into the still up or down poses.
						if (_isStunned) {
								if (_Big)
										searchOrientation (0.4f);
								else
										searchOrientation (0.1f);
								if (stateEnemy == ANIM_WALK_RIGHT)
										stateEnemy = ANIM_UP;
								else if (stateEnemy == ANIM_WALK_LEFT)
										stateEnemy = ANIM_DOWN;
								else if (stateEnemy == ANIM_WALK_UP)
										stateEnemy = ANIM_UP;
								else if (stateEnemy == ANIM_WALK_DOWN)
										stateEnemy = ANIM_DOWN;
						}
				}
		
		}
		
		// Con estas funciones define donde mira el enemigo
		void searchOrientation(float desfase)
		{

				// The spirit faces left or right when the vertical gap is inside ±desfase,
				// otherwise up or down. Example: with desfase 1, a 0.5 gap faces sideways and a
				// 1.2 gap faces up or down.
				if ((transform.position.y - pos_aux.y) < desfase && ((transform.position.y  -  pos_aux.y) > -desfase))	{
						//sólo izq o der
						if (transform.position.x < pos_aux.x) {
								//derecha
								stateEnemy = ANIM_WALK_RIGHT;
						} else {
								//izquierda
								stateEnemy = ANIM_WALK_LEFT;
						}
				} else {

						if (transform.position.y < pos_aux.y) {
								// arriba
								stateEnemy = ANIM_WALK_UP;
						} else {
								// abajo
								stateEnemy = ANIM_WALK_DOWN;
						}
			
			
				}
		}



		void OnCollisionEnter2D(Collision2D other) {
				DoCollision (other.gameObject);
		}

		void OnTriggerEnter2D(Collider2D other) {
				DoCollision (other.gameObject);
		}

		void DoCollision(GameObject other){


				// Touching layer 9 turns the spirit onto a new random direction.
				if (other.layer == 9)
				changeDirection ();
				else if (other.tag == "Player") {
						isCollissionPlayer = true;
						_isAttacking = true;
						// The player that touches it becomes the target that Update tracks.
						ai =  other.gameObject.GetComponent<PlayerController> ().numPLayer;
		
				} else if (other.tag == "Super") {
				// Char is special, and went over it.
						isCollissionSpecial = true;
				
				}
		}
		
		/// <summary>
		/// Leaving a player clears the contact flag, so fighting can chase again.
		/// </summary>
		void OnCollisionExit2D(Collision2D coll) {
				if(coll.gameObject.tag == "Player")
				{
						isCollissionPlayer = false;
				}
		}

		void OnTriggerExit2D(Collider2D coll) {
				if(coll.gameObject.tag == "Player")
				{
						isCollissionPlayer = false;
				}
		}



}
