/*
 * Moves a projectile in a straight line at a fixed step per frame and plays a sprite loop for the
 * owner's aura. Any contact except Player or Super stops it and starts a one-frame death
 * animation. Contact with an Enemy also applies the owner's AuraDamage. iceBoltInit must run
 * before the first Update, because the renderer and sprites are assigned only there. Ten seconds
 * after init, hit changes typeBolt.
 */
using UnityEngine;

public class IceBolt : MonoBehaviour
{
	/// <summary>
	/// ANIM_PLAY_CHAOS has no loop of its own. Update runs it through playAnim together with
	/// ANIM_PLAY_1.
	/// </summary>
	private const int ANIM_PLAY_1 = 0;
	private const int ANIM_DEAD_1 = 1;
	private const int ANIM_PLAY_2 = 2;
	private const int ANIM_DEAD_2 = 3;
	private const int ANIM_PLAY_3 = 4;
	private const int ANIM_DEAD_3 = 5;
	private const int ANIM_PLAY_CHAOS = 6;
	
	private Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float framesPerSecond = 15f;
	private float index;
	private int numSpriteActual;
	private Vector2 movElement;
	public bool explode;
	public bool death;
	public GameObject spr;
	public GameObject spr2;
	public GameObject spr3;
	public float angle;
	/// <summary>
	/// This starts as "pbolt", and hit replaces it.
	/// </summary>
	private string typeBolt = "pbolt";
	public float speed = 0.05f;
	/// <summary>
	/// Sprite indices for the loops.
	/// </summary>
	private int[] playAnim = new int[] { 2, 0, 1 };
	private int[] deadAnim = new int[] { 3 };
	private int[] playAnim2 = new int[] { 0, 1, 2 };
	private int[] deadAnim2 = new int[] { 3 };
	private int[] playAnim3 = new int[] { 2, 0, 1 };
	private int[] deadAnim3 = new int[] { 3 };
	public bool alive;
	private int stateIceBolt;
	private int playerAuraType;
	public float dir;
	
	/// <summary>
	/// This stays PLAYER_1 until iceBoltInit overwrites it.
	/// </summary>
	private int numPlayer = infoSingleton.PLAYER_1;
	
	void Start()
	{
	}

	/// <summary>
	/// directionBuller is a world-space step added every frame, not scaled by deltaTime. If
	/// _explode is true, the bolt jumps to ANIM_DEAD_1 and is destroyed about 1/15 s later.
	/// </summary>
	public void iceBoltInit(Vector2 directionBuller, bool _explode, int _numPlayer)
	{
		explode = _explode;
		movElement = directionBuller;
		numPlayer = _numPlayer;
		sprites = infoSingleton.chaos_bolt;
		spriteRenderer = base.renderer as SpriteRenderer;
		
		if (numPlayer == infoSingleton.PLAYER_1) {
			playerAuraType = infoSingleton.playerAuraType_P1;
		} else {
			playerAuraType = infoSingleton.playerAuraType_P2;
		}
		
		// Chaos, aura 5 and aura 3 get scale 2. Every other aura uses fire_bolt at 1.5.
		if(playerAuraType == infoSingleton.chaos){
			sprites = infoSingleton.chaos_bolt;
			stateIceBolt = ANIM_PLAY_CHAOS;
			base.transform.localScale = new Vector3(2f, 2f, 2f);
		}else if(playerAuraType == 5){
			sprites = infoSingleton.lfire_bolt;
			stateIceBolt = ANIM_PLAY_2;
			base.transform.localScale = new Vector3(2f, 2f, 2f);
		}else if(playerAuraType == 3){
			sprites = infoSingleton.bolt;
			stateIceBolt = ANIM_PLAY_3;
			base.transform.localScale = new Vector3(2f, 2f, 2f);
		}else{
			sprites = infoSingleton.fire_bolt;
			stateIceBolt = ANIM_PLAY_1;
			base.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		}
		
		spriteRenderer.sprite = sprites[0];
		
		if (explode) {
			stateIceBolt = ANIM_DEAD_1;
		}
		base.Invoke("hit", 10f);
		base.name = "IceBolt";
	}

	private void Update()
	{
		// Movement stops once death is set, but the animation keeps running, so the death sprite
		// shows where the bolt stopped.
		if (!death) {
			base.transform.position += (Vector3)movElement;
		}
		index += Time.deltaTime * framesPerSecond;
		
		switch (stateIceBolt) {
			case ANIM_PLAY_CHAOS:
			case ANIM_PLAY_1:
				// At 15 fps, the three-entry loop repeats every 0.2 s, for example sprite 2, then
				// 0, then 1.
				index = index % playAnim.Length;
				numSpriteActual = playAnim [(int)index];
				spriteRenderer.sprite = sprites [numSpriteActual];
				break;
			case ANIM_DEAD_1:
				if(index > deadAnim.Length){
					Destroy(this.gameObject);
				}else{
					index = index % deadAnim.Length;
					numSpriteActual = deadAnim [(int)index];
					spriteRenderer.sprite = sprites [numSpriteActual];
				}
				break;
			case ANIM_PLAY_2:
				index = index % playAnim2.Length;
				numSpriteActual = playAnim2 [(int)index];
				spriteRenderer.sprite = sprites [numSpriteActual];
				break;
			case ANIM_DEAD_2:
				if(index > deadAnim2.Length){
					Destroy(this.gameObject);
				}else{
					index = index % deadAnim2.Length;
					numSpriteActual = deadAnim2 [(int)index];
					spriteRenderer.sprite = sprites [numSpriteActual];
				}
				break;
			case ANIM_PLAY_3:
				index = index % playAnim3.Length;
				numSpriteActual = playAnim3 [(int)index];
				spriteRenderer.sprite = sprites [numSpriteActual];
				break;
			case ANIM_DEAD_3:
				if(index > deadAnim3.Length){
					Destroy(this.gameObject);
				}else{
					index = index % deadAnim3.Length;
					// This indexes sprites with index directly, which is 0, instead of reading
					// from deadAnim3.
					spriteRenderer.sprite = sprites [(int)index];
				}
				break;
		}
	}

	/// <summary>
	/// Aura 3 sets alive and keeps "pbolt". Every other aura switches to "bolt".
	/// </summary>
	public void hit()
	{
		if (playerAuraType == 3) {
			alive = true;
			typeBolt = "pbolt";
		} else {
			typeBolt = "bolt";
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (!death) {
			DoCollision(other.gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		if (!death) {
			DoCollision(other.gameObject);
		}
	}

	/// <summary>
	/// The Enemy branch reads life.life with no null check, so it needs each Enemy-tagged object to
	/// carry a Life component.
	/// </summary>
	void DoCollision(GameObject other)
	{
		if (other.tag == "Player" || other.tag == "Super") {
			return;
		}
		
		Life life = other.GetComponent("Life") as Life;
		
		if (other.tag == "Enemy") {
			Debug.Log("my aura " + playerAuraType);
			// Aura 5 ends in ANIM_DEAD_2. Every other aura ends in ANIM_DEAD_1.
			if (playerAuraType == 5) {
				death = true;
				stateIceBolt = ANIM_DEAD_2;
			} else if (typeBolt == "bolt" && playerAuraType == 5) {
				death = true;
				stateIceBolt = ANIM_DEAD_3;
			} else {
				death = true;
				stateIceBolt = ANIM_DEAD_1;
			}
			
			// Resetting index makes the death check in Update measure from this hit.
			index = 0f;
			
			if(life.life > 0){
				if (numPlayer == infoSingleton.PLAYER_1) {
					life.Hit((int)PlayerStats.AuraDamage, true);
				} else {
					life.Hit((int)PlayerStats2.AuraDamage, true);
				}
				
				// When the hit brings life to zero or below, BadGuy.enemyProc gets this bolt's
				// player number.
				if(life.life <= 0){
					other.GetComponent<BadGuy>().enemyProc(numPlayer);
				}
			}
		} else {
			
			// Non-enemy contacts also stop the bolt, using the same aura-to-state mapping but
			// dealing no damage.
			death = true;
			index = 0f;
			if (playerAuraType == 5) {
				death = true;
				stateIceBolt = ANIM_DEAD_2;
			} else if (playerAuraType == 5) {
				death = true;
				stateIceBolt = ANIM_DEAD_3;
			} else {
				death = true;
				stateIceBolt = ANIM_DEAD_1;
			}
		}
	}
}
