/*
 * Runs a two-headed final boss. Start spawns both heads and the UI, then types the boss's line of
 * dialogue before finishTalk and, 3 s later, initCombat start the fight. Update keeps the body
 * invulnerable while the shared infoSingleton.lhead and rhead flags are both true, and plays a
 * phase animation once both are false. The end of that animation starts an attack loop:
 * performAttack picks a melee bullet or a shock effect, and each of those schedules the next
 * performAttack. Animation is table-driven: index advances at framesPerSecond and picks a sprite
 * number from the table of the current state.
 */
using UnityEngine;
public class Boss04: BadGuy {
    /// <summary>
    /// State codes held in stateEnemy; each one selects a frame table in Update's switch.
    /// </summary>
    private const int ANIM_DEAD = 0;
    private const int ANIM_SHOOT = 1;
    private const int ANIM_HIT = 2;
    private const int ANIM_STILL = 3;
    private const int ANIM_STILL_1 = 4;
    private const int ANIM_PHASE = 5;
    private const int ANIM_TALK = 6;

    public Sprite[] sprites;
    SpriteRenderer spriteRenderer;
    /// <summary>
    /// Fractional frame cursor: Update adds deltaTime times framesPerSecond and wraps it by the
    /// current table's length, so at 8 fps a 4-frame table takes half a second.
    /// </summary>
    float index ;
    /// <summary>
    /// Last sprite number drawn; the hit and phase states read it to decide when their animation is
    /// over.
    /// </summary>
    private int numSpriteActual;
    public bool change= false;
    public bool special1 = false;
    public GameObject neck;
    public GameObject neck1;
    public GameObject shadow;
    public bool actived= false;

    private GameObject head_left;
    private GameObject head_Right;

    private GameObject bossText;
    private string myText; 
    private GameStaticScenes gameStaticScenes;
    private string textFinal;
    private int charActual;

    private float framesPerSecond = 8.0f;
    public float shoots = 1.0f;

    /// <summary>
    /// Each table lists indices into sprites, in playback order.
    /// </summary>
    private int[] dead = { 2, 9, 10, 8 };
    private int[] shoot = { 3, 4, 5, 4, 3 };
    private int[] hit= { 1, 1,1,1,7,3}; 

    private int[] still = { 0}; 
    private int[] still1 = { 3}; 
    /// <summary>
    /// Entries after the first 6 are not reached, because Update leaves this state on the frame
    /// after sprite 6 appears, about half a second in.
    /// </summary>
    private int[] phase = { 0,0,0,0,6,6,6,5,5,4,3 };

    //0 muerto //1 disparo //2 hit 
    private int stateEnemy = ANIM_TALK;
    /// <summary>
    /// Position of the player picked by infoSingleton.numPlayerAttack, refreshed before each melee
    /// shot.
    /// </summary>
    private Vector3 target;

    void Start () {
        // Puts the game in talk state until finishTalk switches it to STATE_PLAY.
        infoSingleton.stateInGame = infoSingleton.STATE_TALK;
        spriteRenderer = renderer as SpriteRenderer;
        direction_enemy = 4;
        // initBoss04 must run before searchKey below, since it sets this.name, the key used to
        // fetch the dialogue line.
        initBoss04();
        initBadGuy(0, 0);

       infoSingleton.badguyGroups = 4;
        ai = infoSingleton.numPlayerAttack();

        //health
        barLifeInfo = Instantiate(
            Resources.Load(@"prefabs/Elements/BossLife"),
            transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
        // The bar and the grey label are built now but stay hidden until finishTalk shows them.
        barLifeInfo.GetComponent<BossBar>().initLife(this.gameObject,
            transform.position);
        barLifeInfo.SetActive(false);
        //info 
        textInfo = Instantiate(
            Resources.Load(@"prefabs/Efectos&Elmentos/CombatTextPro"),
            new Vector3(transform.position.x-(2.8f), transform.position.y + 1.88f,14),
            transform.rotation) as GameObject;
        textInfo.GetComponent<SpecialText>().addText("Boss",infoSingleton.grey,infoSingleton.FONT_INFO);
        textInfo.SetActive(false);

        //Talk
        bossText = Instantiate(
            Resources.Load(@"prefabs/Efectos&Elmentos/CombatTextPro"),
            new Vector3(transform.position.x, transform.position.y + 1.88f),
            transform.rotation) as GameObject;
        bossText.GetComponent<SpecialText>().addText("", infoSingleton.yellow, infoSingleton.FONT_BOSS);
        bossText.GetComponent<SpecialText>().addSize(3);
        bossText.name = "BOSS_TEXT";

        //init the Mind
        gameStaticScenes = new GameStaticScenes();
        gameStaticScenes.selectLanguage();
        gameStaticScenes.loadTexts();
        myText = gameStaticScenes.searchKey(this.name);
        textFinal = "";
        charActual = 0;
        // Starts the typewriter: reloadText runs at once and then every 0.1 s.
        InvokeRepeating("reloadText", 0f, 0.1f);
    }

    void reloadText()
    {
        // Adds one character per call and redraws the whole prefix, so a 40-character line is
        // complete after about 4 s.
        if (charActual < myText.Length)
        {
            textFinal += myText[charActual];
            charActual++;
            bossText.GetComponent<SpecialText>().addText(textFinal, infoSingleton.yellow, infoSingleton.FONT_BOSS);
        }
        else
        {
            CancelInvoke("reloadText");
            // The whole line is up: it stays 2 s, then the fight begins
            Invoke("finishTalk", 2);
        }
    }

    /// <summary>
    /// Sets the name, sprite set, boss flags and health, enlarges the body 1.6 times, shifts it
    /// 0.45 right, and spawns both heads on the boss position with their own offsets; only the left
    /// one gets true.
    /// </summary>
    void initBoss04() {
        
        this.name = "The Demiurge";
        sprites = infoSingleton.boss_body_04;
        _isBoss = true;
        _endBoss = true;
        // Health scales with difficulty: at difficulty 3 the body starts with 768.
        _health = infoSingleton.dificulty * 256;
        transform.localScale *= 1.6f;
        transform.position = new Vector3(transform.position.x + 0.45f, transform.position.y, transform.position.z);
        // Both flags start true; Update watches them to hide each neck and to end invulnerability
        // once neither head is left.
        infoSingleton.lhead = true;
        infoSingleton.rhead = true;

        head_left = Instantiate(
            Resources.Load(@"prefabs/Enemies/Boss_head_04"),
            transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
        head_left.GetComponent<Boss_Head_04>().initBossHead(new Vector2(-1, -0.2f),true);

        head_Right = Instantiate(
            Resources.Load(@"prefabs/Enemies/Boss_head_04"),
            transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
        head_Right.GetComponent<Boss_Head_04>().initBossHead(new Vector2(0.8f, -0.2f),false);
    }


    /// <summary>
    /// Ends the dialogue: shows the bar and label, returns the game to STATE_PLAY and, 3 s later,
    /// initCombat releases the boss and both heads.
    /// </summary>
    public void finishTalk()
    {
        barLifeInfo.GetComponent<BossBar>().initTheBar();
        CancelInvoke("reloadText");
        Destroy(bossText.gameObject);
        barLifeInfo.SetActive(true);
        textInfo.SetActive(true);
        infoSingleton.stateInGame = infoSingleton.STATE_PLAY;
        Invoke("initCombat", 3);
    }

    void initCombat()
    {
        // In this class the body's own attack loop starts only when the phase animation ends,
        // after both heads are gone.
        stateEnemy = ANIM_STILL;
        head_left.GetComponent<Boss_Head_04>().finishTalk();
        head_Right.GetComponent<Boss_Head_04>().finishTalk();
    }

    void Update () {

        // While the game is stopped nothing advances, including the frame cursor.
        if (infoSingleton.stateInGame == infoSingleton.STATE_STOP)
        {
            return;
        }

        // Either the local _health or the Life component reaching zero triggers death.
        if (this._health < 0.01f || this.GetComponent<Life>().life <= 0)
        {
            // Runs the death sequence once; later frames see ANIM_DEAD and skip it.
            if (stateEnemy != ANIM_DEAD)
            {
                infoSingleton.numKill++;
                slay();
                stateEnemy = ANIM_DEAD;
                index = 0;
                isAnimFinish = false;
                _isDead = true;
                GetComponent<BoxCollider2D>().enabled = false;
                this.shadow.SetActive(false);
                this.neck.SetActive(false);
                this.neck1.SetActive(false);
                Destroy(barLifeInfo);
                Destroy(textInfo);
            }
        }

        // Each neck hides as soon as its own head flag clears.
        if(!infoSingleton.lhead)
        {
            this.neck.SetActive(false);
        }
        if (!infoSingleton.rhead)
        {
            this.neck1.SetActive(false);
        }

        // With both heads up the body cannot be damaged; only the end of the phase animation sets
        // invulnerable back to false.
        if (infoSingleton.lhead && infoSingleton.rhead) 
        {
            this.GetComponent<Life>().invulnerable = true;
        }
        else if (!infoSingleton.lhead && !infoSingleton.rhead && actived == false)
        {
            // actived makes the phase animation start only once, on the first frame both heads are
            // gone.
            stateEnemy = ANIM_PHASE;
            actived = true;
           
        }

        index += Time.deltaTime * framesPerSecond;
        switch (stateEnemy)
        {
            case ANIM_DEAD:
                // Plays the death frames once and holds the last: at 8 fps index passes 4 after
                // half a second, the test fails, index stops being wrapped, and sprite 8 stays.
                if (index <= dead.Length)
                {
                    index = index % dead.Length;
                    numSpriteActual = dead[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
                break;
            case ANIM_STILL:
            case ANIM_TALK:
                // Single-frame tables: index modulo 1 is always below 1, so entry 0 is drawn every
                // time.
                index = index % still.Length;
                numSpriteActual = still[(int)index];
                spriteRenderer.sprite = sprites[numSpriteActual];
                break;
            case ANIM_STILL_1:
                index = index % still1.Length;
                numSpriteActual = still1[(int)index];
                spriteRenderer.sprite = sprites[numSpriteActual];
                break;
            case ANIM_SHOOT:
                if (numSpriteActual > shoot.Length)
                {
                    stateEnemy = ANIM_STILL_1;
                }
                else
                {
                    index = index % shoot.Length;
                    numSpriteActual = shoot[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];

                }
                break;
            case ANIM_HIT:
                // Ends on the frame after sprite 7 is drawn, the only entry above the table length
                // of 6; that is index 4, about half a second after performAttack resets index to
                // 0.
                if (numSpriteActual > hit.Length)
                {
                    stateEnemy = ANIM_STILL_1;
                }
                else
                {
                    index = index % hit.Length;
                    numSpriteActual = hit[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
                break;
            case ANIM_PHASE:
                // The cutoff is shoot.Length, 5, so the exit comes on the frame after sprite 6 is
                // drawn; it then makes the body vulnerable and starts the attack loop within 1 to
                // 2 s.
                if (numSpriteActual > shoot.Length)
                {
                    this.GetComponent<Life>().invulnerable = false;
                    stateEnemy = ANIM_STILL_1;
                    Invoke("performAttack", Random.Range(1f, 2f));
                }
                else
                {
                    index = index % phase.Length;
                    numSpriteActual = phase[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
                break;

        }

        // The base class update runs on every frame that is not stopped, including after death.
        UpdateBadGuy();
    }

    /// <summary>
    /// Spawns the BossMove effect 0.5 right of and 1 below the boss, parented under the scene
    /// object GameObject.Find locates as Efects.
    /// </summary>
    void bossMove()
    {
        GameObject bossMove = Instantiate(
            Resources.Load(@"Prefabs/Efectos&Elmentos/BossMove"),
            new Vector3(transform.position.x +0.5f, transform.position.y-1,
            transform.position.z),
            new Quaternion(0, 0, 0, 0)) as GameObject;
        bossMove.transform.parent = GameObject.Find("Efects").transform;
    }

    /// <summary>
    /// Head of the attack loop: both branches play the hit animation from frame 0, then a roll
    /// under 60 of 100 fires a melee bullet after 0.3 s and any other roll a shock after 0.5 s;
    /// each follow-up reschedules this method, and the loop stops once _isDead is set.
    /// </summary>
    public void performAttack()
    {
        if (!_isDead)
        {
            if (Random.Range(0,100) < 60)
            {
                stateEnemy = ANIM_HIT;
                index = 0;
                Invoke("performAttackMele", 0.3f);
            }
            else
            {
                stateEnemy = ANIM_HIT;
                index = 0;
                Invoke("shockAttack", 0.5f);
            }

        }
    }

    /// <summary>
    /// Spawns the BossMove effect 1 below the boss, adds a CameraShake component and asks for a
    /// shake of 3, then queues the next attack in 2.5 to 3 s.
    /// </summary>
    public void shockAttack()
    {
        if (!_isDead)
        {
            GameObject bossMove = Instantiate(
            Resources.Load(@"Prefabs/Efectos&Elmentos/BossMove"),
            new Vector3(transform.position.x, transform.position.y - 1,
            transform.position.z),
            new Quaternion(0, 0, 0, 0)) as GameObject;
            bossMove.transform.parent = GameObject.Find("Efects").transform;
            this.gameObject.AddComponent("CameraShake");
            this.GetComponent<CameraShake>().addShake(3);
            Invoke("performAttack", Random.Range(2.5f, 3));
        }
    }

    /// <summary>
    /// The next attack is queued at the end even after death, but performAttack then does nothing,
    /// so the loop stops there.
    /// </summary>
    public void performAttackMele()
    {
        _isAbleToAttack = false;
        if (!_isDead)
        {
            // The target is re-read from infoSingleton on each shot.
            ai = infoSingleton.numPlayerAttack();
            if (ai == infoSingleton.PLAYER_1)
            {
                target = infoSingleton.posPlayer1;
            }
            else
            {
                target = infoSingleton.posPlayer2;
            }

            // The bullet gets the boss as owner and direction_enemy 4, then a lifetime of 50 and
            // speed 6.
            GameObject bullet = Instantiate(Resources.Load("prefabs/Mele"), transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
            bullet.name = "melee";
            //Mele
            bullet.GetComponent<Bullet>().addSprite("melee", infoSingleton.BULLET_ENEMY);

            bullet.GetComponent<Bullet>().enemie = this.gameObject;
            bullet.GetComponent<Bullet>().movementDirection = direction_enemy;
            bullet.GetComponent<Bullet>().prepareBullet();
            bullet.GetComponent<Bullet>().timeToLive = 50;
            bullet.GetComponent<Bullet>().speed = 6;
            bullet.transform.localScale = new Vector3(3.5f, 2f, 2.5f);

            //direction
            Vector3 directionPlayer = target - transform.position;
            directionPlayer.Normalize();

            float rot_z = 0;
            if (directionPlayer != Vector3.zero)
            {
                rot_z = Mathf.Atan2(directionPlayer.y, directionPlayer.x) * Mathf.Rad2Deg;
            }
            // The bullet is drawn behind when the boss is lower than the target; otherwise it goes
            // in front and starts 1 unit higher at z 0.
            if (transform.position.y < target.y)
            {

                bullet.GetComponent<SpriteRenderer>().sortingOrder = 0;
            }
            else
            {
                bullet.GetComponent<SpriteRenderer>().sortingOrder = 10;
                bullet.transform.position = new Vector3(transform.position.x, transform.position.y + 1f, 0);
            }

            Bullet ball = bullet.GetComponent("Bullet") as Bullet;
            ball.enemie = this.gameObject;
            // bullet
            Vector3 movImpulse = new Vector3(target.x - transform.position.x, target.y - transform.position.y, 0);
            // Horizontal push: any offset beyond 1 either way becomes 5 or -5, smaller ones stay,
            // so x 3 becomes 5, x -7 becomes -5 and x 0.6 stays 0.6; y is the raw vertical offset.
            if (movImpulse.x > 0)
            {
                if (movImpulse.x > 5)
                {
                    movImpulse.x = 5;
                }
                else if (movImpulse.x > 1)
                {
                    movImpulse.x = 5;
                }
            }
            else if (movImpulse.x < 0)
            {
                if (movImpulse.x < -5)
                {
                    movImpulse.x = -5;
                }
                else if (movImpulse.x < -1)
                {
                    movImpulse.x = -5;
                }
            }
            ball.movElement = movImpulse;

            // Atan2 gives 0 degrees for a target to the right; subtracting 90 turns the sprite's
            // local up axis onto the aim, so a target straight right gives -90.
            rot_z -= 90;
            bullet.transform.rotation = Quaternion.AngleAxis(rot_z, Vector3.forward);
        }
        Invoke("performAttack", Random.Range(2.5f, 3));
    }
}
