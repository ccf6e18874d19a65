/*
 * A ranged enemy that stays near its spawn and fires bolts at a player every 2 to 4 seconds. It
 * repeatedly fades out, jumps to a random spot near where it was placed, and fades back in. Start
 * runs shooterInit, which rolls the big variant and starts Invoke chains: performAttack
 * reschedules itself, activeVanish starts the desapearDemon chain, and the first teleport starts a
 * telreset chain. Update turns the flags these timers set into stateEnemy, advances the shared
 * index at framesPerSecond, and draws the frame for that state. The chains stop rescheduling once
 * _isDead is set.
 */
using UnityEngine;

public class Shooter : BadGuy
{
    private const int DIRECTION_E = 0;
    private const int DIRECTION_O = 1;
    /// <summary>
    /// Values for stateEnemy. LOAD_UP and LOAD_DOWN are the firing poses, which fall back to UP and
    /// DOWN when they finish.
    /// </summary>
    private const int ANIM_VANISH = 0;
    private const int ANIM_APPEAR = 1;
    private const int ANIM_DEAD = 2;
    private const int ANIM_UP = 3;
    private const int ANIM_DOWN = 4;
    private const int ANIM_LOAD_UP = 5;
    private const int ANIM_LOAD_DOWN = 6;
    private const int ANIM_INVISIBLE = 7;

    public Sprite[] sprites;
    private SpriteRenderer spriteRenderer;
    private float index;
    private int numSpriteActual;
    private int directionEnemey;
    public GameObject shadow;


    bool vanish = false, appear = false, telon = false;
    private bool vanishActied = false;
    Vector2 originalPos;
    private bool canTeleport;

    float framesPerSecond = 8.0f;
    private bool stealhComplete = true;
    /// <summary>
    /// Frame lists index into sprites, so sprites needs at least 10 entries. Each loading pose
    /// repeats one frame twice, which makes it last until index passes 2, about 0.25 s at 8 per
    /// second.
    /// </summary>
    int[] animVanish = new int[3] { 7, 8, 9 };
    int[] animAppear = new int[3] { 9, 8, 7 };
    int[] dead = new int[3] { 4, 5, 6 };
    int[] up = new int[1] { 0 };
    int[] down = new int[1] { 1 };
    int[] loadup = new int[2] { 2, 2 };
    int[] loaddown = new int[2] { 3, 3 };
    int stateEnemy = ANIM_UP;
    int numPlayerAttack;
    Vector3 posPlayer;

    void Start()
    {
        spriteRenderer = renderer as SpriteRenderer;
        direction_enemy = 4;
        // shooterInit runs before the life bar is built because it decides _Big, which picks the
        // bar's value below.
        shooterInit();
        initBadGuy(0, 0);
        barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position,
                new Quaternion(0, 0, 0, 0)) as GameObject;
        if (_Big)
        {
            barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject, 0.9f);
        }
        else
        {
            barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject, 0.53f);
        }
    }
    private void spriteControl()
    {
        if (_Big)
        {
            sprites = infoSingleton.shooter_02;
        }
        else
        {
            sprites = infoSingleton.shooter;
        }
    }
    private void shooterInit()
    {
        name = "Demon Mystic";
        // originalPos is stored before the random scatter, so later teleports center on the placed
        // position. The scatter runs from x -5 to +6 and y -4 to +1.
        originalPos = transform.position;
        typeEnemyBlood = 4;
        transform.position = new Vector3(Random.Range(transform.position.x - 5, transform.position.x + 6), Random.Range(transform.position.y - 4, transform.position.y + 1), transform.position.z);
        _tank = true;
        // The roll is 0..99 against miniChance. On the BOSS map the shooter is always big.
        if (Random.Range(0, 100) > infoSingleton.miniChance || infoSingleton.MapName == "BOSS")
        {
            _Big = true;
        }

        // Big shooters get the second sprite set, a larger shadow, and a taller collider raised by
        // 0.6.
        if (_Big)
        {
            sprites = infoSingleton.shooter_02;
            shadow.transform.position = new Vector3(transform.position.x, transform.position.y - 0.41f, transform.position.y);
            shadow.transform.localScale = new Vector3(3, 2, 0);

            GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 1.7f);
            GetComponent<BoxCollider2D>().center = new Vector2(0, 0.6f);
        }
        else
        {
            sprites = infoSingleton.shooter;
        }
        _isAttacking = false;
        // Vanishing is enabled after 3 s, and the first shot fires 2 to 4 s in.
        Invoke("activeVanish", 3);
        Invoke("performAttack", Random.Range(2.0f, 4.0f));

    }
    /// <summary>
    /// Enables vanishing and starts the desapearDemon chain 1.5 to 4 s later.
    /// </summary>
    private void activeVanish()
    {
        vanishActied = true;
        Invoke("desapearDemon", Random.Range(1.5f, 4.0f));
    }
    void Update()
    {
        if (infoSingleton.stateInGame == infoSingleton.STATE_STOP)
        {
            return;
        }

        // The ANIM_DEAD guard makes this run once. It counts the kill, calls slay(), disables the
        // collider and shadow, and starts the dead animation. _isDead then blocks the AI block
        // while the switch keeps animating.
        if (_health < 0.01f || GetComponent<Life>().life <= 0)
        {

            if (stateEnemy != ANIM_DEAD)
            {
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
        // performAttack reselects the target on every shot.
        if (numPlayerAttack == infoSingleton.PLAYER_1)
        {
            posPlayer = infoSingleton.posPlayer1;
        }
        else
        {
            posPlayer = infoSingleton.posPlayer2;
        }
        if (!_isDead && !_isStunned)
        {
            // Vanish wins over appear when both flags are set; alive() runs only when the shooter
            // is not vanished and no appear animation is playing.
            if (vanish && !stealhComplete)
            {
                // Entering the vanish state arms canTeleport, so the finished fade teleports only
                // once.
                if (stateEnemy != ANIM_VANISH)
                {
                    stateEnemy = ANIM_VANISH;
                    index = 0;
                    isAnimFinish = false;
                    shadow.SetActive(false);
                    canTeleport = true;
                }
            }
            else if (appear && !stealhComplete)
            {
                if (stateEnemy != ANIM_APPEAR)
                {
                    index = 0;
                    isAnimFinish = false;
                    stateEnemy = ANIM_APPEAR;
                    Debug.Log("stateEnemy = ANIM_APPEAR");
                }
                if (isAnimFinish)
                {
                    stealhComplete = true;
                }
                shadow.SetActive(false);
            }
            else if (!vanish)
            {
                alive();
            }
            // hide() is skipped mid-shot, so a nearby player will not interrupt the fire pose; a
            // vanished shooter has no fire pose and always gets it.
            if (!_isAttacking || vanish)
            {
                hide();
            }

        }

        // index advances in every state, at 8 per second, before the switch reads it. Entry points
        // and performAttack reset it to 0.
        index += Time.deltaTime * framesPerSecond;
        switch (stateEnemy)
        {
            // Once index passes 3, the dead animation stops updating and the last drawn frame
            // stays.
            case ANIM_DEAD:
                if (index > dead.Length)
                {
                }
                else
                {
                    index = index % dead.Length;
                    numSpriteActual = dead[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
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
            // performAttack zeroes index, so the firing pose lasts until index passes 2. It then
            // returns to UP and clears _isAttacking, which lets alive() pick the idle pose again.
            case ANIM_LOAD_UP:
                if (index > loadup.Length)
                {
                    stateEnemy = ANIM_UP;
                    _isAttacking = false;
                }
                else
                {
                    index = index % loadup.Length;
                    numSpriteActual = loadup[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
                break;
            case ANIM_LOAD_DOWN:
                if (index > loaddown.Length)
                {
                    stateEnemy = ANIM_DOWN;
                    _isAttacking = false;
                }
                else
                {
                    index = index % loaddown.Length;
                    numSpriteActual = loaddown[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
                break;
            // When the fade finishes (index past 3, about 0.375 s), stealhComplete is set. On the
            // first such frame canTeleport is still true, so telreset moves the shooter. The state
            // stays ANIM_VANISH, which hide() takes as a cue to appear.
            case ANIM_VANISH:
                if (index > animVanish.Length)
                {
                    stealhComplete = true;
                    shadow.SetActive(false);
                    if (canTeleport)
                    {
                        telreset();
                    }
                }
                else
                {
                    index = index % animVanish.Length;
                    numSpriteActual = animVanish[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
                break;
            // Appear finishes the same way and restores the shadow. From then on alive() picks the
            // pose, because stealhComplete is no longer false and vanish is false.
            case ANIM_APPEAR:
                if (index > animAppear.Length)
                {
                    stealhComplete = true;
                    shadow.SetActive(true);
                }
                else
                {
                    index = index % animAppear.Length;
                    numSpriteActual = animAppear[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
                break;
            default:
                break;
        };
        UpdateBadGuy();
    }
    /// <summary>
    /// Starts a fade-out and reschedules itself every 3 to 8 s while alive. It leaves stateEnemy
    /// alone, and Update switches to ANIM_VANISH on its next frame.
    /// </summary>
    void desapearDemon()
    {
        if (!_isDead)
        {

            vanish = true;
            appear = false;
            stealhComplete = false;
            index = 0;
            Invoke("desapearDemon", Random.Range(3.0f, 8.0f));
        }
    }

    public void hide()
    {
        // Requires vanishing to be enabled and a finished fade, meaning vanish is set with
        // stealhComplete. The ANIM_APPEAR check keeps repeated calls from restarting the appear
        // animation.
        if (vanishActied && vanish && stealhComplete)
        {
            // Only a vanished shooter reappears. Being hidden counts the same as being in range, so
            // it reappears even with no player near.
            if (Vector3.Distance(transform.position, posPlayer) <= 2f || stateEnemy == ANIM_VANISH)
            {
                if (stateEnemy != ANIM_APPEAR)
                {
                    appear = true;
                    vanish = false;
                    stealhComplete = false;
                    index = 0;
                }

            }
        }
    }

    public void telreset()
    {
        if (!_isDead)
        {
            canTeleport = false;
            // Moves to a random point within 5 units left or right and 1 unit up or down of
            // originalPos, keeping z.
            transform.position = new Vector3(Random.Range(originalPos.x - 5, originalPos.x + 5), Random.Range(originalPos.y - 1, originalPos.y + 1), transform.position.z);

            // telreset schedules itself again, so besides teleports after a vanish it also jumps
            // every 5 to 10 seconds while visible; the cancel keeps it to one chain.
            CancelInvoke("telreset");
            Invoke("telreset", Random.Range(5.0f, 10.0f));
        }
    }

    /// <summary>
    /// Faces down when the shooter is below the target (smaller y) and up otherwise. While
    /// _isAttacking is set it uses the loading pose for that side.
    /// </summary>
    private void alive()
    {
        if (transform.position.y < posPlayer.y)
        {
            if (!_isAttacking)
            {
                stateEnemy = ANIM_DOWN;
            }
            else
            {
                stateEnemy = ANIM_LOAD_DOWN;
            }
        }
        else
        {

            if (!_isAttacking)
            {
                stateEnemy = ANIM_UP;
            }
            else
            {
                stateEnemy = ANIM_LOAD_UP;
            }
        }
    }

    public void performAttack()
    {
        // Each shot picks a fresh target and spawns a bolt owned by this shooter. It then sets
        // _isAttacking with index 0 so alive() switches to the firing pose, and reschedules itself
        // 2 to 4 s later. Once dead it returns without rescheduling, which ends the chain.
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

            Vector3 forDirection = (posPlayer - transform.position).normalized;
            float angleDirection = 0;
            if (forDirection != Vector3.zero)
            {
                angleDirection = Mathf.Atan2(forDirection.y, forDirection.x) * Mathf.Rad2Deg;
            }

            GameObject attack = Instantiate(Resources.Load("prefabs/Attack/BoltAttack"), transform.position,
                new Quaternion(0, 0, 0, 0)) as GameObject;
            attack.GetComponent<Bullet>().addSprite("bolt", infoSingleton.BULLET_ENEMY);
            attack.name = "bolt";
            attack.GetComponent<Bullet>().enemie = gameObject;

            // A shooter below its target draws the bolt at sorting order 0. Otherwise the bolt
            // draws at 10 from a spawn point nudged up, and also right for the small shooter, with
            // z set to 0.
            if (transform.position.y < posPlayer.y)
            {
                attack.GetComponent<SpriteRenderer>().sortingOrder = 0;
            }
            else
            {
                attack.GetComponent<SpriteRenderer>().sortingOrder = 10;
                if (_Big)
                {
                    attack.transform.position = new Vector3(transform.position.x, (transform.position.y + 0.1f), 0);
                }
                else
                {
                    attack.transform.position = new Vector3((transform.position.x + 0.1f), transform.position.y + 0.5f, 0);
                }
            }
            attack.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

            index = 0;
            _isAttacking = true;
            Invoke("performAttack", Random.Range(2.0f, 4.0f));
           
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
    /// Touching a player retargets numPlayerAttack to that player, and posPlayer follows it until
    /// the next shot picks again. Layer 9 and Super contacts change nothing here.
    /// </summary>
    void DoCollision(GameObject other)
    {
        if (other.layer == 9)
        {

        }
        else if (other.tag == "Player")
        {

            numPlayerAttack = other.gameObject.GetComponent<PlayerController>().numPLayer;
        }
        else if (other.tag == "Super")
        {


        }
    }
}
