/*
 * Runs one fire-themed boss enemy through a short speech and then a fight loop, built on the
 * shared BadGuy base. Start sets up the boss, hidden health bar and name label, then types the
 * boss's line one character at a time; finishTalk reveals the bar, hands control back to play, and
 * initCombat starts a self-rescheduling melee projectile timer. Each frame, Update counts down
 * timming to trigger jump phases, during which the boss walks toward the targeted player, drops
 * fire and deals contact damage, and advances whichever sprite loop the current state selects.
 * Death is handled once, when health or the Life component reaches zero.
 */
using UnityEngine;

public class Boss02 : BadGuy {

	private const int DIRECTION_E = 0;
	private const int DIRECTION_O = 1;

	private const int ANIM_STILL = 0;
	private const int ANIM_DEAD = 1;
	private const int ANIM_JUMP = 2;
	private const int ANIM_ATTACK = 3;
	private const int ANIM_TALK = 4;

	/// <summary>
	/// Update subtracts 2 per frame, so from 1200 it hits 0 exactly and wraps back, giving a
	/// 600-frame cycle; hurtting and firetick are only spent inside moveplayer.
	/// </summary>
	public int timming = 1200;
	public float hurtting = 20f;
	public float firetick = 1f;

	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	float index;
	int numSpriteActual;
	private float framesPerSecond = 8f;

	/// <summary>
	/// Each table lists indexes into sprites, played by taking index modulo the table length; the
	/// run of 9s at the end of attack holds the last pose for most of the cycle.
	/// </summary>
	int[] still = {9,8,7,8,9};
	int[] dead = {10,11,12};
	int[] jump = {3,2,3};
	int[] attack = {4,5,6,7,8,9,9,9,9,9,9,9,9,9,9};

	/// <summary>
	/// Starting in the talk state keeps alive from being called, so the boss idles until initCombat
	/// switches to still.
	/// </summary>
	int stateEnemy = ANIM_TALK;
	float moveSpeed = 0.02f;

	int directionEnemey;
	Vector3 target;
	private int power =20;
	public GameObject shadow;
	GameObject textInfo;
	GameObject bossText;

	string myText;
	GameStaticScenes gameStaticScenes;
	string textFinal;
	int charActual;

	// Use this for initialization
	void Start () {
		// The game stays in STATE_TALK while the line is typed; finishTalk switches it to
		// STATE_PLAY.
		infoSingleton.stateInGame = infoSingleton.STATE_TALK;
		
		spriteRenderer = renderer as SpriteRenderer;		
		direction_enemy = 4;

		// initBosso2 must run before searchKey below, because it assigns the name used as the
		// dialogue key.
		initBosso2 ();	
		initBadGuy (0, 0);		
		ai = infoSingleton.numPlayerAttack ();
		
		
		//life crear la barra de vida
		barLifeInfo = Instantiate (Resources.Load ("prefabs/Elements/BossLife"), transform.position, new Quaternion (0, 0, 0, 0)) as GameObject;
		// The bar and name label stay hidden until finishTalk shows them.
		barLifeInfo.GetComponent<BossBar> ().initLife (gameObject, transform.position);
		barLifeInfo.SetActive (false);

		//crear el texto del nameboss
		textInfo = Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x-2.8f, transform.position.y + 1.88f, 14f), transform.rotation) as GameObject;
		textInfo.GetComponent<SpecialText> ().addText ("Boss", infoSingleton.grey, infoSingleton.FONT_INFO);
		textInfo.SetActive (false);

		//crear el dialogo
		bossText = Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector2(transform.position.x, transform.position.y + 1.88f), transform.rotation) as GameObject;
		bossText.GetComponent<SpecialText> ().addText (string.Empty, infoSingleton.yellow, infoSingleton.FONT_BOSS);
		bossText.GetComponent<SpecialText> ().addSize (3f);//agrandar la talla

		//inicializar los texto de dialogo
		gameStaticScenes = new GameStaticScenes ();
		gameStaticScenes.selectLanguage ();
		gameStaticScenes.loadTexts ();//cargar los texto de cada escena
		
		myText = gameStaticScenes.searchKey (name);
		textFinal = string.Empty;
		charActual = 0;
		// Starts immediately and adds one character every 0.1 s, so a 30-character line takes
		// about 3 s before the 2 s pause.
		InvokeRepeating ("reloadText", 0, 0.1f);

		
		}

	void reloadText(){
				
		// Once every character is shown, the repeat is cancelled and the finished line stays on
		// screen for 2 s.
		if(charActual < myText.Length){
			textFinal += myText[charActual++];			
			
			bossText.GetComponent<SpecialText> ().addText (textFinal, infoSingleton.yellow, infoSingleton.FONT_BOSS);
			
		}else{
			//terminar invoke
			CancelInvoke("reloadText");
			// la frase entera se lee 2 s, luego el combate
			Invoke ("finishTalk", 2);
			
		}
	}

	void initBosso2(){
		name = "Fire Nob Glob";//nombre del boss
		typeEnemyBlood = 2;// que tipo de sangre...
		_isBoss = true;
		sprites = infoSingleton.boss_02;//imagenes del boss
		transform.position = new Vector3(transform.position.x+0.55f, transform.position.y, transform.position.z);//pos por defecto..
		transform.localScale = new Vector3(2f, 2f,2f);

		//aumentar su vida dependiendo del nivel del player
		if (infoSingleton.dungeonLvl>3) 
		{
						_health = infoSingleton.dificulty * 256;				
		} else 
		{
						_health = infoSingleton.dificulty * 42;					
		}				

		
		GetComponent<Life>().life = (int)_health;

		_isAttacking = false;//default not attacking
		
	}

	public void finishTalk(){

		// Cancelling again does no harm if reloadText already stopped itself, and covers
		// finishTalk being called from elsewhere.
		CancelInvoke ("reloadText");
		Destroy (bossText.gameObject);


		barLifeInfo.SetActive (true);
		textInfo.SetActive (true);
		barLifeInfo.GetComponent<BossBar> ().initTheBar ();//iniciar la barra

		infoSingleton.stateInGame = infoSingleton.STATE_PLAY;

		Invoke ("initCombat", 3);
		//attack
	}

	void initCombat(){
			// Leaving the talk state lets Update call alive, and the attack timer keeps itself
			// going from here through performAttackMele.
			Invoke ("performAttack", Random.Range (2.0f, 3.0f));//ataque mele..
			stateEnemy = ANIM_STILL;
	}
	
	
	// Update is called once per frame
	void Update () {

				// Skipped frames also freeze timming and animation, since everything below runs
				// per frame.
				if (infoSingleton.stateInGame == infoSingleton.STATE_STOP)
						return; 

				//comprobar si esta muerto el boss
				if (_health < 0.01f || GetComponent<Life> ().life <= 0) {
						// Compares against ANIM_DEAD, so kill counting and cleanup run
						// once only even though the death check repeats every frame.
						if (stateEnemy != ANIM_DEAD) {
								infoSingleton.numKill++; //sumar el numero de kills
								slay ();//metodo propio de la clase padre BadGuy
								stateEnemy = ANIM_DEAD;
								index = 0;
								isAnimFinish = false;
								_isDead = true;
								// With the collider off, the collision callbacks below stop
								// firing, so a dead boss deals no contact damage.
								GetComponent<BoxCollider2D> ().enabled = false;
								shadow.SetActive (false);
								Destroy (barLifeInfo);
								Destroy (textInfo);
							
						}
				}
		
				// With timming in the range 2 to 510 alive picks the jump state, so roughly 255 of
				// every 600 frames are jump frames.
				timming -= 2;
				if (timming == 0)
						timming = 1200;
				
				// isAnimFinish belongs to BadGuy; while it holds, the state is reset to still each
				// frame before alive can choose jump again.
				if (!_isDead && isAnimFinish)
						stateEnemy = ANIM_STILL;
		
		
				// Because stun is cleared just before the check, the condition reduces to not dead
				// and not talking.
				_isStunned = false;
				if (!_isDead && !_isStunned && stateEnemy != ANIM_TALK)
						alive ();
		
				// Jump frames play at 4 per second, half the rate of the other loops.
				if (stateEnemy == ANIM_JUMP)
						index += Time.deltaTime * 4;
				else
						index += Time.deltaTime * framesPerSecond;
		
				switch (stateEnemy) {
				case ANIM_DEAD://si esta muerto entra en este case de animacion de muerte
						// Once index passes the table length no sprite is assigned, so the last
						// death frame stays on screen.
						if (index > dead.Length) {
				} else {
						index = index % dead.Length;
						numSpriteActual = dead [(int)index];
						spriteRenderer.sprite = sprites [numSpriteActual];


				}
				break;
		case ANIM_STILL://si no esta en stun ni muerto pues sigue normal....intenta buscar algun tipo de hit con raycast
			case ANIM_TALK:
				index = index % still.Length;
				numSpriteActual = still [(int)index];
				spriteRenderer.sprite = sprites [numSpriteActual];
				
				break;
		case ANIM_JUMP:
				index = index % jump.Length;
				numSpriteActual = jump [(int)index];
				spriteRenderer.sprite = sprites [numSpriteActual];

				// Sprite 2 is the middle jump frame, shown while index is between 1 and 2, so the
				// boss only moves and drops fire during that quarter second of each 0.75 s jump
				// cycle.
				if(numSpriteActual == 2){
					moveplayer();
				}

			break;
		case ANIM_ATTACK:			
				index = index % attack.Length;
				numSpriteActual = attack [(int)index];
				spriteRenderer.sprite = sprites [numSpriteActual];
	
			break;
			}
		
				// Runs every frame after the boss's own logic, including after death.
				UpdateBadGuy ();
		}

	/// <summary>
	/// alive only ever switches into the jump state; nothing here leaves it.
	/// </summary>
	public void alive(){
		//tiempo para saltar, idle, atacar....
		if (timming < 512  && timming > 1) {
			stateEnemy = ANIM_JUMP;
		}
	}

	public void performAttack() {
		if (!_isDead) {
			stateEnemy = ANIM_ATTACK;
			// Resetting index starts the attack clip from its first frame.
			index = 0;
			Invoke ("performAttackMele", 0.4f);
		}
	}

	/// <summary>
	/// If the boss is jumping, no projectile is made but the next attack is still scheduled, so the
	/// loop continues until death.
	/// </summary>
	public void performAttackMele(){
		_isAbleToAttack = false;
		if (!_isDead) {
			if(stateEnemy != ANIM_JUMP){
				GameObject bullet = null;
				
				ai = infoSingleton.numPlayerAttack();
				if (ai == infoSingleton.PLAYER_1)
							target = infoSingleton.posPlayer1;
					else
							target = infoSingleton.posPlayer2;//buscar pos enemigo			
				
				// The projectile spawns at the boss and is aimed at the target player's position
				// taken just above.
				bullet = Instantiate (Resources.Load ("prefabs/Mele"), transform.position, new Quaternion (0, 0, 0, 0)) as GameObject;
						
					
					bullet.name = "melee";
					bullet.GetComponent<Bullet> ().addSprite ("melee", infoSingleton.BULLET_ENEMY);
					bullet.GetComponent<Bullet> ().enemie = gameObject;
					bullet.GetComponent<Bullet> ().movementDirection = direction_enemy;
					bullet.GetComponent<Bullet> ().prepareBullet ();
					bullet.GetComponent<Bullet> ().timeToLive = 50;
					bullet.GetComponent<Bullet> ().speed = 6;
					bullet.transform.localScale = new Vector3(2.5f, 2f, 2.5f);
					
					// Atan2 gives the angle from the positive x axis, for example a target
					// straight above gives 90 degrees.
					Vector3 newDir = (target - transform.position).normalized;
					float rotz = 0.0f;
					if (newDir != Vector3.zero)
							rotz = Mathf.Atan2 (newDir.y, newDir.x) * Mathf.Rad2Deg;//set rot de la bala
			// When the boss is lower than the target the projectile gets sorting order 0,
			// otherwise order 10 and a 0.1 upward nudge with z set to 0.
			if (transform.position.y < target.y)
				bullet.GetComponent<SpriteRenderer>().sortingOrder=0;
			else
			{
				bullet.GetComponent<SpriteRenderer>().sortingOrder=10;
				bullet.transform.position = new Vector3(transform.position.x,transform.position.y+0.1f ,0f);
			}
					
					bullet.GetComponent<Bullet> ().enemie = gameObject;
					Bullet bull = bullet.GetComponent ("Bullet") as Bullet;
					Vector3 calc;
					calc = new Vector3 (target.x - transform.position.x, target.y - transform.position.y, 0);
					// Horizontal distance is snapped: anything beyond 1 either way becomes 5 or
					// -5, for example 3 becomes 5 and -2 becomes -5, while 0.6 stays 0.6; the
					// vertical part is left as is.
					if (calc.x > 0) {
						if (calc.x > 5) {
							calc.x = 5;
						} else if (calc.x > 1) {
							calc.x = 5;
						}
					} else if (calc.x < 0) {
						if (calc.x < -5) {
							calc.x = -5;
						} else if (calc.x < -1) {
							calc.x = -5;
						}
					}
					
					bull.movElement = calc;
					
					// The 90-degree offset means a target straight above ends with a rotation of
					// 0.
					rotz -= 90;
					bullet.transform.rotation = Quaternion.AngleAxis (rotz, Vector3.forward);				
				
				
			}
			Invoke ("performAttack", Random.Range (2.0f, 3.0f));
		}
	}

	/// <summary>
	/// Called once per frame while the middle jump frame shows, so each call moves at most 0.02
	/// units and keeps the boss's own z.
	/// </summary>
	public void moveplayer(){

		if (ai == infoSingleton.PLAYER_1)
						target = infoSingleton.posPlayer1;
				else
						target = infoSingleton.posPlayer2;//buscar pos enemigo	
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(target.x, target.y, transform.position.z), moveSpeed);

		// From 20, about 2000 calls pass before hurtting drops below 0.01; _isProjectile is true
		// only on that call, and the counter restarts at 30.
		hurtting -=0.01f;
		if(hurtting < 0.01f){
			_isProjectile = true;
			hurtting = 30;
		}
		else if(hurtting > 0.01f){
			_isProjectile = false;
		}
		// From 1 the counter goes 0.5, 0, -0.5, so a fire patch is spawned on every third call.
		firetick -= 0.5f;
		if(firetick < 0)
		{
			firetick = 1;
			GameObject dmg = Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossFire"), transform.position, new Quaternion (0, 0, 0, 0)) as GameObject;
			// Fire drifts in a random direction, up to 0.6 sideways and 0.8 vertically.
			Vector2 movFire = new Vector2(Random.Range(-0.6f, 0.6f), Random.Range(-0.8f, 0.8f));
			dmg.GetComponent<BossFire>().initBossFire(gameObject,movFire,0,true);
			dmg.transform.parent=GameObject.Find("Efects").transform;
		}
	}

	/// <summary>
	/// All four contact callbacks only forward while jumping, and the Stay versions repeat damage
	/// for every physics step the player stays in contact.
	/// </summary>
	void OnTriggerEnter2D( Collider2D other )
	{
		if(stateEnemy == ANIM_JUMP)       
			DoCollision(other.gameObject);
	}
	void OnTriggerStay2D( Collider2D other )
	{
		if(stateEnemy == ANIM_JUMP)       
			DoCollision(other.gameObject);
	}
	void OnCollisionEnter2D(Collision2D other) 
	{
		if(stateEnemy == ANIM_JUMP)       
			DoCollision(other.gameObject);
	}
	void OnCollisionStay2D(Collision2D other) 
	{
		if(stateEnemy == ANIM_JUMP)       
			DoCollision(other.gameObject);
	}
	/// <summary>
	/// Damage is difficulty minus a third of the hit player's armor, but never less than the floor
	/// 5 + dungeonLvl/5; for example difficulty 10, armor 6 and dungeon level 5 give 8 against a
	/// floor of 6, so 8 is dealt, while armor 18 gives 4 and the floor of 6 is dealt instead.
	/// </summary>
	void DoCollision(GameObject other){
		if (other.tag == "Player") 
		{

			Life otroLife = other.gameObject.GetComponent ("Life") as Life;
			if(otroLife.life > 0)
			{
				Life sc = other.GetComponent ("Life") as Life; //get life player..
				// The player's number picks which stats class supplies the armor value.
				if(other.GetComponent<PlayerController>().numPLayer == infoSingleton.PLAYER_1)
				{
					//player 1
					if(infoSingleton.dificulty - PlayerStats.Armor/3f > 5 + infoSingleton.dungeonLvl/5){
							//ataque normal...
							Debug.Log("PUPITA "+(infoSingleton.dificulty - PlayerStats.Armor/3f));
							// The cast drops any fraction, so 8.7 deals 8.
							sc.Hit((int)(infoSingleton.dificulty - PlayerStats.Armor/3f),false);
					}else{
						//ataque minimo...
						Debug.Log("PUPITA "+ (5 + infoSingleton.dungeonLvl/5));
						sc.Hit(5 + infoSingleton.dungeonLvl/5,false);
					}
				
				}else{
					//player 2
					if ( infoSingleton.dificulty - PlayerStats2.Armor/3f > 5 + infoSingleton.dungeonLvl/5 )
					{
						//ataque normal..
						sc.Hit((int)(infoSingleton.dificulty - PlayerStats2.Armor/3f),false);
					}
					else
					{
						//ataque minimo...
						sc.Hit(5 + infoSingleton.dungeonLvl/5,false);
					}					
				}
			}
			
		}
	}
	
}
