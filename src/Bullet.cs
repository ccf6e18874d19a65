/*
 * Drives one projectile or melee hit object through two states. addSprite or prepareBullet picks
 * its frame set, owner and collider offset. FixedUpdate then moves it in an idle state (force,
 * looping frames, timeToLive countdown) and a dead state (asleep, dead frames played once, then
 * destroyed), while the collision callbacks feed DoCollision. Enemy bullets roll a player's dodge,
 * guard and armour, and player bullets roll crit and proc flags into infoSingleton that
 * searchDamange consumes to pick one damage formula. The GameObject name, not the sprite set,
 * decides which per-kind branch FixedUpdate and searchDamange take.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

    /// <summary>
    /// Frames loaded from Resources by addSprite; idleBullet and deadBullet hold indices into this
    /// array, so it needs more entries than their largest index, five for fire and bolt.
    /// </summary>
    public Sprite[] sprite;

    const int STATE_IDLE = 0;
    const int STATE_DEAD = 1;
	
	SpriteRenderer spriteRenderer;
	
	/// <summary>
	/// STATE_IDLE or STATE_DEAD; it starts at 0, so a new bullet is idle and moving.
	/// </summary>
	int stateBullet;
	
	/// <summary>
	/// Fractional animation position: it grows by framesPerSecond per second in FixedUpdate and is
	/// wrapped or checked against the current frame table before being cast to an index.
	/// </summary>
	float index;

    public int movementDirection;
    /// <summary>
    /// Direction of travel; FixedUpdate adds movElement * speed as a force on every idle step, so
    /// the force is applied again and again rather than once.
    /// </summary>
    public  Vector3 movElement;

    public int power = 100;

    public bool destroyOnHitWall = true;

    /// <summary>
    /// Physics steps left before the bullet dies on its own; -1 means no limit.
    /// </summary>
    public int timeToLive = -1;

    /// <summary>
    /// Shooter of an enemy bullet; its BadGuy flags scale the damage or shield loss, and null
    /// counts as an ordinary enemy.
    /// </summary>
    public GameObject enemie;
    /// <summary>
    /// A sword bullet is repositioned next to this object on each idle step, so a sword needs it
    /// set.
    /// </summary>
    public GameObject player;
    public int numPlayer;

    /// <summary>
    /// A charged shot always takes the first damage formula in searchDamange and marks ordinary
    /// enemies with _powerDeath.
    /// </summary>
    public bool isChargeBullet;

    /// <summary>
    /// Label written by searchDamange and passed to Life.Hit right after it.
    /// </summary>
    string textHit;

	float framesPerSecond = 15.0f;

   /// <summary>
   /// Defaults only; addSprite replaces both tables for every sprite name.
   /// </summary>
   int[] idleBullet = new int[] { 0, 1, 2 };
   int[] deadBullet = new int[] { 1 };
	
	
	public float speed = 5f;
	
	public bool rotating = true;

    /// <summary>
    /// Stays BULLET_PLAYER unless addSprite is given another type; DoCollision does nothing for a
    /// value that is neither bullet type.
    /// </summary>
    int typeBullet = infoSingleton.BULLET_PLAYER;

	
	// Use this for initialization
	void Start () {
		// FixedUpdate draws through this reference, and Start runs before the first FixedUpdate.
		spriteRenderer = renderer as SpriteRenderer;
	}

    public void prepareBullet(Vector2 directionBuller, float angleBullet)
    {
        // FixedUpdate and searchDamange branch on this name, so it has to match the fire frames
        // loaded on the next line.
        name = "fire";
        addSprite("fire", infoSingleton.BULLET_PLAYER);
        // Speed and direction are set on the Bullet component found on this same object.
        Bullet bullet = GetComponent("Bullet") as Bullet;

        bullet.speed = 2.5f;
        bullet.movElement = directionBuller;
        transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        // Turns the sprite about the z axis by angleBullet degrees; the direction of travel comes
        // only from directionBuller.
        transform.rotation = Quaternion.AngleAxis(angleBullet, Vector3.forward);
        

    }

    public void addSprite(string nameSprite, int bulletTye)
    {
        // The owner defaults to player one.
        addSprite(nameSprite, bulletTye, infoSingleton.PLAYER_1);
    }

    public void addSprite(string nameSprite, int bulletTye, int playerNumber)
    {
        typeBullet = bulletTye;
        numPlayer = playerNumber;
        // Loads every sprite under efectos/<name>; the tables below assume that folder's frame
        // order.
        sprite = Resources.LoadAll<Sprite>("efectos/" + nameSprite);

        // Each known name sets its idle loop, dead sequence and collider offset; fire, arrow and
        // unknown names need a BoxCollider2D and bolt a CircleCollider2D, otherwise GetComponent
        // yields null and setting center throws.
        if (nameSprite == "fire")
        {
            idleBullet = new int[] { 0, 1 };
            deadBullet = new int[] { 2, 3, 4 };
            GetComponent<BoxCollider2D>().center= new Vector2(0.0f, 0.0f);
        }
        else if (nameSprite == "bolt")
        {
            idleBullet = new int[] { 0, 1, 2, 3 };
            deadBullet = new int[] { 4 };
            // Bolt loops its four idle frames at 30 fps, twice the 15 fps default.
            framesPerSecond = 30.0f;
            GetComponent<CircleCollider2D>().center = new Vector2(0.0f, 0.0f);
        }
        else if (nameSprite == "arrow")
        {
            // A one-element int array holds 0, so arrows and unknown names show frame 0 while idle
            // and frame 1 when dead.
            idleBullet = new int[1];
            deadBullet = new int[] { 1 };
            GetComponent<BoxCollider2D>().center = new Vector2(0.0f, 0.0f);
        }
        else
        {
            idleBullet = new int[1];
            deadBullet = new int[] { 1 };
            GetComponent<BoxCollider2D>().center = new Vector2(0.0f, 0.0f);
        }

    }

    public void prepareBullet()
    {
    }

	void FixedUpdate () {


        // Returning here also freezes the timeToLive countdown, so lifetimes count only unpaused
        // physics steps.
        if (RoomManager.Instance.Pause)
        {
            return;
        }

            // Trace with timeToLive 3: three steps count it down to 0, the fourth switches to
            // STATE_DEAD and leaves it at -1, which stops the countdown.
            if (timeToLive != -1)
            {
                if (timeToLive == 0)
                {
                    stateBullet = STATE_DEAD;
                    index = 0;
                    if (name == "bolt")
                    {
                        // Slows the single dead frame: at a 0.02 s step index grows 0.14 per step
                        // instead of 0.6, so the frame stays about 8 steps instead of 2.
                        framesPerSecond = 7;
                    }
                }
                timeToLive--;
            }

		// Idle bullets are pushed every step; dead ones are put to sleep so they stay where they
		// died while the dead frames play.
		if (stateBullet == STATE_IDLE) {
			gameObject.rigidbody2D.AddForce (movElement * speed);
		} else {
			gameObject.rigidbody2D.Sleep();
		}
		// At a 0.02 s fixed step and 15 fps, index grows 0.3 per step, so each frame shows for
		// three or four steps.
		index += Time.fixedDeltaTime * framesPerSecond;
		
		switch (stateBullet) {
			case STATE_IDLE:
			// A sword plays its idle strip once; when index passes the table length the object is
			// destroyed.
			if (name == "sword")
			{
                if (index > idleBullet.Length)
                {
                    Destroy(gameObject);
                }
                // Destroy only takes effect after this step, so the wrap keeps the index in range
                // for the sprite lookup below.
                index = index%idleBullet.Length;
				spriteRenderer.sprite = sprite[idleBullet[(int)index]];
                // The sword sticks to the player on the side given by movementDirection: 0 above
                // and 2 below, both mirrored and keeping the sword's x; 3 to the left at the
                // player's height; 1 to the right keeping the sword's own y. Other values leave it
                // where it is.
                switch (movementDirection)
                {
                    case 0:
                        transform.position = new Vector3(transform.position.x, player.transform.position.y + 0.5f, transform.position.z);
                        transform.localScale = new Vector3(-1, 1, 1);
                        break;
                    case 2:
                        transform.position = new Vector3(transform.position.x, player.transform.position.y - 0.5f, transform.position.z);
                        transform.localScale = new Vector3(-1, 1, 1);
                        break;
                    case 3:
                        transform.position = new Vector3(player.transform.position.x - 0.5f, player.transform.position.y, transform.position.z);

                        break;
                    case 1:
                        transform.position = new Vector3(player.transform.position.x + 0.5f, transform.position.y, transform.position.z);

                        break;
                }
                
			}
            else if (name == "melee")
            {
                // Melee, bolt and fire loop their idle frames for as long as they stay idle.
                index = index % idleBullet.Length;
                spriteRenderer.sprite = sprite[idleBullet[(int)index]];
            }
            else if (name == "bolt")
            {
                index = index % idleBullet.Length;
                spriteRenderer.sprite = sprite[idleBullet[(int)index]];
                // The bolt also drifts 0.03 units per physics step toward the stored position of
                // the player given by numPlayer, on top of the force added above.
                if (numPlayer == infoSingleton.PLAYER_1)
                {
                    transform.position = Vector3.MoveTowards(transform.position, infoSingleton.posPlayer1, 0.03f);
                }
                else
                {
                    transform.position = Vector3.MoveTowards(transform.position, infoSingleton.posPlayer2, 0.03f);
                }
            }
            else if (name == "fire")
            {
                index = index % idleBullet.Length;
                spriteRenderer.sprite = sprite[idleBullet[(int)index]];
                // Sorting order from height: y = -2.5 gives 2500 and y = 2 gives 9998000. Any
                // point at or above zero therefore sorts above every point below it, and within
                // each half a lower y sorts higher.
                if (transform.position.y < 0)
                {
                    GetComponent<SpriteRenderer>().sortingOrder = (int)(transform.position.y * -1000);
                }
                else
                {
                    GetComponent<SpriteRenderer>().sortingOrder = 10000000 + (int)(transform.position.y * -1000);
                }

                GetComponent<SpriteRenderer>().sortingLayerName = "Hero";
            }
				
			break;
			
			case STATE_DEAD:
			// A sword never leaves IDLE through a hit (DoCollision skips that for swords); it only
			// gets here through timeToLive and has no dead frames, so it goes at once.
			if (name == "sword")
			{
				Destroy(gameObject);
			}
            else if (name == "arrow")
            {
                // Arrows vanish as soon as they die, without showing their dead frame.
                Destroy(gameObject);
            }
            else
            {
                // Other kinds play the dead table once from index 0 and are then destroyed; fire's
                // three dead frames at 15 fps and a 0.02 s step take about eleven steps.
                if (index > deadBullet.Length)
                {
					Destroy(gameObject);
				} else {
					index = index%deadBullet.Length;
					spriteRenderer.sprite = sprite[deadBullet[(int)index]];
				}
			}
			break;
		}
		
	}
	
	/// <summary>
	/// Triggers only count while idle, so a bullet that is already dying cannot hit again; objects
	/// tagged Decoracion are passed through.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other){
        if (stateBullet == STATE_IDLE)
        {
            if (other.tag != "Decoracion")
            {
                DoCollision(other.gameObject);
            }
        }
	}
	
	/// <summary>
	/// Solid collisions use the same idle check but no tag filter; DoCollision does the filtering
	/// by bullet type.
	/// </summary>
	void OnCollisionEnter2D (Collision2D other){
        if (stateBullet == STATE_IDLE)
        {
            DoCollision(other.gameObject);
        }
	}
    void DoCollision(GameObject other)
    {
        if (RoomManager.Instance.Pause)
        {
            return;
        }

        // Enemy bullets ignore enemies, effects and decoration, and any target not tagged Player
        // returns before the wall check below.
        if (typeBullet == infoSingleton.BULLET_ENEMY)
        {
            if (other.tag == "Enemy" || other.tag == "Efectos" || other.tag == "Decoracion")
            {
                return;
            }
            Life health = other.GetComponent("Life") as Life;
            if (other.tag == "Player")
            {
                // The bullet dies on any player hit before the dodge roll, so a blocked or dodged
                // shot still disappears.
                stateBullet = STATE_DEAD;
                index = 0;
                if (name == "bolt")
                {
                    framesPerSecond = 7;
                }
            }
            else
            {// no es necesario seguir
                return;
            }
            if (health == null)
            {
                if (destroyOnHitWall)
                {
                    stateBullet = STATE_DEAD;
                    index = 0;
                }
            }
            else
            {
                Life bulletHealth = gameObject.GetComponent("Life") as Life;
                // Needs a Life on the bullet itself, and one with no life left deals nothing; the
                // struck player needs a PlayerController.
                if (bulletHealth.life > 0)
                {
                    if (health.type != TYPE.WEAPON)
                    {

                        if (other.gameObject.GetComponent<PlayerController>().numPLayer == infoSingleton.PLAYER_1)
                        {
                            // Dodge roll: Random.Range(0, 200) gives 0 to 199, and the hit lands
                            // only when the roll is above Defend, so Defend 50 lets 149 of 200
                            // rolls through.
                            if (PlayerStats.Defend < Random.Range(0, 200))
                            {
                                // A guarding player takes no health damage and loses shield points
                                // instead: 2 from a big enemy, 5 from a boss, 1 otherwise or when
                                // the shooter is unknown.
                                if ((other.gameObject.GetComponent<PlayerController>().numPLayer == infoSingleton.PLAYER_1 && PlayerStats.isGuard)
                                    || (other.gameObject.GetComponent<PlayerController>().numPLayer == infoSingleton.PLAYER_2 && PlayerStats2.isGuard))
                                {
                                    AudioSource.PlayClipAtPoint(infoSingleton.BLOCKSND, Camera.main.transform.position);

                                    if (enemie != null)
                                    {
                                        if (enemie.GetComponent<BadGuy>()._Big)
                                        {
                                            PlayerStats.actualLifeShield -= 2;
                                        }
                                        else if (enemie.GetComponent<BadGuy>()._isBoss)
                                        {
                                            PlayerStats.actualLifeShield -= 5;
                                        }
                                        else
                                        {
                                            PlayerStats.actualLifeShield -= 1;
                                        }
                                    }
                                    else
                                    {
                                        PlayerStats.actualLifeShield -= 1;
                                    }
                                }
                                else if (infoSingleton.dificulty - ((PlayerStats.Armor / 3)) > 5 + infoSingleton.dungeonLvl / 5)
                                {
                                    int damage = (int)(infoSingleton.dificulty - (PlayerStats.Armor / 3));
                                    if (enemie != null && enemie.GetComponent<BadGuy>()._Big)
                                    {
                                        damage = (int)(damage * 1.5f);
                                    }
                                    else if (enemie != null && enemie.GetComponent<BadGuy>()._isBoss)
                                    {
                                        damage = (int)(damage * 3.5f);
                                    }
                                    health.Hit(damage, false, string.Empty);
                                }
                                else
                                {
                                    // Otherwise the floor itself is dealt: 7 at dungeonLvl 10, 10
                                    // from a big enemy, 24 from a boss.
                                    int d = 5 + infoSingleton.dungeonLvl / 5;
                                    if (enemie != null && enemie.GetComponent<BadGuy>()._Big)
                                    {
                                        d = (int)(d * 1.5f);
                                    }
                                    else if (enemie != null && enemie.GetComponent<BadGuy>()._isBoss)
                                    {
                                        d = (int)(d * 3.5f);
                                    }
                                    health.Hit(d, false, string.Empty);
                                }
                            }
                        }
                        else
                        {
                            // Player two goes through the same rolls against PlayerStats2.
                            if (PlayerStats2.Defend < Random.Range(0, 200))
                            {
                                if ((other.gameObject.GetComponent<PlayerController>().numPLayer == infoSingleton.PLAYER_2 && PlayerStats2.isGuard))
                                {
                                    AudioSource.PlayClipAtPoint(infoSingleton.BLOCKSND, Camera.main.transform.position);

                                    if (enemie != null && enemie.GetComponent<BadGuy>()._Big)
                                    {
                                        PlayerStats2.actualLifeShield -= 2;
                                    }
                                    else if (enemie != null && enemie.GetComponent<BadGuy>()._isBoss)
                                    {
                                        PlayerStats2.actualLifeShield -= 5;
                                    }
                                    else
                                    {
                                        PlayerStats2.actualLifeShield -= 1;
                                    }
                                }
                                else if (infoSingleton.dificulty - ((PlayerStats2.Armor / 3)) > 5 + infoSingleton.dungeonLvl / 5)
                                {
                                    int damage = (int)(infoSingleton.dificulty - (PlayerStats2.Armor / 3));
                                    if (enemie != null && enemie.GetComponent<BadGuy>()._Big)
                                    {
                                        damage = (int)(damage * 1.5f);
                                    }
                                    else if (enemie != null && enemie.GetComponent<BadGuy>()._isBoss)
                                    {
                                        damage = (int)(damage * 3.5f);
                                    }
                                    health.Hit(damage, false, string.Empty);
                                }
                                else
                                {
                                    int d = 5 + infoSingleton.dungeonLvl / 5;
                                    if (enemie != null && enemie.GetComponent<BadGuy>()._Big)
                                    {
                                        d = (int)(d * 1.5f);
                                    }
                                    else if (enemie != null && enemie.GetComponent<BadGuy>()._isBoss)
                                    {
                                        d = (int)(d * 3.5f);
                                    }
                                    health.Hit(d, false, string.Empty);
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (typeBullet == infoSingleton.BULLET_PLAYER)
        {
            // Player bullets pass through players.
            if (other.tag == "Player")
            {
                return;
            }
            Life health = other.GetComponent("Life") as Life;
            // An enemy hit records the enemy's name and kills the bullet, except for a sword,
            // which stays idle and can hit further enemies until its animation ends; index is
            // reset either way.
            if (other.tag == "Enemy")
            {
                infoSingleton.nameEnemey_P1 = other.gameObject.name;
                if (name != "sword")
                {
                    stateBullet = STATE_DEAD;
                }
                index = 0;

                // Crit and proc are rolled here and left as flags in infoSingleton for
                // searchDamange; Crit 25 against Random.Range(0, 100) succeeds on rolls 0 to 24, a
                // 25% chance.
                if (numPlayer == infoSingleton.PLAYER_1)
                {
                    if (PlayerStats.Crit > Random.Range(0, 100))
                    {
                        infoSingleton.crit = true;
                    }
                    if (PlayerStats.Proc > Random.Range(0, 100))
                    {
                        infoSingleton.abilitychance = true;
                    }
                }
                else
                {
                    if (PlayerStats2.Crit > Random.Range(0, 100))
                    {
                        infoSingleton.crit_P2 = true;
                    }
                    if (PlayerStats2.Proc > Random.Range(0, 100))
                    {
                        infoSingleton.abilitychance = true;
                    }
                }
            }
            // A target without Life, such as a wall, kills the bullet when destroyOnHitWall is
            // set.
            if (health == null)
            {
                if (destroyOnHitWall)
                {
                    stateBullet = STATE_DEAD;
                    index = 0;
                }
            }
            else
            {
                Life bulletHealth = gameObject.GetComponent("Life") as Life;
                if (bulletHealth.life > 0)
                {
                    // Only non-weapon targets of a different alignment take damage; if this test
                    // fails, the flags rolled above stay pending for a later hit.
                    if (health.type != TYPE.WEAPON && health.aligment != bulletHealth.aligment)
                    {
                        textHit = string.Empty;
                        int power = searchDamange(health, other);
                        health.Hit(power, true, textHit);

                        // Publishes the target's name and remaining life in the player-one slots,
                        // whichever player fired.
                        infoSingleton.nameEnemey_P1 = other.gameObject.name;
                        infoSingleton.lifeEnemey_P1 = health.life;
                        infoSingleton.lifeMaxEnemey_P1 = health.lifeMax;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Picks one damage formula in priority order: crit or charge, instant kill, boss chop, double
    /// hit, aura proc, then plain damage. It may set textHit, spawn combat text or mark the enemy,
    /// and returns the damage plus 1. The later checks read the enemy's BadGuy component.
    /// </summary>
    int searchDamange(Life health, GameObject enemy)
    {
        float damage = 0;
        if (infoSingleton.crit || isChargeBullet || infoSingleton.crit_P2)
        {
            infoSingleton.crit = infoSingleton.crit_P2 = false; // spent on this hit, like abilitychance below
            if (isChargeBullet)
            {
                if (numPlayer == infoSingleton.PLAYER_1)
                {
                    // Charge damage with Damage 10, Critical 5 and Armor 6 is 26, returned as 27.
                    damage = PlayerStats.Damage + PlayerStats.Critical * 2 + PlayerStats.Armor;
                }
                else
                {
                    damage = PlayerStats2.Damage + PlayerStats2.Critical * 2 + PlayerStats2.Armor;
                }
                textHit = " Chop!";
            }
            else
            {
                damage = numPlayer == infoSingleton.PLAYER_1 ? PlayerStats.CritDamage : PlayerStats2.CritDamage;
                textHit = " Crit!";
            }
            AudioSource.PlayClipAtPoint(infoSingleton.SWORDCRITSND, Camera.main.transform.position);
        }
        else if ((numPlayer == infoSingleton.PLAYER_1 ? PlayerStats.Instant : PlayerStats2.Instant) > Random.Range(0, 150) && !enemy.GetComponent<BadGuy>()._isBoss && !enemy.GetComponent<BadGuy>()._endBoss && !enemy.GetComponent<BadGuy>()._endBossHead && !enemy.GetComponent<BadGuy>()._Big)
        {
            // Instant kill is rolled against 0 to 149 and applies only to ordinary enemies; the
            // damage is one more than the remaining life, so life 30 becomes 31 and then 32 after
            // the final +1.
            damage = health.life + 1;
            // The combat text's height above the bullet depends on the bullet's name and on the
            // enemy's size flags.
            GameObject combatText = null;
            if (name == "Frost King")
            {
                combatText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x, transform.position.y + 0.5f, 14.0F), new Quaternion(0, 0, 0, 0)) as GameObject;
            }
            else if (enemy.GetComponent<BadGuy>()._isBoss)
            {
                combatText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x, transform.position.y + 1.5f, 14.0F), new Quaternion(0, 0, 0, 0)) as GameObject;
            }
            else if (enemy.GetComponent<BadGuy>()._Big)
            {
                combatText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x, transform.position.y + 1f, 14.0F), new Quaternion(0, 0, 0, 0)) as GameObject;
            }
            else
            {
                combatText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x, transform.position.y + 0.5f, 14.0F), new Quaternion(0, 0, 0, 0)) as GameObject;
            }

            combatText.GetComponent<SpecialText>().addText("-" + damage + "DEATHSTRIKE", infoSingleton.red, infoSingleton.FONT_DEATHSTRIKE);
        }
        else if ((numPlayer == infoSingleton.PLAYER_1 ? PlayerStats.Chop : PlayerStats2.Chop) > Random.Range(0, 125) && enemy.GetComponent<BadGuy>()._isBoss &&
            !enemy.GetComponent<BadGuy>()._endBoss && !enemy.GetComponent<BadGuy>()._endBossHead && !enemy.GetComponent<BadGuy>()._Big)
        {
            // Boss chop is rolled against 0 to 124 and deals half the boss's remaining life plus
            // base damage; life 200 with Damage 10 gives 110, returned as 111.
            damage = health.life * 0.5f + (numPlayer == infoSingleton.PLAYER_1 ? PlayerStats.Damage : PlayerStats2.Damage);
        }
        else if (Random.Range(0, 100) < (numPlayer == infoSingleton.PLAYER_1 ? PlayerStats.Cleave : PlayerStats2.Cleave))
        {
            // Double hit happens when a roll of 0 to 99 falls below Cleave.
            damage = (numPlayer == infoSingleton.PLAYER_1 ? PlayerStats.Damage : PlayerStats2.Damage) * 2;
            textHit = " Double!";
        }
        else if (infoSingleton.abilitychance)
        {
            // The firing player's aura type sets how much AuraDamage is added to Damage: types 1,
            // 2 and unknown add all of it, 0 and 5 half, 3 and 4 a third, and 6 a quarter.
            // AuraDamage 40 and Damage 10 under type 6 give 20, returned as 21.
            if ((infoSingleton.playerAuraType_P1 == 1 && numPlayer == infoSingleton.PLAYER_1)
               || (infoSingleton.playerAuraType_P2 == 1 && numPlayer == infoSingleton.PLAYER_2))
            {
                damage = numPlayer == infoSingleton.PLAYER_1 ? PlayerStats.AuraDamage + PlayerStats.Damage : PlayerStats2.AuraDamage + PlayerStats2.Damage;
            }
            else if ((infoSingleton.playerAuraType_P1 == 0 && numPlayer == infoSingleton.PLAYER_1)
               || (infoSingleton.playerAuraType_P2 == 0 && numPlayer == infoSingleton.PLAYER_2))
            {
                damage = numPlayer == infoSingleton.PLAYER_1 ? (PlayerStats.AuraDamage / 2) + PlayerStats.Damage : (PlayerStats2.AuraDamage / 2) + PlayerStats2.Damage;
            }
            else if ((infoSingleton.playerAuraType_P1 == 2 && numPlayer == infoSingleton.PLAYER_1)
               || (infoSingleton.playerAuraType_P2 == 2 && numPlayer == infoSingleton.PLAYER_2))
            {
                damage = numPlayer == infoSingleton.PLAYER_1 ? PlayerStats.AuraDamage + PlayerStats.Damage : PlayerStats2.AuraDamage + PlayerStats2.Damage;
            }
            else if ((infoSingleton.playerAuraType_P1 == 4 && numPlayer == infoSingleton.PLAYER_1)
               || (infoSingleton.playerAuraType_P2 == 4 && numPlayer == infoSingleton.PLAYER_2))
            {
                damage = numPlayer == infoSingleton.PLAYER_1 ? (PlayerStats.AuraDamage / 3) + PlayerStats.Damage : (PlayerStats2.AuraDamage / 3) + PlayerStats2.Damage;
            }
            else if ((infoSingleton.playerAuraType_P1 == 3 && numPlayer == infoSingleton.PLAYER_1)
               || (infoSingleton.playerAuraType_P2 == 3 && numPlayer == infoSingleton.PLAYER_2))
            {
                damage = numPlayer == infoSingleton.PLAYER_1 ? (PlayerStats.AuraDamage / 3) + PlayerStats.Damage : (PlayerStats2.AuraDamage / 3) + PlayerStats2.Damage;
            }
            else if ((infoSingleton.playerAuraType_P1 == 5 && numPlayer == infoSingleton.PLAYER_1)
               || (infoSingleton.playerAuraType_P2 == 5 && numPlayer == infoSingleton.PLAYER_2))
            {
                damage = numPlayer == infoSingleton.PLAYER_1 ? (PlayerStats.AuraDamage / 2) + PlayerStats.Damage : (PlayerStats2.AuraDamage / 2) + PlayerStats2.Damage;
            }
            else if ((infoSingleton.playerAuraType_P1 == 6 && numPlayer == infoSingleton.PLAYER_1)
               || (infoSingleton.playerAuraType_P2 == 6 && numPlayer == infoSingleton.PLAYER_2))
            {
                damage = numPlayer == infoSingleton.PLAYER_1 ? (PlayerStats.AuraDamage / 4) + PlayerStats.Damage : (PlayerStats2.AuraDamage / 4) + PlayerStats2.Damage;
            }
            else
            {
                damage = numPlayer == infoSingleton.PLAYER_1 ? PlayerStats.AuraDamage + PlayerStats.Damage : PlayerStats2.AuraDamage + PlayerStats2.Damage;
            }
            infoSingleton.abilitychance = false;
        }
        else
        {
            // A plain hit with Damage 10 returns 11.
            damage = numPlayer == infoSingleton.PLAYER_1 ? PlayerStats.Damage : PlayerStats2.Damage;
        }

        // A charged shot flags ordinary enemies with _powerDeath; bosses, big enemies and end-boss
        // parts are left alone.
        if (isChargeBullet && !enemy.GetComponent<BadGuy>()._isBoss && !enemy.GetComponent<BadGuy>()._Big && !enemy.GetComponent<BadGuy>()._endBoss && !enemy.GetComponent<BadGuy>()._endBossHead)
        {
            enemy.GetComponent<BadGuy>()._powerDeath = true;
        }

        // The float damage is truncated before adding 1, so 25.5 returns 26.
        return (int)damage + 1;
    }
}
