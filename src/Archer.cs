/*
 * Drives a ranged enemy that stands still, faces the targeted player and periodically shoots
 * arrows at them. Setup in initArcher picks a normal or big variant, and that choice sets the
 * sprite set, life bar size, collider and whether each shot is one aimed arrow or a three-arrow
 * spread. A timed loop runs through Invoke: attacking switches to a loading pose and schedules
 * performAttack 1.5 s later. performAttack fires, returns to the idle pose and schedules attacking
 * again. Each frame, Update mirrors the pose vertically toward the target, detects death once,
 * steps the sprite animation and flips the sprite horizontally.
 */
using UnityEngine;

public class Archer : BadGuy {
	
	private Vector2 _timerParams;
	private string _animationPrefix;
	private StandAndAttack _standAndShoot;
	private bool isAttacking;
	private int typeEnemy;
	public AudioClip SFXSword;
	private float posY;

	/// <summary>
	/// Values for stateEnemy; the LOAD states are the poses held between attacking and
	/// performAttack.
	/// </summary>
	private const int ENEMY_UP = 0;
	private const int ENEMY_DOWN = 1;
	private const int ENEMY_LOAD_UP = 2;
	private const int ENEMY_LOAD_DOWN = 3;
	private const int ENEMY_DEAD = 4;
	
	private const int DIRECTION_E = 0;
	private const int DIRECTION_O = 1;

	bool isUP=true;

	private Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	/// <summary>
	/// Fractional frame counter advanced at framesPerSecond; it is cast to int to pick an entry in
	/// the current state's frame list.
	/// </summary>
	float index;
	float framesPerSecond = 15f;

	//states
	int[] dead = {4, 5, 6};
	/// <summary>
	/// Each list holds indices into sprites; the idle and load lists have one entry, so index % 1
	/// always selects entry 0.
	/// </summary>
	int[] up = {0};
	int[] down = {1};
	int[] loadup = {2};
	int[] loaddown = {3};

	private int stateEnemy= ENEMY_DOWN;
	private int directionEnemey= DIRECTION_O; 

	public GameObject arrow;

	public float speed = 5.002f;
	public GameObject shadow;

	private GameObject player;
	private Vector3 aj;

	/// <summary>
	/// initArcher must run before the life bar is made, because it decides _Big, which sizes the
	/// bar at 1.5 or 0.5.
	/// </summary>
	void Start () {
		spriteRenderer = renderer as SpriteRenderer;
		initArcher(1,1);
		initBadGuy(0,0);
		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), this.transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
		if(_Big){
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject,1.5f);
		}else{
			barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject,0.5f);
		}
		renderer.material.SetFloat("_FlashAmount",0);
	}

	void spriteControl(){
		if(_Big){
			sprites = infoSingleton.archer_02;
			}else{
			sprites = infoSingleton.archer_01;
		}
	}

	public void initArcher(int _x, int _y){
		_dps = true;
		// Random.Range(0,100) yields 0 to 99, so a higher miniChance makes the big variant rarer;
		// the BOSS map always gets it.
		if((Random.Range(0,100) > infoSingleton.miniChance) || infoSingleton.MapName == "BOSS"){	
			_Big= true;
		}
		if(_Big){
			sprites = infoSingleton.archer_02;
		}else{
			sprites = infoSingleton.archer_01;
		}

		// Float ranges, so x shifts by -5 to +6 and y by -4 to +1 from the placed position.
		this.transform.position = new Vector3(Random.Range(this.transform.position.x - 5,this.transform.position.x + 6) ,Random.Range(this.transform.position.y - 4, this.transform.position.y + 1),this.transform.position.z);
		GetComponent<Life>().life = (int)_health;
		this.name = "Archer";
		_telegraphDuration = 50;
		_attackDuration = 20;
		// The int overload excludes 7, giving 32, 64, and so on up to 192.
		_attackRecoveryDuration = Random.Range(1,7) * 32;
		_isAttacking = false;
		isAttacking = true;
		_timerParams = new Vector2(175,30);
		_standAndShoot = new StandAndAttack();
		_standAndShoot.initStandAndAttack(_telegraphDuration,_attackDuration,_attackRecoveryDuration,0,true);
		_animationPrefix = string.Empty;
		_isAbleToMove=false;
		if(_Big){
			shadow.transform.position = new Vector3(this.transform.position.x + 0.1f, this.transform.position.y + 0.05f, this.transform.position.y );
			shadow.transform.localScale = new Vector3(4,2,0);
			GetComponent<BoxCollider2D>().size = new Vector2(1f,1f);
			GetComponent<BoxCollider2D>().center = new Vector2(0,0.7f);
		}
		// Starts the attack loop; the first loading pose comes 1 s after setup.
		Invoke("attacking",1f);
	}

	void Update () {
		// While the game is stopped nothing updates, including the BadGuy update at the end.
		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP){
			return;
		}
		//para definir que jugador ataca
		if(ai == infoSingleton.PLAYER_1 ) aj = infoSingleton.posPlayer1;
		else aj = infoSingleton.posPlayer2;

		index += Time.deltaTime * framesPerSecond;
		// An archer below the target gets the DOWN pose, otherwise UP; idle stays idle and loading
		// stays loading, and the dead state is left untouched.
		if(this.transform.position.y < aj.y ){
			if(stateEnemy == ENEMY_UP) stateEnemy = ENEMY_DOWN;
			else if(stateEnemy == ENEMY_LOAD_UP) stateEnemy = ENEMY_LOAD_DOWN;
		}else{
			if(stateEnemy == ENEMY_DOWN ) stateEnemy = ENEMY_UP;
			else if(stateEnemy == ENEMY_LOAD_DOWN) stateEnemy = ENEMY_LOAD_UP;
		}
	
		if(_health < 0.01f || GetComponent<Life>().life <= 0) 
		{
			// The state check makes the kill count and slay run once, even though the health test
			// stays true on later frames.
			if(stateEnemy != ENEMY_DEAD){
				infoSingleton.numKill ++;
				this.slay();
				stateEnemy= ENEMY_DEAD;
				index= 0;
				isAnimFinish = false;
				_isDead = true;
				// Only attacking is cancelled; an already scheduled performAttack still runs, but
				// its _isDead check keeps it from firing.
				CancelInvoke("attacking");
				GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
			}
		}
		if (stateEnemy == ENEMY_UP) {
			index = index % up.Length;
			spriteRenderer.sprite = sprites[up [(int)index]];
		} else if (stateEnemy == ENEMY_DOWN) {
			index = index % down.Length;
			spriteRenderer.sprite = sprites[down [(int)index]];
		} else if (stateEnemy == ENEMY_LOAD_UP) {
			index = index % loadup.Length;
			spriteRenderer.sprite = sprites[loadup [(int)index]];
		}  else if (stateEnemy == ENEMY_LOAD_DOWN) {
			index = index % loaddown.Length;
			spriteRenderer.sprite = sprites[loaddown [(int)index]];
		} else if (stateEnemy == ENEMY_DEAD && isAnimFinish== false) {
			if(index > dead.Length-1){
				isAnimFinish = true;
			}
			index = index % dead.Length;
			spriteRenderer.sprite = sprites [dead [(int)index]];
		}

		// Facing is frozen once dead, but the base update keeps running.
		if(!_isDead) handleAnimation();
		UpdateBadGuy();
	}


	/// <summary>
	/// Any pose other than UP, including the dead state, becomes LOAD_DOWN; the shot follows 1.5 s
	/// later.
	/// </summary>
	public void attacking(){
		if(stateEnemy == ENEMY_UP){
			stateEnemy = ENEMY_LOAD_UP;
		}else{
			stateEnemy = ENEMY_LOAD_DOWN;
		}
		_isAbleToAttack=true;
		Invoke("performAttack",1.5f);
	}

	public void performAttack(){
		_isAbleToAttack=false;
		if(!_isDead){
			// The target is re-chosen on every shot, and the choice stays in ai for Update and
			// handleAnimation until the next shot.
			ai= infoSingleton.numPlayerAttack();
			
			//para definir que jugador ataca
			if(ai == infoSingleton.PLAYER_1 ) aj = infoSingleton.posPlayer1;
			else aj = infoSingleton.posPlayer2;
			AudioSource.PlayClipAtPoint(SFXSword, Camera.main.transform.position);
			Vector3 dirr = (aj - this.transform.position).normalized;
			float angleEuler = 0;
			if(_Big){
				GameObject bull1 = Instantiate(arrow,new Vector2 (this.transform.position.x ,this.transform.position.y + 0.5f),new Quaternion(0, 0, 0, 0)) as GameObject;
				GameObject bull2 = Instantiate(arrow,new Vector2 (this.transform.position.x ,this.transform.position.y + 0.5f),new Quaternion(0, 0, 0, 0)) as GameObject;
				GameObject bull3 = Instantiate(arrow,new Vector2 (this.transform.position.x ,this.transform.position.y + 0.5f),new Quaternion(0, 0, 0, 0)) as GameObject;
				
				bull1.GetComponent<Bullet>().enemie = this.gameObject;
				bull2.GetComponent<Bullet>().enemie = this.gameObject;
				bull3.GetComponent<Bullet>().enemie = this.gameObject;
				bull1.name = "arrow";
				bull2.name = "arrow";
				bull3.name = "arrow";
				
				bull1.GetComponent<Bullet>().addSprite("arrow",infoSingleton.BULLET_ENEMY);
				bull2.GetComponent<Bullet>().addSprite("arrow",infoSingleton.BULLET_ENEMY);
				bull3.GetComponent<Bullet>().addSprite("arrow",infoSingleton.BULLET_ENEMY);
				
				Vector2 offsetVector = SetBulletOffset();
				
				FixedMove FixedMove1 = (FixedMove)bull1.GetComponent("FixedMove");
				FixedMove1.speed = 2.5f;
				
				FixedMove FixedMove2 = (FixedMove)bull2.GetComponent("FixedMove");
				FixedMove2.speed = 2.5f;
				
				FixedMove FixedMove3 = (FixedMove)bull3.GetComponent("FixedMove");
				FixedMove3.speed = 2.5f;
				
				Vector3 dirr2 = Vector3.zero; 
				float angle = 0;
				// A zero direction (archer on the target) leaves angle at 0, which selects the
				// rightward volley.
				if(dirr != Vector3.zero){
					angle = Mathf.Atan2(dirr.y,dirr.x) * Mathf.Rad2Deg;
				}
				// Atan2 gives -180 to 180 degrees. The bounds are exclusive, so an exact -145,
				// -50, 50 or 150, or anything outside these ranges, uses the leftward volley. For
				// example, dirr (0.6, 0.8) gives about 53 degrees and shoots upward.
				if(angle > -145 && angle < -50){
					dirr2 = new Vector3(0,-3,0);
					FixedMove1.movElement = new Vector3(dirr2.x,dirr2.y,0f);
					FixedMove2.movElement = new Vector3(dirr2.x-2,dirr2.y,0f);
					FixedMove3.movElement = new Vector3(dirr2.x+2,dirr2.y,0f);
					angleEuler = 180;
					bull1.transform.rotation = Quaternion.AngleAxis(angleEuler, Vector3.forward);
					bull2.transform.rotation = Quaternion.AngleAxis(angleEuler-35, Vector3.forward);
					bull3.transform.rotation = Quaternion.AngleAxis(angleEuler+35, Vector3.forward);
					// disparar abajo
				}else if( angle > -50 && angle < 50){
					dirr2 = new Vector3(3,0,0);
					FixedMove1.movElement = new Vector3(dirr2.x,dirr2.y,0f);
					FixedMove2.movElement = new Vector3(dirr2.x,dirr2.y+2,0f);
					FixedMove3.movElement = new Vector3(dirr2.x,dirr2.y-2,0f);
					angleEuler = 0;
					bull1.transform.rotation = Quaternion.AngleAxis(angleEuler-90, Vector3.forward);
					bull2.transform.rotation = Quaternion.AngleAxis(angleEuler-90+35, Vector3.forward);
					bull3.transform.rotation = Quaternion.AngleAxis(angleEuler-90-35, Vector3.forward);
				}else if ( angle  > 50 && angle < 150){
					dirr2 = new Vector3(0,3,0);
					FixedMove1.movElement = new Vector3(dirr2.x,dirr2.y,0f);
					FixedMove2.movElement = new Vector3(dirr2.x+2,dirr2.y,0f);
					FixedMove3.movElement = new Vector3(dirr2.x-2,dirr2.y,0f);
					// angleEuler is still 0 here, so the upward arrows are turned 0, -35 and 35
					// degrees.
					bull1.transform.rotation = Quaternion.AngleAxis(angleEuler, Vector3.forward);
					bull2.transform.rotation = Quaternion.AngleAxis(angleEuler-35, Vector3.forward);
					bull3.transform.rotation = Quaternion.AngleAxis(angleEuler+35, Vector3.forward);
				}else{
					dirr2 = new Vector3(-3,0,0);
					FixedMove1.movElement = new Vector3(dirr2.x,dirr2.y,0f);
					FixedMove2.movElement = new Vector3(dirr2.x,dirr2.y+2,0f);
					FixedMove3.movElement = new Vector3(dirr2.x,dirr2.y-2,0f);
					angleEuler =180;
					bull1.transform.rotation = Quaternion.AngleAxis(angleEuler-90, Vector3.forward);
					bull2.transform.rotation = Quaternion.AngleAxis(angleEuler-90-35, Vector3.forward);
					bull3.transform.rotation = Quaternion.AngleAxis(angleEuler-90+35, Vector3.forward);
				}
				bull1.SetActive(true);
				bull2.SetActive(true);
				bull3.SetActive(true);
			}else{
				// The normal archer fires one arrow from its own position instead of 0.5 above it.
				GameObject bull = Instantiate(arrow,this.transform.position,new Quaternion(0, 0, 0, 0)) as GameObject;
				bull.GetComponent<Bullet>().enemie = this.gameObject;
				bull.name = "arrow";
				bull.GetComponent<Bullet>().addSprite("arrow",infoSingleton.BULLET_ENEMY);
				FixedMove FixedMove = (FixedMove)bull.GetComponent("FixedMove");
				FixedMove.speed = 2.5f;
				// The raw offset to the target, not the normalized dirr, is handed to the mover.
				FixedMove.movElement = new Vector3(aj.x - this.transform.position.x,aj.y - this.transform.position.y,0f);
				if(dirr != Vector3.zero){
					angleEuler = Mathf.Atan2(dirr.y,dirr.x) * Mathf.Rad2Deg;
				}
				// Subtracting 90 matches the rightward volley: a target straight to the right
				// gives 0, then -90.
				angleEuler -= 90;
				bull.transform.rotation = Quaternion.AngleAxis(angleEuler, Vector3.forward);
				
				bull.SetActive(true);
			}
			
			// A dead archer never gets here, so its state stays dead.
			if(stateEnemy== ENEMY_LOAD_UP){
				stateEnemy = ENEMY_UP;
			}else{
				stateEnemy = ENEMY_DOWN;
			}
			// The float overload gives a delay anywhere from 1 to 3 s before the next loading
			// pose.
			Invoke("attacking",Random.Range(1,3f));
		}
	}


	private void handleAnimation(){
		string animationState = _animationPrefix;
		bool animationMirror = false;
		
		if(ai == infoSingleton.PLAYER_1) aj = infoSingleton.posPlayer1;
		else aj = infoSingleton.posPlayer2;
		
		// A negative x scale faces the archer toward a target on its right; scale is only written
		// when the facing changes.
		if( this.transform.position.x < aj.x){
			if(directionEnemey != DIRECTION_E){
				  this.transform.localScale = new Vector3(-1,1,1);
				  directionEnemey = DIRECTION_E;
			}
		}else{
			if(directionEnemey != DIRECTION_O){
				this.transform.localScale = new Vector3(1,1,1);
				directionEnemey=DIRECTION_O;
			}
		}	
	}
	
	/// <summary>
	/// Returns (2.5 or -2.5, 2.5 or -2.5): y is -2.5 only while in LOAD_UP, and x is 2.5 only while
	/// facing DIRECTION_E.
	/// </summary>
	public Vector2 SetBulletOffset(){
		float coordX =0;			 
		float coordY = 0; 
		if(stateEnemy == ENEMY_LOAD_UP ){
			coordY = -2.5f;
		}else{
			coordY = 2.5f;
		}
		if(directionEnemey == DIRECTION_E){	
			
			coordX = 2.5f;
		}else{
			coordX = -2.5f;
		}
		return new Vector2(coordX,coordY);
	}
	
	void OnCollisionEnter2D (Collision2D other)	{
		DoCollision(other.gameObject);
	}
	
	void OnTriggerEnter2D(Collider2D other) {

		DoCollision(other.gameObject);	
	}
	/// <summary>
	/// Both collisions and triggers are routed here; an object tagged Super sets the inherited
	/// special-collision flag and nothing else.
	/// </summary>
	private void DoCollision(GameObject other){
		if (other.tag=="Super") {		
			isCollissionSpecial= true;
		}
	}
}
