/*
 * Runs a demon that waits a random delay, then walks toward its target player and attacks on
 * contact. initDemon, run from Start, picks the big or small variant, sets health to 1500 and
 * scatters the spawn point. Update counts begin down, calls fighting to steer and to choose
 * between walking and attacking, and plays the sprite sequence for stateEnemy. The collision
 * handlers set isCollissionPlayer, _isAttacking and ai, which fighting reads to stop walking and
 * to start a hit once _attackDelayAlarm is below zero.
 */
using UnityEngine;

public class Demon : BadGuy
{
	private const int ENEMY_DEAD = 0;
	private const int ENEMY_STILL = 1;
	private const int ENEMY_ALIVE = 2;
	private const int ENEMY_WALK = 3;
	private const int ENEMY_WALK_UP = 4;
	private const int ENEMY_HIT = 5;
	private const int ENEMY_HIT_UP = 6;

	private const int DIRECTION_E = 0;
	private const int DIRECTION_O = 1;	

	public Sprite[] sprites;
	public bool follow;
	public Vector2 start;
	public bool attackplayer = false;
	public int stillCounter = 0;
	/// <summary>
	/// Countdown set to 0.1–1 at spawn and lowered by 0.005 per frame; below zero it turns on
	/// follow, so 0.5 takes 101 frames.
	/// </summary>
	public float begin = 0;

	private SpriteRenderer spriteRenderer;
	private float index;
	private GameObject player;
	
	public bool isMoving = true;
	public GameObject shadow;
	public BoxCollider2D colliderTrigger;
	public float moveSpeed = 0.1f;	
	public float sprint = 0.3f;
	public int maxDistance = 60;
	private float framesPerSecond = 8f;
	private Vector3 hitPos;


	private int[] dead = new int[]{6, 7, 8};

	/// <summary>
	/// The single entry is zero, so ENEMY_STILL shows sprite 0.
	/// </summary>
	private int[] still = new int[1];
	private int[] alive = new int[] { 0, 0, 1, 1, 0, 0, 1, 1 };
	private int[] walk = new int[]{0, 1, 1, 2, 3, 3, 4, 4, 4, 5, 5, 2, 0, 1};
	private int[] walkUp = new int[]{0, 1, 1, 2, 3, 3, 4, 4, 4, 5, 5, 2, 0, 1};

	private int[] hit = new int[]{1, 2, 3, 1, 0};
	private int[] hitUp = new int[]{1, 2, 3, 1, 0};

	private int stateEnemy  = ENEMY_ALIVE;
	private int directionEnemey = DIRECTION_O;
	private Vector3 pos;
	
	void Start()
	{
		spriteRenderer = this.renderer as SpriteRenderer;
		// initDemon overwrites this with 1500 on the next line.
		_health = 100;
		initDemon();
		initBadGuy();	
		direction_enemy = 4;
		player = GameObject.Find("hero");
		
		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;	
		if (_Big) {
			barLifeInfo.GetComponent<EnemyLife> ().initLife (this.gameObject, 0.6f);
		} else {
			barLifeInfo.GetComponent<EnemyLife> ().initLife (this.gameObject, 0.4f);
		}
		ai = infoSingleton.numPlayerAttack();
	}

	private void spriteControl()
	{
		if (_Big) {
			sprites = infoSingleton.demon_02;
		} else {
			sprites = infoSingleton.demon_01;			
		}
	}

	public void initDemon(int _x=0, int _y=0)
	{
		_tank = true;

		// The roll is 0–99, so with a miniChance of 70 the rolls 71–99 (29%) make a big demon; the
		// BOSS map always does.
		if(Random.Range(0, 100) > infoSingleton.miniChance || infoSingleton.MapName == "BOSS"){ 
			_Big = true;
		}

		if (_Big) {
			sprites = infoSingleton.demon_02;
		} else {
			sprites = infoSingleton.demon_01;			
		}
		this.name = "Demon";
		begin = Random.Range(0.1f, 1);
		if (_Big) {
			shadow.transform.position = new Vector3(transform.position.x+0.2f, transform.position.y+0.1f, 0);
			shadow.transform.localScale = new Vector3(4f, 2, 1);
			GetComponent<BoxCollider2D>().size = new Vector2(1f , 1f);
			GetComponent<BoxCollider2D>().center = new Vector2(0.1f , 0.5f);
			colliderTrigger.size = new Vector2(1.5f , 1.5f);
			colliderTrigger.center = new Vector2(0.1f , 0.5f);
		}

		_health = 1500;
		// Scatters the spawn between 5 left and 6 right, and between 4 down and 1 up, of the
		// placed position.
		transform.position = new Vector3(Random.Range(transform.position.x-5, transform.position.x+6), Random.Range(transform.position.y-4, transform.position.y+1), transform.position.z);
		
		typeEnemyBlood = 4;
	}
	
	public void Update()
	{
		if (infoSingleton.stateInGame == infoSingleton.STATE_STOP) {
			return;
		}

		// Lowered per frame, not per second, so the wait depends on frame rate.
		begin = begin - 0.005f;
		
		// Either health source can kill; the state check keeps the kill count and cleanup to one
		// run.
		if (_health < 0.01 || this.GetComponent<Life>().life <= 0) {
			if(stateEnemy != ENEMY_DEAD)
			{
				infoSingleton.numKill++;
				slay();
				stateEnemy = ENEMY_DEAD;
				index = 0;
				isAnimFinish = false;
				_isDead = true;
				CancelInvoke("attacking");
				this.GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
			}
		}

		if (_isDead == false && _isStunned == false) {
			if(begin < 0){
				follow = true;
			}
			if(follow){
				fighting();
				
			}
			if (isCollissionPlayer) {
				if(_isAttacking == false){
					_isAttacking = false;
				}
			} else {
				_isAttacking = false;
			}
		} else {
			// A dead or stunned demon gets moveSpeed 0; nothing sets it back.
			moveSpeed = 0f;
		}

		
		index += Time.deltaTime * framesPerSecond;
		switch (stateEnemy) {
			case ENEMY_DEAD: //DEAD
				if(isAnimFinish == false){
					// The dead and hit-up sequences play once: when index passes the last entry,
					// isAnimFinish freezes the frame, so dead stops on sprite 8.
					if(index > dead.Length - 1){
						isAnimFinish = true;
					}
					index = index % dead.Length;
					spriteRenderer.sprite = sprites[dead[(int)index]];
				}
			break;
			case ENEMY_STILL: //STILL
				index = index % still.Length;
				spriteRenderer.sprite = sprites[still[(int)index]];
			break;			
			case ENEMY_ALIVE:
				index = index % alive.Length;
				spriteRenderer.sprite = sprites[alive[(int)index]];
			break;
			case ENEMY_WALK:
				index = index % walk.Length;
				spriteRenderer.sprite = sprites[walk[(int)index]];
			break;		
			case ENEMY_WALK_UP:
				index = index % walkUp.Length;
				spriteRenderer.sprite = sprites[walkUp[(int)index]];
			break;
			case ENEMY_HIT:
				index = index % hit.Length;
				spriteRenderer.sprite = sprites[hit[(int)index]];
			break;
			case ENEMY_HIT_UP:
				if(isAnimFinish == false){
					if(index > hitUp.Length - 1){
						isAnimFinish = true;
					}
					index = index % hitUp.Length;
					spriteRenderer.sprite = sprites[hitUp[(int)index]];
				}
			break;
		}

		
		UpdateBadGuy();
		
	}
	
	public void fighting()
	{
		if(ai == infoSingleton.PLAYER_1){
			pos = infoSingleton.posPlayer1;
		}else{
			pos = infoSingleton.posPlayer2;
		}
		// Facing comes from mirroring the x scale, set only when the side changes; it also resets
		// the scale magnitude to 1.
		if (transform.position.x < pos.x) { //Izquierda
			if(directionEnemey != DIRECTION_E){
				transform.localScale = new Vector3(-1, 1, 1);
				directionEnemey = DIRECTION_E;
			}
		}else{
			if(directionEnemey != DIRECTION_O){
				transform.localScale = new Vector3(1, 1, 1);
				directionEnemey = DIRECTION_O;
			}		
		}
		
		follow = true;
		if(isCollissionPlayer == false && _isAttacking == false && _isStunned == false){
			// index comes from the current animation, which can be longer than walk (a finished
			// hit holds its index), so it is wrapped to walk first. Frames 0 and 1 are the walk
			// pauses, so movement happens only on the stride frames.
			index = index % walk.Length;
			if(walk[(int)index] != 0 && walk[(int)index] != 1){
				// Walks toward the pos of player number ai, the one it faces and attacks.
				transform.position = Vector3.MoveTowards(transform.position, pos, 0.01f);
			}
			stateEnemy = ENEMY_WALK;
		}
		else if (_attackDelayAlarm < 0) { //PARAR
			
			stateEnemy = ENEMY_HIT_UP;
			_attackDelayAlarm = 50;
			index = 0;
			isAnimFinish = false;
			Invoke("performAttack", 0.2f);
		}
		// Stun overrides whichever state was chosen above.
		if(_isStunned){
			stateEnemy = ENEMY_STILL;
		}
	}

	//Colliders
	void OnCollisionEnter2D(Collision2D other) {
		// Keeps the first contact normal; trigger entries have no contacts and skip this.
		hitPos = other.contacts[0].normal;
		DoCollision(other.gameObject);
	}
	void OnTriggerEnter2D(Collider2D other) {
		DoCollision(other.gameObject);
	}
	
	void DoCollision(GameObject other){
		//if collided with a wall...
		if(other.layer == 9){
			isMoving = false;
			stillCounter = 160;
		}
		else if(other.tag == "Player"){
			isCollissionPlayer = true; //colision con player
			_isAttacking = true;
			// The touching player becomes the target, so fighting steers toward them.
			ai = other.gameObject.GetComponent<PlayerController>().numPLayer;
		}
		else if(other.tag == "Super"){
			isCollissionSpecial = true;
		}
	}
	void OnCollisionExit2D(Collision2D coll) {
		// Leaving only clears the player contact; the wall and Super effects are not undone here.
		if (coll.gameObject.tag == "Player") {
			isCollissionPlayer = false;
			_isAttacking = false;
		}
	}
	
	void OnTriggerExit2D(Collider2D coll) {
		if (coll.gameObject.tag == "Player") {
			isCollissionPlayer = false;
			_isAttacking = false;
		}
	}
}
