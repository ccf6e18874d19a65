/*
 * Base behaviour for an enemy, with its state shared through the static infoSingleton and
 * PlayerStats. initBadGuy must run first: it spawns the hidden blood puddle and stun marker, and
 * sets speed, score, drop chance and health from dungeon level and difficulty. UpdateBadGuy is the
 * per-call step: it places the stun marker, updates health ratios and sorting order, and either
 * runs the death effects or the attack and aura checks. Its timers count calls, not seconds.
 * performAttack spawns a melee bullet aimed at one player. slay runs the death only once, handling
 * score, drops, sounds, level flags and kill statistics.
 */
using UnityEngine;

public class BadGuy : MonoBehaviour {

	public GameObject barLifeInfo;
	public GameObject textInfo;
	
	/// <summary>
	/// Set once the coin roll has been made after death, so the roll happens a single time.
	/// </summary>
	public bool coins;
	/// <summary>
	/// Blocks a new stun while set. removeStunStatus clears it again.
	/// </summary>
	public bool hitstopper;
	public bool tintswitch;
	
	/// <summary>
	/// Counts down by 0.01 per UpdateBadGuy call after death. The coin roll happens when it drops
	/// below 0.01, about 100 calls later.
	/// </summary>
	public float coinspawn = 1.0f;
	public float hitstoppertimer = 1.0f;
	public float switchtimer = 1.0f;
	
	public string text;
	
	/// <summary>
	/// Health as a fraction of mhealth, refreshed on every UpdateBadGuy call.
	/// </summary>
	public float phealth;
	/// <summary>
	/// Maximum health as computed by initBadGuy. It is the divisor for phealth.
	/// </summary>
	public float mhealth;
	/// <summary>
	/// phealth scaled to 0..25. For example, half health gives 12.5.
	/// </summary>
	public float nhealth;

	
	protected GameObject _bloodPuddleSpritemap;
	protected GameObject _stunSpritemap;
	protected GameObject _deathSprite;

	/// <summary>
	/// A minion is left out of the coin roll, score, enemy count, heart and normal item drops, and
	/// debris.
	/// </summary>
	protected bool _Minnion;

	public bool _Big;
	protected float _maxBloodPuddleScale;
	protected float _maxDeathSpriteScale;

	protected float _badguyAuraColor;

	protected int _deathType;
	protected float _realY;
	public bool _powerDeath;

	protected int _selectionState;

	public  bool _endBossHead;
	public  bool _endBoss;
	protected bool _tank;
	protected bool _dps;

	protected float _health;
	protected float _hurtDuration;
	protected float _stunDuration;

	protected int _score;
	protected int _heartDropChance;
	protected int _itemDropChance;

	protected int _badguyAuraType;

	protected bool _isProjectile;
	protected bool _isHurt;
	public bool _isBoss;
	protected float _isBossType;
	protected bool _isStunned;
	protected bool _isInPlayerAura;
	protected bool _isBigBadGuy;
	protected bool _isDead;

	protected float _speed;

	protected bool _isAttacking;
	protected bool _isAbleToMove;
	protected bool _isAbleToAttack;

	protected float _telegraphDuration;
	protected float _attackDuration;
	protected float _attackRecoveryDuration;

	public int facing;
	
	/// <summary>
	/// Cycles from 0 up to 1 in 0.1 steps while a big or boss enemy is dead. It drives the
	/// _FlashAmount material value.
	/// </summary>
	private float blinkingTimer;
	/// <summary>
	/// Rises by 0.01 per call after death. The big or boss enemy is destroyed once it passes 1,
	/// about 101 calls.
	/// </summary>
	private float deathTimer;
	public string type;

	/// <summary>
	/// Set to 60 - _speed by attacking(), then reduced by _speed on each UpdateBadGuy call. With
	/// speed 2 it runs from 58 to 0 in 29 calls.
	/// </summary>
	protected float _attackDelayAlarm;

	GameObject bloodPuddle;

	public bool isAnimFinish;
	public bool isCollissionPlayer;
	public bool isCollissionSpecial;

	public int direction_enemy;
	public int typeEnemyBlood;

	/// <summary>
	/// Ensures the repeating explode invoke is started only once per death.
	/// </summary>
	bool initExplosion;
	/// <summary>
	/// Counts explode calls. The sixth call cancels the repeat.
	/// </summary>
	int numExplosions;

	/// <summary>
	/// The player number returned by infoSingleton.numPlayerAttack(). performAttack aims at player
	/// 1's position when it matches PLAYER_1, otherwise at player 2's.
	/// </summary>
	protected int ai;
	protected Vector2 targetPos;

	
	// Use this for initialization
	public void Start () {
		
		
	}
	
	
	/// <summary>
	/// Reads _isBoss, _Big, _tank, _dps and the object name, so these must be set before the call.
	/// Speed comes from dungeonLvl: levels up to 3 give 1, 4 to 6 give 2, and 7 and up give 3. The
	/// blood puddle starts inactive at zero scale and is registered in
	/// infoSingleton.listBloodPuddle. The stun marker is registered in listElementsRoom.
	/// </summary>
	public void initBadGuy(int X = 0, int Y = 0){
		
		type ="enemy";
		
		
		_bloodPuddleSpritemap = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/bloodPuddle"), 
		                                           transform.position, 
		                                    new Quaternion(0,0,0,0)) as GameObject;
		_bloodPuddleSpritemap.name = "bloodPuddle";
		_bloodPuddleSpritemap.SetActive(false);
		_bloodPuddleSpritemap.transform.localScale = Vector3.zero;
		infoSingleton.listBloodPuddle.Add(_bloodPuddleSpritemap);
		
		_stunSpritemap = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/Stun"), 
		                                transform.position, 
		                                new Quaternion(0,0,0,0)) as GameObject;
		_stunSpritemap.SetActive(false);
		infoSingleton.listElementsRoom.Add(_stunSpritemap);
		
		_stunDuration = 100;
		
			_deathSprite = null;
		
	
		_maxBloodPuddleScale = 0.7f;
		if (infoSingleton.dungeonLvl > 6) {
			_speed = 3;
		}
		else if (infoSingleton.dungeonLvl > 3) {
			_speed = 2;
		}
		else {
			_speed = 1;
		}
		
		
		_itemDropChance = 4;



		_score = 100;
		
		_isStunned = false;
		_isDead = false;
		_isBigBadGuy = false;

		// The score is multiplied by 6 twice, so a boss is worth 100 * 36 = 3600. If the boss is
		// also _Big, the next block triples that to 10800.
		if(_isBoss){
			_itemDropChance = 100;
		
			_score = _score * 6;
			_score = _score * 6;
		}
		
		// A big enemy always drops an item, has triple score (300 on its own), and gets a larger
		// blood puddle. A big enemy named Snake gets the largest puddle.
		if(_Big){
			_itemDropChance = 100;

			_score = _score * 3;
			
			if(name == "Snake"){
				_maxBloodPuddleScale = 1.7f;
			}else{
				_maxBloodPuddleScale = 1.25f;
			}
			
			
		}
		
	
		
		
		
		// The branches are checked in order, so a boss that is also a tank gets boss health.
		// Worked example: dungeonLvl 5, dificulty 2 and a tank that is not big gives 2 * 13 = 26.
		// Plain enemies get dificulty * 1 below level 8 and dificulty * 10 from level 8 on.
		if(infoSingleton.dungeonLvl < 4){
			if(_isBoss){
				_health = infoSingleton.dificulty * 100;
			}else	if(_tank && !_Big){
				_health =  infoSingleton.dificulty * 5;
			}else	if(_dps && !_Big){
				_health =  infoSingleton.dificulty * 3;
			}else	if(_Big){
				_health =  infoSingleton.dificulty * 10;
			}else{
				_health = infoSingleton.dificulty;	
			}
		}else if(infoSingleton.dungeonLvl < 8){
			if(_isBoss){
				_health = infoSingleton.dificulty * 128;
			}else	if(_tank && !_Big){
				_health =  infoSingleton.dificulty * 13;
			}else	if(_dps && !_Big){
				_health =  infoSingleton.dificulty * 7;
			}else	if(_Big){
				_health =  infoSingleton.dificulty * 42;
			}else{
				_health = infoSingleton.dificulty;	
			}
		}else{
			if(_isBoss){
				_health = infoSingleton.dificulty * 264;
			}else	if(_tank && !_Big){
				_health =  infoSingleton.dificulty * 26;
			}else	if(_dps && !_Big){
				_health =  infoSingleton.dificulty * 14;
			}else	if(_Big){
				_health =  infoSingleton.dificulty * 82;
			}else{
				_health = infoSingleton.dificulty *10;	
			}
		}
		

		
		// The name override replaces whatever the table above gave.
		if(name == "Demiurge Head"){
			if(infoSingleton.dungeonLvl < 8){
				_health = infoSingleton.dificulty * 60;
			}else{
				_health = infoSingleton.dificulty * 120;
			}

		}
		
		// Adds the dungeon count after every other rule. In the example above, a dungeonCount of 3
		// makes it 29.
		_health += infoSingleton.dungeonCount;

		// Life stores whole numbers, so a fractional health is truncated here. Both life and
		// lifeMax start full.
		GetComponent<Life>().life = (int)_health;
		GetComponent<Life>().lifeMax = (int)_health;
		
		// mhealth keeps the float value, not the truncated one, as the base for the phealth ratio.
		mhealth = _health;
		
		ai =infoSingleton.numPlayerAttack();
	}

	/// <summary>
	/// Reports the _isDead flag that slay sets.
	/// </summary>
	public bool enemyDead(){
		if(_isDead){
			return true;
		}else{
			return false;	
		}
	}
	
	/// <summary>
	/// Places the stun marker above the sprite at half its vertical scale, so the marker follows
	/// the enemy even while hidden.
	/// </summary>
	public void  UpdateBadGuy () {
		_stunSpritemap.transform.position = new Vector3(transform.position.x,transform.position.y + (transform.localScale.y / 2.0f),transform.position.z);

		// Big, boss and end-boss enemies start six explosions, one every 0.2 seconds, the first
		// time this runs after death.
		if(_isDead && !initExplosion){
			initExplosion = true;
			if(_Big || _isBoss || _endBoss || _endBossHead){
				InvokeRepeating("explode", 0.2f, 0.2f);
			}
		}
		
		// For these enemy kinds the object destroys itself after its death timer runs out.
		// Meanwhile the flash value repeatedly ramps up in 0.1 steps and resets to 0.
		if(_isBoss || _Big || _endBoss || _endBossHead){
			if(_isDead){
				if(blinkingTimer < 1.0f){
					blinkingTimer += 0.1f;
				}else{
					blinkingTimer = 0.0f;
				}
				renderer.material.SetFloat("_FlashAmount", blinkingTimer);

				deathTimer += 0.01f;
				if(deathTimer > 1.0f){
					Destroy(gameObject);
				}
			}
		}
		
		
		// Runs on every call, so a minion's score is reset to 0 before slay can award it.
		if(_Minnion){
			_score = 0;
		}
		
		
		phealth =_health / mhealth;
		nhealth  = phealth * 25;
		
		// On the boss map with screenSize 3, this enemy's health figures are copied into the
		// shared state. With several such enemies, the last one updated wins.
		if(infoSingleton.MapName =="BOSS" && infoSingleton.screenSize == 3){
			infoSingleton.phealth = phealth;
			infoSingleton.mhealth = mhealth;
			infoSingleton.nhealth = nhealth;
			infoSingleton.health = _health;
		}
		
		if(_isBoss){
			infoSingleton.bossHealth = _health;
		}
		
		
		adjustLayerOrder();
		
			
		
		// A dead enemy stops attacking and aura handling. It only runs the coin countdown and the
		// puddle growth.
		if(_isDead){ // CONDICICON PRINCIPAL DE MUERTE
				
				if(!_Minnion){
					
					
						if(coinspawn > 0.0f){
							coinspawn -= 0.01f;
						}
				
						if(coinspawn < 0.01f && !coins){
							coins = true;
							
							// Random.Range with integers excludes the upper bound, so values 91 to
							// 99 pass. That is a 9 in 100 chance of coins.
							if(Random.Range(0, 100) > 90){
								
								GameObject coin = Instantiate(Resources.Load("prefabs/Elements/Coins"), new Vector3(transform.position.x, transform.position.y, transform.position.z), new Quaternion(0,0,0,0)) as GameObject;
							}
				
						}
					
				}
				
			expandBloodPuddle();
			
		}else{
			attacking();
			handleAuras();
		}
		
		// Runs whether alive or dead, so the alarm keeps falling below zero when no new attack
		// window is opened.
		_attackDelayAlarm -= _speed;
	}
	
	
	/// <summary>
	/// Grows the puddle by 0.02 per call on x and y until x reaches the cap. A 0.7 cap takes about
	/// 35 calls. The puddle is kept just under the enemy's feet, lower for big enemies.
	/// </summary>
	void expandBloodPuddle(){
	
		if(_bloodPuddleSpritemap != null){
			if(_bloodPuddleSpritemap.transform.localScale.x < _maxBloodPuddleScale){		
				if(_Big){
					_bloodPuddleSpritemap.transform.position = new Vector3(transform.position.x, transform.position.y -0.5f, transform.position.z);
				}else{
					_bloodPuddleSpritemap.transform.position = new Vector3(transform.position.x, transform.position.y -0.35f, transform.position.z);
				}
				_bloodPuddleSpritemap.transform.localScale = new Vector3(_bloodPuddleSpritemap.transform.localScale.x + 0.02f,
				                                                         _bloodPuddleSpritemap.transform.localScale.y + 0.02f,
				                                                         1);
			}
		}
	}
	

	
	/// <summary>
	/// The y-based order set below replaces the order from the player comparison. Only the y rule
	/// and the dead adjustment reach the renderer.
	/// </summary>
	public void adjustLayerOrder(){

			if(transform.position.y < infoSingleton.posPlayer.y){
				GetComponent<SpriteRenderer>().sortingOrder = 9;
			}else{
				GetComponent<SpriteRenderer>().sortingOrder = 1;
			}
	
		
		// Lower on screen draws on top. At y = -2.5 the order is 250. At y = 1.2 it is -120; the
		// rooms' heights stay well inside the 16-bit range of sorting orders.
		if(transform.position.y < 0){
			GetComponent<SpriteRenderer>().sortingOrder = (int)(transform.position.y * -100);
		}else{
			GetComponent<SpriteRenderer>().sortingOrder = (int)(transform.position.y * -100);
		}
		
		
		// A dead body sorts one step behind a living enemy at the same height, so walkers are
		// drawn over corpses.
		if(_isDead){
			SpriteRenderer s = GetComponent<SpriteRenderer>();
			s.sortingOrder -=1;
		}
		
		// Every enemy is drawn in the Hero layer, so the y-based order sorts it against the hero.
		GetComponent<SpriteRenderer>().sortingLayerName = "Hero";
	}
	

	
	/// <summary>
	/// Type 1 spawns rotated debris tied to this enemy and registered with the room elements, at
	/// double size for big enemies. Type 2 spawns debris set up for an ice death. Every type, 0
	/// included, hides this enemy's own sprite.
	/// </summary>
	void makeDeathSprite(int type){
		
		switch(type){
			case 0:
		
				break;
			
			case 1:
			
				//SET DEBREIS!
				_deathSprite = Instantiate(Resources.Load("prefabs/Elements/DeathElements"), 
				                           new Vector3(transform.position.x,
				                                       	transform.position.y - 0.2f,
				                                       transform.position.z), 
				                           new Quaternion(0,0,0,0)) as GameObject;
				
				_deathSprite.transform.rotation = Quaternion.AngleAxis(Random.Range(0.0f, 300.0f), Vector3.forward);
				
				_deathSprite.GetComponent<DeathSprite>().enemy = gameObject;
				infoSingleton.listElementsRoom.Add(_deathSprite);
				
				if(_Big){
					_deathSprite.transform.localScale *=2;
				}

				break;
			
			case 2:
	
				//SET DEBREIS!
				_deathSprite = Instantiate(Resources.Load("prefabs/Elements/DeathElements"), 
				                                    transform.position, 
				                                    new Quaternion(0,0,0,0)) as GameObject;
					
				_deathSprite.GetComponent<DeathSprite>().chargeIceDeath();
				infoSingleton.listElementsRoom.Add(_deathSprite);
				break;
		}
		
		GetComponent<SpriteRenderer>().enabled = false;
	}
	
	
	/// <summary>
	/// Runs through Invoke after a stun. Clearing isCollissionSpecial and hitstopper lets the next
	/// special hit stun again.
	/// </summary>
	protected void removeStunStatus(){
		_isStunned = false;
		_stunSpritemap.SetActive(false);
		isCollissionSpecial = false;
		hitstopper = false;
	}
	
	/// <summary>
	/// A special collision stuns the enemy once: it shows the marker, sets hitstopper and schedules
	/// the release after 1 to 3 seconds. Hits during the stun are ignored.
	/// </summary>
	void handleAuras(){

		bool special = isCollissionSpecial;
		bool ice = false;
		bool fire = false;
		bool lightning = false;
		
	if(special || ice || fire || lightning){
		if((infoSingleton.playerHasAura_P1 && fire) || (infoSingleton.playerHasAura_P1 && lightning)){
			_isInPlayerAura = true;
		}
		
		if(special && !_isStunned && !hitstopper){
			
			_stunSpritemap.SetActive(true);
			_isStunned = true;
				Invoke("removeStunStatus", Random.Range(1.0f, 3.0f));
				hitstopper = true;
		}
		
		if(ice || fire || lightning){
			
			if(fire && !hitstopper){
					hitstopper = true;
			}
			
			if(lightning && !hitstopper){
					hitstopper = true;
			}
			
		}
	}
	}
	

	
	/// <summary>
	/// Opens one attack window while _isAttacking is set. It re-arms only after performAttack
	/// clears _isAbleToAttack.
	/// </summary>
	public void attacking(){
	
		if(!_isAbleToAttack && _isAttacking){
			_isAbleToAttack = true;
			_attackDelayAlarm = 60 - _speed;
		}

	}
	
	/// <summary>
	/// Closes the attack window first, even for a dead enemy, so a dead enemy can't keep a window
	/// open.
	/// </summary>
	public void performAttack(){
		_isAbleToAttack = false;
		
		if(!_isDead){
			if(ai == infoSingleton.PLAYER_1){
				targetPos = infoSingleton.posPlayer1;
			}else{
				targetPos = infoSingleton.posPlayer2;
			}
			
				GameObject tempBullet = null;
			
			if(_Big){
				
				tempBullet = Instantiate(Resources.Load("prefabs/Mele"), 
				                                transform.position, 
				                                new Quaternion(0,0,0,0)) as GameObject;
				tempBullet.name = "melee";
				tempBullet.GetComponent<Bullet>().addSprite("melee",infoSingleton.BULLET_ENEMY);
				
				tempBullet.GetComponent<Bullet>().enemie = gameObject;
				tempBullet.GetComponent<Bullet>().movementDirection = direction_enemy;
				
				tempBullet.GetComponent<Bullet>().prepareBullet();
				tempBullet.transform.localScale = new Vector3(2,1,1);
				
			}else {
				
				tempBullet = Instantiate(Resources.Load("prefabs/Mele"), 
				                                transform.position, 
				                                new Quaternion(0,0,0,0)) as GameObject;
				tempBullet.name = "melee";
				tempBullet.GetComponent<Bullet>().addSprite("melee",infoSingleton.BULLET_ENEMY);
				tempBullet.GetComponent<Bullet>().enemie = gameObject;
				tempBullet.GetComponent<Bullet>().movementDirection = direction_enemy;
				tempBullet.GetComponent<Bullet>().prepareBullet();
				
			}

			
			if(direction_enemy == 4){
				tempBullet.GetComponent<Bullet>().timeToLive = 30;
				tempBullet.GetComponent<Bullet>().speed = 5f;
			}else{
				tempBullet.GetComponent<Bullet>().timeToLive = 30;
				tempBullet.GetComponent<Bullet>().speed = 5f;
			}
			

			
			
			// The angle to the target in degrees. It stays 0 when the enemy stands exactly on the
			// target.
			Vector3 dirTest = (new Vector3(targetPos.x,targetPos.y,0) - transform.position).normalized;
			
			
			float angTest = 0.0f;
			
			if (dirTest != Vector3.zero)
				angTest = Mathf.Atan2(dirTest.y, dirTest.x) * Mathf.Rad2Deg;
			
				tempBullet.transform.position  = new Vector3(transform.position.x, transform.position.y + (GetComponent<BoxCollider2D>().center.y),0);
			
			
			// Compares against the target, not the bullet. Aiming at a target above puts the
			// bullet behind (order 0); otherwise it goes in front (order 10) and is moved back to
			// the enemy's centre or feet.
			if(transform.position.y < targetPos.y){
				tempBullet.GetComponent<SpriteRenderer>().sortingOrder = 0;
			}else{
				tempBullet.GetComponent<SpriteRenderer>().sortingOrder = 10;
				
				if(_Big){
					tempBullet.transform.position  = new Vector3(transform.position.x, transform.position.y + (GetComponent<BoxCollider2D>().center.y),0);
				}else{
					tempBullet.transform.position  = new Vector3(transform.position.x, transform.position.y,0);
				}
				
				
			}
			
			
			
			
			Bullet _bullet = tempBullet.GetComponent("Bullet") as Bullet;
			
			_bullet.enemie = gameObject;
			
				Vector3 tempMovElement = new Vector3(targetPos.x - transform.position.x, targetPos.y - transform.position.y, 0);
				
			
			// Horizontal movement beyond 1 unit is set to a full 5. A smaller offset is kept. For
			// example, dx = 3 gives 5, dx = 0.5 stays 0.5, and dx = -2 gives -5. Vertical movement
			// is left as is.
			if(tempMovElement.x > 0){
				
				if(tempMovElement.x > 5){
					tempMovElement.x = 5;
				}else if(tempMovElement.x > 1){
					tempMovElement.x = 5;
				}
			}else if(tempMovElement.x < 0){
				
				if(tempMovElement.x < -5){
					tempMovElement.x = -5;
				}else if(tempMovElement.x < -1){
					tempMovElement.x = -5;
				}
			}
			
				_bullet.movElement = tempMovElement;
			
			
			// Subtracting 90 degrees turns the bullet's up axis toward the target. A target
			// straight to the right gives an angle of 0, so the rotation is -90.
			angTest -= 90.0f;
			tempBullet.transform.rotation = Quaternion.AngleAxis(angTest, Vector3.forward);
			
		}
	}
	
/// <summary>
/// Called by InvokeRepeating every 0.2 seconds after death. Each call fades alpha by 0.007 and
/// spawns an explosion within a random offset, wider for bosses and the end boss.
/// </summary>
public void explode(){
		GetComponent<SpriteRenderer>().color = new Color(
		GetComponent<SpriteRenderer>().color.r,
		GetComponent<SpriteRenderer>().color.g,
		GetComponent<SpriteRenderer>().color.b,
		GetComponent<SpriteRenderer>().color.a - 0.007f);
		
		
		if(GetComponent<SpriteRenderer>().color.a < 10){
			
			if(_isBoss || _endBoss){
				GameObject explosion = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/Explosion"), 
				                                   new Vector3(Random.Range(transform.position.x - 0.6f, transform.position.x + 0.6f),
				                                   		Random.Range(transform.position.y - 1.2f, transform.position.y + 1.2f),
				                                   		transform.position.z), 
				                                   new Quaternion(0,0,0,0)) as GameObject;
			}else{
				    GameObject explosion = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/Explosion"), 
				                                   new Vector3(Random.Range(transform.position.x - 0.2f, transform.position.x + 0.2f),
				                                   		Random.Range(transform.position.y - 0.4f, transform.position.y + 0.4f),
				                                   		transform.position.z), 
				                                   new Quaternion(0,0,0,0)) as GameObject;
			}
			
			
		}
		// The counter reaches 6 on the sixth call, which stops the repeat.
		numExplosions+=1;
	
		if(numExplosions > 5){
			CancelInvoke("explode");
		}
	}

	
	/// <summary>
	/// Sets type to "body" even on repeated calls. The _isDead check then keeps score, enemy count
	/// and drops from being applied twice.
	/// </summary>
	public void slay(){

		type = "body";
		
		if(_isDead){
			return;
		}

		
		if(_endBoss){
			infoSingleton.end = true;
		}
		
		// Uses the same _FlashAmount material value that UpdateBadGuy animates afterwards.
		renderer.material.SetFloat("_FlashAmount", 1.0f);

		_isDead = true;
		
		// Only ordinary enemies get the blood puddle. It then grows through expandBloodPuddle on
		// each update.
		if(!_isBoss && !_endBossHead && !_Big){
			_bloodPuddleSpritemap.SetActive(true);
			_bloodPuddleSpritemap.GetComponent<BloodPuddle>().prepareBloodPuddle(typeEnemyBlood);
		}
		
		
		_stunSpritemap.SetActive(false);

		
		// Integer Random.Range values 0 to 9 pass, so there is a 10 in 100 chance of a gib death
		// on top of any preset _powerDeath.
		if(Random.Range(0,100) < 10){
			_powerDeath = true;
		}
		
		// Unity's Destroy takes effect later in the frame, so the rest of slay still runs after
		// it. Score, drops and statistics are still applied for a gibbed enemy.
		if(_powerDeath){
			
			if(!_Minnion){
				
					GameObject debris = Instantiate(Resources.Load("prefabs/Elements/Debris"), 
					                                        new Vector3(transform.position.x,
					                                                    (transform.position.y - 0.15f),
													            transform.position.z), 
													            new Quaternion(0,0,0,0)) as GameObject;
					
					debris.transform.parent = GameObject.Find("Efects").transform;
					
					debris.GetComponent<DebrisController>().enemy = gameObject;
					debris.AddComponent("DebrisSuciedadController");
				
			}
			
			AudioSource.PlayClipAtPoint(infoSingleton.ENEMYGIBSND, Camera.main.transform.position);
			Destroy(gameObject);
			
		}else if(PlayerStats.ScoreStreak == 3 ||
		         PlayerStats.ScoreStreak == 4 ){
			
			AudioSource.PlayClipAtPoint(infoSingleton.ENEMYDEATHCHAINSND, Camera.main.transform.position);
			AudioSource.PlayClipAtPoint(infoSingleton.ENEMYDEATHSND, Camera.main.transform.position);
			
			AudioSource.PlayClipAtPoint(infoSingleton.enemy_death_chain_snd, Camera.main.transform.position);
			AudioSource.PlayClipAtPoint(infoSingleton.enemy_death_snd, Camera.main.transform.position);
			
		}else if(PlayerStats.ScoreStreak > 4){
			AudioSource.PlayClipAtPoint(infoSingleton.enemy_death_snd, Camera.main.transform.position);
		}else{
			AudioSource.PlayClipAtPoint(infoSingleton.enemy_death_snd, Camera.main.transform.position);
			
		}

		// The count drops before the level check further down, so the last non-minion kill sees 0
		// in the same call.
		if(!_Minnion)
		infoSingleton.badguyCount--;

		
		if(!_Minnion)
		infoSingleton.addscore += _score;
		
		infoSingleton.Chain = true;
		infoSingleton.ChainOn = true;
		
		//cria os itens
		int random = Random.Range(0, 100);
		
		
		//item especial do boss
		if(_isBoss && !_endBoss && !infoSingleton.spiritworld){

			// Integer range 0 to 3 gives each of the four aura rewards a 1 in 4 chance. The
			// Yaldabaoth name adds the devil flag on top of the roll.
			_badguyAuraType = Random.Range(0, 4);
			Debug.Log("RANDOMMMMM "+_badguyAuraType);
			if(_badguyAuraType == 0){
				infoSingleton.ice = true;
			}else if(_badguyAuraType == 1){
				infoSingleton.fire = true;
			}else if(_badguyAuraType == 2){
				infoSingleton.lightning = true;
			}else if(_badguyAuraType == 3){
				infoSingleton.devil = true;
			}

			if(name =="Yaldabaoth"){
				infoSingleton.devil = true;
			}

			infoSingleton.leveltime = _badguyAuraType;


			
			AudioSource.PlayClipAtPoint(infoSingleton.ITEMDRP, Camera.main.transform.position);
			
			
			// Six enemy groups chooses the extended treasure setup. Any other count uses the short
			// form.
			if(infoSingleton.badguyGroups == 6){
				
				GameObject tempItem = Instantiate(Resources.Load("prefabs/Elements/Treasure"), 
				                                  new Vector3(transform.position.x,
				                                              transform.position.y - 0.15f,
				                                              transform.position.z), 
				                                  new Quaternion(0,0,0,0)) as GameObject;
				
				
				
				tempItem.transform.parent = GameObject.Find("Efects").transform;
				
				
				tempItem.GetComponent<ItemBase>().initItemBase(0, 0, 222, false, 0f, string.Empty, 0f, 0f, 0f, 0f, 0f, 0f, 0f, true);
				
				tempItem.GetComponent<ItemBase>().addEnemy(gameObject);
				
				
				
			}else{
				GameObject tempItem = Instantiate(Resources.Load("prefabs/Elements/Treasure"), 
				                                  new Vector3(transform.position.x,
				                                              transform.position.y - 0.15f,
				                                              transform.position.z), 
				                                  new Quaternion(0,0,0,0)) as GameObject;
				
				
				
				tempItem.transform.parent = GameObject.Find("Efects").transform;
				
				
				tempItem.GetComponent<ItemBase>().initItemBase(0, 0, 2);
				
				tempItem.GetComponent<ItemBase>().addEnemy(gameObject);
				
			}
			
			
		}
		
		
		if(infoSingleton.spiritworld && !_Minnion){
			AudioSource.PlayClipAtPoint(infoSingleton.item_snd, Camera.main.transform.position);
		}
		
		//item dropado pelos badguy
		if(PlayerStats.Potion > random && !_isBoss && !_Minnion){//health item

			GameObject temp = Instantiate(Resources.Load("prefabs/Elements/PickupHeart"), 
		                                  new Vector3(transform.position.x,
		                                              transform.position.y,
		                                              transform.position.z), new Quaternion(0,0,0,0)) as GameObject;
			
		}
		
		// With _itemDropChance at 100, a big enemy other than the end boss always plays the item
		// sound. It spawns treasure only outside the spirit world.
		if(random < _itemDropChance && _Big && !_endBoss){
			AudioSource.PlayClipAtPoint(infoSingleton.item_snd, Camera.main.transform.position);
			
			if(!infoSingleton.spiritworld){
				GameObject tempItem = Instantiate(Resources.Load("prefabs/Elements/Treasure"), 
				                                  new Vector3(transform.position.x,
				                                              transform.position.y - 0.15f,
				                                              transform.position.z), 
				                                  new Quaternion(0,0,0,0)) as GameObject;
				tempItem.transform.parent = GameObject.Find("Efects").transform;
				
				
				tempItem.GetComponent<ItemBase>().initItemBase(0, 0, 1);
				
				tempItem.GetComponent<ItemBase>().addEnemy(gameObject);
			}
			
			
		}
		
		// Ordinary enemies use the default 4, so rolls 0 to 3 drop treasure.
		if(random < _itemDropChance && !_isBoss && !_endBoss && !_Minnion && !_Big){
			AudioSource.PlayClipAtPoint(infoSingleton.item_snd, Camera.main.transform.position);
			
			GameObject tempItem = Instantiate(Resources.Load("prefabs/Elements/Treasure"), 
			                                  new Vector3(transform.position.x,
			                                              transform.position.y - 0.15f,
			                                              transform.position.z), 
			                                  new Quaternion(0,0,0,0)) as GameObject;
			tempItem.transform.parent = GameObject.Find("Efects").transform;
			
			
			tempItem.GetComponent<ItemBase>().initItemBase(0, 0, 0);
			
			tempItem.GetComponent<ItemBase>().addEnemy(gameObject);
			
		}
		
		
		// Marks the current map cleared when the last counted enemy dies. Map names outside the
		// nine listed set no flag.
		if(!_Minnion && !_isBoss && infoSingleton.badguyCount == 0){
			if(infoSingleton.MapName == "1-A"){
				infoSingleton.level_1A = true;
			}
			if(infoSingleton.MapName == "1-B"){
				infoSingleton.level_1B = true;
			}
			if(infoSingleton.MapName == "1-C"){
				infoSingleton.level_1C = true;
			}
			
			if(infoSingleton.MapName == "2-A"){
				infoSingleton.level_2A = true;
			}
			if(infoSingleton.MapName == "2-B"){
				infoSingleton.level_2B = true;
			}
			if(infoSingleton.MapName == "2-C"){
				infoSingleton.level_2C = true;
			}
			
			if(infoSingleton.MapName == "3-A"){
				infoSingleton.level_3A = true;
			}
			if(infoSingleton.MapName == "3-B"){
				infoSingleton.level_3B = true;
			}
			if(infoSingleton.MapName == "3-C"){
				infoSingleton.level_3C = true;
			}
		}
		
		
		
		
		// Gib deaths take the player's aura type directly. Aura deaths also spawn ice debris, then
		// types 5 and 6 spawn burning remains and count as fire (1).
		if(_powerDeath && !_endBossHead && !_isBoss && !_Big){
			makeDeathSprite(1);
			_deathType = infoSingleton.playerAuraType_P1;
		}else if(_isInPlayerAura && !_endBossHead && !_isBoss && !_Big){
			makeDeathSprite(2);

			_deathType = infoSingleton.playerAuraType_P1;
			


			switch(_deathType){
			case 0:
							//neutral defaut
				break;
				
			case 1:
				
				GameObject temp_1 = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/Fire"), 
			                                  new Vector3(transform.position.x,
			                                              transform.position.y - 0.15f,
			                                              transform.position.z), new Quaternion(0,0,0,0)) as GameObject;

				break;
				
			case 2:
			    break;
				
			case 3:
			    break;

			case 4:
			    break;

			case 5:
				GameObject temp_0 = Instantiate(Resources.Load("prefabs/Elements/FireDead"), 
			                                  new Vector3(transform.position.x,
			                                              transform.position.y - 0.15f,
			                                              transform.position.z), new Quaternion(0,0,0,0)) as GameObject;
				_deathType = 1;
			    break;

			case 6:
				GameObject temp_1_1 = Instantiate(Resources.Load("prefabs/Elements/FireDead"), 
			                                  new Vector3(transform.position.x,
			                                              transform.position.y - 0.15f,
			                                              transform.position.z), new Quaternion(0,0,0,0)) as GameObject;
				_deathType = 1;
			    break;
				
			}


			
		}
		
		
		
		// When neither branch above set it, _deathType keeps its earlier value, 0 on a fresh
		// field, and the kill counts as ice.
		if(_deathType == 2){
				PlayerStats.ScoreLight +=1;
		}
			
		if(_deathType == 1){
				PlayerStats.ScoreFire +=1;				
		}

		if(_deathType == 0){
				PlayerStats.ScoreIce +=1;
		}
		
	
		if(_powerDeath){
				PlayerStats.ScoreGibs+=1;
		}

		
		if(_isStunned){
				PlayerStats.ScoreStun +=1;
		}
			
		
	}
	
	
	/// <summary>
	/// Spawns a proc effect at the enemy, tagged with the attacking player's number.
	/// </summary>
	public void enemyProc(int numPlayerAttack){
		GameObject _enemyProc = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/Proc"), 
		                       transform.position, 
		                       new Quaternion(0,0,0,0)) as GameObject;
		
		_enemyProc.GetComponent<Proc>().numPlayer = numPlayerAttack;
		
	}
}
