/*
 * Drives one snake enemy with full four-direction sprites. It wanders in straight runs and follows
 * the targeted player once within twice its attack range. It then chases and attacks on a delay,
 * and plays one-shot death frames when health runs out. Update chooses movement or fighting
 * through follow, then plays the frame array for stateEnemy; movement, fighting, changeDirection,
 * searchOrientation and the death check all set that state. searchOrientation picks left or right
 * when the target is nearly level, with a tolerance that fighting narrows as the snake closes in.
 */
using UnityEngine;

public class Snake : BadGuy {

	/// <summary>
	/// States 1 to 4 stand, 5 to 8 walk and 9 to 12 hit, each group in the order down, up, left,
	/// right.
	/// </summary>
	const int ANIM_DEAD = 0;
	const int ANIM_DOWN = 1;
	const int ANIM_UP = 2;
	const int ANIM_LEFT = 3;
	const int ANIM_RIGHT =4;
	const int ANIM_WALK_DOWN = 5;
	const int ANIM_WALK_UP = 6;
	const int ANIM_WALK_LEFT = 7;
	const int ANIM_WALK_RIGHT = 8;
	const int ANIM_UP_HIT = 9;
	const int ANIM_DOWN_HIT = 10;
	const int ANIM_LEFT_HIT =11;
	const int ANIM_RIGHT_HIT =12;

	const int	DIRECTION_E =0;	
	const int	DIRECTION_O =1;
	const int DIR_UP = 0, DIR_DOWN = 1, DIR_LEFT = 2, DIR_RIGHT = 3;
	
	
	
	//#############################################
	
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	
    private float index;
	
	private int numSpriteActual;
	
	//#############################################
	
	
	
	
	
	
    private float framesPerSecond = 8;
    private bool isMoving = true;
	
    private float moveSpeed = 0.01f;
    private float sprint = 0.3f;
    /// <summary>
    /// A wander run lasts 201 Update calls at 0.01 units each, about 2 units.
    /// </summary>
    private int maxDistance = 200;
	
    private bool follow;
	
    private Vector2 start;
	
    private bool attackplayer;
	
    private int actualDistance;
	
    private int stillCounter;
	private	float		begin;
	
	
	
	//#############################################
	
	
	private int[] dead =	new int[]{16,17,18};
	private int[] down =	new int[]{0};
	private int[] up =		new int[]{1};
	private int[] left =	new int[]{2};
	private int[] right =	new int[]{3};
	
	private int[] walkdown = new int[]{4, 0, 8};
	private int[] walkup = 	new int[]{5, 1, 9};
	private int[] walkleft = new int[]{6, 2, 10};
	private int[] walkright= new int[]{7, 3, 11};
	private int[] uphit=	new int[]{1, 13, 1};  
	private int[] downhit=	new int[]{0, 12,  0};
	private int[] lefthit=	new int[]{2, 14, 2};
	private int[] righthit=	new int[]{3, 15, 3};
	
	private int stateEnemy = ANIM_WALK_DOWN;
	
	private int directionEnemey = DIRECTION_E;
	private Vector3 posPlayerTarget;
	
	public GameObject shadow;
	
	/// <summary>
	/// Attack range; following starts at twice this, 1.6 units for a small snake and 2 for a big
	/// one.
	/// </summary>
	float distanceMinAttack=0.8f;
	
    void Start()
    {
        spriteRenderer = renderer as SpriteRenderer;
		
		
        direction_enemy = 4;
		
		
		initSnake();
		// initSnake runs before initBadGuy, so _Big and the sprites are set by the time the shared
		// setup and the life bar run.
		initBadGuy(0,0);
		
		barLifeInfo = (GameObject)Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0,0,0,0));
		
		if(_Big)
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 0.9f);
		else
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 0.5f);
	}
	
	
	private void spriteControl(){
		if(_Big)
			sprites = infoSingleton.snake_02;
		else
			sprites = infoSingleton.snake_01;
	}
	private void initSnake(){
		name = "Snake";
		typeEnemyBlood = 2;
		transform.position = new Vector3(Random.Range(transform.position.x -5,transform.position.x +6),Random.Range(transform.position.y -4,transform.position.y +1),transform.position.z);
		
		_tank =true;
		// A roll of 0 to 99 above miniChance, or the BOSS map, makes a big snake with the second
		// sprite set, a lowered shadow, a larger collider and a longer attack range.
		if( Random.Range(0,100)>  infoSingleton.miniChance || infoSingleton.MapName == "BOSS")
			_Big = true;
		
		
		if(_Big){
		sprites = infoSingleton.snake_02;
			
		shadow.transform.position = new Vector3(transform.position.x,transform.position.y -0.25f,transform.position.y);	
		shadow.transform.localScale = new Vector3(3,2,0);
		
			GetComponent<BoxCollider2D>().size = new Vector2(0.8f,1f);
			GetComponent<BoxCollider2D>().center = new Vector2(0,0.3f);
			distanceMinAttack			= 1f;
		}else{
		sprites = infoSingleton.snake_01;
			
		}
		
		changeDirection();
		
	}

	/// <summary>
	/// Each facing maps to its own walk state, and actualDistance restarts so the next run is a
	/// full 201 steps. isMoving is left as it is.
	/// </summary>
	private void changeDirection(){
		Debug.Log("change direction");
		
		facing= Random.Range(0, 4);
		switch(facing){
			case(DIR_UP): stateEnemy = ANIM_WALK_UP; 		break;
			case(DIR_DOWN): stateEnemy = ANIM_WALK_DOWN; 	break;
			case(DIR_RIGHT): stateEnemy = ANIM_WALK_RIGHT; 	break;
			case(DIR_LEFT): stateEnemy = ANIM_WALK_LEFT; 	break;
		}
		
		actualDistance = 0;
	}

	
	
	
	
    void Update()
    {
		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP){
			return;
		}	
		//DEATH
        if( _health < 0.01f || GetComponent<Life>().life <= 0){
			
            // Guarded by the state, so the kill count, slay and collider shutdown happen only
            // once.
            if (stateEnemy != ANIM_DEAD)
            {
				
				
				infoSingleton.numKill ++;
				slay();
                stateEnemy = ANIM_DEAD;
                index = 0;
                isAnimFinish = false;

                _isDead = true;
                GetComponent<BoxCollider2D>().enabled = false;
                shadow.SetActive(false);
				
				
            }
        }
		
		
		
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
			if(Vector3.Distance(transform.position,posPlayerTarget)<distanceMinAttack *2 ){
				follow=true;
			} else _isAttacking =false;
		}
		
        index += Time.deltaTime * framesPerSecond;
        switch (stateEnemy){
		
			//0 DEAD
            case ANIM_DEAD:
              // Once index passes 3, the last death frame drawn stays on screen.
              if (index > dead.Length){
                    
                }else{
                index = index % dead.Length;
                numSpriteActual = dead[(int)index];
                spriteRenderer.sprite = sprites[numSpriteActual];
              }
			break;
			//1 PARADO ABAJO
			case ANIM_DOWN:
                index = index % down.Length;
                numSpriteActual = down[(int)index];
                                        
                spriteRenderer.sprite = sprites[numSpriteActual];		

			break;
			//2 PARADO ARRIBA
			case ANIM_UP:
                index = index % up.Length;
                numSpriteActual = up[(int)index];
                spriteRenderer.sprite = sprites[numSpriteActual];                    
                
			break;
			//3 PARADO IZQUIERDA
			case ANIM_LEFT:
                index = index %left.Length;
                numSpriteActual = left[(int)index];                                        
                spriteRenderer.sprite = sprites[numSpriteActual]; 
            break;
			//4 PARADO DERECHA
			case ANIM_RIGHT:
                index = index % right.Length;
                numSpriteActual = right[(int)index];                    
                spriteRenderer.sprite = sprites[numSpriteActual];
            break;
			
			
			// 5 MOVIENDO ABAJO
			case ANIM_WALK_DOWN:
                index = index % walkdown.Length;
                numSpriteActual = walkdown[(int)index];				
                spriteRenderer.sprite = sprites[numSpriteActual];
            break;
			// 6 MOVIENDO ARRIBA
			case ANIM_WALK_UP:
                index = index % walkup.Length;
                numSpriteActual = walkup[(int)index];				
                spriteRenderer.sprite = sprites[numSpriteActual];
				
			break;
			//7 MOVIENDO IZQUIERDA
			case ANIM_WALK_LEFT:
                index = index % walkleft.Length;
                numSpriteActual = walkleft[(int)index];				
                spriteRenderer.sprite = sprites[numSpriteActual];
				
			break;
			//8 MOVIENDO DERECHA
			case ANIM_WALK_RIGHT:
                index = index % walkright.Length;
                numSpriteActual = walkright[(int)index];				
                spriteRenderer.sprite = sprites[numSpriteActual];
				
			break;
			//9 GOLPE ARRIBA
			case ANIM_UP_HIT:
                // Each hit plays once. At 8 frames per second, index passes 3 after about 0.375
                // seconds, and the snake switches to standing in the same direction.
                if (index > uphit.Length){
                    stateEnemy = ANIM_UP;
                }else{
                    index = index % uphit.Length;
                    numSpriteActual = uphit[(int)index];                                        
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
            break;
			
			//10 GOLPE ABAJO
			case ANIM_DOWN_HIT:
                if (index > downhit.Length){
                    stateEnemy = ANIM_DOWN;
                }else{
                    index = index % downhit.Length;
                    numSpriteActual = downhit[(int)index];                    
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
            break;
			//11 GOLPE IZQUIERDO
			case ANIM_LEFT_HIT:
                if (index > lefthit.Length){
                    stateEnemy = ANIM_LEFT;
                }else{
                    index = index % lefthit.Length;
                    numSpriteActual = lefthit[(int)index];                    
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
            break;
			
			//12 GOLPE DERECHA
			case ANIM_RIGHT_HIT:
                if (index > righthit.Length){
                    stateEnemy = ANIM_RIGHT;
                }else{
                    index = index % righthit.Length;
                    numSpriteActual = righthit[(int)index];                    
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
            break;
        }
        UpdateBadGuy();
	}
	
    /// <summary>
    /// Wander cycle: walk in facing for 201 calls, stand, wait until stillCounter passes 150, then
    /// pick a new direction; each step is per call, not per second.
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
            // The standing state matches the facing, so the snake keeps looking the way it walked
            // while it waits.
            if (actualDistance > maxDistance)
			{
                isMoving = false;
                switch (facing){
                    case(DIR_UP):		stateEnemy = ANIM_UP; 		break;
                    case(DIR_DOWN):		stateEnemy = ANIM_DOWN; 	break;
                    case(DIR_RIGHT):	stateEnemy = ANIM_RIGHT; 	break;
					case(DIR_LEFT):		stateEnemy = ANIM_LEFT; 	break;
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
     
        // When the target is more than distanceMinAttack away and not touching, under 4 units the
        // snake steps 0.015 units toward it. From 4 units out it drops the chase and wanders
        // again.
        if (isCollissionPlayer ==false && Vector3.Distance(transform.position,posPlayerTarget)>distanceMinAttack)
       	{
			if (Vector3.Distance(transform.position,posPlayerTarget)<4)
           	{			
				transform.position= Vector3.MoveTowards(transform.position,posPlayerTarget,moveSpeed*1.5f);
				// Within 1 unit the level tolerance shrinks to 0.4 for big snakes or 0.1 for small
				// ones, so the snake turns up or down unless nearly level. Farther out, a
				// tolerance of 1 favours left and right.
				if(Vector3.Distance(transform.position,posPlayerTarget)<1){
					if (_Big)
						searchOrientation(0.4f);
					else
						searchOrientation(0.1f);
				}else searchOrientation(1);
         	}
			else
			{
				_isAttacking =false;
				follow=false;
				
				changeDirection();
			}
        }
        else
        {
								
                // An attack starts only while _attackDelayAlarm is negative, and setting it to 50
                // delays the next one. performAttack runs 0.2 seconds after the hit animation
                // restarts.
                if (_attackDelayAlarm < 0 && _isStunned==false)
                {
				
					//Alarma de attack delay, para esperar un tiempo entre cada ataque
					_attackDelayAlarm =50;
					
					
					if (_Big)
        		        searchOrientation(0.4f);
        		    else
                        searchOrientation(0.1f);
						
					// Only walk states convert to hits, which is why searchOrientation runs first.
					if (stateEnemy == ANIM_WALK_RIGHT){
							stateEnemy = ANIM_RIGHT_HIT;
							
						}
						else if (stateEnemy == ANIM_WALK_LEFT){
							stateEnemy = ANIM_LEFT_HIT;
							
						}
						else if (stateEnemy == ANIM_WALK_UP){
							stateEnemy = ANIM_UP_HIT;
							
						}
			            else if (stateEnemy == ANIM_WALK_DOWN){
							stateEnemy = ANIM_DOWN_HIT;
							
						}
					
			            index = 0;
			            isAnimFinish = false;
			            Invoke("performAttack", 0.2f);
           		 }

            	// A stunned snake turns toward the target and shows the standing frame for that
            	// direction.
            	if (_isStunned == true){
					if (_Big)
        		        searchOrientation(0.4f);
        		    else
                        searchOrientation(0.1f);
						
           			if (stateEnemy == ANIM_WALK_RIGHT)
           			    stateEnemy = ANIM_RIGHT;
           			else if (stateEnemy == ANIM_WALK_LEFT)
           			    stateEnemy = ANIM_LEFT;
					else if (stateEnemy ==ANIM_WALK_UP)
           			    stateEnemy = ANIM_UP;
           			 else if (stateEnemy == ANIM_WALK_DOWN)
           			    stateEnemy = ANIM_DOWN;
           		}
        	}
    }
	
	/// <summary>
	/// Example: snake at y 2.0, target at y 2.5, gap -0.5. With desfase 1 the snake walks left or
	/// right by x; with 0.1 it walks up. Equal x picks left, and a zero desfase at equal y falls
	/// through to walk-down.
	/// </summary>
	private void searchOrientation(float desfase)
	{
            if ((transform.position.y - posPlayerTarget.y < desfase && transform.position.y - posPlayerTarget.y > -desfase ))
            {
                if (transform.position.x < posPlayerTarget.x){
                        stateEnemy = ANIM_WALK_RIGHT;
                    }else{
                        stateEnemy = ANIM_WALK_LEFT;
					}
            }else if (transform.position.y < posPlayerTarget.y)
            {
                    stateEnemy = ANIM_WALK_UP;
            }else
			{
                stateEnemy = ANIM_WALK_DOWN;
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

    private void DoCollision(GameObject other)
    {
        // A layer 9 contact sends the snake in a new random direction. A Player contact marks it
        // as touching and retargets to that player. A Super contact sets isCollissionSpecial.
        if (other.layer == 9) {
            changeDirection();
        }
        else if (other.tag == "Player")
        {
          
            isCollissionPlayer = true;
            _isAttacking =true;
            ai = other.gameObject.GetComponent<PlayerController>().numPLayer;
        }
		
		else if (other.tag == "Super") {
            isCollissionSpecial = true;
        }
    }

    /// <summary>
    /// Only leaving a Player clears the touch flag; isCollissionSpecial stays set.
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
