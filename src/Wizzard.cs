/*
 * Drives a ranged enemy that picks a large or small variant, spawns at a random offset, teleports
 * now and then around its spawn point, and fires bolts at the targeted player. Update checks for
 * death once, runs alive() to turn toward the target and pick the up or down pose, then draws the
 * frame for stateEnemy. Two self-rescheduling Invoke chains run the timing: telreset() repeats on
 * its own, and attacking() leads to performAttack(), which schedules attacking() again. Both the
 * chains and Update read and write stateEnemy, which links the idle poses to their charging
 * versions.
 */
using UnityEngine;

public class Wizzard : BadGuy {
	bool telon;
	bool isAttacking;
	public Sprite[] sprites;
	SpriteRenderer spriteRenderer;
	/// <summary>
	/// Frame clock advanced by Update at framesPerSecond. Each state table maps it to an index into
	/// sprites.
	/// </summary>
	float index;
	public GameObject shadow;
	const int  ENEMY_DEAD = 0;
	const int  ENEMY_UP = 1;
	const int ENEMY_DOWN = 2;
	const int ENEMY_LOAD_UP = 3;
	const int ENEMY_LOAD_DOWN = 4;
    const int DIRECTION_E = 0;
    const int DIRECTION_O = 1;
    Vector2 originalPos = Vector2.zero;
    public AudioClip SFXSword;
    bool flip = false;
    int numPlayerAttack;
    Vector2 posPlayer;

    float framesPerSecond = 8;
    int[] dead = new int[] { 4, 5, 6 };
    int[] up = new int[] { 0 };
    int[] down = new int[] { 1 };
    int[] loadup = new int[] { 2 };
    int[] loaddown = new int[] { 3 };
	/// <summary>
	/// The initial idle pose matches directionEnemey's starting value, which goes with the
	/// unflipped scale.
	/// </summary>
	int stateEnemy = ENEMY_DOWN;
    int directionEnemey = DIRECTION_O;

	void Start(){
		spriteRenderer = base.renderer as SpriteRenderer;
        // The variant must be chosen before initBadGuy runs. numPlayerAttack is picked here, but
        // performAttack picks it again for each shot.
        initWizzard(0, 0);
        initBadGuy(0,0);

        barLifeInfo = (GameObject)Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0, 0, 0, 0));

        if (_Big)
        {
            // The large variant passes 0.85 and the small one 0.55.
            barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 0.85f);
        }
        else
        {
            barLifeInfo.GetComponent<EnemyLife>().initLife(this.gameObject, 0.55f);
        }
        
        numPlayerAttack = infoSingleton.numPlayerAttack();
    }

    void spriteControl()
    {
        if (_Big) { sprites = infoSingleton.wizzard_02; }
        else { sprites = infoSingleton.wizzard_01; }
    }

    public void initWizzard(int _x, int _y)
    {
        // The int Range gives 0..99. With miniChance 70, the values 71..99 make the enemy large, a
        // 29% chance. BOSS maps always make it large.
        if (Random.Range(0, 100) > infoSingleton.miniChance || infoSingleton.MapName == "BOSS") { _Big = true; }
        if (_Big) {
            sprites = infoSingleton.wizzard_02;

            shadow.transform.position = new Vector3(shadow.transform.position.x + 0.05f, transform.position.y - 0.24f, shadow.transform.position.z);
            shadow.transform.localScale = new Vector3(3.5f, 2.0f, 2.0f);
            GetComponent<BoxCollider2D>().size = new Vector2(0.9f, 1.2f);
            GetComponent<BoxCollider2D>().center = new Vector2(0.05f, 0.4f);
        }
        else { sprites = infoSingleton.wizzard_01; }
        
        // The spot is stored before the random offset, so later teleports stay within about 5 by 1
        // units of the placed position, not the offset one.
        originalPos = new Vector2(transform.position.x, transform.position.y);
        transform.position = new Vector3(Random.Range(transform.position.x - 5, transform.position.x + 6), Random.Range(transform.position.y - 3.5f, transform.position.y + 0.5f), transform.position.z);
        name = "Wizzard";

        // Runs once now, so the enemy may teleport right away. The first attack comes 1.2 to 3
        // seconds later.
        telreset();
        isAttacking = true;
        Invoke("attacking", Random.Range(1.2f, 3f));
    }

	void Update(){
        // This return only skips per-frame work. Pending Invoke timers are not cancelled by it.
        if (infoSingleton.stateInGame == infoSingleton.STATE_STOP)
        { return; }

		if (_health < 0.01f || GetComponent<Life>().life <= 0) {
			// The guard makes the kill count and slay() happen only on the first frame of death.
			if (stateEnemy != ENEMY_DEAD) {
				infoSingleton.numKill ++;
				slay();
			    
				stateEnemy = ENEMY_DEAD;
				// Restarting the clock at 0 makes the death animation begin on its first frame.
				index = 0;
				isAnimFinish = false;
				_isDead = true;
				CancelInvoke("attacking");
				GetComponent<BoxCollider2D>().enabled = false;
				shadow.SetActive(false);
            }
		}

        // A stunned enemy keeps animating but does not turn or change pose.
        if (!_isDead && !_isStunned)
        {
            alive();
        }

		index += Time.deltaTime * this.framesPerSecond;
		switch (stateEnemy) {
			case ENEMY_DEAD:
				if (!isAnimFinish) {
					// There are three death frames. Once index passes 2, for example 2.1, frame
					// dead[2] is drawn and the flag stops further updates, so that frame remains.
					if (index > dead.Length-1) {
						isAnimFinish = true;
					}

					index = index % dead.Length;
					spriteRenderer.sprite = sprites[dead[(int)index]];				
				}
				
			break;
			case ENEMY_UP:
				// Single-frame states keep index in [0,1), so the cast always picks entry 0.
				index = index % up.Length;
				spriteRenderer.sprite = sprites[up[(int)index]];
			break;
			case ENEMY_DOWN:
				index = index % down.Length;
				spriteRenderer.sprite = sprites[down[(int)index]];
			break;
			case ENEMY_LOAD_UP:
				index = index % loadup.Length;
				spriteRenderer.sprite = sprites[loadup[(int)index]];
			break;
			case ENEMY_LOAD_DOWN:
				index = index % loaddown.Length;
				spriteRenderer.sprite = sprites[loaddown[(int)index]];
			break;
		}

        UpdateBadGuy();
	}

    public void alive()
    {
        if (numPlayerAttack == infoSingleton.PLAYER_1)
        { 
            posPlayer = infoSingleton.posPlayer1;
        }
        else
        {
            posPlayer = infoSingleton.posPlayer2;
        }

        // If the x values are equal, neither branch runs and the facing stays as it was.
        if (posPlayer.x > transform.position.x && directionEnemey != DIRECTION_O)
        {
            transform.localScale = new Vector3(1, 1, 1);
            directionEnemey = DIRECTION_O;
        }
        if (posPlayer.x < transform.position.x && directionEnemey != DIRECTION_E)
        {
            transform.localScale = new Vector3(-1, 1, 1);
            directionEnemey = DIRECTION_E;
        }

        // A target below the wizard selects the UP variants. Charging states stay charging and
        // only switch their vertical variant.
        if (posPlayer.y < transform.position.y)
        {
            if (stateEnemy == ENEMY_DOWN) { stateEnemy = ENEMY_UP; }
            else if (stateEnemy == ENEMY_LOAD_DOWN) { stateEnemy = ENEMY_LOAD_UP; }
        }else{
            if (stateEnemy == ENEMY_UP) { stateEnemy = ENEMY_DOWN; }
            else if (stateEnemy == ENEMY_LOAD_UP) { stateEnemy = ENEMY_LOAD_DOWN; }
        }
    }

    public void telreset()
    {
        // Each call teleports with a 50% chance. It always reschedules itself 5 to 10 seconds
        // later, and only the move is skipped once dead.
        if (Random.Range(0, 100) < 50) { telon = true; }
        else { telon = false; }
        if (!_isDead && telon)
        {
            transform.position = new Vector3(Random.Range(originalPos.x - 5, originalPos.x + 5), Random.Range(originalPos.y - 1, originalPos.y + 1), transform.position.z);
            telon = false;
        }
        Invoke("telreset", Random.Range(5.0f, 10.0f));
    }

    public void performAttack()
    {
        // The attack window closes even if the enemy has died. In that case nothing is
        // rescheduled, which ends the attack chain.
        _isAbleToAttack = false;
        if (!_isDead)
        {
            numPlayerAttack = infoSingleton.numPlayerAttack();
            if (numPlayerAttack == infoSingleton.PLAYER_1)
            { 
                posPlayer = infoSingleton.posPlayer1;
            }
            else
            {
                posPlayer = infoSingleton.posPlayer2;
            }
            
            AudioSource.PlayClipAtPoint(SFXSword, Camera.main.transform.position);     
            
            Vector3 difference = (Vector3)posPlayer - transform.position;
            difference.Normalize();
            float rotationZ = 0.0f;
            if (difference != Vector3.zero) { rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg; }
            GameObject newBola = (GameObject)Instantiate(Resources.Load("prefabs/Attack/BoltAttack"), this.transform.position, new Quaternion(0, 0, 0, 0));
            newBola.GetComponent<Bullet>().addSprite("bolt", infoSingleton.BULLET_ENEMY, numPlayerAttack);
            newBola.name = "bolt";
            newBola.GetComponent<Bullet>().enemie = this.gameObject;

            // A wizard lower on screen than the target draws the bolt at order 0. Otherwise the
            // bolt gets order 10 and is raised to the casting point for its size, with z reset to
            // 0.
            if (transform.position.y < posPlayer.y)
            {
                newBola.GetComponent<SpriteRenderer>().sortingOrder = 0;
            }
            else
            {
                newBola.GetComponent<SpriteRenderer>().sortingOrder = 10;
                if (_Big) { newBola.transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, 0); }
                else { newBola.transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y + 0.5f, 0); }
            }
            
            // Returns from the charging pose to the idle pose of the same vertical variant.
            if (stateEnemy == ENEMY_LOAD_UP) { stateEnemy = ENEMY_UP; } else { stateEnemy = ENEMY_DOWN; }
            newBola.transform.localScale = newBola.transform.localScale * 1.5f;
            Invoke("attacking", Random.Range(3f, 8f));
        }
    }

    public  void attacking()
    {       
        if (!_isDead && !_isStunned) {
            // Only ENEMY_UP becomes LOAD_UP. Any other state starts charging in LOAD_DOWN.
            if (stateEnemy == ENEMY_UP) { stateEnemy = ENEMY_LOAD_UP; } else { stateEnemy = ENEMY_LOAD_DOWN; }
            _isAbleToAttack = true;
            int tempNum = Random.Range(1, 7);
            // The charge lasts 0.5 to 1.5 seconds before the shot.
            Invoke("performAttack", Random.Range(0.5f, 1.5f));
        }
        else
        {
            // While dead or stunned, the chain retries after 3 to 8 seconds instead of firing.
            Invoke("attacking", Random.Range(3f, 8f));
        }
	}

    void OnTriggerEnter2D(Collider2D other)   {
        DoCollision(other.gameObject);
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        DoCollision(other.gameObject);
    }

    /// <summary>
    /// Trigger and physical contacts share this handler. Contacts are ignored once the enemy is
    /// dead.
    /// </summary>
    void DoCollision(GameObject other)
    {
        if (!_isDead) {
            if (other.layer == 9) { flip = !flip; }
            else if (other.tag == "Super") { isCollissionSpecial = true; }
        }
    }
}
