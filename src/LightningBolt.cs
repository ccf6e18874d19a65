/*
 * Builds a lightning chain one segment at a time. Each segment spawns one successor on its sixth
 * Update, then fades out and destroys itself. The successor is offset in the direction given by
 * dir and gets a random tilt. Start picks the sprite set from the owner's aura. Collisions damage
 * enemies that have a Life component, and any other non-player contact removes the segment at
 * once.
 */
using UnityEngine;

public class LightningBolt : MonoBehaviour
{
	private const int ANIM_PLAY = 0;
	private const int ANIM_DEAD = 1;
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private float framesPerSecond = 15f;
	private float index;
	private int numSpriteActual;
	private Vector2 movElement;
	private int dir;
	public bool chain;
	public bool death;
	public GameObject spr;
	public GameObject spr1;
	public float angle;
	/// <summary>
	/// Update lowers this each frame, and a successor spawns once it drops below 0, which happens
	/// on the sixth Update.
	/// </summary>
	private int timer = 5;
	private int[] play_anim = new int[1];
	private int[] dead_anim = new int[] { 3 };
	private int stateLight;
	public float speed = 15f;
	public float endcount = 1f;
	/// <summary>
	/// This becomes "pbolt" once timer drops below 1, and is cleared while the segment fades.
	/// </summary>
	private string typeLight = string.Empty;
	public bool destroyOnHitWall = true;
	
	private int numPlayer = infoSingleton.PLAYER_1;

	/// <summary>
	/// This reads numPlayer. If lightningBoltInit is called right after Instantiate, numPlayer is
	/// already set, because Start runs before the first Update. A numPlayer that is neither player
	/// gets chaos_light.
	/// </summary>
	private void Start()
	{
		if((numPlayer == infoSingleton.PLAYER_1 && infoSingleton.playerAuraType_P1 != infoSingleton.chaos) ||
			numPlayer == infoSingleton.PLAYER_2 && infoSingleton.playerAuraType_P2 != infoSingleton.chaos){
			sprites = infoSingleton.aura_lightning;
		}else{
			sprites = infoSingleton.chaos_light;
		}
		
		spriteRenderer = base.renderer as SpriteRenderer;
		spriteRenderer.sprite = sprites[0];
	}

	/// <summary>
	/// The angle is in degrees about Z. dir is passed unchanged to every successor, so the whole
	/// chain keeps one heading.
	/// </summary>
	public void lightningBoltInit(float _angle, int _dir, int _numPlayer)
	{
		dir = _dir;
		numPlayer = _numPlayer;	
		angle = _angle;
		base.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		base.transform.localScale = new Vector3(2f, 2f, 2f);	
		stateLight = ANIM_PLAY;
		typeLight = string.Empty;
	}

	private void Update()
	{
		endcount = endcount - 0.1f;
		if (timer < 1) {
			typeLight = "pbolt";
		}
		timer--;
		if (timer < 0 && !death) {
			// dir 0 goes 1 up, dir 1 goes 1 to 1.3 right, dir 2 goes 1 down, and any other value
			// goes 1 to 1.3 left, each with jitter of up to 0.5 sideways. The integer Random.Range
			// excludes its maximum, so for example dir 0 tilts between -30 and -1.
			if (dir == 0) {
				GameObject nextBolt = Object.Instantiate(Resources.Load("prefabs/Efectos&Elmentos/lightBolt"), new Vector3(base.transform.position.x + Random.Range(-0.5f, 0.5f), base.transform.position.y + 1f, base.transform.position.z), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
				nextBolt.GetComponent<LightningBolt>().lightningBoltInit(Random.Range(-30, 0), dir, numPlayer);
			} else if (dir == 1) {
				GameObject nextBolt = Object.Instantiate(Resources.Load("prefabs/Efectos&Elmentos/lightBolt"), new Vector3(base.transform.position.x + Random.Range(1f, 1.3f), base.transform.position.y + Random.Range(-0.5f, 0.5f), base.transform.position.z), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
				nextBolt.GetComponent<LightningBolt>().lightningBoltInit(Random.Range(60, 120), dir, numPlayer);
			} else if (dir == 2) {
				GameObject nextBolt = Object.Instantiate(Resources.Load("prefabs/Efectos&Elmentos/lightBolt"), new Vector3(base.transform.position.x + Random.Range(-0.5f, 0.5f), base.transform.position.y - 1f, base.transform.position.z), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
				nextBolt.GetComponent<LightningBolt>().lightningBoltInit(Random.Range(0, 30), 2, numPlayer);
			} else {
				GameObject nextBolt = Object.Instantiate(Resources.Load("prefabs/Efectos&Elmentos/lightBolt"), new Vector3(base.transform.position.x + Random.Range(-1f, -1.3f), base.transform.position.y + Random.Range(-0.5f, 0.5f), base.transform.position.z), new Quaternion(0f, 0f, 0f, 0f)) as GameObject;
				nextBolt.GetComponent<LightningBolt>().lightningBoltInit(Random.Range(60, 120), dir, numPlayer);
			}
			// death is set immediately after spawning, so each segment spawns at most one
			// successor.
			death = true;
		}
		if (death) {
			typeLight = string.Empty;
			// Alpha drops 0.05 per frame. Starting from 1, it falls below 0.2 after about 17
			// frames, and the segment is then destroyed.
			spriteRenderer.color = new Color(255f, 255f, 255f, spriteRenderer.color.a - 0.05f);
			if (spriteRenderer.color.a < 0.2f) {
				Object.Destroy(base.gameObject);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		DoCollision(other.gameObject);
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		DoCollision(other.gameObject);
	}

	void DoCollision(GameObject other)
	{
		// While the room is paused, contacts are ignored entirely.
		if (RoomManager.Instance.Pause) {
			return;
		}
	
		if (other.tag == "Player" || other.tag == "Super") {
			return;
		}
		
		Life life = other.GetComponent("Life") as Life;
		
		if (other.tag == "Enemy") {
			stateLight = ANIM_DEAD;
			index = 0f;
		} else {
			Destroy(this.gameObject);
			return;
		}
		
		if (life == null) {
			if (destroyOnHitWall) {
				stateLight = ANIM_DEAD;
				index = 0f;
				Destroy(this.gameObject);
			}
		} else {
			// There is no hit cooldown, so each new enter event deals AuraDamage again. A contact
			// with an enemy whose life is already gone removes the segment.
			if(life.life > 0){
				if (numPlayer == infoSingleton.PLAYER_1) {
					life.Hit((int)PlayerStats.AuraDamage, true);
				} else {
					life.Hit((int)PlayerStats2.AuraDamage, true);
				}	
			}else{
				Destroy(this.gameObject);
			}
		}
	}
}
