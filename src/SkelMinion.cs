/*
 * Drives a small skeleton or ghost minion enemy. It wanders in a random cardinal direction,
 * switches to chasing and striking the targeted player once close, and plays frame-table
 * animations chosen by stateEnemy. skelMinionInit must run to pick the sprite set and walking
 * state before Update reads sprites; Start only creates the life bar. Update handles death first,
 * then refreshes the target position aj and moves through movement() or fighting() depending on
 * follow. It then advances the animation by frame time and finally calls UpdateBadGuy. Collision
 * callbacks feed isCollissionPlayer and direction changes back into that loop.
 */
using UnityEngine;
using System;

// Enemy Class Minion
public class SkelMinion : BadGuy 

{
	private const int DIRECTION_E = 0;
	private const int DIRECTION_O = 1;
	
	// Sprites
		
	public Sprite[] sprites;
	SpriteRenderer spriteRenderer;
	float index = 0;
	int numSpriteActual = 0;
	bool follow=false;

	// Animation Variables
	float framesPerSecond = 8;
	/// <summary>
	/// stateEnemy holds one of these codes; Update's switch maps each code to a frame table for
	/// either the ghost or the skeleton sprite set.
	/// </summary>
	const int ANIM_DEAD = 0, 
	ANIM_DOWN = 1, 
	ANIM_UP = 2, 
	ANIM_WALK_UP = 3, 
	ANIM_WALK_DOWN = 4,
	ANIM_HIT_UP = 5, 
	ANIM_HIT_DOWN = 6;
	
	
	// Movement Variables
	bool isMoving = true;
	float moveSpeed = 0.01f;
	Vector2 start;
	float sprint = 0.3f;
	float die = 1f;

	/// <summary>
	/// Each entry is an index into sprites. The float index is wrapped by the table length, so a
	/// four-entry table at 8 frames per second repeats every half second.
	/// </summary>
	int[] upGhost={0,1,0,2};
	int[] downGhost={0,1,0,2};
	int[] walkupGhost={0,1,0,2};
	int[] walkdownGhost={0,1,0,2};
	int[] dowbhitGhost={0,3};
	int[] uphitGhost={0,3};
	int[] deadGhost={4};

	/// <summary>
	/// Skeleton tables use the same scheme; dead plays frames 4, 5 and 6 once instead of looping.
	/// </summary>
	int[] dead ={4,5,6};
	int[] down ={2};
	int[] up ={2};
	int[] walkdown ={1,0,2};
	int[] walkup ={1,0,2};
	int[] uphit ={2,3};
	int[] downhit ={2,3};
	
	int stateEnemy=ANIM_DOWN;
	
	bool attackplayer;
	
	/// <summary>
	/// actualDistance counts movement() calls in the current direction. Past maxDistance (201 steps
	/// of 0.01, about 2 units), the minion stops, and stillCounter counts idle calls before it
	/// picks a new direction.
	/// </summary>
	int actualDistance=0;
	int maxDistance=200;
	int stillCounter=0;

	private float begin;
	private int directionEnemey = -1;
	public GameObject shadow;
	
	bool isGhost;
	Vector3 aj;
	

	void Start () 
	{
		spriteRenderer = renderer as SpriteRenderer;
		direction_enemy = 4;
		
		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
		barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject,.52f);
	}

	// Attribute functions
	public void skelMinionInit(bool _Ghost)
	{
		_Minnion = true;
		name = "SkeletonMinion";
		isGhost = _Ghost;
		_heartDropChance = 10;
		_itemDropChance = 0;
		if (infoSingleton.badguyGroups == 5) 
		{
			sprites = infoSingleton.blueGhostMinion;
		}
		else if(_Ghost) 
		{
			sprites = infoSingleton.ghostSmall;
			typeEnemyBlood = 2;	
		} 
		else 
		{
			sprites = infoSingleton.skeletonMinion;
			typeEnemyBlood = 3;	
		}
		
		// A direction and walking state are chosen here, before initBadGuy, so the first Update
		// already has a valid animation table.
		changeDirection();
		
		initBadGuy(0,0);
	}

	private void changeDirection()
	{
		// Range with int bounds yields 0 to 3. Per movement(), 0 is up, 2 is down, and 1 and 3 are
		// horizontal; the horizontal facings reuse the walk-down animation.
		facing = UnityEngine.Random.Range(0, 4);
		switch(facing)
		{
		case 0:
			stateEnemy = ANIM_WALK_UP;
			break;
		case 2:
			stateEnemy = ANIM_WALK_DOWN;
			break;
		default:
			stateEnemy = ANIM_WALK_DOWN;
			break;
		}
		// Resetting the step count gives each new direction a full walk before stopping.
		actualDistance = 0;
	}

	private void Update()
	{
		// A stopped game freezes movement and animation alike, since nothing below runs.
		if (infoSingleton.stateInGame == infoSingleton.STATE_STOP) return;
		
		//Verificamos si estamos muertos
		if(_health < 0.01f||GetComponent<Life>().life <= 0)
		{
			//Si estem morts iniciem lanmació de la mort
			if(stateEnemy != ANIM_DEAD)
			{
				infoSingleton.numKill++;
				slay();
				
				stateEnemy = ANIM_DEAD;
				index = 0;
				isAnimFinish = false;
				_isDead = true;
				GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
				Debug.Log("somos del tipo "+infoSingleton.badguyGroups);
			}
		}
		

		// The target is re-chosen every frame; aj feeds both the proximity check below and the
		// chase in fighting().
		ai = infoSingleton.numPlayerAttack();
		if(ai == infoSingleton.PLAYER_1)
		{
			aj = infoSingleton.posPlayer1;	
		}
		else
		{
			aj = infoSingleton.posPlayer2;		
		}
		
		//Realizamos el control del moviment del enemic

		if(!_isDead && !_isStunned)
		{
			if(follow == true)
			{
				fighting();			
			}
			else
			{
				movement();						
			}
			// Following starts within 1 unit or on touching. It is only cleared inside fighting(),
			// when the player is 4 or more units away.
			if(Vector3.Distance(transform.position,aj)<1||isCollissionPlayer == true)
			{
				follow = true;    
			}
			else
			{
				_isAttacking = false;    
			}
		}

		// index grows by frame time at 8 frames per second. Looping cases wrap it with %, so the
		// cast to int always stays inside the table.
		index += Time.deltaTime * framesPerSecond;
		if(isGhost)
		{
			switch(stateEnemy)
			{
			case ANIM_DEAD:
				UnityEngine.Debug.Log(numSpriteActual+" - "+deadGhost.Length );					
				// Ghost death ends once index passes the death frames, as the non-ghost death does.
				if( index > deadGhost.Length){        				
					// Death destroys the object only when badguyGroups is 5. Otherwise index keeps
					// growing, the sprite is no longer updated, and the last death frame stays on
					// screen.
					if(infoSingleton.badguyGroups == 5) 
					{
						Debug.Log("llum foc destruccio");
						Destroy(gameObject);
					}
				}
				else{
					index = index%(deadGhost.Length);
					numSpriteActual = deadGhost[(int)index];
					spriteRenderer.sprite = sprites[numSpriteActual];
				}
				break;
				
			case ANIM_DOWN:
				index = index%downGhost.Length;
				numSpriteActual = downGhost[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
				break;
				
			case ANIM_UP:
				index = index%upGhost.Length;
				numSpriteActual = upGhost[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
				break;
				
				//Walking
				
			case ANIM_WALK_UP:			
				index = index%walkupGhost.Length;
				numSpriteActual = walkupGhost[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
				break;
				
			case ANIM_WALK_DOWN:			
				index = index%walkdownGhost.Length;
				numSpriteActual = walkdownGhost[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
				break;
				
			case ANIM_HIT_DOWN: 
				// The modulo leaves index unchanged while it is below the table length. The hit
				// therefore ends on the first frame step that carries index past the length,
				// returning to the standing pose.
				if(index > dowbhitGhost.Length)
				{
					stateEnemy = ANIM_DOWN;
				}
				else
				{ 			
					index = index%dowbhitGhost.Length;
					numSpriteActual = dowbhitGhost[(int)index];
					spriteRenderer.sprite = sprites[numSpriteActual];
				}
				break;
				
			case ANIM_HIT_UP:
				if(index > uphitGhost.Length)
				{
					stateEnemy = ANIM_UP;
				}
				else
				{ 		
					index = index%uphitGhost.Length;
					numSpriteActual = uphitGhost[(int)index];
					spriteRenderer.sprite = sprites[numSpriteActual];
				}
				break;
			}
		}
		else
		{
			switch(stateEnemy)
			{
			case ANIM_DEAD:
				if( index > dead.Length){        				
					if(infoSingleton.badguyGroups == 5) 
					{
						Destroy(gameObject);
					}
				}
				else{
					index = index%(dead.Length);
					numSpriteActual = dead[(int)index];
					spriteRenderer.sprite = sprites[numSpriteActual];
				}
				break;
				
			case ANIM_DOWN:
				index = index%down.Length;
				numSpriteActual = down[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
				break;
				
			case ANIM_UP:
				index = index%up.Length;
				numSpriteActual = up[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
				break;
				
				//Walking
				
			case ANIM_WALK_UP:			
				index = index%walkup.Length;
				numSpriteActual = walkup[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
				break;
				
			case ANIM_WALK_DOWN:			
				index = index%walkdown.Length;
				numSpriteActual = walkdown[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
				break;
				
			case ANIM_HIT_DOWN: 
				if(index > downhit.Length)
				{
					stateEnemy = ANIM_DOWN;
				}
				else
				{ 			
					index = index%downhit.Length;
					numSpriteActual = downhit[(int)index];
					spriteRenderer.sprite = sprites[numSpriteActual];
				}
				break;
				
			case ANIM_HIT_UP:
				if(index > uphit.Length)
				{
					stateEnemy = ANIM_UP;
				}
				else
				{ 		
					index = index%uphit.Length;
					numSpriteActual = uphit[(int)index];
					spriteRenderer.sprite = sprites[numSpriteActual];
				}
				break;
			}
			}
		 
		// Runs last, after this frame's state and sprite have been set.
		UpdateBadGuy();
	}
	
	public void movement()
	{
		if(isMoving)
		{
			switch(facing)
			{
			case 0:
				// Each call moves a fixed 0.01 units, independent of frame time.
				transform.position = new Vector3(transform.position.x, transform.position.y+moveSpeed, transform.position.z);				
				break;
			case 2:
				transform.position = new Vector3(transform.position.x, transform.position.y-moveSpeed, transform.position.z);				
				break;
			case 1:
				transform.position = new Vector3(transform.position.x+moveSpeed, transform.position.y, transform.position.z);				
				break;
			case 3:
				transform.position = new Vector3(transform.position.x-moveSpeed, transform.position.y, transform.position.z);				
				break;
			}			
			actualDistance++;
			
			if(actualDistance > maxDistance)
			{
				isMoving = false;
				// Only vertical facings switch to a standing pose; a horizontal stop keeps the
				// walk-down animation running.
				switch(facing)
				{
				case 0:
					stateEnemy = ANIM_UP;
					break;
				case 2:
					stateEnemy = ANIM_DOWN;
					break;
				}			
			}
		}
		else if(stillCounter>150)
		{
			stillCounter=0;
			changeDirection();
			isMoving = true;
			
		}
		else{
			stillCounter++;
		}
	}

	public void fighting()
	{
		// Beyond 1 unit and not touching, the minion chases at 1.5 times walk speed (0.015 per
		// call) while within 4 units. Farther than that, it gives up and returns to wandering.
		if(isCollissionPlayer == false && Vector3.Distance(transform.position,aj)>1)
		{
			if(Vector3.Distance(transform.position,aj)<4)
			{	
				transform.position = Vector3.MoveTowards(transform.position,aj,moveSpeed*1.5f);	
				searchOrientation(1);
			}
			else
			{
				_isAttacking = false;
				follow = false;
				changeDirection();
			}
		}
		else
		{		
			
			// An attack starts only once _attackDelayAlarm is below zero. Setting it to 50 blocks
			// the next attack until it drops below zero again.
			if(_attackDelayAlarm < 0 && !_isStunned)	
			{ 
				
				_attackDelayAlarm = 50;				
				if(_Big)
				{
					searchOrientation(0.4f);
				}
				else{			
					searchOrientation(0.1f);
				}
				// searchOrientation has just set a walk state from the sorting layer, so one of
				// these two branches always picks the matching hit animation.
				if(stateEnemy == ANIM_WALK_UP)
				{
					stateEnemy = ANIM_HIT_UP;
				} 
				else if(stateEnemy == ANIM_WALK_DOWN)
				{
					stateEnemy = ANIM_HIT_DOWN;
				}
				// Restarting at frame 0 lets Update's index-past-length check end the hit
				// animation after one pass.
				index = 0;	
				isAnimFinish = false;	
				// Invoke calls performAttack by name 0.2 s later, so renaming that method breaks
				// the call without a compile error.
				Invoke("performAttack",0.2f);
			}
			if(_isStunned)
			{
				searchOrientation(0.1f);
				if(stateEnemy == ANIM_WALK_UP)
				{
					stateEnemy = ANIM_UP;
				} 
				else if(stateEnemy == ANIM_WALK_DOWN)
				{
					stateEnemy = ANIM_DOWN;
				}
			}
		}	
	}	

	/// <summary>
	/// The resulting state depends only on whether the SpriteRenderer's sorting layer is named
	/// "Enemy_Up".
	/// </summary>
	private void searchOrientation(float desfase)
	{					
			if(GetComponent<SpriteRenderer>().sortingLayerName == "Enemy_Up")
			{
				stateEnemy = ANIM_WALK_UP;
			}
			else
			{
				stateEnemy = ANIM_WALK_DOWN;
			}
			
	}

	// Collissions
	void OnCollisionEnter2D(Collision2D other)
	{
		DoCollision(other.gameObject); 
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		DoCollision(other.gameObject); 
	}
	
	void DoCollision(GameObject other)
	{ 
		// Touching a layer 9 object turns the minion in a new random direction. Player contact
		// sets the attack flags and retargets ai to that player's number.
		if(other.layer == 9)
		{
			changeDirection();
		}
		else if(other.tag == "Player")			
		{
			isCollissionPlayer = true;
			_isAttacking   = true;
			ai = other.gameObject.GetComponent<PlayerController>().numPLayer;
		}
		else if(other.tag == "Super")
		{
			isCollissionSpecial = true;
		}
	}

	void OnCollisionExit2D(Collision2D coll) 
	{   
		// Only leaving a player clears the flag; while it is set, fighting() stays in its attack
		// branch.
		if(coll.gameObject.tag == "Player")			
		{			
			isCollissionPlayer = false;
		}
	}

}
