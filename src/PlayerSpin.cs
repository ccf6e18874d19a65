/*
 * Plays a one-shot spin or crit sprite sequence over the player, then hides itself and shows the
 * player's own renderer again; while it plays, hitting enemies rolls crit and proc chances and
 * deals damage. Start hides and disables the component until active() turns it on, picks the
 * sequence from the player's isChargedSuper flag and restarts the frame counter. Update advances
 * the counter and ends the sequence once it runs past its length; ending the spin also clears
 * isChargedSuper.
 */
using UnityEngine;

public class PlayerSpin : MonoBehaviour {
	
	public const int ANIM_SPIN = 0;
	public const int ANIM_CRIT = 1;
	public const int ANIM_STILL = 2;
	public Sprite[] sprites;
	
	private SpriteRenderer spriteRenderer;
	public SpriteRenderer spriteRendererPlayer;
	private float index;
	private float framesPerSecond = 22.0f;
	private int numSpriteActual;
	public GameObject player;
	
	/// <summary>
	/// Entries are indices into sprites: spin shows 18 frames, crit 10 frames drawn from sprites 8
	/// to 15.
	/// </summary>
	private int[] spin = new int[]{0,1,2,3,4,5,6,7,0,1,2,3,4,5,6,7,0,1};
	private int[] crit = new int[]{8,9,10,11,12,13,14,15,8,9};
	private int[] still = new int[]{0};
	
	public int stateAnim = ANIM_CRIT;
	
	
	// Use this for initialization
	void Start () {
		spriteRenderer = renderer as SpriteRenderer;
		sprites = infoSingleton.playerSpin;
		GetComponent<SpriteRenderer>().enabled = false;
		enabled = false;
		
	}
	
	public  bool isActived;
	
	public void active (){
		enabled = true;
		index = 0;
		GetComponent<SpriteRenderer>().enabled = true;
		if(player != null){
			if(player.GetComponent<PlayerController>().isChargedSuper){
				stateAnim = ANIM_SPIN;
			}else{
				stateAnim = ANIM_CRIT;
			}
		}
		
		isActived = true;
	}
	
	void Update () {
		// index counts frames as a float; at 22 frames per second the 10-frame crit sequence lasts
		// about 0.45 s.
		index += Time.deltaTime * framesPerSecond;
		switch(stateAnim){
			case ANIM_CRIT:
				if (index > crit.Length) {
					spriteRendererPlayer.enabled = true;
					GetComponent<SpriteRenderer>().enabled = false;
					enabled = false;
					isActived = false;
				}
				else {
					// This branch only runs while index is at most the length, so the modulo only
					// wraps an exact 10.0 back to frame 0.
					index = index % crit.Length;
					numSpriteActual = crit[(int)index];
					spriteRenderer.sprite = sprites[numSpriteActual];
				}
				break;
			case ANIM_SPIN:
				if (index > spin.Length) {
					spriteRendererPlayer.enabled = true;
					GetComponent<SpriteRenderer>().enabled = false;
					enabled = false;
					player.GetComponent<PlayerController>().isChargedSuper = false;
					isActived = false;
				}
				else {
					index = index % spin.Length;
					numSpriteActual = spin[(int)index];
					spriteRenderer.sprite = sprites[numSpriteActual];
				}
				break;
			// The still state has no end condition and plays until another state is set.
			case ANIM_STILL:
				index = index % still.Length;
				numSpriteActual = still[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual];
				break;
		}
	}
	
	void OnCollisionEnter2D (Collision2D other) {
		DoCollision(other.gameObject);
	}
	
	void DoCollision(GameObject other) {
		if(other.tag == "Enemy"){
			if(other.tag == "Player"){
				return;
			}
			Life otherLife = other.GetComponent("Life") as Life;
			
			if(other.tag == "Enemy"){
				infoSingleton.nameEnemey_P1 = other.gameObject.name;
				// Hitting an enemy resets the counter, so the sequence restarts from its first
				// frame.
				index = 0f;
		
				// Random.Range with ints returns 0 to 99, so a Crit of 25 succeeds on 25 of 100
				// values, a 25% chance; Proc works the same way.
				if(PlayerStats.Crit > Random.Range (0, 100)){
					infoSingleton.crit=true;
				}
				
				if(PlayerStats.Proc > Random.Range(0, 100)){
					infoSingleton.abilitychance = true;
				}
			}
			
			if(otherLife != null) {
				Life selfLife = gameObject.GetComponent("Life") as Life;
				
				// Damage needs this object alive, a target that is not a weapon, and a different
				// alignment.
				if(selfLife.life > 0 
				   && otherLife.type != TYPE.WEAPON 
				   && otherLife.aligment != selfLife.aligment) {
					// Not my weapon or us, let's do some damage!
					int damage = 5;
					otherLife.Hit (damage, true);
					
					infoSingleton.nameEnemey_P1 = other.gameObject.name;
					infoSingleton.lifeEnemey_P1 = otherLife.life;
					infoSingleton.lifeMaxEnemey_P1 = otherLife.lifeMax;
				}
			} 
		} 
	}
}
