using UnityEngine;

public class Melee : Entity {
	
	private bool BossHead;
	private float _angle;
	public bool _collided;
	public string dir = string.Empty;
	private bool _isBossAttack;
	private float _speed;
	public int initialX;
	public int initialY;
	private float _framerate;
	private float _lifespan;
	private float _lifePercent;
	private int _numCycles;
	private int _numframes;
	
	// Use this for initialization
	void Start () {
		// Nothing demands attention :)
	}
	
	// Update is called once per frame
	void Update () {
		// Here you'll be happy to know Im empty
	}
	
	/// <summary>
	/// Sets up a melee hit; non-boss hits pick a direction from angle in degrees, counterclockwise
	/// from the right.
	/// </summary>
	public void initMelee(int X = 0, int Y = 0, float angle = 180, bool bossShockwave = false, float lifeSpan = 1.0f, float speed = 0.3f, bool _BossHead = false)
	{
		
		int _X = X;
		int _Y = Y;
		
		initialX = _X;
		initialY = _Y;
		BossHead = _BossHead;
		_speed = speed;
		_angle = angle;
		_isBossAttack = bossShockwave;
		_collided = false;
		_lifespan = lifeSpan;
		
		if(_isBossAttack)
		{
			visible = true;
			_numframes = 1;
		
			
				// On the first theme a boss hit gets speed 3, whatever was passed.
				if(infoSingleton.badguyGroups == 1)
					_speed = 3;
				
		}else
		{
			visible = false;
			
			// 45 degree (360/8) sectors: below 45 right, 45–134 up, 135–224 left, 225–314 down,
			// 315–359 right; 360 and up leave dir unchanged.
			if (angle < (360/8))
				dir = "right";
			else if (angle < (((360/8)*3)))
				dir = "up";
			else if (angle < (((360/8)*5)))
				dir = "left";
			else if (angle < ((360/8)*7))
				dir = "down";
			else if (angle < 360)
				dir = "right";
			
			// Shifts by 2 units toward the hit direction; down adds to Y and up subtracts, so Y
			// grows downward here.
			if (dir == "left")
			{
				visible = true;
				_X -= 2;
			}
			if (dir == "right")
			{
				visible = true;
				_X += 2;
			}
			if (dir == "down")
			{
				visible = true;
				_Y += 2;
			}
			if (dir == "up")
			{
				visible = true;
				_Y -= 2;
			}
			initialX = _X;
			initialY = _Y;
			
		}
	}
	
	public void update()
	{
		// Here you'll also be happy to know how empty Im.
	}
	
	private void destroySelf()
	{
		
	}
	
	private void checkCollision()
	{
		
		
	}
}
