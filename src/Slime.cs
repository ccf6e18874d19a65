/*
 * Drives one slime enemy that never wanders. After a random delay of one to three seconds it
 * chases the targeted player, moving only during certain frames of its walk animation, and attacks
 * on a delay when close or touching. Update picks the target, runs fighting to set a walk, hit or
 * still state, then plays the frame array for that state. The walk case itself calls moveEnemy.
 * Collisions decide which player is the target and whether the slime is touching it.
 */
using UnityEngine;

public class Slime : BadGuy {

	
	const int ANIM_DEAD = 0;
	const int ANIM_STILL = 1;
	const int ANIM_ALIVE = 2;
	const int ANIM_WALK = 3;
	const int ANIM_WALK_UP = 4;
	const int ANIM_HIT = 5;
	const int ANIM_HIT_UP = 6;
	
	
	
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
    private int maxDistance = 60;
	
    private bool follow;
	
    private Vector2 start;
	
    private bool attackplayer;
    private int stillCounter;
	private	float		begin;
	
	
	
	//#############################################
	
	
	private int[] dead = new int[]	{6,7,8};
	private int[] still =  new int[]{0};
	private int[] alive =  new int[]{0,2,1,2,0,0,2,1,2,0,0,2,1,2,0,0,2,1,2,0};
	/// <summary>
	/// walk and walkup hold the same frames; sprites 3 to 5 are the frames during which the slime
	/// moves.
	/// </summary>
	private int[] walk =  new int[]	{0,2,4,5,4,2,1,0};
	private int[] walkup = new int[]{0,2,4,5,4,2,1,0};
	private int[] hit =  new int[]	{0,2,4,5,4,3,2,1,0};
	private int[] hitup = 	new int[]{0,2,4,5,4,3,2,1,0};
	
	private int stateEnemy = ANIM_WALK_UP;
	
	public GameObject shadow;
	
	/// <summary>
	/// Range at which the slime attacks instead of approaching; big slimes use 2.
	/// </summary>
	float distanceMinAttack=1.2f;
	Vector3 posPlayerTarget;
	    void Start()
    {
		
		
        spriteRenderer = renderer as SpriteRenderer;
		
		direction_enemy = 4;
		
		initSlime();
		initBadGuy(0,0);
			// Big slimes get a blood puddle scale limit of 0, set after initBadGuy has run.
			if(_Big){
				_maxBloodPuddleScale	= 0f;
				
			}
		// Until initMove fires, follow is false and Update only animates the slime in place.
		Invoke("initMove",Random.Range(1f,3f));	
		
		barLifeInfo = (GameObject)Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0,0,0,0));
		
		if(_Big)
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 0.6f);
		else
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 0.45f);
	}

	private void spriteControl(){
		if(_Big)
			sprites = infoSingleton.slime_02;
		else
			sprites = infoSingleton.slime_01;
	}
	private void initSlime(){
		name = "Slime";
		typeEnemyBlood = 0;
		transform.position = new Vector3(Random.Range(transform.position.x -5,transform.position.x +6),Random.Range(transform.position.y -4,transform.position.y +1),transform.position.z);
		
		_tank =true;
		// A roll of 0 to 99 above miniChance, or the BOSS map, makes a big slime with the second
		// sprites, a wider shadow, a taller collider and a longer attack range.
		if( Random.Range(0,100)>  infoSingleton.miniChance || infoSingleton.MapName == "BOSS"){
			_Big = true;
		}
		
		if(_Big){
		sprites = infoSingleton.slime_02;
			
		shadow.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.y);	
		shadow.transform.localScale = new Vector3(6,2,0);
		
			
			GetComponent<BoxCollider2D>().size = new Vector2(0.8f,1.2f);
			GetComponent<BoxCollider2D>().center = new Vector2(0,0.7f);
			distanceMinAttack			= 2;
		}else{
		
		sprites = infoSingleton.slime_01;
			
		}
		
	}
	
	void initMove(){
		follow=true;
	}
	
    void Update()
    {
		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP){
			return;
		}	
		//DEATH
        if( _health < 0.01f || GetComponent<Life>().life <= 0){
			
            // Guarded by the state, so the kill is counted and slay is called only once.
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
		if(_isDead==false && _isStunned==false && follow ==true){
			//MOVEMENT
			fighting();
		}
		
        index += Time.deltaTime * framesPerSecond;
        switch (stateEnemy){
		
			//0 MUERTO 
            case ANIM_DEAD:
              if (index > dead.Length){
                    
                }else{
                index = index % dead.Length;
                numSpriteActual = dead[(int)index];
                spriteRenderer.sprite = sprites[numSpriteActual];
              }
			break;
			//1 PARADO
			case ANIM_STILL:
                index = index % still.Length;
                numSpriteActual = still[(int)index];                  
                spriteRenderer.sprite = sprites[numSpriteActual];
            break;
			
			//2 CAMINAR ALEGRE 	
			case ANIM_ALIVE:
                index = index % alive.Length;
                numSpriteActual = alive[(int)index];    
                spriteRenderer.sprite = sprites[numSpriteActual];
            break;
			
			//3 WALK DOWN
			case ANIM_WALK:
			
			//4 WALK UP
			case ANIM_WALK_UP:
			
                // ANIM_WALK has no body of its own and falls through, so both walk states play
                // walkup.
                index = index % walkup.Length;
                numSpriteActual = walkup[(int)index];
                // Movement happens here, not in fighting. Only on sprites 4 or 5, cycle entries 2
                // to 4, does the slime step 0.01 units toward the target per call. That gives
                // three moving entries, about 0.375 seconds, in each one-second cycle.
                if(numSpriteActual >2 && numSpriteActual <6 )
					moveEnemy();
					
					
                spriteRenderer.sprite = sprites[numSpriteActual];
            break;
			
			//5 HIT DOWN
			case ANIM_HIT:
                // Hit states loop instead of returning to still; they last until fighting next
                // calls searchOrientation.
                index = index % hit.Length;
                numSpriteActual = hit[(int)index];                                        
                spriteRenderer.sprite = sprites[numSpriteActual];
            break;
			//6 HIT UP
			case ANIM_HIT_UP:
                index = index % hitup.Length;
                numSpriteActual = hitup[(int)index];                                        
                spriteRenderer.sprite = sprites[numSpriteActual];
            break;
        }
		
      
        UpdateBadGuy();
	}
	
    public void moveEnemy()
    {
            transform.position = Vector3.MoveTowards(transform.position, posPlayerTarget, moveSpeed);
    }
	
    public void fighting()
    {

       // Farther than distanceMinAttack and not touching: within 8 units the slime turns to a walk
       // state toward the target. Farther out the state is left as it was, so a walking slime
       // keeps closing in, and follow stays true.
       if (isCollissionPlayer ==false && Vector3.Distance(transform.position,posPlayerTarget)>distanceMinAttack)
       {
			if (Vector3.Distance(transform.position,posPlayerTarget)<8  )
           	{
				searchOrientation(1);
         	}
			else
			{
				_isAttacking =false;
			}
        }
        else
        {
			
								
                // An attack begins only while _attackDelayAlarm is negative; walk states become
                // the matching hit state, and performAttack runs 0.2 seconds later.
                if (_attackDelayAlarm < 0 && _isStunned==false)
                {
				
					//Alarma de attack delay, para esperar un tiempo entre cada ataque
					_attackDelayAlarm =50;
					
					if (_Big)
        		        searchOrientation(0.4f);
        		    else
                        searchOrientation(0.1f);
						if (stateEnemy == ANIM_WALK_UP){
							stateEnemy = ANIM_HIT_UP;
							
						}
			            else if (stateEnemy == ANIM_WALK){
							stateEnemy = ANIM_HIT;
							
						}
					
					
						
			            index = 0;
			            isAnimFinish = false;
			            Invoke("performAttack", 0.2f);
           		 }
        			// A stunned slime shows the still frame instead of attacking.
        			if (_isStunned == true)
            		{
            			if (_Big)
            			    searchOrientation(0.4f);
            			else
            			    searchOrientation(0.1f);
        			   stateEnemy = ANIM_STILL;
            		}
        	}
    }
	
	private void searchOrientation(float desfase)
	{
            if (transform.position.y < posPlayerTarget.y)
            {
                    stateEnemy = ANIM_WALK_UP;
            }else
			{
                stateEnemy = ANIM_WALK;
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
    /// Layer 9 contacts are ignored, and their tags are never checked. A Player contact sets the
    /// touching and attacking flags and retargets to that player. A Super contact sets
    /// isCollissionSpecial.
    /// </summary>
    private void DoCollision(GameObject other)
    {
        if (other.layer == 9){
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
    /// Only leaving a Player clears the touch flag.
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
