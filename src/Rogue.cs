/*
 * A melee enemy that spawns scattered around its placed position, chases one player, fades out
 * when far from every living player, fades back in when near, and swings at the player once within
 * 1 unit. Start runs initRogue before initBadGuy, builds a life bar, and picks the target player.
 * Each Update does several things in order: it reads the target position, handles death once, and
 * turns the vanish, appear and stealhComplete flags that hide() sets into stateEnemy. It then sets
 * _isAttacking by distance, moves the rogue, and draws the frame for the current state. index and
 * isAnimFinish are shared by all animations and reset when a one-shot state starts.
 */
using UnityEngine;

public class Rogue : BadGuy
{
    /// <summary>
    /// Values for stateEnemy. Update's switch maps each one to a frame list and a playback rate.
    /// </summary>
    private const int ENEMY_VANISH = 0;
    private const int ENEMY_APPEAR = 1;
    private const int ENEMY_DEAD = 2;
    private const int ENEMY_HITUP = 3;
    private const int ENEMY_HIT = 4;
    private const int ENEMY_STILL = 5;
    private const int ENEMY_STILLUP = 6;
    private const int ENEMY_WALKUP = 7;
    private const int ENEMY_WALK = 8;

    public bool vanish = false, appear = false, follow = false;
    private float moveSpeed = 0.0f;
    private Vector2 start;
    private bool attackplayer = false;
    public Sprite[] sprites;
    private SpriteRenderer spriteRenderer;
    private float index;
    private int stateEnemy;
    public GameObject shadow;
    public bool stealhComplete = true;
    private float sprint = 0.01f;
    private bool vanishActied = false;
    private int numPlayerAttack;
	private Vector2 posPlayer;
    bool isMoving = true;
    float framesPerSecond = 15.0f;
    /// <summary>
    /// Frame lists hold indexes into sprites, so sprites needs at least 12 entries. Vanish ends on
    /// frame 11 and appear starts there, so the two play as mirror images.
    /// </summary>
    int[] vanishAnim = new int[4] { 9, 10, 11, 11 };
    int[] appearAnim = new int[3] { 11, 10, 9 };
    int[] dead = new int[3] { 6, 7, 8 };
    int[] hitup = new int[2] { 1, 5 };
    int[] hit = new int[2] { 0, 4 };
    int[] still = new int[1] { 0 };
    int[] stillup = new int[1] { 1 };
    int[] walkup = new int[2] { 1, 3 };
    int[] walk = new int[2] { 0, 2 };
	
    void Start()
    {
        // spriteRenderer must resolve to a SpriteRenderer, because Update writes a sprite to it on
        // every frame that is not stopped.
        spriteRenderer = renderer as SpriteRenderer;
        // initRogue sets _Big, which the life bar choice below reads. initRogue ignores the
        // coordinates passed to it.
        initRogue(0, 0);
        initBadGuy(0, 0);
        direction_enemy = 4;
		// The life bar is spawned at the rogue's position and bound to it. Big rogues pass the
		// larger value.
		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position,
            new Quaternion(0, 0, 0, 0)) as GameObject;
        if (_Big)
        {
            barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject, 0.75f);
        }
        else
        {
            barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject, 0.5f);
        }
        // The target player is chosen once here. After that, only a Player collision in
        // DoCollision changes it.
        numPlayerAttack = infoSingleton.numPlayerAttack();
    }

    private void spriteControl()
    {

        if (_Big)
        {
            sprites = infoSingleton.rogue_02;
        }
        else
        {
            sprites = infoSingleton.rogue_01;
        }
    }

    public void initRogue(int _x, int _y)
    {
        _dps = true;
        // Scatters the spawn to a random point from 5 units left to 6 right and from 4 below to 1
        // above the placed position, keeping z.
        transform.position = new Vector3(Random.Range(transform.position.x - 5, transform.position.x + 6), Random.Range(transform.position.y - 4, transform.position.y + 1), transform.position.z);
        // Random.Range(0, 100) returns 0..99. With miniChance 70, for example, rolls 71..99 make
        // the rogue big, 29 in 100. On the BOSS map it is always big.
        if (Random.Range(0, 100) > infoSingleton.miniChance || infoSingleton.MapName == "BOSS")
        {
            _Big = true;
        }

        // Big rogues get the second sprite set, a wider shadow, and a taller collider raised by
        // 0.3.
        if (_Big)
        {
            sprites = infoSingleton.rogue_02;
            shadow.transform.position = new Vector3(transform.position.x, transform.position.y - 0.294f, transform.position.y);
            shadow.transform.localScale = new Vector3(3, 1, 0);
            GetComponent<BoxCollider2D>().size = new Vector2(0.7f, 1.2f);
            GetComponent<BoxCollider2D>().center = new Vector2(0, 0.3f);
        }
        else
        {
            sprites = infoSingleton.rogue_01;
        }
        name = "Roguer";

        _isAttacking = false;
        // Vanishing stays off for the first 3 seconds, because hide() needs vanishActied before it
        // sets vanish.
        Invoke("activeVanish", 3);
    }
    private void activeVanish()
    {
        vanishActied = true;
    }

    void Update()
    {
        // While the game is in STATE_STOP nothing runs, not even animation.
        if (infoSingleton.stateInGame == infoSingleton.STATE_STOP)
        {
            return;
        }
        if (numPlayerAttack == infoSingleton.PLAYER_1)
        {
            posPlayer = infoSingleton.posPlayer1;
        }
        else
        {
            posPlayer = infoSingleton.posPlayer2;
        }
        // The ENEMY_DEAD guard makes this block run once. It counts the kill, calls slay(),
        // disables the collider and shadow, and starts the dead animation at frame 0. _isDead then
        // blocks the AI below while the switch still plays the dead frames.
        if (_health < 0.01f || GetComponent<Life>().life <= 0)
        {
            if (stateEnemy != ENEMY_DEAD)
            {
                infoSingleton.numKill++;
                slay();
                stateEnemy = ENEMY_DEAD;
                index = 0;
                isAnimFinish = false;
                _isDead = true;
                GetComponent<BoxCollider2D>().enabled = false;
                shadow.SetActive(false);
            }
        }
        if (!_isDead && !_isStunned)
        {
            // Starts the fade-out once. The state check keeps later frames from restarting it
            // while vanish stays set.
            if (vanish && !stealhComplete && stateEnemy != ENEMY_VANISH)
            {
                stateEnemy = ENEMY_VANISH;
                index = 0;
                isAnimFinish = false;
                shadow.SetActive(false);
            }
            // isAnimFinish is read before this frame's switch advances the animation. So
            // stealhComplete turns true one Update after the last appear frame is drawn, and until
            // then the shadow stays hidden.
            if (appear && !stealhComplete)
            {
                if (stateEnemy != ENEMY_APPEAR)
                {
                    index = 0;
                    isAnimFinish = false;
                    stateEnemy = ENEMY_APPEAR;
                }
                if (isAnimFinish)
                {
                    stealhComplete = true;
                }
                shadow.SetActive(false);
            }
            // When visible and not attacking, the walk cycle faces up if the rogue is below the
            // target (smaller y) and down otherwise. These states are set without resetting index,
            // which the modulo in the switch keeps in range.
            if (stealhComplete)
            {
                shadow.SetActive(true);
                if (!_isAttacking && !_isStunned)
                {
                    if (transform.position.y < posPlayer.y)
                    {
                        stateEnemy = ENEMY_WALKUP;
                    }
                    else
                    {
                        stateEnemy = ENEMY_WALK;
                    }
                }
                else if (_attackDelayAlarm < 0 && !_isStunned)
                {
                    _attackDelayAlarm = 50;
                    if (transform.position.y < posPlayer.y)
                    {
                        if (stateEnemy != ENEMY_HITUP)
                        {
                            stateEnemy = ENEMY_HITUP;
                            index = 0;
                            isAnimFinish = false;
                        }

                    }
                    else
                    {
                        if (stateEnemy != ENEMY_HIT)
                        {
                            stateEnemy = ENEMY_HIT;
                            index = 0;
                            isAnimFinish = false;
                        }

                    }
                    index = 0;
                    isAnimFinish = false;
                    Invoke("performAttack", 0.2F);
                }
            }

            // _isAttacking is recomputed here every frame and overrides what DoCollision set.
            // Because the block above runs first, it acts on the previous frame's value. posPlayer
            // converts to a Vector3 with z = 0, so the rogue's z also counts in the distance.
            if (Vector3.Distance(transform.position, posPlayer) < 1f)
            {
                _isAttacking = true;
            }
            else
            {
                _isAttacking = false;
            }
            // Out of reach, hide() decides whether to fade out or in, and the rogue then steps
            // toward the target by sprint / 3. That is about 0.0033 units per Update, so speed
            // depends on frame rate.
            if (!_isAttacking)
            {
                hide();
                transform.position = Vector3.MoveTowards(transform.position, posPlayer, sprint / 3);
            }
        }
        // One-shot states add deltaTime times their rate to index. Once index passes the last slot
        // they set isAnimFinish, and the sprite is left on its final frame. For example, vanish at
        // 5 per second passes 3 after about 0.6 s. Looping states just wrap index with the modulo.
        switch (stateEnemy)
        {
            case ENEMY_VANISH:
                if (!isAnimFinish)
                {
                    index += Time.deltaTime * 5;
                    if (index > vanishAnim.Length - 1)
                    {
                        isAnimFinish = true;
                    }
                    index = index % vanishAnim.Length;
                    spriteRenderer.sprite = sprites[vanishAnim[(int)index]];
                }
                break;
            case ENEMY_APPEAR:
                if (!isAnimFinish)
                {
                    index += Time.deltaTime * 5;
                    if (index > appearAnim.Length - 1)
                    {
                        isAnimFinish = true;
                    }
                    index = index % appearAnim.Length;
                    spriteRenderer.sprite = sprites[appearAnim[(int)index]];
                }
                break;
            case ENEMY_DEAD:
                if (!isAnimFinish)
                {
                    index += Time.deltaTime * 8;
                    if (index > dead.Length - 1)
                    {
                        isAnimFinish = true;
                    }
                    index = index % dead.Length;
                    spriteRenderer.sprite = sprites[dead[(int)index]];
                }
                break;
            case ENEMY_HITUP:
                if (!isAnimFinish)
                {
                    index += Time.deltaTime * 5;
                    if (index > hitup.Length - 1)
                    {
                        isAnimFinish = true;
                    }
                    index = index % hitup.Length;
                    spriteRenderer.sprite = sprites[hitup[(int)index]];
                }
                break;
            case ENEMY_HIT:
                if (!isAnimFinish)
                {
                    index += Time.deltaTime * 5;
                    if (index > hit.Length - 1)
                    {
                        isAnimFinish = true;
                    }
                    index = index % hit.Length;
                    spriteRenderer.sprite = sprites[hit[(int)index]];
                }
                break;
            // The still states have one frame, so index always wraps below 1 and frame 0 is drawn.
            case ENEMY_STILL:
                index += Time.deltaTime * 15;
                index = index % still.Length;
                spriteRenderer.sprite = sprites[still[(int)index]];
                break;
            case ENEMY_STILLUP:
                index += Time.deltaTime * 15;
                index = index % stillup.Length;
                spriteRenderer.sprite = sprites[stillup[(int)index]];
                break;
            case ENEMY_WALKUP:
                index += Time.deltaTime * 8;
                index = index % walkup.Length;
                spriteRenderer.sprite = sprites[walkup[(int)index]];
                break;
            case ENEMY_WALK:
                index += Time.deltaTime * 8;
                index = index % walk.Length;
                spriteRenderer.sprite = sprites[walk[(int)index]];
                break;
            default:
                break;
        };
        // UpdateBadGuy runs after the sprite is set, including for a dead rogue.
        UpdateBadGuy();
    }

    /// <summary>
    /// Takes a chase step at full sprint, 0.01 units per call, but only within 2 units of the
    /// target. It also sets follow.
    /// </summary>
    public void movement()
    {
        follow = true;
        if (Vector3.Distance(transform.position, posPlayer ) < 2f)
        {
            transform.position = Vector3.MoveTowards(transform.position, posPlayer, sprint);
        }
    }
    /// <summary>
    /// Chooses vanish or appear from the distance to the living players, read from the singleton
    /// rather than from posPlayer. With both players alive, the rogue vanishes only when more than
    /// 2 units from each. With one alive, only that one counts. With both dead, the flags stay as
    /// they are. Vanishing clears stealhComplete so Update plays the fade. Appearing leaves it
    /// unchanged, so the appear animation plays only after a vanish.
    /// </summary>
    public void hide()
    {

        if (!infoSingleton.isDead_P1 && !infoSingleton.isDead_P2)
        {
            if (Vector3.Distance(transform.position, infoSingleton.posPlayer1) > 2f && Vector3.Distance(transform.position, infoSingleton.posPlayer2) > 2f && vanishActied)
            {
                vanish = true;
                appear = false;
                stealhComplete = false;
            }
            else
            {
                appear = true;
                vanish = false;
            }
        }
        else if (!infoSingleton.isDead_P1 && infoSingleton.isDead_P2)
        {
            if (Vector3.Distance(transform.position, infoSingleton.posPlayer1) > 2f && vanishActied)
            {
                vanish = true;
                appear = false;
                stealhComplete = false;
            }
            else
            {
                appear = true;
                vanish = false;
            }
        }
        else if (infoSingleton.isDead_P1 && !infoSingleton.isDead_P2)
        {
            if (Vector3.Distance(transform.position, infoSingleton.posPlayer2) > 2f && vanishActied)
            {
                vanish = true;
                appear = false;
                stealhComplete = false;
            }
            else
            {
                appear = true;
                vanish = false;
            }
        }

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        DoCollision(other.gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        DoCollision(other.gameObject);
    }

    /// <summary>
    /// Layer 9 clears isMoving and a Super-tagged object sets isCollissionSpecial. Touching a
    /// player flags the contact, sets _isAttacking and retargets the rogue to that player's number.
    /// </summary>
    void DoCollision(GameObject other)
    {
        if (other.layer == 9)
        {
            isMoving = false;
        }
        else if (other.tag == "Super")
        {
            isCollissionSpecial = true;
        }
        else if (other.tag == "Player")
        {
            isCollissionPlayer = true;
            _isAttacking = true;
            numPlayerAttack = other.gameObject.GetComponent<PlayerController>().numPLayer;
        }
    }

    /// <summary>
    /// Only solid collisions clear the player contact. Leaving a trigger does not.
    /// </summary>
    void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            isCollissionPlayer = false;
            _isAttacking = false;
        }
    }
}
