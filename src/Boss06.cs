/*
 * Runs a two-phase boss fight. On Start it freezes play in a talk state and types a localized line
 * above itself, one character every 0.1 s. finishTalk then shows the life bar and label and
 * restores play. Three seconds later initCombat starts the alive loop, which every 1.5–3 s either
 * queues a two-bullet melee volley through performAttack and shoot, or toggles searhPlayer. Update
 * reads searhPlayer each frame to drift toward the targeted player or back to the spawn point, and
 * reaching the spawn point starts the thunder attack.
 */
using UnityEngine;

public class Boss06 : BadGuy
{
	private const int ANIM_STILL = 0;
	private const int ANIM_DEAD = 1;
	private const int ANIM_JUMP = 2;
	private const int ANIM_ATTACK = 3;
	private const int ANIM_ATTACK_THUNDER = 5;
	private const int ANIM_TALK = 6;


	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	/// <summary>
	/// Fractional frame position, advanced by Time.deltaTime × framesPerSecond; its integer part
	/// indexes whichever sequence array matches stateEnemy.
	/// </summary>
	private float index;
	private int numSpriteActual;

	public GameObject shadow;

	/// <summary>
	/// Sequences list indices into sprites; at 8 fps the six-entry still loop repeats every 0.75 s
	/// and the 15-entry thunder sequence runs about 1.9 s.
	/// </summary>
	private int[] still = new int[] { 0, 1, 2, 3, 2, 1 };
	private int[] dead = new int[] { 3, 4, 5 };
	private int[] jump = new int[] { 0, 0, 0, 0, 3, 0, 9, 9, 9, 9 };
	private int[] attack = new int[] { 4, 5, 5, 5, 5, 5, 0 };
	private int[] attackThunder = new int[] { 4, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 0 };

	private float framesPerSecond = 8f;

	/// <summary>
	/// Starting in ANIM_TALK keeps the boss in place, because moveplayer and moveback only move it
	/// in ANIM_STILL.
	/// </summary>
	private int stateEnemy = ANIM_TALK; //animacion actual
	private float moveSpeed = 0.01f;
	private bool isGo = false;
	private bool searhPlayer = true;

	/// <summary>
	/// Spawn point, captured before initBoss06 shifts the boss 0.45 to the right; moveback returns
	/// here, and arriving starts the thunder attack.
	/// </summary>
	private Vector3 posOriginal;
	private Vector3 pos;
	private GameObject bossText;
	private string myText;
	private GameStaticScenes gameStaticScenes;
	private string textFinal;
	private int charActual;

	void Start()
	{
		infoSingleton.stateInGame = infoSingleton.STATE_TALK;
		spriteRenderer = this.renderer as SpriteRenderer;
		direction_enemy = 4;
		initBoss06();
		initBadGuy();	
		
		transform.localScale *= 2;

		ai = infoSingleton.numPlayerAttack();
		// The life bar and the Boss label are built now but stay hidden until finishTalk.
		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/BossLife"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
		barLifeInfo.GetComponent<BossBar>().initLife(this.gameObject, transform.position);		
		barLifeInfo.SetActive(false);

		textInfo = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x - 2.8f, transform.position.y + 1.88f, 14), transform.rotation) as GameObject;
		textInfo.GetComponent<SpecialText>().addText("Boss", infoSingleton.grey, infoSingleton.FONT_INFO);
		textInfo.SetActive(false);

		bossText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector2(transform.position.x, transform.position.y + 1.88f), transform.rotation) as GameObject;
		bossText.GetComponent<SpecialText>().addText("", infoSingleton.yellow, infoSingleton.FONT_BOSS);		
		bossText.GetComponent<SpecialText>().addSize(3f);

		gameStaticScenes = new GameStaticScenes();
		gameStaticScenes.selectLanguage();
		gameStaticScenes.loadTexts();
		// The lookup key is this.name, which initBoss06 set earlier in Start, so that call must
		// stay before this one.
		myText = gameStaticScenes.searchKey(this.name);
	
		textFinal = "";
		charActual = 0;
		// Each call adds one character, so a 20-character line is complete after about 2 s; an
		// empty line goes straight to the finishTalk delay.
		InvokeRepeating("reloadText", 0, 0.1F);
	}

	private void reloadText()
	{
		if (charActual < myText.Length) {
			textFinal += myText[charActual];
			charActual++;
			bossText.GetComponent<SpecialText>().addText(textFinal, infoSingleton.yellow, infoSingleton.FONT_BOSS);		
		}else{
			CancelInvoke("reloadText");
			// The whole line is up: it stays 2 s, then the fight begins
			Invoke("finishTalk", 2);
		}
	}

	private void initBoss06()
	{
		this.name = "Yaldabaoth";
		sprites = infoSingleton.boss_06;
		_isBoss = true;
		_isAttacking = false;
		posOriginal = transform.position;
		transform.position = new Vector3(transform.position.x+0.45f, transform.position.y, transform.position.z);

	}

	public void finishTalk()
	{
		// Cancelling here also stops the typing when finishTalk is called before the line is
		// complete.
		CancelInvoke ("reloadText" );
		Destroy(bossText.gameObject);
		barLifeInfo.SetActive(true);
		textInfo.SetActive(true);
		barLifeInfo.GetComponent<BossBar>().initTheBar();
		infoSingleton.stateInGame = infoSingleton.STATE_PLAY;
		// Play resumes now, but the boss stays in ANIM_TALK, and so stays still, for 3 more
		// seconds until initCombat runs.
		Invoke("initCombat", 3);
	}

	private void initCombat()
	{
		// Starts the self-rescheduling alive loop; switching to ANIM_STILL is also what lets
		// moveplayer and moveback move the boss.
		Invoke("alive",Random.Range(1.5f, 3f));
		stateEnemy = ANIM_STILL;
	}

	private void Update()
	{
		// STATE_STOP freezes everything, including the animation index, since nothing below runs.
		if (infoSingleton.stateInGame == infoSingleton.STATE_STOP) {
			return;
		}


		// Either health source can trigger death; the stateEnemy check makes the kill count, slay
		// and cleanup run once.
		if (_health < 0.01 || this.GetComponent<Life>().life <= 0) {
			if(stateEnemy != ANIM_DEAD)
			{
				infoSingleton.numKill++;
				slay();
				stateEnemy = ANIM_DEAD;
				index = 0;
				isAnimFinish = false;
				_isDead = true;
				this.GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
				Destroy(barLifeInfo);
				Destroy(textInfo);
			}
		}
		if (_isDead == false) {
			if (searhPlayer) {
				moveplayer();
			}else{
				moveback();
			}
		}


		index += Time.deltaTime * framesPerSecond;
		switch (stateEnemy) {
		case ANIM_DEAD:
			// Past index 3 the index is no longer wrapped, so the last death frame shown stays on
			// screen.
			if(index > dead.Length){
				break;
			}
			index = index % dead.Length;			
			numSpriteActual = dead[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;

		case ANIM_STILL:
		case ANIM_TALK:
			index = index % still.Length;			
			numSpriteActual = still[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;

		case ANIM_JUMP:			
			if(index > jump.Length){
				stateEnemy = ANIM_STILL;
				isGo = !isGo;
				break;
			}
			index = index % jump.Length;			
			numSpriteActual = jump[(int)index];
			if (numSpriteActual > 0) {
				if(isGo){
					moveplayer();
				}else{
					moveback();
				}
			}
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;	
		case ANIM_ATTACK:
			// Once index passes 7 (about 0.9 s) the boss returns to ANIM_STILL and _isStunned is
			// cleared, so alive goes back to choosing actions.
			if (index > attack.Length) {
				stateEnemy = ANIM_STILL;
				_isStunned = false;
				break;
			}
			index = index % attack.Length;			
			numSpriteActual = attack[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			
			break;

		case ANIM_ATTACK_THUNDER:
			// The thunder sequence ends when index passes 15, about 1.9 s, with the same return to
			// ANIM_STILL.
			if (index > attackThunder.Length) {
				stateEnemy = ANIM_STILL;
				_isStunned = false;
				break;
			}
			index = index % attackThunder.Length;			
			numSpriteActual = attackThunder[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			
			break;
		}
		
		UpdateBadGuy();
	}

	public void moveplayer()
	{
		// Steps only in ANIM_STILL, 0.01 units per frame, toward a point 2 units above the target
		// player.
		if (stateEnemy == ANIM_STILL) {
			
			if (ai == infoSingleton.PLAYER_1) {
				pos = infoSingleton.posPlayer1;
			} else {
				pos = infoSingleton.posPlayer2;
			}
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(pos.x, pos.y + 2, transform.position.z), moveSpeed );
		}
	}

	public void moveback()
	{
		if (stateEnemy == ANIM_STILL) {
			// Returns at 1.5× speed (0.015 per frame); the frame whose step lands on posOriginal
			// switches to the thunder attack.
			transform.position = Vector3.MoveTowards(transform.position, posOriginal, moveSpeed * 1.5f);
			if (transform.position == posOriginal) {
				stateEnemy = ANIM_ATTACK_THUNDER;

				searhPlayer = true;
				
				// createThunder reads this pos 0.4 s later; performAttackMele also writes pos.
				ai = infoSingleton.numPlayerAttack();
				if (ai == infoSingleton.PLAYER_1) {
					pos = infoSingleton.posPlayer1;
				} else {
					pos = infoSingleton.posPlayer2;
				}
				Invoke("createThunder", 0.4f);

			}
		}
	}

	public void createThunder()
	{
		// The strike spawns 1 unit right of and 1 unit above the stored pos, at the boss's depth,
		// and is parented under the Efects object.
		GameObject thunder = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/BossLightning"),new Vector3(pos.x+1f, pos.y+1, this.transform.position.z), new Quaternion(0, 0, 0, 0)) as GameObject;
		thunder.GetComponent<BossLightning>().initBossLightning(3);
		thunder.transform.parent = GameObject.Find("Efects").transform;
	}

	public void alive()
	{
		if (_isDead == false && _isStunned == false) {
			// The integer Random.Range excludes 100, so chance is 0–99: 30% attack with a forced
			// index reset, 40% plain attack, 30% toggle between chasing and returning.
			int chance = Random.Range(0,100);
			if(chance < 30){
				performAttack();
				// Resets index even when performAttack skipped because an attack was already
				// running, which restarts that animation.
				index = 0;
			}else if(chance < 70){
				performAttack();
			}else{
				searhPlayer = !searhPlayer;
			}
			Invoke("alive",Random.Range(1.5f, 3f));
			
		}else if (_isDead == false) {
			// A stunned but living boss keeps the loop going without acting; once the boss is dead
			// nothing reschedules, and the loop ends.
			Invoke("alive",Random.Range(1.5f, 3f));
		}
	}

	public void performAttack()
	{
		// Skipping while in ANIM_ATTACK avoids restarting the animation and queuing a second
		// volley.
		if (_isDead == false && stateEnemy != ANIM_ATTACK) {
			stateEnemy = ANIM_ATTACK;
			index = 0;
			isAnimFinish = false;

			Invoke("shoot", 0.2f);
		}		
	}

	private void shoot()
	{
		performAttackMele(true);
		// Fires one melee bullet from each side of the boss, 0.2 s after the attack animation
		// starts.
		performAttackMele(false);
	}

	public void performAttackMele(bool isLeft)
	{
		// _isAbleToAttack is cleared even when the checks below stop the shot.
		_isAbleToAttack = false;
		if (_isDead == false && stateEnemy != ANIM_JUMP) {
			ai = infoSingleton.numPlayerAttack();
			if (ai == infoSingleton.PLAYER_1) {
				pos = infoSingleton.posPlayer1;
			} else {
				pos = infoSingleton.posPlayer2;
			}

			GameObject bullet = null;
			if(isLeft){
				// isLeft true spawns the bullet 1 unit right of the boss and false spawns it 1
				// unit left; both are 0.2 below.
				bullet = Instantiate(Resources.Load("prefabs/Mele"), new Vector3(transform.position.x+1f, transform.position.y-0.2f, transform.position.z), new Quaternion(0, 0, 0, 0)) as GameObject;
			}else{
				bullet = Instantiate(Resources.Load("prefabs/Mele"), new Vector3(transform.position.x-1f, transform.position.y-0.2f, transform.position.z), new Quaternion(0, 0, 0, 0)) as GameObject;

			}
			bullet.name = "melee";
			bullet.GetComponent<Bullet> ().addSprite("melee", infoSingleton.BULLET_ENEMY);

			bullet.GetComponent<Bullet> ().timeToLive = 50;
			bullet.GetComponent<Bullet> ().speed = 6f;
			bullet.transform.localScale = new Vector3(3, 2, 2.5f);
		
			Vector3 dir = (pos - transform.position).normalized;
			
			float angle = 0;
			if (dir != Vector3.zero) {
				angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			}
			
			Bullet bul = bullet.GetComponent("Bullet") as Bullet;
			bul.enemie = gameObject;
			
			// Any horizontal gap beyond 1 unit becomes ±5 and smaller gaps stay, e.g. dx 2.3 → 5,
			// dx 0.7 → 0.7, dx −3 → −5; the y gap is kept as is.
			Vector3 dismax = new Vector3(pos.x - transform.position.x, pos.y - transform.position.y, 0);
			
			if (dismax.x > 0) {
				if (dismax.x > 5) {
					dismax.x = 5;
				} else if (dismax.x > 1) {
					dismax.x = 5;
				}
			} else if (dismax.x < 0) {
				if (dismax.x < -5) {
					dismax.x = -5;
				} else if (dismax.x < -1) {
					dismax.x = -5;
				}
			}
			
			bul.movElement = dismax;
			
			// The z rotation is the aim angle less 90°: a target straight above (dir 0,1) gives 90
			// − 90 = 0, and one straight right gives −90.
			angle -= 90f;
			bullet.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			
			
		}
	}
}
