/*
 * Drives one head of a boss. initBossHead places it by an offset and records its side, Start
 * registers it in the enemy list with a life bar, and finishTalk starts its attack loop.
 * performAttack plays the hit animation, and 0.4 s later performAttackMele fires one melee bullet
 * at the targeted player and schedules the next performAttack in 1–3 s. On death the head plays
 * its lowering frames, then its death frames, and clears its side's flag in infoSingleton.
 */
using UnityEngine;

public class Boss_Head_04 : BadGuy
{
	private const int ANIM_PLAY = 0;
	private const int ANIM_DEAD = 1;
	private const int ANIM_LOWER = 2;
	private const int ANIM_HIT = 3;
	private const int ANIM_STILL = 4;

	private Vector2 _timerParams;

	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float index;
	private int numSpriteActual;
	private int stateEnemy = ANIM_PLAY;
	private string _animationPrefix;
	private bool leftHead = false;
	
	
	private float framesPerSecond = 8f;
	/// <summary>
	/// lower is never read.
	/// </summary>
	private float lower = -5f;
	private Vector3 pos;

	/// <summary>
	/// Sprite indices; at 8 fps the 14-entry play loop lasts 1.75 s.
	/// </summary>
	private int[] play = new int[]{11, 5, 4, 3, 2, 1, 6, 6, 6, 7, 8, 9, 10, 11};
	private int[] dead = new int[]{14, 15, 16, 17};
	private int[] lowerAnim = new int[]{16, 16, 16, 16, 15, 14, 13, 12};
	private int[] hit = new int[]{13, 13, 12, 11};
	private int[] still = new int[]{11};

	void Start()
	{
		spriteRenderer = this.renderer as SpriteRenderer;
		sprites = infoSingleton.boss_head_04;
		initBadGuy();	
		
		// Parenting under Enemys and joining listEnemies put the head in the shared enemy set.
		this.gameObject.transform.parent = GameObject.Find("Enemys").transform;
		infoSingleton.listEnemies.Add(this.gameObject);

		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
		barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 1.3f);
		ai = infoSingleton.numPlayerAttack();

	}

	public void initBossHead(Vector2 posHead, bool _left)
	{
		this.name = "Demiurge Head";
		leftHead = _left;
		_isBoss = true;
		// posHead is an offset added to the current position, not an absolute position.
		transform.position = new Vector3(transform.position.x + posHead.x, transform.position.y + posHead.y, transform.position.z);
		transform.localScale *= 1.6f;

	}

	public void finishTalk()
	{
		// Starts the attack loop after 1–3 s; performAttackMele keeps it going.
		Invoke("performAttack", Random.Range(1f, 3f));
	}


	private void Update()
	{
		if (infoSingleton.stateInGame == infoSingleton.STATE_STOP) {
			return;
		}


		if (_health < 0.01 || this.GetComponent<Life>().life <= 0) {
			// Checking both states keeps the kill count and flag clearing to a single run, since
			// the state later moves on from ANIM_LOWER to ANIM_DEAD.
			if(stateEnemy != ANIM_LOWER && stateEnemy != ANIM_DEAD)
			{
				infoSingleton.numKill++;
				stateEnemy = ANIM_LOWER;
				index = 0;
				isAnimFinish = false;
				_isDead = true;
				this.GetComponent<BoxCollider2D>().enabled = false;

				// leftHead decides whether lhead or rhead is cleared.
				if(leftHead){
					infoSingleton.lhead = false;
				}else{
					infoSingleton.rhead = false;
				}
			}
		}

		index += Time.deltaTime * framesPerSecond;
		switch (stateEnemy) {
		case ANIM_DEAD:
			// Past index 4 the index is no longer wrapped, so death frame 17 stays shown.
			if(index > dead.Length){
				break;
			}
			index = index % dead.Length;			
			numSpriteActual = dead[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;

		case ANIM_STILL:
			index = index % still.Length;			
			numSpriteActual = still[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
			
		case ANIM_PLAY:
			index = index % play.Length;						
			numSpriteActual = play[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;

		case ANIM_LOWER:			
			// Moves to the death frames, from their first, once all eight lowerAnim frames are shown.
			if(index >= lowerAnim.Length){
				stateEnemy = ANIM_DEAD;
				index = 0;
				break;
			}
			index = index % lowerAnim.Length;			
			numSpriteActual = lowerAnim[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];			
			break;	
		case ANIM_HIT:
			// After index passes 4, about 0.5 s at 8 fps, the head returns to its play loop.
			if(index > dead.Length){
				stateEnemy = ANIM_PLAY;
				break;
			}
			index = index % hit.Length;			
			numSpriteActual = hit[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];		
			break;
		}
		
		
		
		UpdateBadGuy();
		// Set after UpdateBadGuy on every frame, so the head always draws on the Helmet layer.
		GetComponent<SpriteRenderer>().sortingLayerName = "Helmet";
	}

	public void performAttack()
	{
		// A dead head does nothing here, which ends the loop that performAttackMele restarts.
		if (_isDead == false) {
			
			stateEnemy = ANIM_HIT;
			index = 0;
			
			Invoke("performAttackMele", 0.4f);
		}
		
	}

	public void performAttackMele()
	{
		_isAbleToAttack = false;
		if (_isDead == false) {
			ai = infoSingleton.numPlayerAttack();
			if (ai == infoSingleton.PLAYER_1) {
				pos = infoSingleton.posPlayer1;
			} else {
				pos = infoSingleton.posPlayer2;
			}
			
			
			GameObject bullet = Instantiate(Resources.Load("prefabs/Mele"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
			bullet.name = "melee";
			bullet.GetComponent<Bullet> ().addSprite("melee", infoSingleton.BULLET_ENEMY);
			bullet.GetComponent<Bullet> ().enemie = gameObject;
			bullet.GetComponent<Bullet> ().movementDirection = direction_enemy;
			bullet.GetComponent<Bullet> ().prepareBullet();
			bullet.GetComponent<Bullet> ().timeToLive = 50;
			bullet.GetComponent<Bullet> ().speed = 6f;
				bullet.transform.localScale = new Vector3(2.5f, 2, 2.5f);
		
			Vector3 dir = (pos - transform.position).normalized;
			
			float angle = 0;
			if (dir != Vector3.zero) {
				angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			}
			
			// A head below its target draws the bullet at order 0; otherwise the bullet gets order
			// 10 and moves 0.1 lower, with z set to 0.
			if(transform.position.y < pos.y){
				bullet.GetComponent<SpriteRenderer>().sortingOrder = 0;
				
			}else{
				bullet.GetComponent<SpriteRenderer>().sortingOrder = 10;
				bullet.transform.position = new Vector3(transform.position.x, transform.position.y - 0.1f, 0);
			}
			
			Bullet bul = bullet.GetComponent("Bullet") as Bullet;
			bul.enemie = gameObject;
			
			Vector3 dismax = new Vector3(pos.x - transform.position.x, pos.y - transform.position.y, 0);
			
			// Horizontal gaps past 1 unit become ±5, e.g. dx 1.5 → 5, while dx −0.4 stays −0.4.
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
			
			// Aim angle minus 90°; a target straight below (dir 0,−1) gives −90 − 90 = −180.
			angle -= 90f;
			bullet.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			
			
		}

		// Rescheduled whether or not the head is alive; the _isDead check in performAttack is what
		// stops the loop.
		Invoke("performAttack", Random.Range(1f, 3f));
		
	}
}
