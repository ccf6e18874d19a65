/*
 * Drives a stationary enemy that, every 2 to 4 s, either swings (70% of rolls) or teleports to a
 * random spot near where it was placed. initReaper starts the action timer, which reschedules
 * itself while alive. Update handles death once and flips each pose between its up and down
 * variant by whether the target is above. It then plays the sprite table and moves the reaper when
 * the teleport animation ends, before calling UpdateBadGuy.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Xml.Serialization;

public class Reaper : BadGuy {

    /// <summary>
    /// Animation codes come in down/up pairs that Update swaps each frame; they are compared only.
    /// </summary>
    private const int ANIM_DEAD = 0;
    private const int ANIM_TP_DOWN = 1;
    private const int ANIM_TP_UP = 2;
    private const int ANIM_DOWN = 3;
    private const int ANIM_UP = 4;
    private const int ANIM_ATTACK_DOWN = 5;
    private const int ANIM_ATTACK_UP = 6;

    public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
    private int stateEnemy = ANIM_DOWN;
	private float index = 0;
	private int numSpriteActual = 0;

	private float initialX;
	private float initialY;
	private bool returnInitial = false;

	private Vector2 _timerParams;

    private string _animationPrefix;

    public bool telon = false;

    public GameObject shadow;
    /// <summary>
    /// Captured before the spawn scatter, so teleports centre on the placed position, not the
    /// scattered one.
    /// </summary>
    private Vector2 originalPos;
    private float framesPerSecond = 8f; 
	/// <summary>
	/// Positions in dlc_reaper or dlc_reaper_boss. The attack tables hold one wind-up frame and
	/// three swing frames, about half a second at 8 entries per second, then return to idle.
	/// </summary>
	private int[] dead = {   6, 7, 8};
	private int[] tpdown = {   4 };
	private int[] tpup = {   5};
	private int[] down = {   0};
	private int[] up = {   2};
	private int[] attackdown = { 0,1 ,1 , 1 }; 
	private int[] attackup = {  2,3 ,3 , 3 };
	private Vector3 posPlayer;

	/// <summary>
	/// initReaper runs before the health bar is made, so _Big is settled before the offset (0.8
	/// big, 0.42 small) is chosen.
	/// </summary>
	private void Start(){
		spriteRenderer = renderer as SpriteRenderer;
		direction_enemy = 4;
        initReaper();
        initBadGuy();
        barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
        if (_Big) {
            barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject, 0.8f);
        } else {
            barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject, 0.42f);
        }
    }

    private void spriteControl() {
        if (_Big) {
            sprites = infoSingleton.dlc_reaper_boss;
        } else {
            sprites = infoSingleton.dlc_reaper;
        }
	}

	/// <summary>
	/// Scatters the spawn from 5 units left to 6 right and from 4 below to 1 above, and applies the
	/// same big roll as the other enemies. The first action comes 2 s later.
	/// </summary>
	private void initReaper(){
  		name = "Reaper";
        typeEnemyBlood = 0;
		originalPos = transform.position;
		transform.position = new Vector3(Random.Range(transform.position.x - 5, transform.position.x + 6), Random.Range(transform.position.y - 4, transform.position.y + 1), transform.position.z);
        _tank = true;
        if (Random.Range(0, 100) > infoSingleton.miniChance || infoSingleton.MapName == "BOSS") {
            _Big = true;
        }
        if (_Big) {
            sprites = infoSingleton.dlc_reaper_boss;
            shadow.SetActive(false);
            GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 1f);
            GetComponent<BoxCollider2D>().center = new Vector2(0f, 0.7f);
        } else {
            sprites = infoSingleton.dlc_reaper;
        }
        _attackDuration = 20f;
        _isAbleToMove = false;

        Invoke("action", 2);
    }

	private void Update(){
        if (infoSingleton.stateInGame == infoSingleton.STATE_STOP) {
            return;
        }
        // Runs once thanks to the ANIM_DEAD guard; the action loop ends on its own, because action
        // neither acts nor reschedules once _isDead is set.
        if (_health < 0.01f || GetComponent<Life>().life <= 0) {
            if (stateEnemy != ANIM_DEAD) {
                infoSingleton.numKill++;
                slay();
                stateEnemy = ANIM_DEAD;
				index = 0;
				isAnimFinish = false;
                _isDead = true;
                GetComponent<BoxCollider2D>().enabled = false;
                shadow.SetActive(false);
            }
        }
        if (ai == infoSingleton.PLAYER_1) {
            posPlayer = infoSingleton.posPlayer1;
        } else {
            posPlayer = infoSingleton.posPlayer2;
        }
        // Swaps in place, keeping the cursor. A reaper lower than its target takes the up variant
        // of whatever it is doing, otherwise the down variant; dead is left alone.
        if (!_isDead) {

            if (transform.position.y < posPlayer.y) {
                if (stateEnemy == ANIM_ATTACK_DOWN) {
                    stateEnemy = ANIM_ATTACK_UP;
                } else if (stateEnemy == ANIM_TP_DOWN) {
                    stateEnemy = ANIM_TP_UP;
                } else if (stateEnemy == ANIM_DOWN) {
                    stateEnemy = ANIM_UP;
                }
            } else {
                if (stateEnemy == ANIM_ATTACK_UP) {
                    stateEnemy = ANIM_ATTACK_DOWN;
                } else if (stateEnemy == ANIM_TP_UP) {
                    stateEnemy = ANIM_TP_DOWN;
                } else if (stateEnemy == ANIM_UP) {
                    stateEnemy = ANIM_DOWN;
                }
            }
        }
		index += Time.deltaTime * framesPerSecond;
		switch(stateEnemy){
		case ANIM_DEAD:
			if(index > dead.Length)break;
			index = index % dead.Length;
			numSpriteActual = dead[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];
			break;
		case ANIM_DOWN:
			index = index % down.Length;
			numSpriteActual = down[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];

			break;
		case ANIM_UP:
			index = index % up.Length;
			numSpriteActual = up[(int)index];
			spriteRenderer.sprite = sprites[numSpriteActual];

			break;
		case ANIM_TP_DOWN:
            // When the cursor passes 1, the reaper jumps to a random point 5 units left or right
            // and 1 unit up or down of originalPos and returns to idle. The sprite updates on the
            // next frame.
            if (index > tpdown.Length) {
                stateEnemy = ANIM_DOWN;
                transform.position = new Vector3(Random.Range(originalPos.x - 5f, originalPos.x + 5), Random.Range(originalPos.y - 1f, originalPos.y + 1), transform.position.z);
            } else {
                index = index % tpdown.Length;
                numSpriteActual = tpdown[(int)index];
                spriteRenderer.sprite = sprites[numSpriteActual];
            }
			break;
		case ANIM_TP_UP:
			if (index > tpup.Length) {
				stateEnemy = ANIM_UP;
                transform.position = new Vector3(Random.Range(originalPos.x - 5f, originalPos.x + 5), Random.Range(originalPos.y - 1f, originalPos.y + 1), transform.position.z);
            } else {
                index = index % tpup.Length;
                numSpriteActual = tpup[(int)index];
                spriteRenderer.sprite = sprites[numSpriteActual];
            }
			break;
		case ANIM_ATTACK_DOWN:
			// After the four-entry swing the reaper returns to idle; the flip in Update then picks
			// the right side.
			if (index > attackdown.Length) {
				stateEnemy = ANIM_DOWN;
			} else {
				index = index % attackdown.Length;
				numSpriteActual = attackdown [(int)index];
				spriteRenderer.sprite = sprites [numSpriteActual];
			}
			break;
		case ANIM_ATTACK_UP:
			if(index > attackup.Length){
				stateEnemy = ANIM_UP;
			}else{
				index = index % attackup.Length;
				numSpriteActual = attackup[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
			}
			break;
		}
		UpdateBadGuy();
	}

	/// <summary>
	/// Integer roll 0..69 of 0..99 attacks. The attack pose is set only from idle, but the cursor
	/// reset and the scheduled performAttack happen even mid-teleport. Stunned retries in 2 s; dead
	/// ends the loop.
	/// </summary>
	private void action(){
        if (!_isDead && !_isStunned) {
            if (Random.Range(0, 100) < 70) {
                if (stateEnemy == ANIM_UP) {
                    stateEnemy = ANIM_ATTACK_UP;
                } else if (stateEnemy == ANIM_DOWN) {
                    stateEnemy = ANIM_ATTACK_DOWN;
                }
				index = 0f;
				isAnimFinish = false;
				Invoke("performAttack", 0.2f);
			} else {
                teleport();
            }
            Invoke("action",Random.Range(2f, 4f));
		} else if(_isStunned){
			Invoke("action", 2);
		}
    }
	
	/// <summary>
	/// Always starts on the down variant; Update flips it to up on the same frame if needed. The
	/// cursor is not reset, so an idle cursor of 0.9 plus one frame's 0.13 already passes 1 and the
	/// jump happens almost at once.
	/// </summary>
	private void teleport () {
		stateEnemy = ANIM_TP_DOWN; 
	}

    private void OnCollisionEnter2D(Collision2D other) {
        DoCollision(other.gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other) {
        DoCollision(other.gameObject);
    }

    /// <summary>
    /// Layer 9 contacts are ignored. Player contact records the touch and retargets that player's
    /// number, and Super marks a special hit.
    /// </summary>
    private void DoCollision(GameObject other) {
        if (other.layer == 9) {
        } else if (other.tag == "Player"){
            isCollissionPlayer = true;
            _isAttacking = true;
            ai = other.gameObject.GetComponent<PlayerController>().numPLayer;
            return;
        } else if (other.tag == "Super") {
            isCollissionSpecial = true;
        }
    }
    /// <summary>
    /// Only collision exits clear player contact; trigger exits are not handled.
    /// </summary>
    private void OnCollisionExit2D(Collision2D coll) {
        if (coll.gameObject.tag == "Player") {
            isCollissionPlayer = false;
        }
    }
}
