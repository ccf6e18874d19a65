/*
 * Runs a boss that first types out a line of dialogue, then after finishTalk and initCombat enters
 * a loop in which prepareAttack rolls between a melee shot, a 5 s jump toward a player, and
 * summoning skeleton minions, each path scheduling the next roll. Update draws a table-driven
 * sprite animation from stateEnemy, and ends the attack and summon states by time; the end of
 * summon spawns the minions. While jumping the boss moves toward its target, leaves fire effects
 * and damages players it touches. On death it sets the life of every object in
 * infoSingleton.listEnemies to zero, including the minions it added there.
 */
using UnityEngine;
public class Boss05 : BadGuy
{
    public Sprite[] sprites;
    SpriteRenderer spriteRenderer;
    float index;
    private int numSpriteActual;

    GameObject bossText;
    private string myText;
    private GameStaticScenes gameStaticScenes;
    private string textFinal;
    private int charActual;

    private float framesPerSecond = 5.0f;
    /// <summary>
    /// Countdown spent 0.01 per jump frame in moveplayer.
    /// </summary>
    public float hurtting = 20f;
    /// <summary>
    /// Spent 0.5 per jump frame; a fire effect spawns each time it drops below zero.
    /// </summary>
    public float firetick = 1f;

    /// <summary>
    /// Frame tables index into sprites; still alternates frames 0 and 7 at 5 fps.
    /// </summary>
    private int[] still = { 0, 7 };
    private int[] stop = { 0 };
    private int[] dead = { 11, 12 };
    private int[] jump = { 0, 1, 2, 3, 0, 4, 5, 6 };
    private int[] attack = { 9, 10, 10, 10, 9,0 };
    private int[] summon = { 7, 8, 8, 8, 8, 8 };

    /// <summary>
    /// Starts in the talk pose; initCombat switches to ANIM_STILL.
    /// </summary>
    private int stateEnemy = ANIM_TALK;
    private const int ANIM_STILL = 0;
    private const int ANIM_STOP = 1;
    private const int ANIM_DEAD = 2;
    private const int ANIM_JUMP = 3;
    private const int ANIM_ATTACK = 4;
    private const int ANIM_SUMMON = 5;
    private const int ANIM_TALK = 6;
    public GameObject shadow;
    /// <summary>
    /// Distance moved toward the target on each Update call while jumping; it is not scaled by
    /// frame time.
    /// </summary>
    private float moveSpeed = 0.01f;
    private Vector3 target;

    void Start()
    {
        infoSingleton.stateInGame = infoSingleton.STATE_TALK;
        spriteRenderer = renderer as SpriteRenderer;
        direction_enemy = 4;

        initBoss05();
        initBadGuy(0,0);
        // Set after initBadGuy, so any health it assigns is replaced; Life gets the same value as
        // current and maximum, and Update treats either reaching zero as death.
        _health = 102400;
        GetComponent<Life>().life = (int)_health;
        GetComponent<Life>().lifeMax = (int)_health;
        
        infoSingleton.badguyGroups  = 5;
        ai = infoSingleton.numPlayerAttack();

        //health
        barLifeInfo = Instantiate(
            Resources.Load(@"prefabs/Elements/BossLife"),
            transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
        barLifeInfo.GetComponent<BossBar>().initLife(this.gameObject,
            transform.position);
        barLifeInfo.SetActive(false);

        //info 
        textInfo = Instantiate(
            Resources.Load(@"prefabs/Efectos&Elmentos/CombatTextPro"),
            new Vector3(transform.position.x - (2.8f), transform.position.y + 1.88f, 14),
            transform.rotation) as GameObject;
        textInfo.GetComponent<SpecialText>().addText("Boss", infoSingleton.grey, infoSingleton.FONT_INFO);
        textInfo.SetActive(false);

        //Talk
        bossText = Instantiate(
            Resources.Load(@"prefabs/Efectos&Elmentos/CombatTextPro"),
            new Vector2(transform.position.x, transform.position.y + 1.88f),
            transform.rotation) as GameObject;
        bossText.GetComponent<SpecialText>().addText("", infoSingleton.yellow, infoSingleton.FONT_BOSS);
        bossText.GetComponent<SpecialText>().addSize(3);

        //init the Mind
        gameStaticScenes = new GameStaticScenes();
        gameStaticScenes.selectLanguage();
        gameStaticScenes.loadTexts();
        // initBoss05 set this.name above, so the dialogue is looked up under the boss name.
        myText = gameStaticScenes.searchKey(this.name);
        textFinal = "";
        charActual = 0;
        InvokeRepeating("reloadText", 0f, 0.1f);
    }

     /// <summary>
     /// Adds one character per 0.1 s call and redraws the whole prefix, so a 30-character line
     /// takes about 3 s.
     /// </summary>
     void reloadText()
    {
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
    /// Names the boss, marks it as a boss, picks its sprite set, shifts it 0.45 right and sets a
    /// fixed scale of 2, 2, 2.5.
    /// </summary>
    void initBoss05()
    {
        this.name = "Soul Collector";
        _isBoss = true;
        sprites = infoSingleton.boss_05;
        transform.position = new Vector3(transform.position.x + 0.45f, transform.position.y, transform.position.z);
        transform.localScale = new Vector3(2, 2, 2.5f);
    }

    public void finishTalk()
    {
        CancelInvoke("reloadText");
        Destroy(bossText.gameObject);
        barLifeInfo.SetActive(true);
        textInfo.SetActive(true);
        barLifeInfo.GetComponent<BossBar>().initTheBar();
        infoSingleton.stateInGame = infoSingleton.STATE_PLAY;
        Invoke("initCombat", 3);
    }

    void initCombat()
    {
        // The first roll comes 3 to 5 s after combat opens.
        Invoke("prepareAttack", Random.Range(3f, 5f));
        stateEnemy = ANIM_STILL;
    }

    void Update()
    {
        if (infoSingleton.stateInGame == infoSingleton.STATE_STOP)
        {
            return;
        }

        if (this._health < 0.01f || this.GetComponent<Life>().life <= 0)
        {
            // The stateEnemy check makes the death block run once.
            if (stateEnemy != ANIM_DEAD)
            {
                infoSingleton.numKill++;
                slay();
                stateEnemy = ANIM_DEAD;
                index = 0;
                isAnimFinish = false;
                _isDead = true;
                GetComponent<BoxCollider2D>().enabled = false;
                Destroy(barLifeInfo);
                Destroy(textInfo);
                // Every tracked enemy dies with the boss, including minions added by invokateSkel.
                for (int i = 0; i < infoSingleton.listEnemies.Count; i++)
                {
                    infoSingleton.listEnemies[i].GetComponent<Life>().life = 0;
                }
            }
        }
            // Frame cursor at 5 fps; each state below wraps it by its own table length.
            index += Time.deltaTime * framesPerSecond;
        switch (stateEnemy)
        {
            case ANIM_DEAD:
                // Death frames play once: after index passes 2, about 0.4 s, the test fails, index
                // stops being wrapped and the last frame drawn stays.
                if (index <= dead.Length)
                {
                    index = index % dead.Length;
                    numSpriteActual = dead[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
                break;
            case ANIM_STILL:
            case ANIM_TALK:
                index = index % still.Length;
                numSpriteActual = still[(int)index];
                spriteRenderer.sprite = sprites[numSpriteActual];
                break;
            case ANIM_STOP:
                if (index <= stop.Length)
                {
                    index = index % stop.Length;
                    numSpriteActual = stop[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
                break;
            case ANIM_JUMP:
                // The jump cycle loops for as long as the state lasts, and the boss steps toward
                // its target on each frame of it.
                index = index % jump.Length;
                numSpriteActual = jump[(int)index];
                spriteRenderer.sprite = sprites[numSpriteActual];
                moveplayer();
                break;
            case ANIM_ATTACK:
                // index is not reset on entry, so it starts from the still cursor, between 0 and
                // 2, and the state ends once it passes 6, after about 0.8 to 1.2 s at 5 fps.
                if (index > attack.Length)
                {
                    stateEnemy = ANIM_STILL;
                }
                else
                {
                    index = index % attack.Length;
                    numSpriteActual = attack[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
                break;
            case ANIM_SUMMON:
                // Same timing as the attack state; on exit the minions are summoned and the next
                // roll comes 3 to 6 s later.
                if (index > summon.Length)
                {
                    stateEnemy = ANIM_STILL;
                    swingattack();
                    Invoke("prepareAttack", Random.Range(3f, 6f));
                }
                else
                {
                    index = index % summon.Length;
                    numSpriteActual = summon[(int)index];
                    spriteRenderer.sprite = sprites[numSpriteActual];
                }
                break;

        }
        UpdateBadGuy();
    }

    /// <summary>
    /// Rolls 0 to 99: below 30 shoots after 0.3 s and rolls again 2 s later, 30 to 59 jumps for 5
    /// s, 60 and above summons, and Update schedules the next roll when that animation ends.
    /// </summary>
    void prepareAttack()
    {
        if (!_isDead)
        {
            int rand = Random.Range(0, 100);
            if (rand < 30)
            {
                stateEnemy = ANIM_ATTACK;
                Invoke("shoot", 0.3f);
                Invoke("prepareAttack", 2);
            }
            else if (rand < 60)
            {
                stateEnemy = ANIM_JUMP;
                Invoke("stopJump", 5);
            }
            else
            {
                stateEnemy = ANIM_SUMMON;
            }
        }
            
    }

    /// <summary>
    /// Ends a jump unless dead; the next roll follows in 3 to 6 s.
    /// </summary>
    void stopJump()
    {
        if (!_isDead)
        {
            stateEnemy = ANIM_STILL;
            Invoke("prepareAttack", Random.Range(3f, 6f));
        }
    }

    public void shoot()
    {
        _isAbleToAttack = false;
        if (!_isDead && stateEnemy != ANIM_JUMP)
        {
            ai = infoSingleton.numPlayerAttack();
            if (ai == infoSingleton.PLAYER_1)
            {
                target = infoSingleton.posPlayer1;
            }
            else
            {
                target = infoSingleton.posPlayer2;
            }

            // The bullet starts 1.6 below the boss, but its aim and push are measured from the
            // boss position.
            GameObject bullet = Instantiate(Resources.Load("prefabs/Mele"), new Vector3(transform.position.x, transform.position.y - 1.6f, transform.position.z), new Quaternion(0, 0, 0, 0)) as GameObject;
            bullet.name = "melee";
            //Mele
            bullet.GetComponent<Bullet>().addSprite("melee", infoSingleton.BULLET_ENEMY);
            bullet.GetComponent<Bullet>().timeToLive = 50;
            bullet.GetComponent<Bullet>().speed = 6;
            bullet.transform.localScale = new Vector3(4, 2f, 2.5f);

            Vector3 directionPlayer = target - transform.position;
            directionPlayer.Normalize();

            float rot_z = 0;
            if (directionPlayer != Vector3.zero)
            {
                rot_z = Mathf.Atan2(directionPlayer.y, directionPlayer.x) * Mathf.Rad2Deg;
            }

            Bullet ball = bullet.GetComponent("Bullet") as Bullet;
            ball.enemie = this.gameObject;

            // forca do ataque
            Vector3 movImpulse = new Vector3(target.x - transform.position.x, target.y - transform.position.y, 0);
            // Any horizontal offset beyond 1 either way becomes 5 or -5 and smaller ones stay, so
            // x 2 becomes 5 and x -0.4 stays -0.4.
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

            // With 0 degrees pointing right, subtracting 90 turns the sprite's up axis toward the
            // target.
            rot_z -= 90;
            // ponho o bullet de lado
            bullet.transform.rotation = Quaternion.AngleAxis(rot_z, Vector3.forward);
        }
    }

    public void swingattack()
    {
        // Four minions spawn per summon, one and two units left and right and two below, but only
        // while infoSingleton.badguyCount is under 15.
        if (infoSingleton.badguyCount < 15) {  
            invokateSkel(new Vector2(-2, -2));
            invokateSkel(new Vector2(-1f, -2));
            invokateSkel(new Vector2(1, -2));
            invokateSkel(new Vector2(2f, -2));
        }
    }

    /// <summary>
    /// Each minion is initialised, activated, parented under the scene object Enemys and added to
    /// listEnemies, which the death block in Update sets to zero life.
    /// </summary>
    void invokateSkel(Vector2 posChange)
    {
            GameObject badGuyInvok = Instantiate(
                Resources.Load(@"prefabs/Enemies/SkelMinion"),
                new Vector3(transform.position.x + posChange.x, transform.position.y + posChange.y,
                transform.position.z),
                new Quaternion(0, 0, 0, 0)) as GameObject;
            badGuyInvok.GetComponent<SkelMinion>().skelMinionInit(false);
            badGuyInvok.SetActive(true);
            badGuyInvok.transform.parent = GameObject.Find("Enemys").transform;
            infoSingleton.listEnemies.Add(badGuyInvok);
    }

    /// <summary>
    /// Runs on each jump frame: re-reads the position of the player in ai, steps 0.01 toward it
    /// keeping the boss's own z, then runs two counters.
    /// </summary>
    public void moveplayer()
    {
        if (ai == infoSingleton.PLAYER_1)
        {
            target = infoSingleton.posPlayer1;
        }
        else
        {
            target = infoSingleton.posPlayer2;
        }

        transform.position = Vector3.MoveTowards(transform.position, new Vector3(target.x, target.y, transform.position.z), moveSpeed);
        // hurtting starts at 20 and loses 0.01 per call, so after about 2000 calls it drops below
        // 0.01; _isProjectile is true for that one call, the counter restarts at 30, and the next
        // call sets it false again.
        hurtting = hurtting - 0.01f;
        //strength to Hurt
        if (hurtting < 0.01f)
        {
            _isProjectile = true;
            hurtting = 30;
        }
        else if (hurtting > 0.01f)
        {
            _isProjectile = false;
        }

        //Fire particles
        firetick = firetick -0.5f;
        // firetick goes 1, 0.5, 0, -0.5, so a fire effect spawns on every third jump frame, offset
        // at random up to 0.9 sideways and 1 vertically.
        if (firetick < 0)
        {
            firetick = 1;
            GameObject fire = Instantiate(
                    Resources.Load(@"prefabs/Efectos&Elmentos/BossFire"),
                    transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
                var fireVar = new Vector2(Random.Range(-0.9f, 0.9f), Random.Range(-1f, 1f));
            var bossFire = fire.GetComponent<BossFire>();
            bossFire.initBossFire(this.gameObject, fireVar, 0, true);
            fire.transform.parent = GameObject.Find("Efects").transform;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Contact damage applies only in the jump state, for both trigger and solid contacts.
        if (stateEnemy == ANIM_JUMP)
        {
            DoCollision(other.gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (stateEnemy == ANIM_JUMP)
        {
            DoCollision(other.gameObject);
        }
    }

    //Deal damage by jumping
    void DoCollision(GameObject other)
    {
        // A player with life above 0 takes the larger of difficulty minus a third of their armor
        // and 5 plus a fifth of the dungeon level. At difficulty 10, armor 6 and dungeon level 10
        // that is 8 against 7, so 8; with armor 15 it is 5 against 7, so 7.
        if (other.tag == "Player")
        {
            Life playerLife = other.gameObject.GetComponent("Life") as Life;
            if (playerLife.life > 0)
            {
                Life lifeObj = other.GetComponent("Life") as Life;
                // Armor comes from PlayerStats for player 1 and from PlayerStats2 for any other
                // player number.
                if (other.GetComponent<PlayerController>().numPLayer == infoSingleton.PLAYER_1)
                {
                    if (infoSingleton.dificulty - PlayerStats.Armor / 3f > 5 + infoSingleton.dungeonLvl / 5)
                    { lifeObj.Hit((int)(infoSingleton.dificulty - PlayerStats.Armor / 3f), false); }
                    else { lifeObj.Hit(5 + infoSingleton.dungeonLvl / 5, false); }
                }
                else
                {
                    if (infoSingleton.dificulty - PlayerStats2.Armor / 3f > 5 + infoSingleton.dungeonLvl / 5)
                    { lifeObj.Hit((int)(infoSingleton.dificulty - PlayerStats2.Armor / 3f), false); }
                    else { lifeObj.Hit(5 + infoSingleton.dungeonLvl / 5, false); }
                }
            }
        }
    }



}
