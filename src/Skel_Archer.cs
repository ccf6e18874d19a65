/*
 * Runs a skeleton archer that does not move itself, faces the targeted player and fires arrows on
 * a timer. Start calls skelArcherInit, which jitters the spawn position, picks a small or big
 * variant and schedules attacking. attacking switches to a draw pose and schedules performAttack
 * 1.5 s later; performAttack fires and, while alive, schedules attacking again 1 to 3 s later, so
 * the two Invoke calls form a loop. Update handles death, flips the sprite toward aj and draws a
 * one-frame pose per state. The big variant fires a three-arrow spread snapped to one of four
 * directions; the small one fires a single arrow aimed at the player.
 */
using UnityEngine;
using System;

// Enemy Class Archer
public class Skel_Archer : BadGuy 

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
	/// UP and DOWN are standing poses and LOAD_UP and LOAD_DOWN are drawing poses; each maps to a
	/// one-entry frame table below.
	/// </summary>
	const int ANIM_DEAD = 0, 
	ANIM_UP = 1,
	ANIM_DOWN = 2,
	ANIM_LOAD_UP = 3, 
	ANIM_LOAD_DOWN = 4;
	// Movement Variables
	bool isMoving = true;
	
	float moveSpeed = 0.01f;
	Vector2 start;
	float sprint = 0.3f;
	
	/// <summary>
	/// Entries index into sprites. Live tables hold one frame, so index % 1 always selects entry 0.
	/// </summary>
	int[] dead ={4,5,6};
	int[] up ={0};int[] down ={1};
	int[] loadup ={2};int[] loaddown ={3};
	int stateEnemy=ANIM_UP;
	bool attackplayer;
	int actualDistance=0;
	int maxDistance=200;
	int stillCounter=0;

	private float begin;
	private int directionEnemey = -1;
	private Vector3 aj;
	public GameObject shadow;

	float _timerParams = 0;
	string _animationPrefix = "";
	AudioClip SFXSword;

	GameObject arrow;
	void Start () 
	{
		spriteRenderer = renderer as SpriteRenderer;
		direction_enemy = 4;
		skelArcherInit();
		initBadGuy(0,0);
		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
		if(_Big)
		{
			barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject,.85f);
		}
		else{
			barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject,.5f);
		}
	}

	void spriteControl()
	{			
		// Repeats the same variant-to-sprite-set choice made in skelArcherInit.
		if(_Big)
		{
			sprites = infoSingleton.skel_archer_02;
		}
		else
		{
			sprites = infoSingleton.skel_archer_01;
		}
	}
	// Attribute functions
	private void skelArcherInit()
	{
		_dps = true;
		name = "SkellArcher";
		typeEnemyBlood = 3;
		// Float Range includes both ends, so the spawn shifts by -5 to +6 units in x and -4 to +1
		// in y.
		transform.position = new Vector3(UnityEngine.Random.Range(transform.position.x-5,transform.position.x+6), UnityEngine.Random.Range(transform.position.y-4,transform.position.y+1), transform.position.z);
		// Escollim sprite
		if(UnityEngine.Random.Range(0,100) > infoSingleton.miniChance ||infoSingleton.MapName == "BOSS")
		{
			_Big = true;
		}
		
		if(_Big)
		{
			sprites = infoSingleton.skel_archer_02;
			// The big variant enlarges its shadow and collider to fit the larger sprite.
			shadow.transform.position = new Vector3(transform.position.x+0.05f,transform.position.y-0.271f,transform.position.y);
			shadow.transform.localScale = new Vector3(3.5f,2,0);
			GetComponent<BoxCollider2D>().size = new Vector2(0.8f,1.3f);
			GetComponent<BoxCollider2D>().center = new Vector2(0,0.4f);
		}
		else
		{
			sprites = infoSingleton.skel_archer_01;
		}
		_isAttacking = false;
		_animationPrefix = "";
		_isAbleToMove = false;
		// The first draw begins 1 to 1.5 s after spawn.
		Invoke("attacking", UnityEngine.Random.Range(1f,1.5f));
	}

	private void Update()
	{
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
				// Cancelling the pending attacking call keeps it from overwriting the dead state.
				CancelInvoke("attacking");
				GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
			}
		}
		
			// ai changes only in performAttack and on player contact, so between shots the archer
			// keeps facing its last target.
			if(ai == infoSingleton.PLAYER_1)
			{				
				aj = infoSingleton.posPlayer1;				
			}else{
				aj = infoSingleton.posPlayer2;				
			}
		
		// Control del Moviment de l'enemic si no estem morts !!
		if(!_isDead)
		{
			// Skipped once dead, so the corpse no longer flips toward the player.
			handleAnimation();
		}
				
		index += Time.deltaTime * framesPerSecond;
		switch(stateEnemy)
		{
		case ANIM_DEAD:				
			// After the death frames, index runs past the table, the sprite stops updating and the
			// last frame stays; the object is not destroyed here.
			if( index > dead.Length){
			}else{		
				index = index%dead.Length;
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
			
		case ANIM_LOAD_UP:	
			index = index%loadup.Length;				
			numSpriteActual = loadup[(int)index];	
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
			
		case ANIM_LOAD_DOWN:			
			index = index%loaddown.Length;				
			numSpriteActual = loaddown[(int)index];	
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		}
		UpdateBadGuy();
	}

	private void handleAnimation()
	{
		// A player to the right sets x scale -1 (DIRECTION_E). The cached direction avoids
		// rewriting the scale every frame.
		if(transform.position.x < aj.x){
			if(directionEnemey!=DIRECTION_E){
				transform.localScale = new Vector3(-1,1,1);
				directionEnemey = DIRECTION_E;			
			}		
		}else{			
			if(directionEnemey!=DIRECTION_O){
				transform.localScale = new Vector3(1,1,1);
				directionEnemey = DIRECTION_O;
			}			
		}
	}

	public void attacking()
	{
		
		// The draw pose follows the current pose: up becomes load-up, and any other state becomes
		// load-down.
		if(stateEnemy == ANIM_UP)
		{
			stateEnemy = ANIM_LOAD_UP;
		}
		else
		{
			stateEnemy = ANIM_LOAD_DOWN;
		}
		_isAbleToAttack = true;		
		Invoke("performAttack",1.5f);
		
	}
	
	public void performAttack()
	{
		_isAbleToAttack = false;
		if(!_isDead)
		{
			// The target is re-read at release time, so the shot aims at the player's position now
			// rather than when the draw began.
			ai = infoSingleton.numPlayerAttack();
		if(ai == infoSingleton.PLAYER_1)
		{
			aj = infoSingleton.posPlayer1;	
		}
		else
		{
			aj = infoSingleton.posPlayer2;	
		}
		
		// Played at the camera, so loudness does not depend on where the archer stands.
		AudioSource.PlayClipAtPoint(infoSingleton.arrowFX, Camera.main.transform.position);
		Vector3 dir = (aj - transform.position).normalized;
		float offset = 0;
		// dir is zero only when the archer sits exactly on the target; the check keeps Atan2 from
		// being used on a zero vector.
		if(dir != Vector3.zero)
		{
			if(directionEnemey == DIRECTION_O)
			{
				offset = -180;
			}
			else if(directionEnemey == DIRECTION_O)
			{
				offset = 0;
			}
		}
		
		//DareDevil
		if(_Big)
		{
			GameObject obj = Instantiate(Resources.Load("prefabs/Attack/arrow"), new Vector2(transform.position.x,transform.position.y+0.5f), new Quaternion()) as GameObject;
			GameObject obj2 = Instantiate(Resources.Load("prefabs/Attack/arrow"), new Vector2(transform.position.x,transform.position.y+0.5f), new Quaternion()) as GameObject;
			GameObject obj3 = Instantiate(Resources.Load("prefabs/Attack/arrow"), new Vector2(transform.position.x,transform.position.y+0.5f), new Quaternion()) as GameObject;
			obj.GetComponent<Bullet>().enemie =  gameObject;
			obj2.GetComponent<Bullet>().enemie =  gameObject;
			obj3.GetComponent<Bullet>().enemie =  gameObject;
			obj.name = "arrow";
			obj2.name = "arrow";
			obj3.name = "arrow";
			obj.GetComponent<Bullet>().addSprite("arrow",infoSingleton.BULLET_ENEMY);
			obj2.GetComponent<Bullet>().addSprite("arrow",infoSingleton.BULLET_ENEMY);
			obj3.GetComponent<Bullet>().addSprite("arrow",infoSingleton.BULLET_ENEMY);
			
			// Yields (±2.5, ±2.5) from the current draw pose and facing.
			Vector2 source = SetBulletOffset();
			
			FixedMove fixedMov = obj.GetComponent("FixedMove") as FixedMove;
			fixedMov.speed=2.5f;
			FixedMove fixedMov2 = obj2.GetComponent("FixedMove") as FixedMove;
			fixedMov2.speed=2.5f;
			FixedMove fixedMov3 = obj3.GetComponent("FixedMove") as FixedMove;
			fixedMov3.speed=2.5f;
			Vector3 v3 = Vector3.zero;
			float angleObj = 0;
			if(dir != Vector3.zero)
			{
				// Degrees from the +x axis, in the range -180 to 180.
				angleObj = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			}
			
			
			
			// Target straight below gives -90, so this branch fires: the centre arrow moves (0,
			// -3) and the side arrows add ±2 in x. Angles exactly at -145, -50, 50 or 150, and
			// anything beyond, fall through to the left-facing branch.
			if( angleObj> -145 && angleObj < -50) //Tirar enbaix
			{
				
				v3 = new Vector3(0,-3,0);
				fixedMov.movElement = new Vector3(v3.x,v3.y,0);
				fixedMov2.movElement = new Vector3(v3.x-2,v3.y,0);
				fixedMov3.movElement = new Vector3(v3.x+2,v3.y,0);
				offset = 180;
				// The centre arrow's rotation is 180 down, 0 up, -90 right or 90 left; the side
				// arrows are turned 35 degrees either way.
				obj.transform.rotation = Quaternion.AngleAxis(offset, Vector3.forward);
				obj2.transform.rotation = Quaternion.AngleAxis(offset-35, Vector3.forward);
				obj3.transform.rotation = Quaternion.AngleAxis(offset+35, Vector3.forward);
			}else if(angleObj > -50 && angleObj < 50)  //Tirar enfront
			{				
				v3 = new Vector3(3,0,0);
				fixedMov.movElement = new Vector3(v3.x,v3.y,0);
				fixedMov2.movElement = new Vector3(v3.x,v3.y+2,0);
				fixedMov3.movElement = new Vector3(v3.x,v3.y-2,0);
				offset = 0;
				obj.transform.rotation = Quaternion.AngleAxis(offset-90, Vector3.forward);
				obj2.transform.rotation = Quaternion.AngleAxis(offset-90+35, Vector3.forward);
				obj3.transform.rotation = Quaternion.AngleAxis(offset-90-35, Vector3.forward);
			}else if(angleObj>50 && angleObj<150) //Tirar enRiba
			{
				v3 = new Vector3(0,3,0);
				fixedMov.movElement = new Vector3(v3.x,v3.y,0);
				fixedMov2.movElement = new Vector3(v3.x+2,v3.y,0);
				fixedMov3.movElement = new Vector3(v3.x-2,v3.y,0);			
				offset = 0;
				obj.transform.rotation = Quaternion.AngleAxis(offset, Vector3.forward);
				obj2.transform.rotation = Quaternion.AngleAxis(offset-35, Vector3.forward);
				obj3.transform.rotation = Quaternion.AngleAxis(offset+35, Vector3.forward);
			}else{ //Tirar enba2s
				v3 = new Vector3(-3,0,0);
				fixedMov.movElement = new Vector3(v3.x,v3.y,0);
				fixedMov2.movElement = new Vector3(v3.x,v3.y+2,0);
				fixedMov3.movElement = new Vector3(v3.x,v3.y-2,0);
				offset = 180;
				obj.transform.rotation = Quaternion.AngleAxis(offset-90, Vector3.forward);
				obj2.transform.rotation = Quaternion.AngleAxis(offset-90-35, Vector3.forward);
				obj3.transform.rotation = Quaternion.AngleAxis(offset-90+35, Vector3.forward);
			}
			
			// Arrows are activated only after their movement and rotation are set.
			obj.SetActive(true);
			obj2.SetActive(true);
			obj3.SetActive(true);			
		}
		
		//Sketelon
		else{
			GameObject obj = Instantiate(Resources.Load("prefabs/Attack/arrow"), transform.position, new Quaternion()) as GameObject;
						
			obj.GetComponent<Bullet>().enemie =  gameObject;
			obj.name = "arrow";
			obj.GetComponent<Bullet>().addSprite("arrow",infoSingleton.BULLET_ENEMY);
			
			
			FixedMove fixedMov = obj.GetComponent("FixedMove") as FixedMove;
			fixedMov.speed=2.5f;
			// movElement is the raw, unnormalized offset from archer to target.
			fixedMov.movElement = new Vector3(aj.x-transform.position.x,aj.y-transform.position.y,0);
			if(dir != Vector3.zero)
			{
				offset = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			}
			// Subtracting 90 matches the big variant's rotations: a target to the right gives 0 -
			// 90 = -90.
			offset -= 90;
			obj.transform.rotation = Quaternion.AngleAxis(offset, Vector3.forward);
			obj.SetActive(true);
		}
		
		// Returns from the draw pose to the matching standing pose.
		if(stateEnemy == ANIM_LOAD_UP)
		{
			stateEnemy = ANIM_UP;
		} 
		else
		{
			stateEnemy = ANIM_DOWN;
		}
		
		// Scheduled only while alive; together with the CancelInvoke on death, this ends the
		// firing loop.
		Invoke("attacking", UnityEngine.Random.Range(1f,3f));
		}
	}
	
	public Vector2 SetBulletOffset()
	{
		float x = 0;
		float y = 0;
		
		// Loading up gives y -2.5 and anything else +2.5; facing east gives x +2.5, otherwise
		// -2.5. For example, loading down while facing west returns (-2.5, 2.5).
		if(stateEnemy == ANIM_LOAD_UP)
		{
			y = -2.5f;
		} 
		else
		{
			y = 2.5f;
		}
		
		if(directionEnemey == DIRECTION_E)
		{
			x = 2.5f;
		} 
		else
		{
			x = -2.5f;
		}
		
		return new Vector2(x,y);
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
		// Player contact also retargets ai, so the next Update faces the player that touched the
		// archer.
		if(other.tag == "Player")			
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
		// Only leaving a player clears isCollissionPlayer; other exits leave it unchanged.
		if(coll.gameObject.tag == "Player")			
		{			
			isCollissionPlayer = false;
		}
	}
}
