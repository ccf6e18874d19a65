/*
 * Runs a boss fight in two phases. Start puts the game in the talk state, creates a hidden life
 * bar and label, and types the boss's line one character every 0.1 s. When the line is complete,
 * finishTalk shows the bar and resumes play, and after 3 s initCombat starts the alive loop. That
 * loop repeats every 1.5 to 2 s and picks a jump, a melee attack or a summon. Update plays each
 * action's frame table at 8 fps and moves the boss during jumps. On death it kills every enemy in
 * the shared list, including the minions this boss adds to it.
 */
using UnityEngine;

public class Boss01 : BadGuy
{
	private const int ANIM_STILL = 0;
	private const int ANIM_DEAD = 1;
	private const int ANIM_JUMP = 2;
	private const int ANIM_SUMMON = 3;
	private const int ANIM_ATTACK = 4;
	private const int ANIM_TALK = 5;
	
	float framesPerSecond = 8f;
	float timming = 2000f;
	
	int[] still ={ 0,1 };
	int[] dead ={ 10,11,12 };
	/// <summary>
	/// The final frame 0 adds no movement, because Update moves the boss only on frames above 0.
	/// </summary>
	int[] jump ={ 3,3,3,3,2,3,0 };
	int[] summonAnim ={ 3,4,4,4,4 };
	int[] attack ={ 4,5,6,7,8,9,9,9,9,9,9,9,9,9,9 };
	
	/// <summary>
	/// ANIM_TALK is drawn like ANIM_STILL, and alive is not scheduled until initCombat, so the boss
	/// only idles while talking.
	/// </summary>
	int stateEnemy = ANIM_TALK;


	float moveSpeed = 0.03f;
	bool isGo = true;

	public Sprite[] sprites;
	SpriteRenderer spriteRenderer;
	float index;
	int numSpriteActual;
	public float firetick = 1;

	public bool summon;
	public GameObject shadow;
	Vector3 posOriginal;
	Vector3 posPlayer;

	GameObject bossText;
	string myText;
	GameStaticScenes gameStaticScenes;
	string textFinal;
	int charActual;


	#region init
	void Start ()
	{
		// Update returns early only for STATE_STOP, so the idle animation keeps playing during the
		// talk state.
		infoSingleton.stateInGame = infoSingleton.STATE_TALK;
		spriteRenderer = renderer as SpriteRenderer;
		direction_enemy = 4;


		// initBoss01 must run before searchKey, because it sets name and name is the key for the
		// boss's line.
		initBoss01 ();
		initBadGuy (0, 0);
		
		// Writes the shared group number that the spawner branches on.
		infoSingleton.badguyGroups = 3;

		// Picks the target player; moveplayer uses this cached value, and performAttackMele
		// refreshes it for each swing.
		ai = infoSingleton.numPlayerAttack ();

		barLifeInfo = Instantiate (Resources.Load ("prefabs/Elements/BossLife"), transform.position, new Quaternion (0, 0, 0, 0)) as GameObject;
		barLifeInfo.GetComponent<BossBar > ().initLife (gameObject, transform.position);
		// The bar and label stay hidden until finishTalk activates them.
		barLifeInfo.SetActive (false);
		
		textInfo = Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3 (transform.position.x - 2.8f, transform.position.y + 1.88f, 14), transform.rotation)  as GameObject;
		textInfo.GetComponent<SpecialText > ().addText ("Boss", infoSingleton.grey, infoSingleton.FONT_INFO);
		textInfo.SetActive (false);


		//ESTO ES PARA TEXT
		bossText = Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector2 (transform.position.x, transform.position.y + 1.88f), transform.rotation) as GameObject;
		bossText.GetComponent<SpecialText > ().addText ("", infoSingleton.yellow, infoSingleton.FONT_BOSS);
		bossText.GetComponent<SpecialText > ().addSize (3f);
	

		gameStaticScenes = new GameStaticScenes ();
		gameStaticScenes.selectLanguage();
		gameStaticScenes.loadTexts();
		myText = gameStaticScenes.searchKey (name);
		
		textFinal = "";
		charActual = 0;
	
		// Types one character every 0.1 s; a 20-character line takes about 2 s, then stays on
		// screen for 2 s more.
		InvokeRepeating ("reloadText", 0, 0.1f);
	}

	void reloadText ()
	{
		if(charActual < myText.Length){
	
			textFinal += myText [charActual];
			charActual++;

			bossText.GetComponent<SpecialText > ().addText (textFinal, infoSingleton.yellow, infoSingleton.FONT_BOSS);
		}else{
			CancelInvoke ("reloadText");
			// The whole line is up: it stays 2 s, then the fight begins
			Invoke ("finishTalk", 2);
		}
		
	}

	void initBoss01 ()
	{
		name = "Ice King";
		_isBoss = true;

		posOriginal = transform.position;
		sprites = infoSingleton.boss_01;
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
		// Example: with dificulty 2, health is 256 when dungeonLvl is above 3 and 84 otherwise,
		// and Life receives the value truncated to int.
		if(infoSingleton.dungeonLvl>3){
			_health = infoSingleton.dificulty*128f;
		}else{
			_health = infoSingleton.dificulty*42f;
		}
		
		
		GetComponent<Life > ().life = (int)_health;

	}
	#endregion

	#region update
	void Update ()
	{

		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP)

			return;

		// Runs once per boss. Setting Life to 0 on every listed enemy includes the skeletons added
		// by invokateSkel, so they die with the boss.
		if (_health < 0.01 || GetComponent<Life > ().life <= 0) {
			
			if (stateEnemy != ANIM_DEAD) {
				
				infoSingleton.numKill++;
				slay ();
				
				stateEnemy = ANIM_DEAD;
				index = 0;
				isAnimFinish = false;
				_isDead = true;
				
				GetComponent<BoxCollider2D > ().enabled = false;
				
	
				shadow.SetActive (false);
				
				Destroy (barLifeInfo);
				Destroy (textInfo);
				for (int i = 0; i < infoSingleton.listEnemies.Count; i++)
				{
					infoSingleton.listEnemies [i].GetComponent<Life > ().life = 0;
					
				}
				
			}
			
		}
		
		
		timming = timming - 1;
		
		if(timming < 0) {
			timming = 2000;
		}
		
		// The summon flag is cleared once only one bad guy remains.
		if(infoSingleton.badguyCount == 1){
			summon = false;
		}
		
		
		// 8 frames per second, so the 7-frame jump ends after about 0.9 s.
		index += Time.deltaTime * framesPerSecond;
		
		switch (stateEnemy) {
			
		case ANIM_DEAD:
			
			if(index>dead.Length){
				
			}else{
				index = index % dead.Length;
				numSpriteActual = dead[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual]; 
			}
			
			
			break;
			
		case ANIM_STILL:
		case ANIM_TALK:
			
			index = index % still.Length;
			numSpriteActual = still[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			

			
			break;
			
		case ANIM_JUMP:

			// Returning to still flips isGo, so jumps alternate between approaching the player and
			// returning to the starting position.
			if (index > jump.Length) {
				stateEnemy = ANIM_STILL;
				isGo = !isGo;

			} else {
				index = index % jump.Length;
				numSpriteActual = jump [(int)index];
				// Each moving frame steps 0.045 units (moveSpeed × 1.5) toward the target.
				if(numSpriteActual>0){
					if(isGo){
						moveplayer();
					}else{
						moveback();
					}
				
				}
				spriteRenderer.sprite = sprites[numSpriteActual];
			}

			
			break;
			
		case ANIM_SUMMON:
			
			// When the 5-frame summon animation ends (about 0.6 s), the boss returns to idle and
			// swingattack spawns the minions.
			if(index>summonAnim.Length){
				stateEnemy=ANIM_STILL;
				swingattack();
			}else{
				index = index % summonAnim.Length;
				numSpriteActual = summonAnim[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual]; 
			}
			
			break;
			
		case ANIM_ATTACK:
			
			// After the 15 attack frames (about 1.9 s), the boss returns to idle and its stun flag
			// is cleared.
			if(index>attack.Length){
				stateEnemy=ANIM_STILL;
				_isStunned = false;
			}else{
				index = index % attack.Length;
				numSpriteActual = attack[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual]; 
			}
			
			index = index % attack.Length;
			numSpriteActual = attack[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual]; 
			
			break;
			
			
		}



		UpdateBadGuy ();
	}

	void bossMove(){

			// The dust effect is spawned 0.5 right and 1 below the boss and parented under the
			// scene object named "Efects".
			GameObject bossMove = Instantiate(Resources.Load("Prefabs/Efectos&Elmentos/BossMove"),new Vector3(transform.position.x+0.5f,transform.position.y-1f, transform.position.z), new Quaternion(0,0,0,0)) as GameObject;
			bossMove.transform.parent = GameObject.Find("Efects").transform;

	}

	/// <summary>
	/// Ends the talk phase: it stops the typing, removes the text, shows the bar and label, and
	/// puts the game back in play; combat starts 3 s later.
	/// </summary>
	public void finishTalk()
	{
		
		CancelInvoke ("reloadText");

		Destroy (bossText.gameObject);
		barLifeInfo.SetActive (true);
		textInfo.SetActive (true);
		barLifeInfo.GetComponent<BossBar >().initTheBar();
		
		
		infoSingleton.stateInGame = infoSingleton.STATE_PLAY;
		
		Invoke ("initCombat", 3);
	}
	void initCombat ()
	{
		Invoke ("alive", Random.Range (1.5f, 2.0f));
		stateEnemy = ANIM_STILL;
	}



	public void alive()
	{
		// A stunned boss skips its action but keeps rescheduling; a dead boss stops the loop.
		if (_isDead == false && _isStunned == false) {
			
			// chance is 0..99, so 0–29 jumps (30%), 30–69 attacks (40%) and 70–99 summons (30%).
			int chance = Random.Range (0, 100);

			if (chance < 30) {
				stateEnemy = ANIM_JUMP;
				index = 0;

				if(isGo)
					bossMove();


			} else if (chance < 70) {
				performAttack ();
			} else {
				stateEnemy = ANIM_SUMMON;
				index = 0;
			}
			Invoke ("alive", Random.Range (1.5f, 2.0f));
		} else if (_isDead == false) {
			
			Invoke ("alive", Random.Range (1.5f, 2.0f));
			
		}
	}
	
	public void performAttack()
	{
		// The state check stops a new attack from restarting one already in progress; the hit
		// itself spawns 0.2 s later.
		if(!_isDead && stateEnemy != ANIM_ATTACK){
			stateEnemy = ANIM_ATTACK;
			index = 0;
			isAnimFinish = false;
			
			Invoke("performAttackMele", 0.2f);
		}
		
	}
	
	public void performAttackMele()
	{
		_isAbleToAttack = false;
		if(!_isDead){
			ai = infoSingleton.numPlayerAttack ();
			
			if (ai == infoSingleton.PLAYER_1) {
				posPlayer = infoSingleton.posPlayer1;
			} else {
				posPlayer = infoSingleton.posPlayer2;
			}
			
			
			
			GameObject o = Instantiate (Resources.Load ("prefabs/Mele"), transform.position, new Quaternion (0, 0, 0, 0)) as GameObject;
			
			o.name = "melee";
			o.GetComponent<Bullet > ().addSprite ("melee", infoSingleton.BULLET_ENEMY);
			o.GetComponent<Bullet > ().enemie = gameObject;
			o.GetComponent<Bullet > ().movementDirection = direction_enemy;
			o.GetComponent<Bullet > ().prepareBullet ();
			o.GetComponent<Bullet > ().timeToLive = 50;
			o.GetComponent<Bullet > ().speed = 6;
			o.transform.localScale = new Vector3 (2.5f, 2.0f, 2.5f);
			
			// The swing is aimed at the target player; a zero vector leaves the angle at 0 instead
			// of passing (0,0) to Atan2.
			Vector3 vectorToTarget = (posPlayer - this.transform.position).normalized;
			float angle = 0f;
			
			//if the direction vector isn't a zero vector...
			if(vectorToTarget!=Vector3.zero){
				angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x)*Mathf.Rad2Deg;
			}
			
			//change the order of sprite
			if (transform.position.y < posPlayer.y) {
				o.GetComponent<SpriteRenderer> ().sortingOrder = 0; 
			} else {
				o.GetComponent<SpriteRenderer> ().sortingOrder = 10; 
				o.transform.position = new Vector3 (transform.position.x, transform.position.y + 0.1f, 0); 
			}
			
			
			Bullet bul = o.GetComponent ("Bullet") as Bullet;
			bul.enemie = gameObject;

			
			Vector3 posDif = new Vector3 (posPlayer.x - transform.position.x, posPlayer.y - transform.position.y, 0);

			// Any x offset beyond ±1 becomes ±5, and offsets within ±1 are kept: 3 becomes 5, 0.5
			// stays 0.5, and -2 becomes -5.
			if(posDif.x > 0){
				if (posDif.x > 5) {
					posDif.x = 5;
				} else if (posDif.x > 1) {
					posDif.x = 5;
				}
			}else if(posDif.x < 0){
				if (posDif.x < -5) {
					posDif.x = -5;
				} else if (posDif.x < -1) {
					posDif.x = -5;
				}
			}
			
			bul.movElement = posDif;
			

			
			// Atan2 gives 0° for a target to the right, and the sprite is turned a further -90° to
			// point that way.
			angle -= 90f;
			o.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward); 

		}
		
		
		
	}


	

	public void swingattack()
	{


		// Below 15 bad guys, each of the four slots rolls 51–99 to spawn, about 49% each, so a
		// summon can produce 0 to 4 skeletons.
		if (infoSingleton.badguyCount < 15)
		{

			summon = true;


			if(Random.Range(0, 100) > 50){
				invokateSkel(new Vector2(-2f,-2f));
			}
			if(Random.Range(0, 100) > 50){
				invokateSkel(new Vector2(-1f,-2f));
			}
			if(Random.Range(0, 100) > 50){
				invokateSkel(new Vector2(1f,-2f));
			}
			if(Random.Range(0, 100) > 50){
				invokateSkel(new Vector2(2f,-2f));
			}
			



			
		}
		
	}

	void invokateSkel(Vector2 posChange){
		GameObject o = Instantiate (Resources.Load ("prefabs/Enemies/SkelMinion"), new Vector3 (transform.position.x+posChange.x, transform.position.y+posChange.y, transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;
		o.GetComponent<SkelMinion>().skelMinionInit(false);
		o.SetActive (true);
		o.transform.parent = GameObject.Find("Enemys").transform;
		// Adding the skeleton to the shared list is what lets the boss's death handler kill it.
		infoSingleton.listEnemies.Add (o);
	}
	
	public void moveplayer()
	{

		if (ai == infoSingleton.PLAYER_1) {
			posPlayer = infoSingleton.posPlayer1;
		} else {
			posPlayer = infoSingleton.posPlayer2;
		}
		// The approach target is 2 units above the target player, at the boss's own z.
		transform.position = Vector3.MoveTowards (transform.position, new Vector3 (posPlayer.x, posPlayer.y+2, transform.position.z), moveSpeed*1.5f);
	}

	public void moveback()
	{

		// Moves back toward the position recorded in initBoss01.
		transform.position = Vector3.MoveTowards (transform.position, posOriginal, moveSpeed*1.5f);

	}
	#endregion
}
