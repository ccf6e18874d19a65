/*
 * Drives one skeleton knight enemy each frame. It wanders in a random direction, starts following
 * the targeted player once within one unit or touching them, steps toward that player and attacks
 * on a delay, and plays its death frames once health runs out. Update chooses between movement and
 * fighting through the follow flag, then advances a frame counter through one of the int arrays
 * below, whose values index the sprites array chosen by size. stateEnemy is the state that
 * movement, fighting, changeDirection, searchOrientation and the death check write and that the
 * animation switch reads, while the collision handlers set the target player and the touching
 * flag.
 */
using UnityEngine;

public class Skel_Knight : BadGuy
	{

		/// <summary>
		/// Animation states kept in stateEnemy; each one selects which frame array the Update
		/// switch plays.
		/// </summary>
		const int ENEMY_DEAD = 0;
		const int ENEMY_DOWN= 1;	
		const int ENEMY_UP = 2;	
		const int ENEMY_WALK_DOWN = 3;	
		const int ENEMY_WALK_UP= 4;	
		const int ENEMY_UP_HIT= 5;	
		const int ENEMY_DOWN_HIT = 6;
	
		/// <summary>
		/// Horizontal facing cached in directionEnemey so handleAnimation only rewrites the scale
		/// when it actually changes.
		/// </summary>
		const int DIRECTION_E =0;	
		const int DIRECTION_O=1;
		const int DIR_UP = 0, DIR_DOWN = 1, DIR_LEFT = 2, DIR_RIGHT = 3;


    private bool isMoving = true;

   
	
    /// <summary>
    /// Units moved per Update call while wandering; chasing uses 1.5 times this, 0.015 per call.
    /// </summary>
    private float moveSpeed = 0.01f;
    private float sprint = 0.001f;
	
	private bool follow;
	
    /// <summary>
    /// Wander run length in Update calls: movement stops once actualDistance passes 200, after 201
    /// steps, about 2 units at 0.01 each.
    /// </summary>
    private int maxDistance = 200;
    private Vector2 start = Vector2.zero;
	
    private bool attackplayer;
    private int stillCounter;
	
	
    public Vector2 moveEnemey = Vector2.zero;
	
    /// <summary>
    /// index grows by deltaTime times this, so a three-frame walk cycle loops every 0.3 seconds.
    /// </summary>
    private float framesPerSecond = 10;

	/// <summary>
	/// Each array lists indices into sprites in play order; the two hit arrays play once and then
	/// hand over to the matching standing state.
	/// </summary>
	private int[] dead =	new int[]{8,9,10};
	private int[] down =	new int[]{0};
	private int[] up =		new int[]{1};
	private int[] walkdown = new int[]{2, 0, 4};
	private int[] walkup = 	new int[]{3, 1, 5};
	private int[] uphit=	new int[]{1, 7};
	private int[] downhit=	new int[]{0, 6};
	
	
	private int stateEnemy = ENEMY_DOWN;
	
	private Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Fractional frame position shared by all animations; it is reset to 0 whenever the death or a
    /// hit animation starts.
    /// </summary>
    private float index;
    private GameObject player;
	
	
    public GameObject shadow;
	private int actualDistance;
	private int numSpriteActual;
	
	private int directionEnemey = DIRECTION_O;
	private Vector3 posPlayerTarget;
	
	private float distanciaAttack= 1.2f;
	
    void Start()
    {
        // initSkellKnight runs before initBadGuy, so _Big and the sprite set are already decided
        // for the shared setup and for the life bar below.
        spriteRenderer = renderer as SpriteRenderer;
	
		initSkellKnight(0,0);
		initBadGuy(0,0);
		
        player = GameObject.Find("hero");
        direction_enemy = 4;
		
		// The life bar is a separate object; the value passed to initLife differs for big and
		// small knights.
		barLifeInfo = (GameObject)Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0,0,0,0));
		if(_Big)
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 0.9f);
		else
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 0.5f);
	}

	private void spriteControl(){
		if(_Big)
			sprites = infoSingleton.skel_knight_02;
		else
			sprites = infoSingleton.skel_knight_01;
	}
	
	public void initSkellKnight(int _x, int _y){
		typeEnemyBlood = 3;
		_tank = true;
		
		// Integer Random.Range excludes the upper bound, so the roll is 0 to 99; any roll above
		// miniChance makes a big knight, and every knight on the BOSS map is big.
		if( Random.Range(0,100)>  infoSingleton.miniChance || infoSingleton.MapName == "BOSS")
			_Big = true;
		
		
		// Big knights get the second sprite set, a wider shadow, a taller collider, a longer
		// distanciaAttack and a larger blood puddle limit.
		if(_Big){
		sprites = infoSingleton.skel_knight_02;
			
		shadow.transform.position = new Vector3(transform.position.x +0.075f,transform.position.y -0.33f,transform.position.y);	
		shadow.transform.localScale = new Vector3(3.6f,2,0);
		
			GetComponent<BoxCollider2D>().size = new Vector2(1f,1.4f);
			GetComponent<BoxCollider2D>().center = new Vector2(0.03f,0.4f);
			distanciaAttack			= 1.8f;
			
			_maxBloodPuddleScale	= 1.5f;
			
		}else{
		sprites = infoSingleton.skel_knight_01;
			
		}
		
		// Scatters the spawn point to between 5 units left and 6 right, and 4 below to 1 above, of
		// where the object was placed.
		transform.position = new Vector3(Random.Range(transform.position.x -5,transform.position.x +6),Random.Range(transform.position.y -4,transform.position.y +1),transform.position.z);
		
		name = "Skell Knight";
		changeDirection();
	} 

	/// <summary>
	/// Picks one of four facings; only up has its own walk frames, so down, left and right all play
	/// walk-down. Mirroring in handleAnimation follows the player's position, not facing. isMoving
	/// is not touched here.
	/// </summary>
	private void changeDirection(){
		
		
		facing= Random.Range(0, 4);
		switch(facing){
			case(DIR_UP): stateEnemy = ENEMY_WALK_UP; 		break;
			case(DIR_DOWN): stateEnemy = ENEMY_WALK_DOWN; 	break;
			default: stateEnemy = ENEMY_WALK_DOWN; 	break;
		}
		
		actualDistance = 0;
	}


	void Update()
	{
		// While the game is stopped nothing moves or animates, and UpdateBadGuy at the end is
		// skipped as well.
		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP){
			return;
		}
		//DEATH
        if( _health < 0.01f || GetComponent<Life>().life <= 0){
			
            // The state check makes the kill count, slay, and the collider and shadow shutdown
            // happen only once, on the first frame health runs out.
            if (stateEnemy != ENEMY_DEAD)
            {
				
				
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
		
		
		
		// ai holds the player number taken from the last Player contact; any value other than
		// PLAYER_1 targets player two.
		if (ai == infoSingleton.PLAYER_1)
		{
			posPlayerTarget = infoSingleton.posPlayer1;
		}
	  	else
	  	{
			posPlayerTarget = infoSingleton.posPlayer2;
	  	}

		//MOVE EnemyS ON THE MAP
		if(_isDead==false && _isStunned==false){
			//MOVEMENT
			if (follow) {
                fighting();
            } else {
                movement();
            }
			
			//IF GET PLAYER THEN FOLLOW
			if(Vector3.Distance(transform.position,posPlayerTarget)<1|| isCollissionPlayer ==true){
				follow=true;
			} else _isAttacking =false;
		}
		
        index += Time.deltaTime * framesPerSecond;
        switch (stateEnemy){
		
			//0 DEAD
            case ENEMY_DEAD:
              // Once index passes 3, the last death frame drawn stays on screen and index keeps
              // growing.
              if (index > dead.Length){
                    
                }else{
                index = index % dead.Length;
                numSpriteActual = dead[(int)index];
                spriteRenderer.sprite = sprites[numSpriteActual];
              }
			break;
			// 3 MOVIENDO ABAJO
			case ENEMY_WALK_DOWN:
                // Looping states wrap index: 3.4 becomes 0.4 and shows walkdown[0], sprite 2.
                index = index % walkdown.Length;
                numSpriteActual = walkdown[(int)index];				
                spriteRenderer.sprite = sprites[numSpriteActual];
            break;
			// 4 MOVIENDO ARRIBA
			case ENEMY_WALK_UP:
                index = index % walkup.Length;
                numSpriteActual = walkup[(int)index];				
                spriteRenderer.sprite = sprites[numSpriteActual];
            break;
			// 5 GOLPE ARRIBA
			case ENEMY_UP_HIT:
                // The hit plays once: after index passes 2, about 0.2 seconds at 10 frames per
                // second, the knight falls back to standing facing up.
                if (index > uphit.Length){
                    stateEnemy = ENEMY_UP;
                }else{
                    index = index % uphit.Length;
                    numSpriteActual = uphit[(int)index];                                        
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
            break;
			// 6 GOLPE ABAJO
			case ENEMY_DOWN_HIT:
                if (index > downhit.Length){
                    stateEnemy = ENEMY_DOWN;
                }else{
                    index = index % downhit.Length;
                    numSpriteActual = downhit[(int)index];                    
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
            break;
			
			// 1 PARADO ABAJO
			case ENEMY_DOWN:
                index = index % down.Length;
                numSpriteActual = down[(int)index];
                                        
                spriteRenderer.sprite = sprites[numSpriteActual];
            break;
			
			// 2 PARADO ARRIBA
			case ENEMY_UP:
                index = index % up.Length;
                numSpriteActual = up[(int)index];                                        
                spriteRenderer.sprite = sprites[numSpriteActual]; 
			break;
			
        }
		
        if (!_isDead){
            handleAnimation();
        }
        UpdateBadGuy();
	}

	
    /// <summary>
    /// Wander cycle: step in facing for 201 calls, switch to the standing frame, wait until
    /// stillCounter passes 150, then pick a new direction. Steps are counted per call, not per
    /// second.
    /// </summary>
    public void movement()
    {
        if (isMoving)
        {
            switch (facing){
				case(DIR_UP):	transform.position = new Vector3(transform.position.x, transform.position.y + moveSpeed, transform.position.z);
            	break;
				case(DIR_DOWN):	transform.position = new Vector3(transform.position.x, transform.position.y - moveSpeed, transform.position.z);
                break;
            	case(DIR_RIGHT):transform.position = new Vector3(transform.position.x + moveSpeed, transform.position.y, transform.position.z);
				break;
				case(DIR_LEFT):	transform.position = new Vector3(transform.position.x - moveSpeed, transform.position.y, transform.position.z);
				break;
			}
            actualDistance ++;
            if (actualDistance > maxDistance)
			{
                isMoving = false;
                switch (facing){
                    case(DIR_UP):		stateEnemy = ENEMY_UP; 		break;
                    case(DIR_DOWN):		stateEnemy = ENEMY_DOWN; 	break;
					default:			stateEnemy = ENEMY_DOWN; 	break;
                }
            }
        }
        else
		{
            // Change direction at random
            if (stillCounter > 150)
			{
                stillCounter = 0;
                changeDirection();
                isMoving = true;
            }
			else
			{
                stillCounter++;
            }
        }
    }
	
	public void fighting()
    {
       	// Outside contact and 1.2 units, the knight chases if the target is under 4 units away;
       	// otherwise it drops the chase and returns to wandering.
       	if (isCollissionPlayer ==false && Vector3.Distance(transform.position,posPlayerTarget)>1.2f)
       	{
			if (Vector3.Distance(transform.position,posPlayerTarget)<4)
           	{			
				transform.position= Vector3.MoveTowards(transform.position,posPlayerTarget,moveSpeed*1.5f);
					searchOrientation(1);
         	}
			else
			{
				_isAttacking =false;
				follow=false;				
				changeDirection();
			}
        }
        else{
			
		
								
                // An attack starts only while _attackDelayAlarm is negative; setting it to 50
                // holds off the next one until the value is negative again.
                if (_attackDelayAlarm < 0 && _isStunned==false)
                {
				
					//Alarma de attack delay, para esperar un tiempo entre cada ataque
						_attackDelayAlarm =50;
						if (_Big)
            			    searchOrientation(0.4f);
            			else
            			    searchOrientation(0.1f);
                	
					
						// Only walk states turn into hits, so searchOrientation runs first to put
						// the knight in a walk state facing the target.
						if (stateEnemy == ENEMY_WALK_UP){
							stateEnemy = ENEMY_UP_HIT;
							
						}
			            else if (stateEnemy == ENEMY_WALK_DOWN){
							stateEnemy = ENEMY_DOWN_HIT;
							
						}

			            // Restarting index plays the hit from its first frame; performAttack is
			            // invoked 0.1 seconds later.
			            index = 0;
			            isAnimFinish = false;
			            Invoke("performAttack", 0.1f);
           		 }

            	// A stunned knight turns toward the target and shows the standing frame for that
            	// direction instead of attacking.
            	if (_isStunned == true){
					if (_Big)
        		        searchOrientation(0.4f);
        		    else
                        searchOrientation(0.1f);

           			 if (stateEnemy ==ENEMY_WALK_UP)
           			    stateEnemy = ENEMY_UP;
           			 else if (stateEnemy == ENEMY_WALK_DOWN)
           			    stateEnemy = ENEMY_DOWN;
           		}
        	}
    }
	
	
	
	/// <summary>
	/// Mirrors the sprite toward the target: x scale -1 when the target is to the right, 1
	/// otherwise, including equal x.
	/// </summary>
	private void handleAnimation(){
		
        if (ai == infoSingleton.PLAYER_1)
        {
          
            posPlayerTarget = infoSingleton.posPlayer1;
        }
        else
        {
          
            posPlayerTarget = infoSingleton.posPlayer2;
        }
		if(transform.position.x <posPlayerTarget.x){
			if(directionEnemey != DIRECTION_E){
				transform.localScale = new Vector3(-1,1,1);
				directionEnemey = DIRECTION_E;
			}
				
		}else{
			if(directionEnemey != DIRECTION_O){
				transform.localScale = new Vector3(1,1,1);
				directionEnemey = DIRECTION_O;
			}
			
		}
	}
	
	/// <summary>
	/// Chooses walk-up when the target is higher and walk-down otherwise, including at equal
	/// height.
	/// </summary>
	private void searchOrientation(float desfase)
	{
            if (transform.position.y < posPlayerTarget.y)
            {
                    stateEnemy = ENEMY_WALK_UP;
            }else
			{
                stateEnemy = ENEMY_WALK_DOWN;
            }
		
	}
	
	
    void OnCollisionEnter2D(Collision2D other)
    {
        DoCollision(other.gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        DoCollision(other.gameObject);
    }

    /// <summary>
    /// A layer 9 contact sends the knight in a new random direction. A Player contact marks it as
    /// touching, sets _isAttacking and retargets it to that player's number. A Super contact sets
    /// isCollissionSpecial.
    /// </summary>
    private void DoCollision(GameObject other)
    {
        if (other.layer == 9) {
            changeDirection();
        }
        else if (other.tag == "Player") {
          
            isCollissionPlayer = true;
            _isAttacking =true;
            ai = other.gameObject.GetComponent<PlayerController>().numPLayer;
        }
		
		else if (other.tag == "Super") {
            isCollissionSpecial = true;
        }

    }

    /// <summary>
    /// Only leaving a Player clears the touch flag; isCollissionSpecial is not cleared on exit.
    /// </summary>
    void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            
            isCollissionPlayer =false;
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            
            isCollissionPlayer =false;
        }
    }
	
	
	
}
