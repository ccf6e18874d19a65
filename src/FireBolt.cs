/*
 * Drives a projectile that orbits one unit around a player and damages enemies it touches.
 * fireBoltInit must run right after spawning, because the renderer, sprite set, start state and
 * orbit phase are only assigned there. Each Update then puts the bolt at the player's stored
 * position, adds the circular offset, spins it, and steps a sprite loop chosen by stateFireBolt.
 * An enemy contact lowers health, which halves the scale or moves the bolt into a one-shot death
 * animation. The bolt deals damage through Life.Hit, and an aura-3 bolt also spawns four IceBolts.
 */
using UnityEngine;

public class FireBolt : MonoBehaviour
{
	/// <summary>
	/// These values select the case in Update's switch: PLAY states loop, and DEAD states play once
	/// and then destroy the object. ANIM_PLAY_2 has no case there, so in that state the sprite set
	/// in fireBoltInit stays on screen.
	/// </summary>
	private const int ANIM_CHAOS = 0;
	private const int ANIM_CHAOS_DEAD = 1;
	private const int ANIM_PLAY_0 = 2;
	private const int ANIM_DEAD_0 = 3;
	private const int ANIM_PLAY_1 = 4;
	private const int ANIM_DEAD_1 = 5;
	private const int ANIM_DEAD_2 = 6;
	private const int ANIM_PLAY_2 = 7;
	
	private Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	/// <summary>
	/// Update adds deltaTime times this to index, so each sprite shows for 1/8 s (about 7.5 frames
	/// at 60 fps).
	/// </summary>
	private float framesPerSecond = 8f;
	private float index;
	private int numSpriteActual;
	private float angle;
	/// <summary>
	/// This is the orbit phase fed to cos and sin in Update. fireBoltInit sets its start from pos,
	/// and Update adds 0.07 to it each frame.
	/// </summary>
	private float angulo;
	/// <summary>
	/// This is set when the bolt starts dying. It blocks further collisions and makes
	/// hitstoppertimer count down.
	/// </summary>
	public bool hitstopper;
	
	public bool destroyOnHitWall = true;
	public float health;
	public int pos;
	public bool death;
	public int power = 10;
	/// <summary>
	/// Update lowers this by 0.01 each frame while it is above zero.
	/// </summary>
	public float born = 1f;
	public float hitstoppertimer = 1f;
	public float speed = 1.5f;
	/// <summary>
	/// Sprite indices for the chaos loop.
	/// </summary>
	private int[] chaos = new int[] { 0, 1, 2, 3, 4, 5 };
	private int[] chaos_dead = new int[] { 6 };
	
	/// <summary>
	/// A new int[1] holds {0}, so this state only ever shows sprite 0.
	/// </summary>
	private int[] play_0 = new int[1];
	private int[] dead_0 = new int[] { 1 };
	private int[] play_1 = new int[] { 0, 1, 2, 3, 4, 5 };
	private int[] dead_1 = new int[] { 6 };
	private int[] play_2 = new int[1];
	private int[] dead_2 = new int[] { 1 };
	private int stateFireBolt;
	private int numPlayer;
	private int playerAuraType;

	void Start()
	{
	}

	/// <summary>
	/// health 2 means the second enemy hit starts the death animation. The first hit only halves
	/// the scale.
	/// </summary>
	public void fireBoltInit(int _pos, int _numPlayer)
	{
		health = 2f;

		pos = _pos;

		numPlayer = _numPlayer;
		// Any numPlayer other than PLAYER_1 reads the second player's aura.
		if (numPlayer == infoSingleton.PLAYER_1) {
			playerAuraType = infoSingleton.playerAuraType_P1;
		} else {
			playerAuraType = infoSingleton.playerAuraType_P2;
		}
		
		spriteRenderer = base.renderer as SpriteRenderer;
		
		// Aura values other than chaos, 0, 4 and 3 leave sprites and stateFireBolt at their
		// defaults: null and 0 (ANIM_CHAOS).
		if(playerAuraType == infoSingleton.chaos){
			sprites = infoSingleton.chaos_gem;
			stateFireBolt = ANIM_CHAOS;
		}else if(playerAuraType == 0){
			sprites = infoSingleton.iceblock;
			stateFireBolt = ANIM_PLAY_0;
		}else if(playerAuraType == 4){
			sprites = infoSingleton.gem;
			stateFireBolt = ANIM_PLAY_1;
		}else if(playerAuraType == 3){
			sprites = infoSingleton.piosonskull;
			stateFireBolt = ANIM_PLAY_2;
		}
		
		spriteRenderer.sprite = sprites[0];
		
		// Chaos and aura 0 use three slots, pos 0 to 2, spaced 90 apart. Other auras use six
		// slots, pos 0 to 5, spaced 45 apart. A pos outside the range keeps angulo at its current
		// value.
		if(playerAuraType == 0 || playerAuraType == infoSingleton.chaos){
			if (pos == 0) {
				angulo = 0f;
			} else if (pos == 1) {
				angulo = 90f;
			} else if (pos == 2) {
				angulo = 180f;
			}
		}else{
			if (pos == 0) {
				angulo = 0f;
			} else if (pos == 1) {
				angulo = 45f;
			} else if (pos == 2) {
				angulo = 90f;
			} else if (pos == 3) {
				angulo = 135f;
			} else if (pos == 4) {
				angulo = 180f;
			} else if (pos == 5) {
				angulo = 225f;
			}
		}
		
		if(playerAuraType == infoSingleton.chaos){
			sprites = infoSingleton.chaos_gem;
		}
		
		if(playerAuraType == infoSingleton.chaos){
			base.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		}else{
			base.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
		}
		
		
		// Update renames the object to "aura" once the hitstopper countdown ends.
		base.name = "bolt";
		
		if(playerAuraType == 0 || playerAuraType == infoSingleton.chaos){
			if(playerAuraType == infoSingleton.chaos){
				stateFireBolt = ANIM_CHAOS;
			}	
		}
	}

	public void Update()
	{
		if (born > 0f) {
			born -= 0.01f;
		}

		if (hitstopper) {
			hitstoppertimer -= 0.01f;
		}

		// hitstoppertimer starts at 1 and drops 0.01 per frame while hitstopper is set, so the
		// first countdown lasts about 100 frames. It then resets to 0.1, so later countdowns last
		// about 10 frames.
		if (hitstoppertimer < 0.01f) {
			base.name = "aura";
			hitstoppertimer = 0.1f;
			hitstopper = false;
		}

		// This class never changes alpha itself. The object is only destroyed here once the
		// renderer's alpha falls below 0.01.
		if (base.GetComponent<SpriteRenderer>().color.a < 0.01f) {
			Object.Destroy(base.gameObject);
		}

		if (playerAuraType == 2 || playerAuraType == 1) {
			death = true;
		}

		// Aura 3 never spins. Other auras turn 7 degrees per frame about the Z axis.
		if (playerAuraType != 3) {
			angle += 7f;
			base.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
		
		// The position is snapped to the player each frame before the offset is added, so the
		// orbit follows the player's movement.
		if(numPlayer == infoSingleton.PLAYER_1){
			base.transform.position = infoSingleton.posPlayer1;
		}else{
			base.transform.position = infoSingleton.posPlayer2;
		}
		
		
		// The offset is (-cos, sin) of angulo, with radius 1. For example, angulo 0 puts the bolt
		// one unit left of the player. Mathf works in radians, so 0.07 per frame completes a full
		// turn in about 90 frames.
		base.transform.position = new Vector3(Mathf.Cos(angulo) * -1f + base.transform.position.x, Mathf.Sin(angulo) * 1f + base.transform.position.y, base.transform.position.z);
		angulo += 0.07f;
		
		index += Time.deltaTime * framesPerSecond;
		
		switch (stateFireBolt) {
			case ANIM_CHAOS:
				// The modulo keeps index inside the loop. For example, with 6 entries, index 6.3
				// becomes 0.3 and shows chaos[0].
				index = index % chaos.Length;
				numSpriteActual = chaos [(int)index];
				spriteRenderer.sprite = sprites [numSpriteActual];
				break;
			case ANIM_CHAOS_DEAD:
				// DoCollision resets index to 0 when death starts. With a one-entry array, index
				// passes 1 after 1/8 s, and the object is then destroyed.
				if(index > chaos_dead.Length){
					Destroy(this.gameObject);
				}else{
					index = index % chaos_dead.Length;
					numSpriteActual = chaos_dead [(int)index];
					spriteRenderer.sprite = sprites [numSpriteActual];
				}
				break;
			case ANIM_PLAY_0:
				index = index % play_0.Length;
				numSpriteActual = play_0 [(int)index];
				spriteRenderer.sprite = sprites [numSpriteActual];
				break;
			case ANIM_DEAD_0:
				if(index > dead_0.Length){
					Destroy(this.gameObject);
				}else{
					index = index % dead_0.Length;
					int deadSprite = dead_0 [(int)index];
					spriteRenderer.sprite = sprites [deadSprite];
				}
				break;
			case ANIM_PLAY_1:
				index = index % play_1.Length;
				numSpriteActual = play_1 [(int)index];
				spriteRenderer.sprite = sprites [numSpriteActual];
				break;
			case ANIM_DEAD_1:
				if(index > dead_1.Length){
					Destroy(this.gameObject);
				}else{
					index = index % dead_1.Length;
					numSpriteActual = dead_1 [(int)index];
					spriteRenderer.sprite = sprites [numSpriteActual];
				}
				break;
			case ANIM_DEAD_2:
				if(index > dead_2.Length){
					Destroy(this.gameObject);
				}else{
					index = index % dead_2.Length;
					int deadSprite = dead_2 [(int)index];
					spriteRenderer.sprite = sprites [deadSprite];
				}
				break;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Once hitstopper is set, the bolt ignores every contact. This stops a dying bolt from
		// hitting twice.
		if (!hitstopper) {
			DoCollision(other.gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		if (!hitstopper) {
			DoCollision(other.gameObject);
		}
	}

	/// <summary>
	/// Player and Super tags are skipped. Any other non-Enemy tag returns at the else below, so
	/// only enemies reach the damage code.
	/// </summary>
	void DoCollision(GameObject other)
	{
		if (other.tag == "Player" || other.tag == "Super") {
			return;
		}
		
		Life life = other.GetComponent("Life") as Life;
			
			if (other.tag == "Enemy") {
				// For example, health goes 2 to 1 on the first hit, and a 1.25 scale becomes
				// 0.625. The next hit reaches 0 and picks the DEAD state that matches the current
				// PLAY state.
				health--;
				Debug.Log(health);
				if (health <= 0f) {							 
					if(stateFireBolt == ANIM_CHAOS){
						stateFireBolt = ANIM_CHAOS_DEAD;
					}else if(stateFireBolt == ANIM_PLAY_0){
						stateFireBolt = ANIM_DEAD_0;
					}else if(stateFireBolt == ANIM_PLAY_1){
						stateFireBolt = ANIM_DEAD_1;
					}else{
						stateFireBolt = ANIM_DEAD_2;
					}
					
					hitstopper = true;
					index = 0f;
				} else {
					// The x scale is used for all three axes, so the bolt ends up uniform even if
					// y or z differed.
					base.transform.localScale = new Vector3(base.transform.localScale.x / 2f, base.transform.localScale.x / 2f, base.transform.localScale.x / 2f);
				}
				// Only aura 3 reaches this block, on its first enemy hit, because the killing hit
				// has already set hitstopper. It kills the bolt at once and spawns four
				// non-exploding IceBolts, one unit up, down, left and right. Each moves outward
				// about 0.05 per frame and is parented under "Efects".
				if (playerAuraType == 3 && !hitstopper) {						 
					health = 0f;
					stateFireBolt = ANIM_DEAD_2;	
					hitstopper = true;
					GameObject boltDown = Object.Instantiate(Resources.Load("prefabs/Efectos&Elmentos/IceBolt"), new Vector3(base.transform.position.x, base.transform.position.y - 1f, base.transform.position.z), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
					boltDown.GetComponent<IceBolt>().iceBoltInit(new Vector2(0f, -0.05f), false, numPlayer);
					boltDown.transform.parent = GameObject.Find("Efects").transform;
					GameObject boltUp = Object.Instantiate(Resources.Load("prefabs/Efectos&Elmentos/IceBolt"), new Vector3(base.transform.position.x, base.transform.position.y + 1f, base.transform.position.z), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
					boltUp.GetComponent<IceBolt>().iceBoltInit(new Vector2(0f, 0.051f), false, numPlayer);
					boltUp.transform.parent = GameObject.Find("Efects").transform;
					GameObject boltLeft = Object.Instantiate(Resources.Load("prefabs/Efectos&Elmentos/IceBolt"), new Vector3(base.transform.position.x - 1f, base.transform.position.y, base.transform.position.z), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
					boltLeft.GetComponent<IceBolt>().iceBoltInit(new Vector2(-0.05f, 0f), false, numPlayer);
					boltLeft.transform.parent = GameObject.Find("Efects").transform;
					GameObject boltRight = Object.Instantiate(Resources.Load("prefabs/Efectos&Elmentos/IceBolt"), new Vector3(base.transform.position.x + 1f, base.transform.position.y, base.transform.position.z), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
					boltRight.GetComponent<IceBolt>().iceBoltInit(new Vector2(0.05f, 0f), false, numPlayer);
					boltRight.transform.parent = GameObject.Find("Efects").transform;
				}
			} else {
				return;
			}
			
			// An enemy without a Life component restarts the death animation here, but this path
			// does not set hitstopper.
			if (life == null) {
				if (destroyOnHitWall) {
					if(stateFireBolt == ANIM_CHAOS){
						stateFireBolt = ANIM_CHAOS_DEAD;
					}else if(stateFireBolt == ANIM_PLAY_0){
						stateFireBolt = ANIM_DEAD_0;
					}else if(stateFireBolt == ANIM_PLAY_1){
						stateFireBolt = ANIM_DEAD_1;
					}else{
						stateFireBolt = ANIM_DEAD_2;
					}
					index = 0f;
				}
			} else {
				
				Debug.Log(PlayerStats.AuraDamage + " - " + PlayerStats2.AuraDamage);
				// Damage is applied only while the target's life is positive. AuraDamage is cut to
				// an int. If the hit brings life to zero or below, BadGuy.enemyProc receives this
				// bolt's player number.
				if(life.life > 0){
					if (numPlayer == infoSingleton.PLAYER_1) {
						life.Hit((int)PlayerStats.AuraDamage, true);
					} else {
						life.Hit((int)PlayerStats2.AuraDamage, true);
					}	
					if(life.life <= 0){
						other.GetComponent<BadGuy>().enemyProc(numPlayer);
					}
				}
			}
	}
}
