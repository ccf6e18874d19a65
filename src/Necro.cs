/*
 * Drives a stationary caster that turns toward its target and, on a repeating random timer,
 * charges and then either summons a skeleton minion or fires a bullet. The loop begins in
 * initNecro, which schedules loadAttack 1 to 5 s after spawn. loadAttack sets _isAttacking and the
 * charge pose and schedules invokeEnemy 1.5 s later. invokeEnemy acts, clears _isAttacking and
 * schedules the next loadAttack 3 to 6 s out. Update handles death once, keeps the pose matched to
 * the target's side through alive, and plays the sprite table before UpdateBadGuy.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Xml.Serialization;

public class Necro : BadGuy {
	
	private const int DIRECTION_E = 0;
	private const int DIRECTION_O = 1;

	/// <summary>
	/// State codes select a sprite table; they are compared only, never used as indices.
	/// </summary>
	private const int ENEMY_DEAD = 0;
    private const int ENEMY_UP = 1;
    private const int ENEMY_DOWN = 2;
    private const int ENEMY_LOAD_UP = 3;
    private const int ENEMY_LOAD_DOWN = 4;

    public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float index = 0;
    private int stateEnemy = ENEMY_UP;
    private int numSpriteActual = 0;
	private int directionEnemey = 0;
	private Vector3 posPlayer;

    public GameObject shadow;

	private float framesPerSecond = 8f; 
	/// <summary>
	/// Positions in necro_01 or necro_02; dead plays once, and the other tables are single poses.
	/// </summary>
	private int[] dead = { 4, 5, 6 };
	private int[] up = { 0 };
	private int[] down = { 1 };
    private int[] loadup = { 2 };
    private int[] loaddown = { 3 };

	/// <summary>
	/// initNecro runs before the health bar is made, so _Big is settled before the offset (0.85
	/// big, 0.5 small) is chosen.
	/// </summary>
	private void Start(){
		spriteRenderer = renderer as SpriteRenderer;
		direction_enemy = 4;
        initNecro();
        initBadGuy();
        barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
        if (_Big) {
            barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject, 0.85f);
        } else {
            barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject, 0.5f);
        }
    }
	
	private void spriteControl() {
        if (_Big) {
            sprites = infoSingleton.necro_02;
        } else {
            sprites = infoSingleton.necro_01;
        }
	}

    /// <summary>
    /// Scatters the spawn from 5 units left to 6 right and from 4 below to 1 above. An integer roll
    /// of 0..99 above miniChance, or the BOSS map, makes a big necro.
    /// </summary>
    private void initNecro() {
        name = "Necro";
        typeEnemyBlood = 3;
        transform.position = new Vector3(Random.Range(transform.position.x - 5, transform.position.x + 6), Random.Range(transform.position.y - 4, transform.position.y + 1), transform.position.z);
        if (Random.Range(0, 100) > infoSingleton.miniChance || infoSingleton.MapName == "BOSS") {
            _Big = true;
        }
        if (_Big) {
            sprites = infoSingleton.necro_02;
            shadow.transform.position = new Vector3(transform.position.x + 0.058f, transform.position.y - 0.17f, transform.position.y);
            shadow.transform.localScale = new Vector3(3.5f, 2f, 0);
            GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 1f);
            GetComponent<BoxCollider2D>().center = new Vector2(0f, 0.3f);
        } else {
            sprites = infoSingleton.necro_01;
        }
        // Starts the attack loop; every later loadAttack is scheduled from invokeEnemy or from a
        // stunned retry.
        Invoke("loadAttack", Random.Range(1f, 5f));
    }

    private void Update() {
        if (infoSingleton.stateInGame == infoSingleton.STATE_STOP) {
            return;
        }
        // Runs once thanks to the ENEMY_DEAD guard. A pending invokeEnemy is not cancelled, but it
        // does nothing while dead, and the loadAttack it schedules neither acts nor reschedules,
        // so the loop ends.
        if (_health < 0.01f || GetComponent<Life>().life <= 0) {
			if(stateEnemy !=  ENEMY_DEAD){
                infoSingleton.numKill++;
                slay();
				stateEnemy = ENEMY_DEAD;
				index = 0;
				isAnimFinish = false;
                _isDead = true;
                GetComponent<BoxCollider2D>().enabled = false;
                shadow.SetActive(false);
                CancelInvoke("loadAttack");
			}
		}
        if (ai == infoSingleton.PLAYER_1) {
            posPlayer = infoSingleton.posPlayer1;
        } else {
            posPlayer = infoSingleton.posPlayer2;
        }
        // While stunned, alive is skipped and stateEnemy keeps the last pose set.
        if(!_isDead && !_isStunned)
			alive();
        
		// Single-entry tables always resolve to entry 0; only dead depends on the cursor.
		index += Time.deltaTime * framesPerSecond;
		switch(stateEnemy){
		case ENEMY_DEAD:
			if(index > dead.Length) break;
			index = index % dead.Length;
			numSpriteActual = dead[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_DOWN:
			index = index % down.Length;
			numSpriteActual = down[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];

			break;
		case ENEMY_UP:
			index = index % up.Length;
			numSpriteActual = up[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];

			break;
		case ENEMY_LOAD_UP:
			index = index % loadup.Length;
			numSpriteActual = loadup[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];

			break;
		case ENEMY_LOAD_DOWN:
			index = index % loaddown.Length;
			numSpriteActual = loaddown[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];

			break;
		}
		UpdateBadGuy();
	}

	/// <summary>
	/// When the necro is lower than its target it takes the DOWN poses, otherwise the UP ones,
	/// using the LOAD variant while a charge is under way. Because this runs every frame, it
	/// overrides the pose loadAttack picked.
	/// </summary>
	private void alive(){
        if (transform.position.y < posPlayer.y) {
            if (!_isAttacking) {
                stateEnemy = ENEMY_DOWN;
            } else stateEnemy = ENEMY_LOAD_DOWN;
        } else {
            if (!_isAttacking) {
                stateEnemy = ENEMY_UP;
            } else stateEnemy = ENEMY_LOAD_UP;
        }
	}

    /// <summary>
    /// Dead: does nothing and schedules nothing. Stunned: skips this charge and retries in 1 to 5
    /// s.
    /// </summary>
    private void loadAttack() {
        if (!_isDead && !_isStunned) {
            _isAttacking = true;
            if (stateEnemy == ENEMY_DOWN) {
                stateEnemy = ENEMY_LOAD_DOWN;
            } else {
                stateEnemy = ENEMY_LOAD_UP;
            }
            // Charge time before the summon or shot.
            Invoke("invokeEnemy", 1.5f);
        } else if(_isStunned){
            Invoke("loadAttack", Random.Range(1f, 5f));
        }
    }

    private void invokeEnemy() {
        // Only about 10% of charges summon a minion; the rest fire a bolt at a newly chosen
        // player. A necro killed or stunned during the charge does neither.
        if (!_isDead && !_isStunned && Random.Range(0, 100) < 10) {
            // The minion spawns 1 unit above and is parented under the Enemys object and added to
            // listEnemies. It is then moved: it stays above if the necro was in the LOAD_DOWN
            // pose, otherwise it goes 1 unit below.
            GameObject minion = Instantiate(Resources.Load("prefabs/Enemies/SkelMinion"), new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z), new Quaternion(0, 0, 0, 0)) as GameObject;
            minion.GetComponent<SkelMinion>().skelMinionInit(false);
            minion.SetActive(true);
            minion.transform.parent = GameObject.Find("Enemys").transform;
            infoSingleton.listEnemies.Add(minion);
            if (stateEnemy == ENEMY_LOAD_DOWN) {
                minion.transform.position = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z);
            } else {
                minion.transform.position = new Vector3(transform.position.x, transform.position.y - 1f, transform.position.z);
            }
        } else if (!_isDead && !_isStunned) {
            // A new target is chosen for every shot, which also changes the side alive faces from
            // the next frame.
            ai = infoSingleton.numPlayerAttack();
            if (ai == infoSingleton.PLAYER_1) {
                posPlayer = infoSingleton.posPlayer1;
            } else {
                posPlayer = infoSingleton.posPlayer2;
            }
            // Aim angle in degrees from the +x axis; a target exactly on the necro leaves it at 0.
            Vector3 dif = (posPlayer - transform.position).normalized;
            float angle = 0;
            if (dif != Vector3.zero) {
                angle = Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg;
            }
            GameObject bullet = Instantiate(Resources.Load("prefabs/enemybullet"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
            bullet.transform.localScale = new Vector3(2f, 2f, 1f);
            bullet.GetComponent<Bullet>().addSprite("fire", infoSingleton.BULLET_ENEMY);
            bullet.name = "fire";

            bullet.GetComponent<Bullet>().enemie = gameObject;
            // Sorting order 0 when the necro is below its target; otherwise 10, with a small spawn
            // offset that depends on size.
            if (transform.position.y < posPlayer.y) {
                bullet.GetComponent<SpriteRenderer>().sortingOrder = 0;
            } else {
                bullet.GetComponent<SpriteRenderer>().sortingOrder = 10;
                if (_Big) {
                    bullet.transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, 0f);
                } else {
                    bullet.transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y - 0.1f, 0f);
                }
            }
            Bullet b = bullet.GetComponent("Bullet") as Bullet;
            b.enemie = gameObject;
            b.speed = 2.5f;
            // Only the horizontal part is changed: any value beyond ±1 becomes ±5, and the
            // vertical part stays raw. A gap of (2, 3) gives (5, 3, 0); a gap of (0.5, 3) is kept.
            Vector3 directionBala = new Vector3(posPlayer.x - transform.position.x, posPlayer.y - transform.position.y, 0f);
            if (directionBala.x > 0) {
                if (directionBala.x > 5) {
                    directionBala.x = 5f;
                } else if (directionBala.x > 1f) {
                    directionBala.x = 5f;
                }
            } else {
                if (directionBala.x < -5) {
                    directionBala.x = -5f;
                } else if (directionBala.x < -1f) {
                    directionBala.x = -5f;
                }
            }
            b.movElement = directionBala;
            // The sprite is turned by the aim angle plus 90 degrees about z; a target straight to
            // the right gives 90.
            angle += 90;
            bullet.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

            Vector3 direction = Vector3.RotateTowards(transform.forward, posPlayer, 0.25f, 0f);
        }
        // Runs whether or not anything was cast, so the loop continues; the next charge starts 3
        // to 6 s later.
        _isAttacking = false;
        Invoke("loadAttack", Random.Range(3f, 6f));
    }

    private void OnTriggerEnter2D(Collider2D other){
        DoCollision(other.gameObject);
    }
    
    /// <summary>
    /// Only Super-tagged triggers are handled; the necro records no player contact.
    /// </summary>
    private void DoCollision(GameObject other){
        if(other.tag == "Super"){
            isCollissionSpecial = true;
        }
    }
}
