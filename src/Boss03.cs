/*
 * Runs a wizard-style boss that speaks its line, then alternates between a twin projectile attack
 * and a lightning summon. Start and reloadText type the dialogue, finishTalk reveals the health
 * bar and resumes play, and initCombat schedules the first prepareAttack. prepareAttack either
 * plays the attack clip and calls shoot, which fires two projectiles, or calls summon, which
 * records the player's position and sends lightning volleys at it through a chain of timed Invoke
 * calls. Update handles death once, spawns a ring of lightning at the boss when timming falls
 * below 1, and advances the current sprite loop; the end of the attack clip schedules the next
 * prepareAttack.
 */
using UnityEngine;

public class Boss03 : BadGuy {

	private const int ANIM_STILL = 0;
	private const int ANIM_DEAD = 1;
	private const int ANIM_JUMP = 2;
	private const int ANIM_ATTACK = 3;
	private const int ANIM_TALK = 4;

	private const int ACTION_STILL = 0;
	private const int ACTION_THUNDER = 0;
	private const int ACTION_SHOOT = 0;

	/// <summary>
	/// Update reads timming but does not decrement it; reaching below 1 fires the lightning burst
	/// and resets it to 512.
	/// </summary>
	public int timming = 512;//0.6

	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	float index;
	int numSpriteActual;
	private float framesPerSecond = 8f;

	/// <summary>
	/// Entries are indexes into sprites; the trailing 9s in jump and attack hold a final pose
	/// before the clip ends.
	/// </summary>
	int[] still = {0,1,2,3,4,5};
	int[] dead = {10,11,12};
	int[] jump = {0,0,0,0,3,0,9,9,9,9};
	int[] attack = {6,7,8,7,0,9,9,9,9,9,9,9,9,9,9};

	/// <summary>
	/// Starting in the talk state shows the idle loop until initCombat switches to still.
	/// </summary>
	int stateEnemy = ANIM_TALK;
	int stateActionBoss;
	Vector3 target;
	

	public GameObject shadow;
	GameObject bossText;
	int numThunders;

	string myText;
	GameStaticScenes gameStaticScenes;
	string textFinal;
	int charActual;

	// Use this for initialization
	void Start () {
		infoSingleton.stateInGame = infoSingleton.STATE_TALK;
		
		spriteRenderer = renderer as SpriteRenderer;		
		// Sets direction_enemy to 4, left-right, before initBadGuy runs.
		direction_enemy = 4;
		
		// initBoss03 must run before searchKey below, since it sets the name used as the dialogue
		// key.
		initBoss03 ();	
		initBadGuy (0, 0);		
		ai = infoSingleton.numPlayerAttack ();
		
		//life crear la barra de vida
		barLifeInfo = Instantiate (Resources.Load ("prefabs/Elements/BossLife"), transform.position, new Quaternion (0, 0, 0, 0)) as GameObject;
		barLifeInfo.GetComponent<BossBar> ().initLife (gameObject, transform.position);
		barLifeInfo.SetActive (false);
		
		//crear el texto del nameboss
		textInfo= Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x-2.8f, transform.position.y + 1.88f, 14f), transform.rotation) as GameObject;
		textInfo.GetComponent<SpecialText> ().addText ("Boss", infoSingleton.grey, infoSingleton.FONT_INFO);
		textInfo.SetActive (false);
		
		
		//crear el dialogo
		bossText = Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x, transform.position.y + 1.88f), transform.rotation) as GameObject;
		bossText.GetComponent<SpecialText> ().addText (string.Empty, infoSingleton.yellow, infoSingleton.FONT_BOSS);
		bossText.GetComponent<SpecialText> ().addSize (3f);//agrandar la talla
		
		//inicializar los texto de dialogo
		gameStaticScenes = new GameStaticScenes ();
		gameStaticScenes.selectLanguage ();
		gameStaticScenes.loadTexts ();//cargar los texto de cada escena
		
		myText = gameStaticScenes.searchKey (name);
		textFinal = string.Empty;
		charActual = 0;
		// One character every 0.1 s, then a 2 s pause before finishTalk.
		InvokeRepeating ("reloadText", 0, 0.1f);
		
		
	}

	void reloadText(){
		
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
	
	void initBoss03(){
		name = "Cursed Wizard";//nombre del boss
		typeEnemyBlood = 2;// que tipo de sangre...
		_badguyAuraType = 2;//name aura
		sprites = infoSingleton.boss_03;//imagenes del boss
		_isBoss = true;
		//aumentar su vida dependiendo del nivel del player
		if (infoSingleton.dungeonLvl>3) 
		{
						_health = infoSingleton.dificulty * 256;	
						
		} else 
		{
						_health = infoSingleton.dificulty * 42;					
		}				
		
		GetComponent<Life>().life = (int)_health;
		transform.position = new Vector3(transform.position.x+0.45f, transform.position.y, transform.position.z);//pos por defecto..
		transform.localScale = new Vector3(2, 2,1);
		
		
		// Records the starting health in mhealth after the difficulty scaling above.
		mhealth = _health;		
		
	}
	
	public void finishTalk(){

		CancelInvoke ("reloadText");
		Destroy (bossText.gameObject);
		
		barLifeInfo.SetActive (true);
		textInfo.SetActive (true);
		barLifeInfo.GetComponent<BossBar> ().initTheBar ();//iniciar la barra
		
		infoSingleton.stateInGame = infoSingleton.STATE_PLAY;
		
		// Combat begins 3 s after the bar appears, and the first attack choice follows 2 to 3 s
		// after that.
		Invoke ("initCombat", 3);
		//attack
	}
	
	void initCombat(){
		Invoke ("prepareAttack", Random.Range (2.0f, 3.0f));//ataque mele..
		stateEnemy = ANIM_STILL;
	}

	void prepareAttack(){
		if (Random.Range(0, 100) < 30) {//30% de probabilidad
			// index is not reset here, so the clip starts wherever the idle loop left it, below 6,
			// and runs out after about 1.1 to 1.9 s.
			stateEnemy = ANIM_ATTACK;
			// The projectiles appear 0.5 s into the attack clip.
			Invoke ("shoot", 0.5f);//ataque mele..
		}else{
			summon();//efecto de poner rayo en un sitio random
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Skipped frames also freeze animation, so a paused clip cannot reach its end and schedule
		// the next attack.
		if (infoSingleton.stateInGame == infoSingleton.STATE_STOP)
						return; 

		//comprobar si esta muerto el boss
		if (_health < 0.01f || GetComponent<Life>().life <= 0) {
			// Compares against ANIM_DEAD so the death cleanup runs only once.
			if(stateEnemy != ANIM_DEAD)
			{
				infoSingleton.numKill ++; //sumar el numero de kills

				slay();
				stateEnemy = ANIM_DEAD;
				index = 0;
				isAnimFinish = false;
				_isDead = true;
				// With the collider off, the boss no longer takes part in collisions after death.
				GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
				Destroy(barLifeInfo);
				Destroy(textInfo);
				
			}				
		}

		// Stun is only cleared while alive.
		if (!_isDead) {
						//condicion para generar un temblo
						if (timming < 25 && !_isDead) {

								// Below 25 the boss plays its attack clip as a wind-up for the
								// burst.
								stateEnemy = ANIM_ATTACK;
						}

						//efecto de terremoto
						if (timming < 1 && !_isDead) {
								GameObject efectoRayos;
								// All four bolts spawn at the same point one unit below the boss
								// and are parented under the Efects object.
								efectoRayos = Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossLightning"), new Vector3 (transform.position.x, transform.position.y - 1, transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;
								efectoRayos.transform.parent = GameObject.Find ("Efects").transform;
								GameObject efectoRayos2;
								efectoRayos2 = Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossLightning"), new Vector3 (transform.position.x, transform.position.y - 1, transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;
								efectoRayos2.transform.parent = GameObject.Find ("Efects").transform;
								GameObject efectoRayos3;
								efectoRayos3 = Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossLightning"), new Vector3 (transform.position.x, transform.position.y - 1, transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;
								efectoRayos3.transform.parent = GameObject.Find ("Efects").transform;
								GameObject efectoRayos4;
								efectoRayos4 = Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossLightning"), new Vector3 (transform.position.x, transform.position.y - 1, transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;
								efectoRayos4.transform.parent = GameObject.Find ("Efects").transform;
				
								// Resetting here stops the burst from repeating every frame.
								timming = 512;		
						}
		
		
						_isStunned = false;
		}
		// Every loop plays at 8 frames per second.
		index += Time.deltaTime * framesPerSecond;
		
		switch (stateEnemy) {
			case ANIM_DEAD://si esta muerto entra en este case de animacion de muerte
				if (index > dead.Length) {
				} else {
					index = index % dead.Length;
					numSpriteActual = dead [(int)index];
					spriteRenderer.sprite = sprites [numSpriteActual];
				}
				break;
		case ANIM_JUMP:
				// When index passes the table length the clip ends and the boss returns to idle.
				if (index > jump.Length) {
						stateEnemy = ANIM_STILL;
				} else {
						index = index % jump.Length;
						numSpriteActual = jump [(int)index];
						spriteRenderer.sprite = sprites [numSpriteActual];
				}
				break;
		case ANIM_STILL://si no esta en stun ni muerto pues sigue normal....intenta buscar algun tipo de hit con raycast
		case ANIM_TALK:
				index = index % still.Length;
				numSpriteActual = still [(int)index];
				spriteRenderer.sprite = sprites [numSpriteActual];
				
				break;
		case ANIM_ATTACK:
				// Ending the attack clip is what keeps the fight going: it returns to idle and
				// schedules the next prepareAttack 2 to 3 s later.
				if (index > attack.Length) {
						stateEnemy = ANIM_STILL;
						Invoke ("prepareAttack", Random.Range (2.0f, 3.0f));//ataque mele..
				} else {					
						index = index % attack.Length;
						numSpriteActual = attack [(int)index];
						spriteRenderer.sprite = sprites [numSpriteActual];
				}
				break;
		}

		UpdateBadGuy ();
	}

	void shoot(){

		// Two projectiles per shot, one spawned one unit to the right of the boss and one to the
		// left.
		performAttackMele (true);
		performAttackMele (false);
	}

	/// <summary>
	/// The shockwave marks the start of a summon; the target is locked at 1.2 s and the first
	/// volley lands at 2 s, so it strikes where the player stood 0.8 s earlier.
	/// </summary>
	void summon(){
		if (!_isDead) {

						GameObject shockWave = Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/ShockWave"), transform.position, new Quaternion (0, 0, 0, 0)) as GameObject;
						shockWave.transform.parent = GameObject.Find ("Efects").transform;
			
						numThunders = 0;
						Invoke ("savePosPlayer", 1.2f);
						Invoke ("attackThunder", 2f);	
		}

	}

	/// <summary>
	/// Stores the targeted player's position once; later volleys reuse it unless performAttackMele
	/// overwrites target first.
	/// </summary>
	void savePosPlayer(){
		ai = infoSingleton.numPlayerAttack();
		if (ai == infoSingleton.PLAYER_1)
			target = infoSingleton.posPlayer1;
		else
			target = infoSingleton.posPlayer2;//buscar pos enemigo	
	}

	/// <summary>
	/// Calls with numThunders 0 and 1 each drop eight bolts and reschedule 0.5 s later, so volleys
	/// land at 2.0 and 2.5 s and a third call at 3.0 s only sets the attack state.
	/// </summary>
	void attackThunder(){
		if (!_isDead) {
			if(numThunders<2)
			{			
				GameObject ataqueElemn;
				// Four bolts use fixed offsets above the target, at plus or minus 1 and 0.5
				// sideways, and are given initBossLightning with 3.
				ataqueElemn=Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossLightning"),new Vector3(target.x+1f,target.y+1f,transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;			
				ataqueElemn.GetComponent<BossLightning>().initBossLightning(3f);
				ataqueElemn.transform.parent=GameObject.Find("Efects").transform;			
							
				GameObject ataqueElemn2;
				ataqueElemn2=Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossLightning"),new Vector3(target.x+0.5f,target.y+0.5f,transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;			
				ataqueElemn2.GetComponent<BossLightning>().initBossLightning(3f);
				ataqueElemn2.transform.parent=GameObject.Find("Efects").transform;			
			
				GameObject ataqueElemn3;
				ataqueElemn3=Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossLightning"),new Vector3(target.x-0.5f,target.y + 0.5f,transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;			
				ataqueElemn3.GetComponent<BossLightning>().initBossLightning(3f);
				ataqueElemn3.transform.parent=GameObject.Find("Efects").transform;			
				
				GameObject ataqueElemn4;
				ataqueElemn4=Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossLightning"),new Vector3(target.x-1f,target.y + 1f,transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;			
				ataqueElemn4.GetComponent<BossLightning>().initBossLightning(3f);
				ataqueElemn4.transform.parent=GameObject.Find("Efects").transform;								
				
				GameObject ataqueElemn5;
				// These four land at random sideways spots within 1.5 of the target and skip the
				// initBossLightning call.
				ataqueElemn5=Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossLightning"),new Vector3(target.x+Random.Range(-1.5f,1.5f),target.y + 1f,transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;			
				ataqueElemn5.transform.parent=GameObject.Find("Efects").transform;	
				
				GameObject ataqueElemn6;
				ataqueElemn6=Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossLightning"),new Vector3(target.x+Random.Range(-1.5f,1.5f),target.y + 1f,transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;			
				ataqueElemn6.transform.parent=GameObject.Find("Efects").transform;	
				
				GameObject ataqueElemn7;
				ataqueElemn7=Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossLightning"),new Vector3(target.x+Random.Range(-1.5f,1.5f),target.y + 1f,transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;			
				ataqueElemn7.transform.parent=GameObject.Find("Efects").transform;	
				
				GameObject ataqueElemn8;
				ataqueElemn8=Instantiate (Resources.Load ("prefabs/Efectos&Elmentos/BossLightning"),new Vector3(target.x+Random.Range(-1.5f,1.5f),target.y + 1f,transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;			
				ataqueElemn8.transform.parent=GameObject.Find("Efects").transform;	
				
				
				numThunders ++;
				Invoke("attackThunder",0.5f);
			}
			// Setting the attack state lets the attack clip's end in Update schedule the next
			// prepareAttack.
			stateEnemy = ANIM_ATTACK;
		}
	}

	/// <summary>
	/// isLeft true spawns the projectile one unit to the right of the boss and false one unit to
	/// the left, both 0.2 lower.
	/// </summary>
	public void performAttackMele(bool isLeft){
		_isAbleToAttack = false;
		if (!_isDead && stateEnemy != ANIM_JUMP) {
				GameObject bullet = null;
			
				ai = infoSingleton.numPlayerAttack ();
				if (ai == infoSingleton.PLAYER_1)
						target = infoSingleton.posPlayer1;
				else
						target = infoSingleton.posPlayer2;//buscar pos enemigo	
			if(isLeft){
				bullet = Instantiate (Resources.Load ("prefabs/Mele"), new Vector3 (transform.position.x+1f, transform.position.y-0.2f, transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;
			}else{
				bullet = Instantiate (Resources.Load ("prefabs/Mele"), new Vector3 (transform.position.x-1f, transform.position.y-0.2f, transform.position.z), new Quaternion (0, 0, 0, 0)) as GameObject;
			}
				bullet.name = "melee";
				bullet.GetComponent<Bullet> ().addSprite ("melee", infoSingleton.BULLET_ENEMY);
				bullet.GetComponent<Bullet> ().timeToLive = 50;
				bullet.GetComponent<Bullet> ().speed = 6;
				bullet.transform.localScale = new Vector3 (3, 2, 2.5f);
				
				// Aim and travel are measured from the boss's centre, not from the spawn point, so
				// both projectiles get the same direction.
				Vector3 newDir = (target - transform.position).normalized;
				float rotz = 0.0f;
				if (newDir != Vector3.zero)
						rotz = Mathf.Atan2 (newDir.y, newDir.x) * Mathf.Rad2Deg;//set rot de la bala
				
				bullet.GetComponent<Bullet> ().enemie = gameObject;
				Bullet bull = bullet.GetComponent ("Bullet") as Bullet;
				Vector3 calc;
				calc = new Vector3 (target.x - transform.position.x, target.y - transform.position.y, 0);
				// Horizontal distance beyond 1 either way is snapped to 5 or -5, for example 2.5
				// becomes 5, while values within 1 are kept; the vertical part is unchanged.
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
				
				// A target straight above gives Atan2 90 degrees, so the final rotation is 0.
				rotz -= 90;
				bullet.transform.rotation = Quaternion.AngleAxis (rotz, Vector3.forward);
		}
	}
}
