/*
 * Drives a one-hit ghost minion that drifts by a fixed step each frame until a timed switch makes
 * it play a short vanish animation and destroy itself. Update first handles death once: it counts
 * the kill, disables the collider, cancels the pending vanish and grants one reward. It then
 * advances a frame counter that indexes the small frame tables into the loaded sprite array.
 * Touching layer 9 also starts the vanish, and touching the Player sets the base-class contact
 * flag.
 */
using UnityEngine;

public class BlueGhost : BadGuy
{
	#region variables
	float framesPerSecond = 5f;
	private const int ENEMY_DEAD = 0;
	private const int ENEMY_PLAY = 1;
	private const int ENEMY_VANISH = 2;
	public float chargetick = 1;
	int[] dead ={ 2,5,6,7 };
	int[] play ={ 0,1};
	int[] vanish ={ 3,4,7};
	
	int stateEnemy = ENEMY_PLAY;
	
	public bool fade;
	public bool dopper;
	public Sprite[] sprites;
	SpriteRenderer spriteRenderer;
	float index;
	int numSpriteActual;
	Vector2 speed;
	#endregion

	// Use this for initialization
	void Start ()
	{
		spriteRenderer = renderer as SpriteRenderer;

		initBlueGhost (0, 0);
		initBadGuy (0, 0);

		_health = 1;

		GetComponent<Life> ().life = 1;
		GetComponent<Life> ().lifeMax = 1;

	}

	#region Init
	public void initBlueGhost(int _x, int _y)
	{

		// The frame tables index this array up to sprite 7, so the folder must hold at least eight
		// sprites.
		sprites = Resources.LoadAll<Sprite> ("enemys/blue_ghost");
		_health = 1f;

		name ="Spirit";

		mhealth=_health;
		_Minnion=true;

		
	}

	/// <summary>
	/// speed is added to the position once per Update, so it is a distance per frame; the vanish
	/// fires 1 to 3 s after this call.
	/// </summary>
	public void addDirection(Vector2 speedDirection)
	{
		speed = speedDirection;

		Invoke("initVanish",Random.Range(1f,3f));
	}

	void initVanish()
	{
		stateEnemy = ENEMY_VANISH;
	}

	#endregion

	#region Update
	public void Update ()
	{
		
		
		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP)
			return;
		
		// The stateEnemy check makes the kill bookkeeping run only once, even though the health
		// test stays true on every later frame.
		if(_health < 0.01 || GetComponent<Life>().life <= 0){
			
			if(stateEnemy != ENEMY_DEAD){
				
				infoSingleton.numKill++;
				slay();
				
				stateEnemy=ENEMY_DEAD;
				index = 0;
				isAnimFinish = false;
				_isDead = true;
				
				GetComponent<BoxCollider2D >().enabled = false;

				// Without this, a pending initVanish could switch a dying ghost to the vanish
				// state and destroy it partway through the death animation.
				CancelInvoke("initVanish");


				
				
				// dopper limits the reward to one per ghost; once ghosthunter reaches 50 it is set
				// to -100000, so it can't hit 50 again.
				if(dopper == false){
					PlayerStats.ghosthunter +=1;
					if(PlayerStats.ghosthunter==50){
						PlayerStats.ghosthunter =-100000;
					}
					dopper = true;
					
					GameObject o = Instantiate(Resources.Load("prefabs/Elements/PickupHeart"), new Vector3(transform.position.x,transform.position.y, transform.position.z), new Quaternion(0, 0, 0, 0)) as GameObject;
				}
			}
			
		}
		
		if(!_isDead){
			hide();
		}
		
		if(_isDead){

		}
		
		// index advances 5 frames per second, which is about 0.083 per frame at 60 fps.
		index += Time.deltaTime * framesPerSecond;
		
		switch (stateEnemy){
			
			
		case ENEMY_PLAY:
			
			index = index % play.Length;
			spriteRenderer.sprite = sprites[play[(int)index]];

			transform.position = new Vector3(transform.position.x+speed.x,transform.position.y+speed.y, transform.position.z);

			break;

		case ENEMY_VANISH:
			// index is wrapped each frame, so the ghost is destroyed when one step carries it past
			// 3, for example 2.95 + 0.083 = 3.03; an index landing on exactly 3.0 wraps to 0 and
			// replays.
			if(index>vanish.Length){
				Destroy(gameObject);
			}else{
				index = index % vanish.Length;
				numSpriteActual = vanish[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual]; 
			}
			break;
			

		case ENEMY_DEAD:
			// Once index passes 4, nothing is drawn here, so the last death sprite (7) stays on
			// screen.
			if(index>dead.Length){

			}else{
				index = index % dead.Length;
				numSpriteActual = dead[(int)index];
				spriteRenderer.sprite = sprites[numSpriteActual]; 
			}
			
			break;
			
			
		}
		
		// The sprite's y times -110 sets its draw order; y = 1.0 gives -110, so lower sprites draw
		// in front, within the 16-bit range of sorting orders.
		if(transform.position.y < 0){
			GetComponent<SpriteRenderer>().sortingOrder = (int)(transform.position.y * -110);
		}else{
			GetComponent<SpriteRenderer>().sortingOrder = (int)(transform.position.y * -110);
		}
		GetComponent<SpriteRenderer>().sortingLayerName = "Enemy_Up";
	}
	#endregion

	public void hide()
	{

	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		DoCollision(other.gameObject);
	}
	
	void DoCollision(GameObject other)
	{

		// A layer 9 hit starts the vanish only for a live ghost that is not already vanishing.
		if(other.layer == 9)
		{

			if(stateEnemy != ENEMY_VANISH && _isDead==false)
			{
				stateEnemy = ENEMY_VANISH;
			}

			
		}else if(other.tag=="Player"){


			isCollissionPlayer = true;


		}
	}
}
