/*
 * Drives a melee enemy that wanders in one of four directions until its target player comes close,
 * then chases and strikes. Each frame Update reads the target's position from infoSingleton and
 * handles death once. It then either wanders (movement) or chases (fighting), advances a float
 * frame cursor through the sprite table for the current state, and hands off to the base class
 * through UpdateBadGuy. A wander leg walks 61 steps, idles about 150 frames and rolls a new
 * facing. Chasing closes in with MoveTowards and, once in reach, schedules performAttack through
 * Invoke; player contact retargets the knight.
 */
using UnityEngine;
using AssemblyCSharp;

public class Knight : BadGuy{
	/// <summary>
	/// State codes pick which sprite-index table Update plays; they are only compared, never used
	/// as array indices.
	/// </summary>
	private const int ENEMY_DEAD = 0;
	private const int ENEMY_DOWN = 1;
	private const int ENEMY_UP = 2;
	private const int ENEMY_LEFT = 3;
	private const int ENEMY_RIGHT = 4;
	private const int ENEMY_WALK_DOWN = 5;
	private const int ENEMY_WALK_UP = 6;
	private const int ENEMY_WALK_LEFT = 7;
	private const int ENEMY_WALK_RIGHT = 8;
	private const int ENEMY_UP_HIT = 9;
	private const int ENEMY_DOWN_HIT = 10;
	private const int ENEMY_LEFT_HIT = 11;
	private const int ENEMY_RIGHT_HIT = 12;

	/// <summary>
	/// DIRECTION_E is stored when the knight is left of its target, DIRECTION_O otherwise.
	/// </summary>
	private const int DIRECTION_E = 0;
	private const int DIRECTION_O = 1;
	/// <summary>
	/// facing holds one of these four values; changeDirection draws it with the integer
	/// Random.Range(0, 4), which excludes 4.
	/// </summary>
	private const int UP = 0, DOWN = 1, LEFT = 2, RIGHT = 3;

	private bool isMoving = true;
	/// <summary>
	/// Applied once per frame without Time.deltaTime, so a step is 0.01 units per frame; chasing
	/// uses 1.5 times this.
	/// </summary>
	private float moveSpeed = 0.01f;
	private float sprint = 0.001f;
	private int stateEnemy = ENEMY_DOWN;
	/// <summary>
	/// Counts frames, not units: actualDistance must pass 60, so a leg is 61 steps of 0.01, about
	/// 0.61 units.
	/// </summary>
	private int maxDistance = 60;
	private int actualDistance = 0;
	private int directionEnemey = DIRECTION_O;
	private bool follow = false;
	Vector3 start;
	private bool attackplayer = false;

	public Vector2 moveEnemey = Vector2.zero;
	private int stillCounter = 0;

	/// <summary>
	/// index is a float cursor: Update adds elapsed time times a rate, then truncates it to pick a
	/// table entry.
	/// </summary>
	private float framesPerSecond = 8f; 
	private int numSpriteActual = 0;
	private Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float index = 0;
	/// <summary>
	/// Entries are positions in sprites (knight_01 or knight_02). dead plays once and the four hit
	/// tables fall back to an idle pose after one pass; the rest loop.
	/// </summary>
	private int[] dead = {   16, 17, 18};
	private int[] down = {   0};
	private int[] up = {   1};
	private int[] left = {   2};
	private int[] right = {   3};
	private int[] walkdown = {   4, 0,  8 }; 
	private int[] walkup = {  5, 1,  9 };
	private int[] walkleft = {  6, 2, 10 };
	private int[] walkright = {  7, 3, 11 };
	private int[] uphit = {   1,13, 1};
	private int[] downhit = {   0, 12, 0 };
	private int[] lefthit = {  2, 14, 2 };
	private int[] righthit = {  3, 15, 3 };

	private GameObject player;
    public GameObject shadow;
    private Vector3 hit;
    private Vector3 posPlayer;
    private float distanceMinAttack = 0.8f;

    /// <summary>
    /// initKnight runs before the health bar is made, so _Big is settled before the bar offset
    /// (0.88 big, 0.44 small) is chosen.
    /// </summary>
    private void Start(){
        spriteRenderer = renderer as SpriteRenderer;
        initKnight();
        initBadGuy();
        player = GameObject.Find("hero");
        barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0,0,0,0)) as GameObject;
        if (_Big) {
            barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject, 0.88f);
        } else {
            barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject, 0.44f);
        }
		direction_enemy = 4;
        // Initial target; DoCollision replaces it with the number of whichever player touches the
        // knight.
        ai = infoSingleton.numPlayerAttack();
	}

	/// <summary>
	/// Same sheet rule as initKnight: knight_02 when _Big, knight_01 otherwise.
	/// </summary>
	private void spriteControl() {
        if (_Big) {
            sprites = infoSingleton.knight_02;
        } else {
            sprites = infoSingleton.knight_01;
        }
	}

    /// <summary>
    /// _x and _y only fill start. The integer roll is 0..99, so with miniChance 80 the rolls 81..99
    /// (19 of 100) make a big knight; on the BOSS map it is always big.
    /// </summary>
    public void initKnight(int _x = 0, int _y = 0) {
		_tank = true;
        if (Random.Range(0, 100) > infoSingleton.miniChance || infoSingleton.MapName == "BOSS") {
            _Big = true;
        }
        if (_Big) {
            sprites = infoSingleton.knight_02;
            shadow.transform.position = new Vector3(transform.position.x, transform.position.y -0.2f, transform.position.y);
            shadow.transform.localScale = new Vector3(3f, 2f, 0);
            GetComponent<BoxCollider2D>().size = new Vector2(1f, 1f);
            GetComponent<BoxCollider2D>().center = new Vector2(0f, 0.3f);
            _maxBloodPuddleScale = 1.65f;
            distanceMinAttack = 1.2f;
        } else {
            sprites = infoSingleton.knight_01;
        }
        // Scatters the spawn from 5 units left to 6 right and from 4 below to 1 above the placed
        // position.
        transform.position = new Vector3(Random.Range(transform.position.x - 5, transform.position.x + 6), Random.Range(transform.position.y - 4, transform.position.y + 1), transform.position.z);
  		name = "Knight";
		facing = DOWN;
		start = new Vector2(_x,_y);
		changeDirection();
	}

	/// <summary>
	/// Resetting actualDistance gives the new heading a full 61-step leg; isMoving is left as it
	/// is.
	/// </summary>
	private void changeDirection() {
		facing = UnityEngine.Random.Range(0, 4);
		switch (facing) {
		case UP:
			stateEnemy = ENEMY_WALK_UP;
			break;
		case DOWN:
			stateEnemy = ENEMY_WALK_DOWN;
			break;
		case RIGHT:
			stateEnemy = ENEMY_WALK_RIGHT;
			break;
		case LEFT:
			stateEnemy = ENEMY_WALK_LEFT;
			break;
		}
		actualDistance = 0;
	}

	public void Update(){
        // A stopped game freezes AI, death handling and animation alike.
        if (infoSingleton.stateInGame == infoSingleton.STATE_STOP) {
            return;
        }
        if (ai == infoSingleton.PLAYER_1) {
            posPlayer = infoSingleton.posPlayer1;
        } else {
            posPlayer = infoSingleton.posPlayer2;
        }
        if (transform.position.x < posPlayer.x) {
            directionEnemey = DIRECTION_E;
        } else directionEnemey = DIRECTION_O;
        // The ENEMY_DEAD guard makes this block run once, so the kill is counted and slay called a
        // single time.
        if(_health < 0.01f || GetComponent<Life>().life <=0){
			if(stateEnemy !=  ENEMY_DEAD){
                infoSingleton.numKill++;
				slay();
				stateEnemy = ENEMY_DEAD;
				index = 0;
				isAnimFinish = false;
                _isDead = true;
                // Cancelling removes a scheduled strike so a dead knight does not act.
                CancelInvoke("performAttack");
				GetComponent<BoxCollider2D>().enabled = false;
                shadow.SetActive(false);
            }
        }
        // follow latches true within twice distanceMinAttack (1.6 small, 2.4 big); only fighting
        // clears it, when the target is beyond 4 units.
        if(!_isDead && !_isStunned){
            if (follow) {
                fighting();
            }  else {
                movement();
            }

			// Checked after acting, so a knight that just came into range starts chasing on the
			// next frame.
			if (Vector3.Distance(transform.position, posPlayer) < distanceMinAttack * 2) {
				follow = true;
			} else _isAttacking = false;
        } else if(!_isDead){
			switch(facing){
			case LEFT:
				stateEnemy = ENEMY_LEFT;
				break;
			case RIGHT:
				stateEnemy = ENEMY_RIGHT;
				break;
			case UP:
				stateEnemy = ENEMY_UP;
				break;
			case DOWN:
				stateEnemy = ENEMY_DOWN;
				break;
			}
		}
		if (stateEnemy == ENEMY_UP_HIT || stateEnemy == ENEMY_DOWN_HIT || stateEnemy == ENEMY_LEFT_HIT || stateEnemy == ENEMY_LEFT_HIT) {
			index += Time.deltaTime * 8f;
		} else {
			index += Time.deltaTime * framesPerSecond;
		}
		// This addition runs for every state after the one above, so with framesPerSecond at 8 the
		// cursor moves about 16 entries per second.
		index += Time.deltaTime * framesPerSecond;
		// Modulo wraps looping tables and the cast truncates; a walk cursor of 4.3 on walkdown
		// becomes 1.3, entry 1, sprite 0.
		switch(stateEnemy){
		case ENEMY_DEAD:
			// Past the table end the break keeps the last frame; e.g. 2.5 shows sprite 18, and at
			// 3.2 nothing changes, so death never loops.
			if(index > dead.Length)break;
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
		case ENEMY_LEFT:
			index = index % left.Length;
			numSpriteActual = left[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_RIGHT:
			index = index % right.Length;
			numSpriteActual = right[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_WALK_DOWN:
			index = index % walkdown.Length;
			numSpriteActual = walkdown[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_WALK_UP:
			index = index % walkup.Length;
			numSpriteActual = walkup[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_WALK_LEFT:
			index = index % walkleft.Length;
			numSpriteActual = walkleft[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_WALK_RIGHT:
			index = index % walkright.Length;
			numSpriteActual = walkright[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_UP_HIT:
			// After one pass the state drops to the idle pose; the sprite itself changes on the
			// next frame.
			if(index > uphit.Length){
				stateEnemy = ENEMY_UP;
				break;
			}
			index = index % uphit.Length;
			numSpriteActual = uphit[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_DOWN_HIT:
			if(index > downhit.Length){
				stateEnemy = ENEMY_DOWN;
				break;
			}
			index = index % downhit.Length;
			numSpriteActual = downhit[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_LEFT_HIT:
			if(index > lefthit.Length){
				stateEnemy = ENEMY_LEFT;
				break;
			}
			index = index % lefthit.Length;
			numSpriteActual = lefthit[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ENEMY_RIGHT_HIT:
			if(index > righthit.Length){
				stateEnemy = ENEMY_RIGHT;
				break;
			}
			index = index % righthit.Length;
			numSpriteActual = righthit[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		}
		UpdateBadGuy();
	}
		
	
    /// <summary>
    /// Walks one step along facing per frame. After the 61st step it stops on the idle pose, counts
    /// stillCounter up to 151, then rolls a new heading and walks again.
    /// </summary>
    public void movement() {
        if (isMoving) {
            switch (facing) {
                case UP:
                    transform.position = new Vector3(transform.position.x, transform.position.y + moveSpeed, transform.position.z);
                    break;
                case DOWN:
                    transform.position = new Vector3(transform.position.x, transform.position.y - moveSpeed, transform.position.z);
                    break;
                case RIGHT:
                    transform.position = new Vector3(transform.position.x + moveSpeed, transform.position.y, transform.position.z);
                    break;
                case LEFT:
                    transform.position = new Vector3(transform.position.x - moveSpeed, transform.position.y, transform.position.z);
                    break;
            }
			actualDistance ++;
			if (actualDistance > maxDistance) {
				isMoving = false;
				switch (facing) {
				case UP:
					stateEnemy = ENEMY_UP;
					break;
				case DOWN:
					stateEnemy = ENEMY_DOWN;
					break;
				case RIGHT:
					stateEnemy = ENEMY_RIGHT;
					break;
				case LEFT:
					stateEnemy = ENEMY_LEFT;
					break;
				}
			}
		} else if(stillCounter > 150) {
			stillCounter = 0;
			changeDirection();
			isMoving = true;
		} else {
			stillCounter ++;
		}
	}

	/// <summary>
	/// Three bands by distance: beyond 4 units it gives up and wanders; between distanceMinAttack
	/// and 4 it closes in; within distanceMinAttack it strikes whenever _attackDelayAlarm has
	/// dropped below zero.
	/// </summary>
	public void fighting() {
        if (Vector3.Distance(transform.position, posPlayer) > distanceMinAttack) {
            if (Vector3.Distance(transform.position, posPlayer) < 4f) {
				transform.position = Vector3.MoveTowards(transform.position, posPlayer, moveSpeed * 1.5f);
                // Near the target the horizontal tolerance shrinks. A small knight 0.5 units away
                // with a vertical gap of 0.2 faces up or down, while farther out a gap of 0.8
                // still counts as level and it faces sideways.
                if (Vector3.Distance(transform.position, posPlayer) < 1f) {
                    if (_Big) {
                        searchOrientation(0.4f);
                    } else {
                        searchOrientation(0.1f);
                    }
                } else searchOrientation(1f);
			} else {
				_isAttacking = false;
				follow = false;
				changeDirection();
			}


        } else {
			if(_attackDelayAlarm < 0 && !_isStunned){
                // Re-armed to 50 here; another strike can start only after it falls below zero
                // again.
                _attackDelayAlarm = 50f;
				if (_Big) {
					searchOrientation(0.4f);
				} else {
					searchOrientation(0.1f);
				}
				// searchOrientation always leaves one of the four walk states, so exactly one
				// branch maps it to its hit animation.
				if (stateEnemy == ENEMY_WALK_RIGHT) {
					stateEnemy = ENEMY_RIGHT_HIT;
				} else if (stateEnemy == ENEMY_WALK_LEFT) {
					stateEnemy = ENEMY_LEFT_HIT;
				} else if (stateEnemy == ENEMY_WALK_UP) {
					stateEnemy = ENEMY_UP_HIT;
				} else if (stateEnemy == ENEMY_WALK_DOWN) {
					stateEnemy = ENEMY_DOWN_HIT;
				}
				index = 0f;
				isAnimFinish = false;
				// The damage call lands 0.2 s into the swing; Update cancels it if the knight dies
				// first.
				Invoke("performAttack", 0.2f);
			} else if (_isStunned) {
				if (_Big) {
					searchOrientation(0.4f);
				} else {
					searchOrientation(0.1f);
				}
				if (stateEnemy == ENEMY_WALK_RIGHT) {
					stateEnemy = ENEMY_RIGHT;
				} else if (stateEnemy == ENEMY_WALK_LEFT) {
					stateEnemy = ENEMY_LEFT;
				} else if (stateEnemy == ENEMY_WALK_UP) {
					stateEnemy = ENEMY_UP;
				} else if (stateEnemy == ENEMY_WALK_DOWN) {
					stateEnemy = ENEMY_DOWN;
				}
			}
		}
    }

	/// <summary>
	/// Re-reads the target so the facing uses the position after this frame's move. desfase is the
	/// vertical band, in units, inside which the knight faces left or right instead of up or down.
	/// </summary>
	private void searchOrientation(float desfase) {
        if (ai == infoSingleton.PLAYER_1) {
            posPlayer = infoSingleton.posPlayer1;
        } else {
            posPlayer = infoSingleton.posPlayer2;
        }
        if (transform.position.y - posPlayer.y < desfase && transform.position.y - posPlayer.y > -desfase) {
            if (transform.position.x < posPlayer.x) {
				stateEnemy = ENEMY_WALK_RIGHT;
			} else {
				stateEnemy = ENEMY_WALK_LEFT;
			}
        } else if(transform.position.y < posPlayer.y){
			stateEnemy = ENEMY_WALK_UP;
		} else {
			stateEnemy = ENEMY_WALK_DOWN;
		}
	}

	private void OnCollisionEnter2D(Collision2D other) {
		DoCollision(other.gameObject);
	}
	
	private void OnTriggerEnter2D(Collider2D other) {
		DoCollision(other.gameObject);
	}

	/// <summary>
	/// Layer 9 rolls a new random heading. Player contact records the touch and retargets that
	/// player's number, and Super marks a special hit.
	/// </summary>
	private void DoCollision(GameObject other) {
		if (other.layer == 9) {
			changeDirection();
		} else if(other.tag == "Player"){
			isCollissionPlayer = true;
			_isAttacking = true;
			ai = other.gameObject.GetComponent<PlayerController>().numPLayer;
			return;
		}else if(other.tag == "Super"){
			isCollissionSpecial = true;
		}
	}
    /// <summary>
    /// Only collision exits clear player contact; trigger exits are not handled.
    /// </summary>
    private void OnCollisionExit2D(Collision2D coll){
        if (coll.gameObject.tag == "Player"){
            isCollissionPlayer = false;
        }
    }
}
