/*
 * Drives a ranged ghost enemy. At spawn it scatters itself near where it was placed, randomly
 * becomes big or small, and starts an attack timer that reschedules itself. Each unpaused Update
 * reads the position of the player selected by ai, drifts toward that player within a distance
 * band, and flips between upward and downward poses. It then plays the frame array chosen by
 * stateEnemy. prepareFire switches to a hit pose and calls shootBall half a second later, which
 * spawns an aimed bullet. On death the ghost spawns minions, counts the kill and plays its death
 * frames once, while player collisions record which player to chase.
 */
using UnityEngine;

public class Ghost : BadGuy {

	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;

	//Animacion
	private float framesPerSecond = 3.0f;
	/// <summary>
	/// Fractional frame cursor. It grows by Time.deltaTime times framesPerSecond and is wrapped by
	/// the active array's length, so at 3 fps a four-frame loop lasts about 1.33 seconds.
	/// </summary>
	private float index;
	private int numSpriteActual;

	private bool follow = false;
	private float sprint= 0.008f;
	
	private bool spawne= false; 

	private int directionEnemey;
	private const int DIRECTION_E = 0;
	private const int DIRECTION_O = 1;

	// Indices de preicte casteo
	private const int ANIM_DEAD = 0;
	private const int ANIM_UP = 1;
	private const int ANIM_UP_HIT = 2;
	private const int ANIM_DOWN_HIT = 3;
	private const int ANIM_DOWN = 4;

	private float resTimer = 1.0f;

	/// <summary>
	/// Each array lists indices into sprites in play order, and stateEnemy picks the array. The
	/// largest index is 10, so sprites needs at least 11 entries.
	/// </summary>
	private int[] dead = { 8, 9, 10 };
	private int[] up = { 0, 2, 3, 2 };
	private int[] uphit = { 1, 7 };
	private int[] downhit = { 5, 4 };
	private int[] down = { 1, 4, 5, 4 };

	public GameObject shadow;

	/// <summary>
	/// Once this is set to ANIM_DEAD it is never changed again, which keeps the death block in
	/// Update from running twice.
	/// </summary>
	private int stateEnemy = ANIM_UP;

	/// <summary>
	/// fighting stops approaching inside this distance: 1 for small ghosts, raised to 1.5 for big
	/// ones in initGhost.
	/// </summary>
	private float distanceMax = 1f;
	/// <summary>
	/// World position of the chased player, refreshed every unpaused Update and read by movement,
	/// fighting, prepareFire and shootBall.
	/// </summary>
	private Vector3 aj;

	//Inicializa todo lo necesario 
	void Start() {
		// initGhost runs before initBadGuy, so position, size and sprite set are fixed before the
		// base setup, and the first attack comes 2 to 4 seconds after spawn.
		spriteRenderer = this.renderer as SpriteRenderer;
		direction_enemy = 4;
		initGhost();
		initBadGuy(0, 0);
		_maxBloodPuddleScale = 1.5f;
		Invoke("prepareFire", Random.Range(2.0f, 4.0f));

		// The life bar is a separate prefab bound to this object, sized 1.3 for big ghosts and 0.7
		// for small ones.
		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
		if (_Big)
		{
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 1.3f);
		}
		else
		{
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 0.7f);
		}
	}

	private void spriteControl()
	{
		if (_Big)
		{
			sprites = infoSingleton.ghost_02;
		}
		else
		{
			sprites = infoSingleton.ghost_01;
		}
	}


	//Inicizaliza todo lo necesario
	private void initGhost(){
		
		name = "Ghost";
		typeEnemyBlood = 2;
		// Scatters the spawn point to between 5 left and 6 right of the placed x and between 4
		// below and 1 above the placed y, keeping z.
		transform.position= new Vector3(Random.Range((transform.position.x -5.0f),(transform.position.x +6.0f)),
		                                Random.Range(transform.position.y -4.0f, transform.position.y +1.0f), transform.position.z); // Fantamas

		// Integer Random.Range gives 0 to 99. With a miniChance of 70, only rolls 71 to 99 (29
		// percent) make a big ghost, and the BOSS map always does.
		if ((Random.Range(0,100) > infoSingleton.miniChance) || (infoSingleton.MapName == "BOSS"))  // probablidad ser Big o mini.
		{
			_Big = true;
		}
		
		/*-------Grande-------------*/
		if(_Big){ // si es true es Big

			sprites =  infoSingleton.ghost_02;
			// Big ghosts get a lowered wide shadow, a larger raised collider and a 1.5 stopping
			// distance. Small ones instead get a heart drop chance of 10, no item drop, and start
			// not attacking.
			shadow.transform.position = new Vector3(transform.position.x, transform.position.y-0.6f, transform.position.y);
			shadow.transform.localScale = new Vector3(5,2,0);
			GetComponent<CircleCollider2D>().radius = 1f;
			GetComponent<CircleCollider2D>().center = new Vector2(0,0.7f);
			distanceMax = 1.5f;
		}else{ 


			sprites = infoSingleton.ghost_01;
			_heartDropChance = 10;
			_itemDropChance = 0;
			_isAttacking = false;
		}
		
	}
	/*--------Actualiza Frames---------*/

	void Update() {
		if (infoSingleton.stateInGame == infoSingleton.STATE_STOP){
			return;
		}
		// Death is detected from either the base health or the Life component.
		if (_health < 0.01f || GetComponent < Life > ().life <= 0) {
			if(stateEnemy!=ANIM_DEAD){ // pregunta si no esta muero ya.
				// Two minions spawn at the ghost's position, or four for a big ghost.
				createChild (); // SI mata hikio crea hijo
				createChild ();
				if(_Big){
					createChild();
					createChild();
				}
			infoSingleton.numKill++;
				slay();
				stateEnemy=ANIM_DEAD; index= 0;
				isAnimFinish= false;
                _isDead = true;
				// The collider goes off and _isDead blocks further moving and firing.
				GetComponent<CircleCollider2D>().enabled = false;
				shadow.SetActive(false);
			}   
		}
		
		
		// ai holds the player number recorded in DoCollision, and any value other than PLAYER_1
		// follows player two.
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
            fighting();
		    movement();
		}
		
		index+= Time.deltaTime* framesPerSecond;
		switch(stateEnemy) {
		case ANIM_DEAD:
			// Death frames play once: after index passes the array length the sprite is no longer
			// changed, holding the last death frame.
			if(index>dead.Length){ break; } 
			index = index % dead.Length; 
			numSpriteActual = dead[(int)index] ; 
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
			
		case ANIM_DOWN: 
			index = index % down.Length; 
			numSpriteActual = down[(int)index] ; 
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
			
		case ANIM_UP: 
			index = index % up.Length; 
			numSpriteActual = up[(int)index] ; 
			spriteRenderer.sprite = sprites[numSpriteActual];  
			break;
			
		case ANIM_UP_HIT: 
			// prepareFire resets index so the two hit frames play from the start, then the state
			// falls back to the matching idle loop, which wraps the unreset index.
			if(index>uphit.Length){ 
				stateEnemy=ANIM_UP; 
			}else{
				index = index % uphit.Length; 
				numSpriteActual = uphit[(int)index] ; 
				spriteRenderer.sprite = sprites[numSpriteActual]; 
			} 
			break;
			
		case ANIM_DOWN_HIT: 
			if(index>downhit.Length){ 
				stateEnemy=ANIM_DOWN;
			}else{
				index = index % downhit.Length; 
				numSpriteActual = downhit[(int)index] ; 
				spriteRenderer.sprite = sprites[numSpriteActual]; 
			} 
			
			break;
		}

		UpdateBadGuy();
	}

	private void movement(){
		
		// A target below the ghost selects the UP variants and any other height selects DOWN, and
		// hit poses stay hit poses.
		if(aj.y < transform.position.y){
			if (stateEnemy == ANIM_DOWN){
				stateEnemy =ANIM_UP; 
			}
			else if(stateEnemy == ANIM_DOWN_HIT){
				stateEnemy =ANIM_UP_HIT; 
			}
		}else{
			if(stateEnemy == ANIM_UP){
				stateEnemy =ANIM_DOWN;
			}else if(stateEnemy == ANIM_UP_HIT){
				stateEnemy =ANIM_DOWN_HIT; 
			}
		}
		
	}

	//COmportamiento en el combate
	private void fighting() {
		// Moves only while the target is closer than 3 units but farther than distanceMax, at a
		// fixed 0.008 units per frame, so speed follows frame rate.
		if (Vector3.Distance(transform.position, aj) < 3.0f && Vector3.Distance(transform.position, aj) > distanceMax){
			transform.position = Vector3.MoveTowards(transform.position, aj, sprint);
		}
	}
	
	//Prepara al enemigo para lanzar un ataque
	private void prepareFire() {
		// The attack chain ends once the ghost is dead and not stunned; a stunned ghost only
		// retries in 2 to 4 seconds.
		if(!_isDead && !_isStunned) {
			if (stateEnemy == ANIM_UP){
				stateEnemy =ANIM_UP_HIT;
			}
			else{
				stateEnemy =ANIM_DOWN_HIT;
			}
			
			index = 0;
			Invoke("shootBall", 0.5f );
			// Touching the player or standing within 1.2 units brings the next attack in 3
			// seconds; otherwise it waits 5 to 7.
			if(!isCollissionPlayer && Vector3.Distance(transform.position, aj) > 1.2f){
				Invoke("prepareFire", Random.Range(5.0f, 7.0f));
			}
			else{
				Invoke("prepareFire", 3.0f);
			}
		}
		else if(_isStunned)
		{
			Invoke("prepareFire", Random.Range(2.0f, 4.0f));
        }
		
	}
	
	//LAnza el ataque
	private void shootBall() {
		// A ghost killed since prepareFire does not shoot.
		if(_isDead){ return; }
		AudioSource.PlayClipAtPoint(infoSingleton.p_Attack, Camera.main.transform.position);
		// Direction to the target in degrees, with 0 pointing right; it stays 0 if the target sits
		// exactly on the ghost.
		Vector3 vectorToTarget = (aj  - transform.position).normalized ;
		
		float angle = 0.0f; 
		if(vectorToTarget != Vector3.zero)  {
			angle= Mathf.Atan2( vectorToTarget.y, vectorToTarget.x ) * Mathf.Rad2Deg;  
		}

		GameObject obj = Instantiate(Resources.Load("prefabs/enemybullet"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
		obj.GetComponent<Bullet>().enemie = gameObject;
		obj.transform.localScale = new Vector3 (2,2,1);
		obj.GetComponent<Bullet>().addSprite("fire", infoSingleton.BULLET_ENEMY);
		obj.name = "fire";
		
		// A target above the ghost draws the bullet behind (order 0). Otherwise the bullet is
		// drawn on top, nudged off the ghost's centre and given z 0.
		if (transform.position.y < aj.y) {
			obj.GetComponent <SpriteRenderer>().sortingOrder = 0;
		}
		else {
			obj.GetComponent <SpriteRenderer>().sortingOrder = 10000000;
			if(_Big){
				obj.transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, 0);

			}else{
				obj.transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y - 0.1f, 0);
			}
		}

		Bullet bullet = obj.GetComponent("Bullet") as Bullet;
		bullet.enemie = gameObject;
		if(_Big){
			// Big ghosts fire scale 3 bullets at speed 3.5, and small ones scale 2 at speed 2.5.
			obj.transform.localScale = new Vector3(3,3,1);
			bullet.speed = 3.5f;
		}
		else{
			bullet.speed = 2.5f;
		}
		// A horizontal offset beyond 1 unit becomes 5 in that direction while smaller ones are
		// kept: 3 becomes 5, and 0.4 stays 0.4; y is untouched.
		Vector3 movElement = new Vector3(aj.x - transform.position.x, aj.y - transform.position.y, 0);
		
		if (movElement.x > 0)
		{
			if (movElement.x > 5)
			{
				movElement.x = 5;
			}
			else if (movElement.x > 1)
			{
				movElement.x = 5;
			}
		}
		else if (movElement.x < 0)
		{
			if (movElement.x < -5)
			{
				movElement.x = -5;
			}
			else if (movElement.x < -1)
			{
				movElement.x = -5;
			}
		}

		bullet.movElement = movElement;
		// The extra 90 degrees orients the bullet sprite, so a target straight to the right gives
		// a 90 degree rotation.
		angle += 90; 
		obj.transform.rotation = Quaternion.AngleAxis(angle,  Vector3.forward);
		Vector3 targetLocation = Vector3.RotateTowards(this.transform.forward, aj, .25f, 0);
		
	}

	private void createChild(){
		// Each minion comes from the SkelMinion prefab, is initialised with true, placed under the
		// object named Enemys and added to the global enemy list.
		GameObject obj = Instantiate(Resources.Load("prefabs/Enemies/SkelMinion"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
		
		obj.GetComponent<SkelMinion>().skelMinionInit(true);

		obj.SetActive(true);

		obj.transform.parent = GameObject.Find("Enemys").transform;

		infoSingleton.listEnemies.Add(obj);
	}
	
	/*--------Collisiones---------*/
	void OnCollisionEnter2D (Collision2D other) {
		DoCollision (other.gameObject);
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		DoCollision (other.gameObject);
	}

	/// <summary>
	/// A player hit records contact, turns on attacking and retargets ai to that player's number,
	/// while a Super tag only sets the special flag.
	/// </summary>
	void DoCollision(GameObject other) {
		if(other.layer == 9) {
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
