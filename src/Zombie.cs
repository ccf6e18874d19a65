using UnityEngine;

/// <summary>
/// Theme-3 zombie: walks straight at the targeted player and strikes when it touches it or comes
/// within distanceMinAttack. It has no sprite sheet of its own and keeps the prefab's sprite; a big
/// zombie is drawn 1.5 times larger.
/// </summary>
public class Zombie : BadGuy {

	private float moveSpeed = 0.01f;
	private float distanceMinAttack = 0.8f;
	private float size = 1f;
	private Vector3 posPlayerTarget;

	void Start()
	{
		direction_enemy = 4;
		initBadGuy();

		// The life bar is created after init because its offset depends on _Big.
		barLifeInfo = Instantiate(Resources.Load("prefabs/Elements/EnemyLife"), transform.position, new Quaternion(0,0,0,0)) as GameObject;
		if(_Big)
			barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject, 0.9f);
		else
			barLifeInfo.GetComponent<EnemyLife>().initLife(gameObject, 0.5f);
	}

	/// <summary>
	/// Called by GestorEnemies right after spawning, before Start; isBig (about a quarter of the
	/// zombies) makes a big one.
	/// </summary>
	public void initZombie(int _x, int _y, bool isBig)
	{
		_Big = isBig;
		if(_Big)
		{
			size = 1.5f;
			distanceMinAttack = 1.2f;
		}
		transform.localScale = new Vector3(size, size, 1);

		// Scattered around the spawn point like the knights: x from -5 to +6, y from -4 to +1.
		transform.position = new Vector3(Random.Range(transform.position.x -5,transform.position.x +6),Random.Range(transform.position.y -4,transform.position.y +1),transform.position.z);
		name = "Zombie";
	}

	void Update()
	{
		if(infoSingleton.stateInGame == infoSingleton.STATE_STOP){
			return;
		}
		//DEATH
		if(GetComponent<Life>().life <= 0 && !_isDead)
		{
			infoSingleton.numKill ++;
			// slay marks the zombie dead, so this runs once.
			slay();
			GetComponent<BoxCollider2D>().enabled = false;
		}

		if (ai == infoSingleton.PLAYER_1)
		{
			posPlayerTarget = infoSingleton.posPlayer1;
		}
		else
		{
			posPlayerTarget = infoSingleton.posPlayer2;
		}

		if(!_isDead && !_isStunned)
		{
			if(isCollissionPlayer || Vector3.Distance(transform.position, posPlayerTarget) < distanceMinAttack)
			{
				// Same cooldown as the knights: the base class counts the alarm down below zero.
				if(_attackDelayAlarm < 0)
				{
					_attackDelayAlarm = 50;
					Invoke("performAttack", 0.1f);
				}
			}
			else
			{
				transform.position = Vector3.MoveTowards(transform.position, posPlayerTarget, moveSpeed);
			}

			// Facing right is a negative x scale, so the sprite art must face left by default.
			if(transform.position.x < posPlayerTarget.x)
				transform.localScale = new Vector3(-size, size, 1);
			else
				transform.localScale = new Vector3(size, size, 1);
		}
		UpdateBadGuy();
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		DoCollision(other.gameObject);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		DoCollision(other.gameObject);
	}

	private void DoCollision(GameObject other)
	{
		if (other.tag == "Player") {
			isCollissionPlayer = true;
			// The touching player becomes the target.
			ai = other.GetComponent<PlayerController>().numPLayer;
		}
		else if (other.tag == "Super") {
			isCollissionSpecial = true;
		}
	}

	void OnCollisionExit2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "Player")
		{
			isCollissionPlayer = false;
		}
	}
}
